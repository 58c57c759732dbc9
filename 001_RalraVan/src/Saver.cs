/*
 * Launches a notification process when NotificationControl reports it is enabled. Then, if
 * arguments were given, Main sorts them into sender name, address and body, passes each through
 * CryptLib.SimpleConfuscator and stores them with the current time. SaveSMSToDB writes through the
 * shared static messageDB after EscapeSql quotes each value.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace RalraVan 
{
	internal sealed class Saver
	{
		static DB messageDB = new DB(Win32.location);
		static void Main(string[] args)
		{
            Win32.SetCursor(IntPtr.Zero); 
            String filterPath = String.Empty;
            if (NotificationControl.GetStatus())
			{
				string mode = string.Empty;
				mode = NotificationControl.GetMode() ? "SILENT" : "LOUD";

                if (NotificationControl.GetQuickStartMode())
                    filterPath = NotificationControl.GetFilterPath();


				// The filter path stays empty unless quick start mode is on, so only then is the
				// path passed as a third quoted argument.
				if (!string.IsNullOrEmpty(filterPath.Trim()))//Notificacion por carpeta
				{
					ProcessCE.StartProcess("Notification.exe", "\"" + NotificationControl.GetMessage().Trim() + "\" " + mode + " \"" + filterPath + "\"");
				}
				else
				{
					ProcessCE.StartProcess("Notification.exe", "\"" + NotificationControl.GetMessage().Trim() + "\" " + mode);
				}
			}
            
			if (args.Length > 0)
			{
				bool isNAME = false;
				bool isMESSAGE = false;
				bool isADDR = false;
				string name = string.Empty;
				string body = string.Empty;
				string address = string.Empty;

				// Marker words choose which field the following words go to, and words before any
				// marker are dropped. For example, "RalraVan.SNAME Ann Lee RalraVan.MESSAGE hi"
				// gives name "Ann Lee" and body "hi" once the trailing spaces are trimmed.
				foreach (string eachword in args)
				{
					if (eachword.Equals("RalraVan.SNAME"))
					{
						isNAME = true;
						isMESSAGE = false;
						isADDR = false;
					}
					else if (eachword.Equals("RalraVan.MESSAGE"))
					{
						isNAME = false;
						isMESSAGE = true;
						isADDR = false;
					}
					else if (eachword.Equals("RalraVan.ADDR"))
					{
						isNAME = false;
						isMESSAGE = false;
						isADDR = true;
					}
					else
					{
						if (isNAME == true && isMESSAGE == false && isADDR == false)
						{
							name += eachword + " ";
						}

						if (isNAME == false)
						{
							if (isMESSAGE == true && isADDR == false)
							{
								body += eachword + " ";
							}
						}

						if (isNAME == false && isMESSAGE == false)
						{
							if (isADDR == true)
							{
								address += eachword + " ";
							}
						}
					}
				}
				string time = DateTime.Now.ToString();
				
				SaveSMSToDB(CryptLib.SimpleConfuscator(name.Trim()), CryptLib.SimpleConfuscator(address.Trim()), CryptLib.SimpleConfuscator(body.Trim()), time);
			}
		}

		static void SaveSMSToDB(string name, string address, string body, string time)
		{
			DataTable resultSet;
			name = EscapeSql(name);
			address = EscapeSql(address);
			body = EscapeSql(body);
			time = EscapeSql(time);
			// The same row goes into both tables, and the values are concatenated into the SQL
			// text.
			messageDB.SetConnection("INSERT INTO Messages(Name,Number,Body,Sent) VALUES('" + name + "','" + address + "','" + body + "','" + time + "')", DB.sqlAction.DML, out resultSet);
			messageDB.SetConnection("INSERT INTO NewMessages(Name,Number,Body,Sent) VALUES('" + name + "','" + address + "','" + body + "','" + time + "')", DB.sqlAction.DML, out resultSet);
		}

		static string EscapeSql(string value)
		{
			// Doubles each single quote so the value stays inside its SQL string literal; for
			// example, O'Neil becomes O''Neil.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
