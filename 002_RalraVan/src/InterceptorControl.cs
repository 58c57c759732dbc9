/*
 * Registers or removes an SMS interceptor rule in the registry and saves filter lists for it.
 * StartInterceptor writes the GUID as a DWORD under the inbox SMS Rules key and sets the GUID's
 * InProcServer32 default value to mapirule.dll. ClearInterceptor removes both values, and
 * GetInterceptorStatus returns true only when both are present. The registry keys are opened or
 * created when the class is first used.
 */
using System;
using System.Linq;

using Microsoft.Win32;

namespace RalraVan
{
    internal sealed class InterceptorControl
    {
        private const string GUID = "{816774E0-D8C7-4d13-8011-29AFEDBA4DB2}";

        private static RegistryKey clsidCheck = Registry.ClassesRoot.OpenSubKey("CLSID",true);
        private static RegistryKey interceptorCheck = Registry.LocalMachine.CreateSubKey("Software").CreateSubKey("Microsoft").
            CreateSubKey("Inbox").CreateSubKey("Svc").OpenSubKey("SMS",true);

        private static RegistryKey clsidReg =
            Registry.ClassesRoot.CreateSubKey("CLSID").CreateSubKey(GUID).CreateSubKey("InProcServer32");

        private static RegistryKey interceptorReg =
            Registry.LocalMachine.CreateSubKey("Software").CreateSubKey("Microsoft").
            CreateSubKey("Inbox").CreateSubKey("Svc").CreateSubKey("SMS").CreateSubKey("Rules");
        private static RegistryKey rulesReg = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("RalraVan").CreateSubKey("Rules");

        internal static void ClearInterceptor()
        {
            // DeleteValue is called with false, so a missing value raises no error; the ValueCount
            // checks only skip keys that hold no values.
            if (interceptorReg.ValueCount > 0)
                interceptorReg.DeleteValue(GUID, false);

            if (clsidReg.ValueCount > 0)
                clsidReg.DeleteValue("", false);

            clsidReg.Flush();
            interceptorReg.Flush();
        }

        internal static void StartInterceptor()
        {
            interceptorReg.SetValue(GUID, 1, RegistryValueKind.DWord);
            clsidReg.SetValue("","mapirule.dll");
            clsidReg.Flush();
            interceptorReg.Flush();
        }

        internal static bool GetInterceptorStatus()
        {
            // The check looks for the CLSID key's default value, named "", which StartInterceptor
            // writes. If either part is absent, both registrations are removed, so a partial setup
            // is never left in place.
            if (clsidReg.GetValueNames().Contains("") && interceptorReg.GetValueNames().Contains(GUID))
            {
                return true;
            }

            InterceptorControl.ClearInterceptor();
            return false;
        }

        /// <summary>
        /// Appends each non-empty entry followed by a bar, so {"a","","b"} is saved as "a|b|" and
        /// an empty array saves an empty string.
        /// </summary>
        internal static void SaveFiltersToReg(string[] contacts, string[] messages)
        {
            string contact = string.Empty;
            string message = string.Empty;

            foreach (string c in contacts)
            {
                if (!string.IsNullOrEmpty(c))
                    contact = contact + c + "|";
            }

            foreach (string m in messages)
            {
                if (!string.IsNullOrEmpty(m))
                    message = message + m + "|";
            }

            rulesReg.SetValue("ContactRules", contact);
            rulesReg.SetValue("MessageRules", message);
            rulesReg.Flush();
        }

        internal static void SetSaveAppRegPath()
        {
            // Records the full path of Saver.exe inside the application folder given by
            // Win32.location.
            rulesReg.SetValue("AppPath", Win32.location + "\\Saver.exe");
            rulesReg.Flush();
        }
    }
}
