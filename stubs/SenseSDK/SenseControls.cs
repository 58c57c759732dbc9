// Stand-in for the rest of StedySoft SenseSDK that the program calls: plain WinForms controls
// and boxes, and the phone screen's size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StedySoft.SenseSDK
{
    /// <summary>
    /// The values stand for the same buttons as System.Windows.Forms.MessageBoxButtons.
    /// </summary>
    public enum SenseMessageBoxButtons { Ok = 0, OK = 0, YesNo = 4, RetryCancel = 5 }

    public class SenseHeaderControl : Label
    {
        public SenseHeaderControl()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            Font = new Font(Font, FontStyle.Bold);
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }

    public class SenseButtonControl : Button { }

    /// <summary>
    /// A full-screen panel over the main window, placed where its Location says.
    /// </summary>
    public class ITranslucentForm : Form
    {
        public ITranslucentForm()
        {
            StartPosition = FormStartPosition.Manual;
        }
    }

    public static class SenseColors
    {
        public static Color List_Background = Color.White;
    }

    /// <summary>
    /// The phone screen: 240 x 320, not VGA.
    /// </summary>
    public static class Resolution
    {
        public static int ScreenWidth = 240;
        public static int ScreenHeight = 320;
        public static bool ScreenIsVGA = false;
    }

    public static class SIP
    {
        /// <summary>
        /// On the phone this lets the list follow the keyboard; the desktop has nothing to set.
        /// </summary>
        public static void Enable(IntPtr handle) { }
    }

    public static class SenseAPIs
    {
        public class SenseMessageBox : DrawingCE.SenseAPIs.SenseMessageBox { }
    }
}

namespace StedySoft.SenseSDK.DrawingCE.SenseAPIs
{
    public class SenseMessageBox
    {
        public static DialogResult Show(string text, string caption, SenseMessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, (MessageBoxButtons)buttons);
        }
    }

    public static class SenseAboutBox
    {
        public static void Show()
        {
            MessageBox.Show("SenseSDK stand-in: the phone UI library's list, items and boxes on WinForms.", "SenseSDK");
        }
    }
}

namespace StedySoft.SenseSDK.UITypeEditors
{
    // The program imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}

namespace StedySoft.SenseSDK.Formatting
{
    // The program imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}
