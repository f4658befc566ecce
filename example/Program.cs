using System;
using System.Collections.Generic;
using oblatec.FN_FNC;
using UnityEngine;

/// <summary>
/// Plays the host's part: BepInEx adds the plugin to a GameObject, which runs its Awake.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject().AddComponent<FN_FNCPlugin>();
        foreach (KeyValuePair<string, string> load in OtherLoader.OtherLoader.DirectLoads)
        {
            Console.WriteLine("registered " + load.Key + ": " + load.Value);
        }
    }
}
