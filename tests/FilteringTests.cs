using System;
using Microsoft.Win32;
using Xunit;

namespace RalraVan
{
    public class FilteringTests
    {
        private const string GUID = "{816774E0-D8C7-4d13-8011-29AFEDBA4DB2}";

        public FilteringTests()
        {
            Phone.Reset();
        }

        private static RegistryKey Rules()
        {
            return Registry.CurrentUser.OpenSubKey(@"Software\RalraVan\Rules");
        }

        [Fact]
        public void InboxHandsAMatchingSmsToTheSaverWhileTheFilterIsOn()
        {
            InterceptorControl.StartInterceptor();
            InterceptorControl.SetSaveAppRegPath();
            InterceptorControl.SaveFiltersToReg(new[] { "Ann Lee" }, new[] { "prize" });

            Assert.StartsWith("caught", Phone.Run("Inbox.exe", "\"Ann Lee\" \"555 0101\" \"see you at 8\""));
            Assert.StartsWith("caught", Phone.Run("Inbox.exe", "\"Bob Ray\" \"555 0202\" \"you won a prize\""));
            Assert.StartsWith("delivered", Phone.Run("Inbox.exe", "\"Bob Ray\" \"555 0202\" \"lunch?\""));
            InterceptorControl.ClearInterceptor();
            Assert.StartsWith("delivered", Phone.Run("Inbox.exe", "\"Ann Lee\" \"555 0101\" again"));

            Assert.Equal(new[] { "Ann Lee|555 0101|see you at 8", "Bob Ray|555 0202|you won a prize" }, Phone.Messages("NewMessages"));
        }

        [Fact]
        public void RegistrationIsReadAndAPartialOneIsCleared()
        {
            InterceptorControl.StartInterceptor();
            Assert.True(InterceptorControl.GetInterceptorStatus());

            Registry.ClassesRoot.OpenSubKey(@"CLSID\" + GUID + @"\InProcServer32", true).DeleteValue("");
            Assert.False(InterceptorControl.GetInterceptorStatus());
            Assert.Empty(Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Inbox\Svc\SMS\Rules").GetValueNames());
        }

        [Fact]
        public void RulesAreStoredWithEmptyEntriesSkipped()
        {
            InterceptorControl.SaveFiltersToReg(new[] { "a", null, "", "b" }, new string[0]);

            Assert.Equal("a|b|", Rules().GetValue("ContactRules"));
            Assert.Equal("", Rules().GetValue("MessageRules"));
        }
    }
}
