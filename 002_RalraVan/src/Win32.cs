using System;
using System.IO;
using System.Windows.Forms;

namespace RalraVan
{
    internal static class Win32
    {
        /// <summary>
        /// The folder of the running program, where the other programs and the database sit.
        /// </summary>
        internal static readonly string location = Path.GetDirectoryName(typeof(Win32).Assembly.Location);

        /// <summary>
        /// Sets the cursor; IntPtr.Zero takes the wait cursor away.
        /// </summary>
        internal static void SetCursor(IntPtr cursor)
        {
            Cursor.Current = cursor == IntPtr.Zero ? null : new Cursor(cursor);
        }
    }
}
