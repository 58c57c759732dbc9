using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Win32;
using StedySoft.SenseSDK;
using Xunit;

namespace RalraVan
{
    /// <summary>
    /// Drives the programs as a user of the phone would: fresh state, incoming messages through
    /// Saver.exe, taps on the list's items, and answers to the modal windows that they open.
    /// </summary>
    static class Phone
    {
        internal static readonly string Folder = Win32.location;
        private static Queue<Action<Form>> steps = new Queue<Action<Form>>();
        private static HashSet<Form> answered = new HashSet<Form>();
        private static int unexpected;
        [ThreadStatic]
        private static Timer timer;

        static Phone()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        internal static void Reset()
        {
            foreach (string file in new[] { "SMSFilter.db", "Notification.log", "Outbox.log" })
                File.Delete(Path.Combine(Folder, file));
            foreach (string key in new[] { @"Software\RalraVan", @"Software\RalraVan\Rules" })
            {
                RegistryKey values = Registry.CurrentUser.CreateSubKey(key);
                foreach (string name in values.GetValueNames())
                    values.DeleteValue(name);
                values.Flush();
            }
            InterceptorControl.ClearInterceptor();
            steps.Clear();
            unexpected = 0;
        }

        internal static string Run(string program, string arguments)
        {
            Process run = Process.Start(new ProcessStartInfo(Path.Combine(Folder, program), arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return output;
        }

        internal static void Receive(string name, string number, string body)
        {
            Run("Saver.exe", "RalraVan.SNAME " + name + " RalraVan.MESSAGE " + body + " RalraVan.ADDR " + number);
        }

        internal static List<object[]> Table(string table)
        {
            DataTable result;
            new DB(Folder).SetConnection("SELECT * FROM " + table, DB.sqlAction.SELECT, out result);
            return result.Rows.Cast<DataRow>().Select(row => row.ItemArray).ToList();
        }

        /// <summary>
        /// The stored messages as name|number|body, de-confuscated.
        /// </summary>
        internal static List<string> Messages(string table)
        {
            return Table(table).Select(row => string.Join("|", row.Take(3).Select(v => CryptLib.SimpleDeConfuscator(v.ToString())))).ToList();
        }

        /// <summary>
        /// The filter rules as name|message.
        /// </summary>
        internal static List<string> Filters()
        {
            return Table("Filter").Select(row => row[0] + "|" + row[1]).ToList();
        }

        /// <summary>
        /// The next modal window that opens is handed to step. A window that opens with no step
        /// waiting is cancelled and counted, so that no test waits for a person.
        /// </summary>
        internal static void Then(Action<Form> step)
        {
            Watch();
            steps.Enqueue(step);
        }

        private static void Watch()
        {
            if (timer != null)
                return;
            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                if (top == null)
                    return;
                answered.Add(top);
                if (steps.Count == 0)
                {
                    unexpected++;
                    top.DialogResult = DialogResult.Cancel;
                    return;
                }
                Action<Form> next = steps.Dequeue();
                top.BeginInvoke((Action)(() => next(top)));
            };
            timer.Start();
        }

        /// <summary>
        /// Runs a test that ends the program on a thread of its own, so that the end of its message
        /// loop does not reach the next test.
        /// </summary>
        internal static void OnItsOwnThread(Action test)
        {
            ExceptionDispatchInfo failed = null;
            Thread thread = new Thread(() =>
            {
                try { test(); }
                catch (Exception e) { failed = ExceptionDispatchInfo.Capture(e); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Application.DoEvents();
            if (failed != null)
                failed.Throw();
        }

        internal static void Answer(params string[] buttons)
        {
            foreach (string button in buttons)
                Then(form => Press(form, button));
        }

        internal static void AllAnswered()
        {
            Assert.Empty(steps);
            Assert.Equal(0, unexpected);
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        internal static void Press(Control window, string text)
        {
            All(window).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The main window as Program makes it, shown; a given password is typed and confirmed.
        /// </summary>
        internal static SMSFilter Open(string password = null, bool readMode = false)
        {
            Watch();
            SMSFilter form = new SMSFilter(readMode);
            form.Show();
            if (password != null)
                LogIn(form, password);
            return form;
        }

        internal static void LogIn(SMSFilter form, string password, string confirm = null)
        {
            Field<SensePanelTextboxItem>(form, "_sensePassword").Text = password;
            Field<SensePanelTextboxItem>(form, "_senseConfirm").Text = confirm ?? password;
            Tap(form, "_sensePassOK");
        }

        /// <summary>
        /// Taps the item held in the form's field: a button is clicked, a check box toggled, a
        /// drop-down set to the entry given.
        /// </summary>
        internal static void Tap(SMSFilter form, string field, int entry = 0)
        {
            Tap(form, Field<SenseListItem>(form, field), entry);
        }

        internal static void Tap(SMSFilter form, SenseListItem item, int entry = 0)
        {
            SenseListControl list = Field<SenseListControl>(form, "_senseListMain");
            Control control = list.Controls.Cast<Control>().Single(c => c.Bounds == item.ClientRectangle && c.Visible);
            CheckBox box = control as CheckBox;
            if (box != null)
                box.Checked = !box.Checked;
            else if (control is Button)
                ((Button)control).PerformClick();
            else
                control.Controls.OfType<ComboBox>().Single().SelectedIndex = entry;
        }

        /// <summary>
        /// The names of the items that the list shows now.
        /// </summary>
        internal static string[] Shown(SMSFilter form)
        {
            SenseListControl list = Field<SenseListControl>(form, "_senseListMain");
            Stack<SensePanelMoreItem> path = Field<Stack<SensePanelMoreItem>>(list, "path");
            IEnumerable<SenseListControl.ISenseListItem> level = path.Count == 0 ? Field<List<SenseListControl.ISenseListItem>>(list, "items") : path.Peek().Children;
            return level.Where(i => ((SenseListItem)i).Visible).Select(i => i.Name).ToArray();
        }
    }
}
