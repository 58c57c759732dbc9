using System;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.WindowsMobile.PocketOutlook;

namespace RalraVan
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {

            bool ReadMode = false;
            // The notification setting decides whether the main window starts in read mode.
            ReadMode = NotificationControl.GetReadMode();

            // Blocks until the main window closes.
            Application.Run(new SMSFilter(ReadMode));
        }
    }
}
