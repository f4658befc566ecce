/*
 * Checks that adding the plugin runs its Awake, which names the logger FN_FNC and registers the
 * fnc bundle beside the plugin's DLL under the plugin's GUID.
 */
using System.Collections.Generic;
using System.IO;
using oblatec.FN_FNC;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void AwakeKeepsLoggerAndRegistersBundleBesideDll()
    {
        new GameObject().AddComponent<FN_FNCPlugin>();

        string folder = Path.GetDirectoryName(typeof(FN_FNCPlugin).Assembly.Location);
        Assert.Contains(new KeyValuePair<string, string>("oblatec.FN_FNC", Path.Combine(folder, "fnc")), OtherLoader.OtherLoader.DirectLoads);
        Assert.Equal("FN_FNC", FN_FNCPlugin.Logger.SourceName);
    }
}
