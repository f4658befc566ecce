using System.IO;
using System.Reflection;
using System.ComponentModel;
using BepInEx;
using OtherLoader;
using Logger = BepInEx.Logging.Logger;
using HarmonyLib;
using UnityEngine;
namespace oblatec.FN_FNC
{
    [BepInPlugin("oblatec.FN_FNC", "FN_FNC", "1.0.0")]
    [BepInProcess("h3vr.exe")]

    [Description("Built with MeatKit")]

    [BepInDependency("h3vr.otherloader", "1.3.0")]
    public class FN_FNCPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Set in Awake; null before the plugin has started.
        /// </summary>
        internal static BepInEx.Logging.ManualLogSource Logger; //Create a logger to assist with debugging.

        /// <summary>
        /// Folder holding this assembly, where the asset bundle is expected to sit.
        /// </summary>
        private static readonly string BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        //Awake is run when your plugin is initialized, at the end of H3VR's startup.
        private void Awake()
        {
            Logger = base.Logger;
            LoadAssets();

        }

        private void LoadAssets()
        {
            //Load assets here
            HarmonyLib.Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly(), "oblatec.FN_FNC");
            // Loads the "fnc" bundle from BasePath under this plugin's id, which must match the
            // BepInPlugin id.
            OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "oblatec.FN_FNC", "", "fnc", "", "");
        }
    }
}
