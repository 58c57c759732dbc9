/*
 * Loads filter lines from a text file into the Filter table, one row per non-blank line.
 */
using System;
using System.Windows.Forms;
using System.IO;

using StedySoft.SenseSDK;
using StedySoft.SenseSDK.UITypeEditors;
using StedySoft.SenseSDK.DrawingCE;
using StedySoft.SenseSDK.DrawingCE.SenseAPIs;
using StedySoft.SenseSDK.Formatting;

using Microsoft.Win32;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using Microsoft.WindowsMobile.PocketOutlook;

namespace RalraVan
{
    public sealed class FileIO
    {
        // Category : C or M
        public static void ParseAndLoadFilters(FileInfo f, string cat)
        {
            StreamReader sr = f.OpenText();
            string[] lines = sr.ReadToEnd().Replace("\r","").Split('\n');
            sr.Close();

            foreach (string line in lines)
            {
                if (!string.IsNullOrEmpty(line.Trim()))
                {
                    if (cat == "C")
                        DBOPS.SenseFilterDB.AddContactFilter(line);
                    if (cat == "M")
                        DBOPS.SenseFilterDB.AddMessageFilter(line);
                }
            }
        }
    }
}
