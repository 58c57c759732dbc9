// Stand-in for the phone's SMS inbox and the rule DLL (mapirule.dll) that InterceptorControl
// registers. Inbox.exe <name> <number> <body> delivers one incoming SMS: when a rule is
// registered and the name or number equals a contact rule, or the body contains a message rule,
// it runs the saver at AppPath with the marker arguments and waits for it.
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

static class Inbox
{
    static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: Inbox.exe <name> <number> <body>");
            return 2;
        }
        string name = args[0], number = args[1], body = args[2];
        RegistryKey rules = Registry.CurrentUser.CreateSubKey(@"Software\RalraVan\Rules");
        string[] contactRules = Entries(rules, "ContactRules");
        string[] messageRules = Entries(rules, "MessageRules");

        if (RuleRegistered() && (contactRules.Contains(name) || contactRules.Contains(number) || messageRules.Any(body.Contains)))
        {
            string arguments = "RalraVan.SNAME " + Quote(name) + " RalraVan.MESSAGE " + Quote(body) + " RalraVan.ADDR " + Quote(number);
            Process saver = Process.Start(new ProcessStartInfo(rules.GetValue("AppPath").ToString(), arguments) { UseShellExecute = false });
            saver.WaitForExit();
            Console.WriteLine("caught by the filter: " + name + " (" + number + ")");
        }
        else
        {
            Console.WriteLine("delivered to the inbox: " + name + " (" + number + ")");
        }
        return 0;
    }

    // A rule is registered when a GUID under Svc\SMS\Rules has a CLSID whose InProcServer32
    // names mapirule.dll.
    static bool RuleRegistered()
    {
        RegistryKey listed = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Inbox\Svc\SMS\Rules");
        if (listed == null)
            return false;
        foreach (string guid in listed.GetValueNames())
        {
            RegistryKey server = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + guid + @"\InProcServer32");
            if (server != null && "mapirule.dll".Equals(server.GetValue("")))
                return true;
        }
        return false;
    }

    static string[] Entries(RegistryKey rules, string name)
    {
        return rules.GetValue(name, string.Empty).ToString().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
    }

    // Each word of a field is passed in double quotes, so quotes and spaces inside reach the saver intact.
    static string Quote(string field)
    {
        return string.Join(" ", field.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(word => "\"" + word.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
    }
}
