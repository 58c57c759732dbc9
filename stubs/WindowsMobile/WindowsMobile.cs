// Stand-in for the Windows Mobile phone APIs that the program calls: the on-screen keyboard,
// sending an SMS (appended to Outbox.log in the program folder) and the phone book.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// The one on-screen keyboard: Enabled is shared by every instance, and EnabledChanged is
    /// raised on each. F2 stands for the phone's keyboard button and opens or closes it.
    /// </summary>
    public class InputPanel : Component
    {
        private static bool enabled;
        private static List<InputPanel> panels = new List<InputPanel>();
        public event EventHandler EnabledChanged;

        public InputPanel()
        {
            if (panels.Count == 0)
                Application.AddMessageFilter(new KeyboardButton());
            panels.Add(this);
        }

        private class KeyboardButton : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 || (Keys)m.WParam.ToInt32() != Keys.F2 || panels.Count == 0)
                    return false;
                panels[0].Enabled = !enabled;
                return true;
            }
        }

        public InputPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                foreach (InputPanel panel in panels.ToArray())
                    if (panel.EnabledChanged != null)
                        panel.EnabledChanged(panel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The screen area above the keyboard, on a 240 x 268 client area with an 80 pixel keyboard.
        /// </summary>
        public Rectangle VisibleDesktop
        {
            get { return new Rectangle(0, 0, 240, enabled ? 188 : 268); }
        }

        protected override void Dispose(bool disposing)
        {
            panels.Remove(this);
            base.Dispose(disposing);
        }
    }
}

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum ContactProperty { FileAs }

    public class Contact
    {
        public string FileAs { get; set; }
    }

    public class SmsMessage
    {
        private string to;
        private string body;

        public SmsMessage(string to, string body)
        {
            this.to = to;
            this.body = body;
        }

        /// <summary>
        /// Appends the number and the text to Outbox.log; an empty number is refused.
        /// </summary>
        public void Send()
        {
            if (string.IsNullOrEmpty(to))
                throw new InvalidOperationException("No recipient");
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outbox.log"), to + "\t" + body + Environment.NewLine);
        }
    }
}

namespace Microsoft.WindowsMobile.PocketOutlook.MessageInterception
{
    // The program imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}

namespace Microsoft.WindowsMobile.Forms
{
    using Microsoft.WindowsMobile.PocketOutlook;

    /// <summary>
    /// The phone book: a small modal dialog where the user picks a contact listed in
    /// Contacts.txt beside the program, one a line, or types one.
    /// </summary>
    public class ChooseContactDialog : Form
    {
        private ComboBox contact = new ComboBox();

        public ChooseContactDialog()
        {
            string book = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contacts.txt");
            if (File.Exists(book))
                contact.Items.AddRange(File.ReadAllLines(book));
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            contact.SetBounds(5, 5, 190, 22);
            ok.SetBounds(5, 35, 90, 25);
            Text = "Choose contact";
            ClientSize = new Size(200, 65);
            Controls.Add(contact);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public ContactProperty[] RequiredProperties { get; set; }

        public bool AllowNewContactSelection { get; set; }

        public Contact SelectedContact
        {
            get
            {
                Contact selected = new Contact();
                selected.FileAs = contact.Text;
                return selected;
            }
        }
    }
}
