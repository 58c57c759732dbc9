using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using StedySoft.SenseSDK;
using Xunit;

namespace RalraVan
{
    public class MainWindowTests
    {
        private static readonly string[] Sections = { "senseFilterDivider", "senseUserFilterPanel", "senseMessageFilterPanel",
            "senseSMSDivider", "senseViewPanel", "senseSettingsDivider", "senseSettings" };

        public MainWindowTests()
        {
            Phone.Reset();
        }

        private static void Register(string password)
        {
            CryptLib.Password = CryptLib.Message = password;
            DBOPS.SensePasswordDB.InsertPassword();
        }

        private static void Menu(SMSFilter form, string field)
        {
            Phone.Field<MenuItem>(form, field).PerformClick();
        }

        private static void AddRule(SMSFilter form, string rule)
        {
            Phone.Field<SensePanelTextboxItem>(form, "_senseAddFilter").Text = rule;
            Phone.Tap(form, "_senseBttnAddFilter");
        }

        private static SenseListItem Rule(SMSFilter form, string panel, string rule)
        {
            return Phone.Field<SensePanelMoreItem>(form, panel).Children.Cast<SenseListItem>().Single(i => i.Name == rule);
        }

        /// <summary>
        /// Opens the view panel, picks the contact at entry and opens its messages.
        /// </summary>
        private static SensePanelMoreItem MessagesOf(SMSFilter form, int entry)
        {
            if (!Phone.Shown(form).Contains("senseContactsDD"))
                Phone.Tap(form, "_senseViewPanel");
            Phone.Tap(form, "_senseContactsDD", entry);
            SensePanelMoreItem list = Phone.Field<SensePanelMoreItem>(form, "_senseViewSMSList");
            Phone.Tap(form, list);
            return list;
        }

        [Fact]
        public void FirstStartStoresAMatchingPasswordAndClearsAMismatch()
        {
            Phone.Answer("OK", "OK");
            using (SMSFilter form = Phone.Open())
            {
                Phone.LogIn(form, "one", "two");
                Assert.Equal("", Phone.Field<SensePanelTextboxItem>(form, "_sensePassword").Text + Phone.Field<SensePanelTextboxItem>(form, "_senseConfirm").Text);
                Assert.Empty(Phone.Table("Pass"));

                Phone.LogIn(form, "secret");
                Assert.Single(Phone.Table("Pass"));
                Assert.Equal(Sections, Phone.Shown(form));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void WrongPasswordOffersRetryAndTheRightOneOpensTheSections()
        {
            Register("secret");
            using (SMSFilter form = Phone.Open())
            {
                Phone.Answer("Retry");
                Phone.LogIn(form, "wrong");
                Assert.Equal("", Phone.Field<SensePanelTextboxItem>(form, "_sensePassword").Text);
                Assert.Equal(new[] { "sensePassword", "sensePassOK", "senseChangePass" }, Phone.Shown(form));

                Phone.LogIn(form, "secret");
                Assert.Equal(Sections, Phone.Shown(form));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void CancelAfterAWrongPasswordEndsTheProgram()
        {
            Register("secret");
            Phone.OnItsOwnThread(() =>
            {
                SMSFilter form = Phone.Open();
                Phone.Answer("Cancel");
                Phone.LogIn(form, "wrong");

                Assert.True(form.IsDisposed);
                Phone.AllAnswered();
            });
        }

        [Fact]
        public void ChangedPasswordIsTheOnlyOneThatLogsIn()
        {
            Register("old");
            using (SMSFilter form = Phone.Open())
            {
                Phone.Tap(form, "_senseChangePass");
                Phone.LogIn(form, "old");
                Assert.Contains("senseConfirm", Phone.Shown(form));
                Phone.LogIn(form, "new");
                Assert.Equal(Sections, Phone.Shown(form));
            }
            using (SMSFilter form = Phone.Open())
            {
                Phone.Answer("Retry");
                Phone.LogIn(form, "old");
                Phone.LogIn(form, "new");
                Assert.Equal(Sections, Phone.Shown(form));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void ContactRulesAreTypedLoadedPickedAndDeleted()
        {
            Register("pw");
            string file = Path.Combine(Phone.Folder, "rules.txt");
            File.WriteAllText(file, "Cal Moe\r\n\r\n   \nDee Fox\n");
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Tap(form, "_senseUserFilterPanel");
                AddRule(form, "Ann Lee");
                AddRule(form, "  ");
                Assert.Equal(new[] { "Ann Lee|" }, Phone.Filters());

                Phone.Field<OpenFileDialog>(form, "loadFileDia").FileName = file;
                Phone.Answer("Open");
                Phone.Tap(form, "_senseBttnLoadFile");
                Phone.Then(book => { Phone.All(book).OfType<ComboBox>().Single().Text = "Eve Ray"; Phone.Press(book, "OK"); });
                Phone.Tap(form, "_senseBttnPhoneBook");
                Assert.Equal(new[] { "Ann Lee|", "Cal Moe|", "Dee Fox|", "Eve Ray|" }, Phone.Filters());

                Phone.Answer("Yes");
                Phone.Tap(form, Rule(form, "_senseUserFilterPanel", "Cal Moe"));
                Assert.Equal(new[] { "Ann Lee|", "Dee Fox|", "Eve Ray|" }, Phone.Filters());
                Assert.Equal(new[] { "Ann Lee", "Dee Fox", "Eve Ray" }, Phone.Shown(form).Skip(4));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void MessageRulesAreTypedAndDeleted()
        {
            Register("pw");
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Tap(form, "_senseMessageFilterPanel");
                AddRule(form, "prize");
                AddRule(form, "win");
                Assert.Equal(new[] { "|prize", "|win" }, Phone.Filters());

                Phone.Answer("Yes");
                Phone.Tap(form, Rule(form, "_senseMessageFilterPanel", "prize"));
                Assert.Equal(new[] { "|win" }, Phone.Filters());
                Assert.Equal(new[] { "senseAddFilter", "senseBttnAddFilter", "senseBttnLoadFile", "win" }, Phone.Shown(form));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void ViewMessagesListsAContactsMessagesNewestFirstAndOpensOne()
        {
            Register("pw");
            Phone.Receive("Bob", "555 0202", "other");
            Phone.Receive("Ann Lee", "555 0101", "first");
            Phone.Receive("Ann Lee", "555 0101", "second");
            using (SMSFilter form = Phone.Open("pw"))
            {
                SensePanelMoreItem list = MessagesOf(form, 2);
                Assert.Equal("Ann Lee (2)", list.SecondaryText);
                Assert.Equal(new[] { "second", "first" }, list.Children.Cast<SensePanelItem>().Select(i => i.PrimaryText));

                string seen = null;
                Phone.Then(panel => { seen = Phone.All(panel).OfType<Label>().First().Text + "/" + Phone.All(panel).OfType<TextBox>().First().Text; Phone.Press(panel, "Cancel"); });
                Phone.Tap(form, (SenseListItem)list.Children[0]);
                Assert.Equal("Ann Lee says:/second", seen);
            }
        }

        [Fact]
        public void ReplySendsToTheContactsNumberAndAFailedSendIsReported()
        {
            Register("pw");
            Phone.Receive("Ann Lee", "555 0101", "hello");
            Phone.Receive("Zed", "", "yo");
            using (SMSFilter form = Phone.Open("pw"))
            {
                Action<Form> reply = panel =>
                {
                    Phone.Press(panel, "Reply");
                    Phone.All(panel).OfType<TextBox>().First().Text = "on my way";
                    Phone.Press(panel, "Send");
                };
                Phone.Then(reply);
                Phone.Tap(form, (SenseListItem)MessagesOf(form, 1).Children[0]);
                Assert.Equal("555 0101\ton my way", File.ReadAllText(Path.Combine(Phone.Folder, "Outbox.log")).Trim());

                Menu(form, "menuExit");
                Phone.Then(reply);
                Phone.Answer("OK");
                Phone.Tap(form, (SenseListItem)MessagesOf(form, 2).Children[0]);
                Phone.AllAnswered();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ITranslucentForm);
                Assert.Single(File.ReadAllLines(Path.Combine(Phone.Folder, "Outbox.log")));
            }
        }

        [Fact]
        public void DeletedMessageLeavesTheListAndItsCount()
        {
            Register("pw");
            Phone.Receive("Ann Lee", "555 0101", "first");
            Phone.Receive("Ann Lee", "555 0101", "second");
            using (SMSFilter form = Phone.Open("pw"))
            {
                SensePanelMoreItem list = MessagesOf(form, 1);
                Phone.Then(panel => Phone.Press(panel, "Delete message"));
                Phone.Answer("Yes");
                Phone.Tap(form, (SenseListItem)list.Children[0]);

                Assert.Equal("Ann Lee (1)", list.SecondaryText);
                Assert.Equal(new[] { "first" }, list.Children.Cast<SensePanelItem>().Select(i => i.PrimaryText));
                Assert.Equal(new[] { "Ann Lee|555 0101|first" }, Phone.Messages("Messages"));
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void NewMessageIsShownAndRemovedOnceRead()
        {
            Register("pw");
            Phone.Receive("Ann Lee", "555 0101", "hello");
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Tap(form, "_senseViewPanel");
                SensePanelItem item = Phone.Field<SensePanelMoreItem>(form, "_senseViewPanel").Children.OfType<SensePanelItem>().Single(i => i.Name == "NewSMS0");
                Assert.Equal("Ann Lee: hello", item.PrimaryText + ": " + item.SecondaryText);

                Phone.Answer("OK");
                Phone.Tap(form, item);
                Assert.Empty(Phone.Table("NewMessages"));
                Assert.DoesNotContain("NewSMS0", Phone.Shown(form));
                Assert.Single(Phone.Table("Messages"));
            }
        }

        private static string Settings(SMSFilter form)
        {
            return string.Join(", ", new[] { "_senseSwitchFilter", "_senseNotificationEnabled", "_senseSilentMode", "_senseEnableQuickLaunchKey" }
                .Select(field => Phone.Field<SensePanelCheckboxItem>(form, field))
                .Select(i => i.PrimaryText + " " + i.Status + (i.Enabled ? "" : " (grey)")));
        }

        [Fact]
        public void SettingsShowTheirChangesAreStoredAndShownAfterARestart()
        {
            Register("pw");
            string changed;
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Tap(form, "_senseSettings");
                Assert.Equal("Filtering disabled Off, Notification inactive Off (grey), Sound on new message On (grey), Quick start disabled Off (grey)", Settings(form));
                Phone.Tap(form, "_senseSwitchFilter");
                Assert.Equal("Filtering enabled On, Notification inactive Off, Sound on new message On, Quick start disabled Off", Settings(form));
                Phone.Tap(form, "_senseNotificationEnabled");
                Phone.Tap(form, "_senseSilentMode");
                Phone.Tap(form, "_senseEnableQuickLaunchKey");
                changed = Settings(form);
                Assert.Equal("Filtering enabled On, Notification active On, No sound on new message Off, Quick start enabled On", changed);
                Assert.True(InterceptorControl.GetInterceptorStatus() && NotificationControl.GetStatus() && NotificationControl.GetMode() && NotificationControl.GetQuickStartMode());
            }
            using (SMSFilter form = Phone.Open("pw"))
            {
                Assert.Equal(changed, Settings(form));
                Phone.Tap(form, "_senseSettings");
                Phone.Tap(form, "_senseSwitchFilter");
                Assert.Equal("Filtering disabled Off, Notification active On (grey), No sound on new message Off (grey), Quick start enabled On (grey)", Settings(form));
                Assert.False(InterceptorControl.GetInterceptorStatus());
            }
        }

        [Fact]
        public void BackGoesUpAndExitAsksOnceStoresTheRulesAndEnds()
        {
            Register("pw");
            Phone.OnItsOwnThread(() =>
            {
                SMSFilter form = Phone.Open("pw");
                Phone.Tap(form, "_senseUserFilterPanel");
                AddRule(form, "Ann Lee");
                Menu(form, "menuExit");
                Assert.Equal(Sections, Phone.Shown(form));
                Phone.Tap(form, "_senseMessageFilterPanel");
                AddRule(form, "prize");
                form.Close();
                Assert.Equal(Sections, Phone.Shown(form));
                Phone.Field<SensePanelTextboxItem>(form, "_senseCustomMessage").Text = "New SMS";

                Phone.Answer("No");
                form.Close();
                Assert.False(form.IsDisposed);
                Phone.Answer("Yes");
                Menu(form, "menuExit");

                Assert.True(form.IsDisposed);
                Phone.AllAnswered();
                RegistryKey rules = Registry.CurrentUser.OpenSubKey(@"Software\RalraVan\Rules");
                Assert.Equal("Ann Lee|/prize|", rules.GetValue("ContactRules") + "/" + rules.GetValue("MessageRules"));
                Assert.Equal("New SMS", NotificationControl.GetMessage());
            });
        }

        [Fact]
        public void ReadModeShowsOnlyTheMessagesOnce()
        {
            Register("pw");
            Phone.Receive("Ann Lee", "555 0101", "hello");
            Registry.CurrentUser.CreateSubKey(@"Software\RalraVan").SetValue("ReadMode", 1);
            using (SMSFilter form = Phone.Open("pw", NotificationControl.GetReadMode()))
                Assert.Equal(new[] { "senseContactsDD", "senseDivider", "senseViewSMSList", "NewSMS0" }, Phone.Shown(form));
            Assert.False(NotificationControl.GetReadMode());
        }

        [Fact]
        public void AboutBoxesOpenAndClose()
        {
            Register("pw");
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Answer("OK", "OK");
                Menu(form, "menuAbtSMSFilter");
                Menu(form, "menuAbtSense");
                Phone.AllAnswered();
            }
        }

        [Fact]
        public void KeyboardScrollsAFocusedTextBoxIntoViewAndBack()
        {
            Register("pw");
            InterceptorControl.StartInterceptor();
            NotificationControl.Enable();
            using (SMSFilter form = Phone.Open("pw"))
            {
                Phone.Tap(form, "_senseSettings");
                SensePanelTextboxItem box = Phone.Field<SensePanelTextboxItem>(form, "_senseCustomMessage");
                Phone.Field<SenseListControl>(form, "_senseListMain").Controls.Cast<Control>().Single(c => c.Bounds == box.ClientRectangle).Controls.OfType<TextBox>().Single().Focus();
                Application.DoEvents();
                int top = box.ClientRectangle.Top;
                InputPanel keyboard = new InputPanel();

                keyboard.Enabled = true;
                Assert.Equal(keyboard.VisibleDesktop.Height, box.ClientRectangle.Bottom + 25);
                keyboard.Enabled = false;
                Assert.Equal(top, box.ClientRectangle.Top);
                keyboard.Dispose();
            }
        }

        [Fact]
        public void LookupsAndDeletesMatchTheConfuscatedForm()
        {
            Phone.Receive(@"O\'Neil", "555", @"it\'s x");
            Phone.Receive("Ann", "1", @"it\'s x");
            DBOPS.SenseMessagesDB.GetAllMessages();
            Assert.Equal("555", DBOPS.SenseMessagesDB.GetContactsNumber(" O'Neil "));
            Assert.Equal("", DBOPS.SenseMessagesDB.GetContactsNumber("Nobody"));

            SensePanelItem read = new SensePanelItem("NewSMS0");
            read.PrimaryText = "O'Neil";
            read.SecondaryText = "it's x";
            DBOPS.SenseMessagesDB.DeleteFromNewMessages(read);
            Assert.Equal(new[] { "Ann|1|it's x" }, Phone.Messages("NewMessages"));
        }
    }
}
