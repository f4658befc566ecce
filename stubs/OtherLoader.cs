// Stand-in for OtherLoader: finds and records the bundles a plugin registers; nothing loads them,
// as the game is not here.
using System;
using System.Collections.Generic;
using System.IO;

namespace OtherLoader
{
    public class OtherLoader
    {
        public static readonly List<KeyValuePair<string, string>> DirectLoads = new List<KeyValuePair<string, string>>();

        public static void RegisterDirectLoad(string folderPath, string guid, string dependancies, string loadFirst, string loadAny, string loadLast)
        {
            foreach (string name in (loadFirst + "," + loadAny + "," + loadLast).Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
            {
                string path = Path.Combine(folderPath, name);
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException("Asset bundle not found", path);
                }
                DirectLoads.Add(new KeyValuePair<string, string>(guid, path));
            }
        }
    }
}
