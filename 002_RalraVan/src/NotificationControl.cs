using System;
using Microsoft.Win32;

namespace RalraVan
{
    /// <summary>
    /// The notification settings, kept in the registry beside the interceptor's rules. Each flag
    /// is a DWORD of 1 or 0; Notification.exe sets ReadMode when it opens the main program.
    /// </summary>
    internal static class NotificationControl
    {
        private static RegistryKey notifyReg = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("RalraVan");

        private static bool GetFlag(string name)
        {
            return Convert.ToInt32(notifyReg.GetValue(name, 0)) == 1;
        }

        private static void SetFlag(string name, bool on)
        {
            notifyReg.SetValue(name, on ? 1 : 0, RegistryValueKind.DWord);
            notifyReg.Flush();
        }

        internal static bool GetStatus() { return GetFlag("Notification"); }
        internal static void Enable() { SetFlag("Notification", true); }
        internal static void Disable() { SetFlag("Notification", false); }

        /// <summary>
        /// True means silent.
        /// </summary>
        internal static bool GetMode() { return GetFlag("Silent"); }
        internal static void SetSilentMode() { SetFlag("Silent", true); }
        internal static void SetLoudMode() { SetFlag("Silent", false); }

        internal static bool GetQuickStartMode() { return GetFlag("QuickStart"); }
        internal static void EnableQuickStartMode() { SetFlag("QuickStart", true); }
        internal static void DisableQuickStartMode() { SetFlag("QuickStart", false); }

        internal static string GetMessage()
        {
            return notifyReg.GetValue("Message", string.Empty).ToString();
        }

        internal static void ChangeMessage(string message)
        {
            notifyReg.SetValue("Message", message);
            notifyReg.Flush();
        }

        /// <summary>
        /// The main program, which the notification opens in quick start mode.
        /// </summary>
        internal static string GetFilterPath()
        {
            return Win32.location + "\\SMSFilter.exe";
        }

        /// <summary>
        /// True once after the notification opened the main program: the flag is cleared as it
        /// is read.
        /// </summary>
        internal static bool GetReadMode()
        {
            bool readMode = GetFlag("ReadMode");
            SetFlag("ReadMode", false);
            return readMode;
        }
    }
}
