using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace RalraVan
{
    public class SaverTests
    {
        private static readonly string NotificationLog = Path.Combine(Phone.Folder, "Notification.log");

        public SaverTests()
        {
            Phone.Reset();
        }

        [Fact]
        public void StoresACaughtSmsInBothTables()
        {
            Phone.Run("Saver.exe", @"RalraVan.SNAME Ann Lee RalraVan.MESSAGE it\'s late RalraVan.ADDR 555 0101");

            Assert.Equal(new[] { "Ann Lee|555 0101|it's late" }, Phone.Messages("Messages"));
            Assert.Equal(Phone.Table("Messages"), Phone.Table("NewMessages"));
            Assert.InRange(DateTime.Parse(Phone.Table("Messages")[0][3].ToString()), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void DropsWordsBeforeAnyMarkerAppendsARepeatedOneAndKeepsQuotes()
        {
            Phone.Run("Saver.exe", @"early words RalraVan.MESSAGE say RalraVan.SNAME ""O'Neil"" RalraVan.MESSAGE '""hi""' RalraVan.ADDR 1");

            Assert.Equal(new[] { "O'Neil|1|say \"hi\"" }, Phone.Messages("NewMessages"));
        }

        [Fact]
        public void StartsTheNotificationLoudOrSilentAndInQuickStartWithTheMainProgram()
        {
            NotificationControl.Enable();
            NotificationControl.ChangeMessage("New SMS");
            Phone.Receive("Ann", "1", "a");
            NotificationControl.SetSilentMode();
            NotificationControl.EnableQuickStartMode();
            Phone.Receive("Ann", "1", "b");

            for (int wait = 0; wait < 100 && (!File.Exists(NotificationLog) || File.ReadAllLines(NotificationLog).Length < 2); wait++)
                Thread.Sleep(100);
            Assert.Equal(new[] { "New SMS LOUD", "New SMS SILENT " + NotificationControl.GetFilterPath() },
                File.ReadAllLines(NotificationLog).OrderBy(line => line));
        }

        [Fact]
        public void StartsNothingWithNotificationsOff()
        {
            NotificationControl.Disable();
            NotificationControl.EnableQuickStartMode();
            Phone.Receive("Ann", "1", "a");

            Thread.Sleep(1500);
            Assert.False(File.Exists(NotificationLog));
            Assert.Single(Phone.Messages("Messages"));
        }
    }
}
