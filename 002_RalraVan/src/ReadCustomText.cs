using System;
using System.Collections.Generic;
using System.IO;

namespace Common
{
    /// <summary>
    /// The display texts, read once from CustomText.txt beside the program: one KEY=text a line.
    /// A "\n" in a text stands for a line break.
    /// </summary>
    internal static class ReadCustomText
    {
        private static Dictionary<string, string> texts;

        internal static string GetString(string key)
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                string file = Path.Combine(RalraVan.Win32.location, "CustomText.txt");
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        texts[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n");
                }
            }
            return texts[key];
        }
    }
}
