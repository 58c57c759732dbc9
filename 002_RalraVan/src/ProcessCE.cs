using System;
using System.Diagnostics;
using System.IO;

namespace RalraVan
{
    internal static class ProcessCE
    {
        /// <summary>
        /// Starts a program; a bare file name is looked for in the program folder.
        /// </summary>
        internal static void StartProcess(string file, string arguments)
        {
            if (Path.GetFileName(file) == file)
                file = Path.Combine(Win32.location, file);
            Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
        }
    }
}
