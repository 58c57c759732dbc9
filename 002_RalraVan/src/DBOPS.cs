/*
 * Reads and writes the message, new-message, filter and password tables through one shared DB
 * connection built from Win32.location, and turns the rows into Sense panel items. Name, Body and
 * Number values are stored in CryptLib's confuscated form. They pass through SimpleConfuscator
 * before being used in a query or Select filter, and through SimpleDeConfuscator before display.
 * FillContactList also caches the Messages rows in allMessages, which GetAllMessagesFromContact
 * and GetContactsNumber filter, so the cache must be loaded before either is called. Click
 * handlers reuse the list references saved by the last fill call to rebuild or prune the visible
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

using StedySoft.SenseSDK;
using StedySoft.SenseSDK.UITypeEditors;
using StedySoft.SenseSDK.DrawingCE;
using StedySoft.SenseSDK.DrawingCE.SenseAPIs;
using StedySoft.SenseSDK.Formatting;

using Microsoft.Win32;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using Microsoft.WindowsMobile.PocketOutlook;

using Common;

namespace RalraVan
{
    internal static class DBOPS
    {
        /// <summary>
        /// Shared out target for statements whose result is not read. FillFilters and
        /// SelectPassword also read their SELECT results from it, so its contents hold only until
        /// the next DBOPS call.
        /// </summary>
        private static DataTable dummy = null;

        private static DB filterDB = new DB(Win32.location);

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable.Select
        /// literal; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string Escape(string value)
        {
            return value.Replace("'", "''");
        }

        internal static class SenseMessagesDB
        {
            /// <summary>
            /// Sent, Body, Name and Number from Messages, in that column order; null until
            /// GetAllMessages runs, and reloaded after each delete.
            /// </summary>
            private static DataTable allMessages = null;

            /// <summary>
            /// Rebuilds the drop-down from the distinct stored names, decoding each one. The
            /// "(Choose Contact)" placeholder is added only when at least one name exists, so an
            /// empty table leaves the list empty. It ends by refreshing the message cache.
            /// </summary>
            internal static void FillContactList(ref SensePanelComboItem ddlContacts)
            {
                ddlContacts.Items.Clear();
                
                DataTable dtContacts;

                DBOPS.filterDB.SetConnection("SELECT DISTINCT(Name) FROM Messages", DB.sqlAction.SELECT, out dtContacts);
                string contact = string.Empty;

                if (dtContacts.Rows.Count > 0)
                {
                    ddlContacts.Items.Add(new SensePanelComboItem.Item("(Choose Contact)", "(Choose Contact)"));
                    foreach (DataRow dr in dtContacts.Rows)
                    {
                        contact = CryptLib.SimpleDeConfuscator(dr[0].ToString().Trim()).Trim();
                        ddlContacts.Items.Add(new SensePanelComboItem.Item(contact, contact));
                    }
                }

                dtContacts.Dispose();

                // cache all messages
                GetAllMessages();
            }

            internal static void GetAllMessages()
            {
                // Columns are selected in a fixed order because callers read them by index: 0 is
                // Sent, 1 is Body and 3 is Number.
                DBOPS.filterDB.SetConnection("SELECT Sent, Body,Name,Number FROM Messages",
                    DB.sqlAction.SELECT, out allMessages);
            }

            /// <summary>
            /// Appends one item per cached message from the contact, showing the decoded body with
            /// the Sent value beneath it. It saves the contact and both lists so itm_OnClick can
            /// rebuild them after an edit. Children are appended without clearing, so a refresh
            /// must clear them first.
            /// </summary>
            internal static void GetAllMessagesFromContact(string contact, ref SensePanelMoreItem messageList, ref SenseListControl mainList)
            {
                messageList.ProcessEntireButton = true;
                contactCopy = contact;
                messageListCopy = messageList;
                mainListCopy = mainList;

                // The cache holds the stored form, so the trimmed contact is confuscated before
                // escaping and comparing; no new query is run.
                DataRow[] rows = allMessages.Select("Name = '" + Escape(CryptLib.SimpleConfuscator(contact.Trim()).Trim()) + "'");

                if (rows.Length > 0)
                {
                    int ctr = 0;
                    SensePanelItem messageItem;
                    foreach (System.Data.DataRow dr in rows)
                    {
                        messageItem = new SensePanelItem("SMSCount" + ctr.ToString());
                        messageItem.PrimaryText = CryptLib.SimpleDeConfuscator(dr[1].ToString());
                        messageItem.SecondaryText = dr[0].ToString();
                        messageItem.Tag = contact;

                        messageItem.OnClick += new SensePanelItem.ClickEventHandler(itm_OnClick);

                        messageList.Children.Add(messageItem);
                    }
                }
            }

            private static SensePanelMoreItem messageListCopy = null;
            private static SenseListControl mainListCopy = null;

            /// <summary>
            /// Opens the edit panel for the clicked item. When the panel reports an edit, the saved
            /// list is cleared and refilled for the saved contact, the main list is redrawn, and
            /// the count is written as, for example, "Ann (3)". The refill reads allMessages, so it
            /// shows the cache as it stands when the panel returns.
            /// </summary>
            internal static void itm_OnClick(object Sender)
            {
                bool didEdit;

                MessageEditPanel msg = new MessageEditPanel(Sender, out didEdit);
                if (didEdit)
                {
                    messageListCopy.Children.Clear();
                    GetAllMessagesFromContact(contactCopy, ref messageListCopy, ref mainListCopy);
                    mainListCopy.ShowParent();
                    mainListCopy.ShowChildren();

                    messageListCopy.SecondaryText = contactCopy + " (" + messageListCopy.Children.Count.ToString() + ")";
                    
                }
            }

            /// <summary>
            /// Copies the second sub-item of the row into the text box; a null row leaves the box
            /// unchanged.
            /// </summary>
            internal static void GetSelectedMessage(ListViewItem itemRow, ref TextBox txtMessage)
            {
                if (itemRow != null)
                {
                    txtMessage.Text = "";
                    txtMessage.Text = itemRow.SubItems[1].Text;
                }
            }

            /// <summary>
            /// Matches Sent against the item's secondary text and Body against its confuscated
            /// primary text, the fields GetAllMessagesFromContact filled. Every row with that same
            /// pair is removed. The cache is then reloaded so later lookups no longer see the row.
            /// </summary>
            internal static void DeleteSelectedMessage(SensePanelItem itemRow)
            {
                DBOPS.filterDB.SetConnection("DELETE FROM Messages WHERE Sent = '" + Escape(itemRow.SecondaryText.Trim()) + "' AND Body = '" +
                    Escape(CryptLib.SimpleConfuscator(itemRow.PrimaryText.Trim())) + "'",
                    DB.sqlAction.DELETE, out dummy);

                // recache all messages
                GetAllMessages();
            }

            /// <summary>
            /// Returns the decoded Number of the first cached row for the contact, or an empty
            /// string when no row matches. The cache must already be loaded.
            /// </summary>
            internal static string GetContactsNumber(string contactName)
            {
                DataRow[] rows = allMessages.Select("Name = '" + Escape(CryptLib.SimpleConfuscator(contactName.Trim()).Trim()) + "'");

                if (rows.Length > 0)
                {
                    return CryptLib.SimpleDeConfuscator(rows[0][3].ToString().Trim());
                }

                return string.Empty;
            }

            private static string contactCopy = string.Empty;

            private static SensePanelMoreItem mainListCopy2 = null;

            /// <summary>
            /// Appends one item per NewMessages row, with the decoded name as primary text and the
            /// decoded body as secondary text. It clears readmode so clicks remove items from this
            /// panel rather than from main2.
            /// </summary>
            internal static void GetNewMessages(ref SensePanelMoreItem mainList)
            {
                mainListCopy2 = mainList;

                DataTable dtMessages;

                DBOPS.filterDB.SetConnection("SELECT Sent, Body,Name,Number FROM NewMessages",
                    DB.sqlAction.SELECT, out dtMessages);

                readmode = false;

                if (dtMessages.Rows.Count > 0)
                {
                    int ctr = 0;
                    SensePanelItem messageItem;

                    foreach (DataRow dr in dtMessages.Rows)
                    {
                        messageItem = new SensePanelItem("NewSMS" + ctr.ToString());
                        // These columns are read by name, unlike the index-based reads on the
                        // Messages cache.
                        messageItem.PrimaryText = CryptLib.SimpleDeConfuscator(dr["Name"].ToString());
                        messageItem.SecondaryText = CryptLib.SimpleDeConfuscator(dr["Body"].ToString());

                        messageItem.OnClick += new SensePanelItem.ClickEventHandler(newSMSItem_OnClick);

                        mainList.Children.Add(messageItem);

                        ctr++;
                    }
                }
                dtMessages.Dispose();
            }
                       

            /// <summary>
            /// Chooses which container newSMSItem_OnClick removes from; it is set by whichever of
            /// GetNewMessages or GetReadModeNewMessages ran last.
            /// </summary>
            private static bool readmode = false;
            private static SenseListControl main2 = null;

            /// <summary>
            /// Shows the body in a box titled with the sender and the T_SAYS text. Once the box is
            /// closed with OK, the row is deleted from NewMessages and the item is removed from the
            /// list the last fill used.
            /// </summary>
            internal static void newSMSItem_OnClick(object Sender)
            {
                SensePanelItem current = Sender as SensePanelItem;

                if (SenseMessageBox.Show(current.SecondaryText.ToString(), current.PrimaryText.ToString().Trim() + " " +
                    ReadCustomText.GetString("T_SAYS"), SenseMessageBoxButtons.OK) == DialogResult.OK)
                {
                    DeleteFromNewMessages(current);
                    if (!readmode)
                    {
                        mainListCopy2.Children.Remove(current);
                    }
                    else
                    {
                        main2.RemoveItem(current);
                    }
                }
            }

            /// <summary>
            /// Works like GetNewMessages but adds the items through AddItem on a list control. It
            /// sets readmode so clicks remove them through RemoveItem.
            /// </summary>
            internal static void GetReadModeNewMessages(ref SenseListControl mainControl)
            {
                main2 = mainControl;
                DataTable dtMessages;

                DBOPS.filterDB.SetConnection("SELECT Sent, Body,Name,Number FROM NewMessages",
                    DB.sqlAction.SELECT, out dtMessages);

                readmode = true;

                if (dtMessages.Rows.Count > 0)
                {
                    int ctr = 0;
                    SensePanelItem messageItem;

                    foreach (DataRow dr in dtMessages.Rows)
                    {
                        messageItem = new SensePanelItem("NewSMS" + ctr.ToString());
                        messageItem.PrimaryText = CryptLib.SimpleDeConfuscator(dr["Name"].ToString());
                        messageItem.SecondaryText = CryptLib.SimpleDeConfuscator(dr["Body"].ToString());

                        messageItem.OnClick += new SensePanelItem.ClickEventHandler(newSMSItem_OnClick);

                        mainControl.AddItem(messageItem);

                        ctr++;
                    }
                }
                dtMessages.Dispose();
            }

            /// <summary>
            /// Confuscates the displayed name and body back to their stored form for matching.
            /// Every row with the same sender and text is deleted together.
            /// </summary>
            internal static void DeleteFromNewMessages(SensePanelItem itemRow)
            {
                DBOPS.filterDB.SetConnection("DELETE FROM NewMessages WHERE Name = '" + Escape(CryptLib.SimpleConfuscator(itemRow.PrimaryText.Trim())) + "' AND Body = '" +
                    Escape(CryptLib.SimpleConfuscator(itemRow.SecondaryText.Trim())) + "'",
                    DB.sqlAction.DELETE, out dummy);
            }
        }

        internal static class SenseFilterDB
        {
            /// <summary>
            /// Reads every Filter row into dummy. Column 0 becomes a contact filter item tagged
            /// USER and column 1 a message filter item tagged MESSAGE. A row may yield one item,
            /// both or neither, since empty or whitespace-only values are skipped. Each item's name
            /// is its filter text.
            /// </summary>
            internal static void FillFilters(ref SensePanelMoreItem messageFilterPanel, ref SensePanelMoreItem contactFilterPanel)
            {
                DBOPS.filterDB.SetConnection("SELECT * FROM Filter", DB.sqlAction.SELECT, out dummy);

                if (dummy.Rows.Count > 0)
                {
                    SensePanelItem itm;
                    string name=string.Empty;
                    string message=string.Empty;
                    foreach (DataRow dr in dummy.Rows)
                    {
                        name = dr[0].ToString().Trim();
                        message = dr[1].ToString().Trim();

                        if (!string.IsNullOrEmpty(name))
                        {
                            itm = new SensePanelItem(name);
                            itm.PrimaryText = name;
                            itm.SecondaryText = ReadCustomText.GetString("T_CLICKTODELETE");
                            itm.Tag = "USER";
                            contactFilterPanel.Children.Add(itm);
                        }

                        if (!string.IsNullOrEmpty(message))
                        {
                            itm = new SensePanelItem(message);
                            itm.PrimaryText = message;
                            itm.SecondaryText = ReadCustomText.GetString("T_CLICKTODELETE");
                            itm.Tag = "MESSAGE";
                            messageFilterPanel.Children.Add(itm);
                        }
                    }
                }
            }

            internal static void AddMessageFilter(string filter)
            {
                // Each filter becomes its own row with only one column given, so the other side
                // reads back empty in FillFilters.
                DBOPS.filterDB.SetConnection("INSERT INTO Filter(Message) VALUES('" + Escape(filter.Trim()) + "')", DB.sqlAction.INSERT, out dummy);
            }

            internal static void AddContactFilter(string filter)
            {
                DBOPS.filterDB.SetConnection("INSERT INTO Filter(Name) VALUES('" + Escape(filter.Trim()) + "')", DB.sqlAction.INSERT, out dummy);
            }

            /// <summary>
            /// Removes every row whose Message equals the trimmed filter, so duplicates are removed
            /// together.
            /// </summary>
            internal static void DeleteMessageFilter(string filter)
            {
                DBOPS.filterDB.SetConnection("DELETE FROM Filter WHERE Message= '" + Escape(filter.Trim()) + "'", DB.sqlAction.DELETE, out dummy);
            }

            internal static void DeleteContactFilter(string filter)
            {
                DBOPS.filterDB.SetConnection("DELETE FROM Filter WHERE Name= '" + Escape(filter.Trim()) + "'", DB.sqlAction.DELETE, out dummy);
            }
        }

        internal static class SensePasswordDB
        {
            internal static void InsertPassword()
            {
                // Stores CryptLib.EncryptMessage as a new Pass row; earlier rows are not removed.
                DBOPS.filterDB.SetConnection("INSERT INTO Pass(Password) VALUES('" + Escape(CryptLib.EncryptMessage.Trim()) + "')", DB.sqlAction.INSERT, out dummy);
            }

            /// <summary>
            /// Writes the current CryptLib.EncryptMessage into rows equal to oldPass; if no row
            /// matches, nothing changes.
            /// </summary>
            internal static void UpdatePassword(string oldPass)
            {
                DBOPS.filterDB.SetConnection("UPDATE Pass SET Password = '" + Escape(CryptLib.EncryptMessage.Trim()) + "' WHERE Password = '" + Escape(oldPass.Trim()) + "'", DB.sqlAction.UPDATE, out dummy);
            }

            /// <summary>
            /// Returns true with the first column of the first Pass row when any row exists;
            /// otherwise it returns false and an empty string.
            /// </summary>
            internal static bool SelectPassword(out string password)
            {
                password = string.Empty;
                DBOPS.filterDB.SetConnection("SELECT * FROM Pass", DB.sqlAction.SELECT, out dummy);

                if (dummy.Rows.Count > 0)
                {
                    password = dummy.Rows[0][0].ToString().Trim();
                    return true;
                }
                return false;
            }
        }
    }


}
