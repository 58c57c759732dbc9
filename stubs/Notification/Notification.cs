// Stand-in for the phone's notification bubble, started by Saver.exe as
//   Notification.exe "message" LOUD|SILENT ["program path"]
// It appends its arguments as one line to Notification.log in its folder, and shows the message
// in a small window that closes by itself. Given a program path, the window's Open button sets
// the read-mode flag that NotificationControl.GetReadMode reads and starts that program.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

static class Notification
{
    static void Main(string[] args)
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Notification.log"),
            string.Join(" ", args) + Environment.NewLine);

        Form bubble = new Form();
        bubble.Text = "SMS Filter";
        bubble.ClientSize = new Size(220, 70);
        Label message = new Label();
        message.Text = (args.Length > 0 ? args[0] : string.Empty) + (args.Length > 1 ? "  (" + args[1] + ")" : string.Empty);
        message.SetBounds(5, 5, 210, 30);
        bubble.Controls.Add(message);
        if (args.Length > 2)
        {
            // The phone's path is written with backslashes.
            string program = args[2].Replace('\\', Path.DirectorySeparatorChar);
            Button open = new Button();
            open.Text = "Open";
            open.SetBounds(5, 40, 80, 25);
            open.Click += delegate
            {
                RegistryKey settings = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("RalraVan");
                settings.SetValue("ReadMode", 1, RegistryValueKind.DWord);
                settings.Flush();
                Process.Start(new ProcessStartInfo(program) { UseShellExecute = false });
                bubble.Close();
            };
            bubble.Controls.Add(open);
        }
        Timer timer = new Timer();
        timer.Interval = 5000;
        timer.Tick += delegate { bubble.Close(); };
        timer.Start();
        Application.Run(bubble);
    }
}
