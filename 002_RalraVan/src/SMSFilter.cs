/*
 * Builds the one screen of a Windows Mobile SMS filtering app on a SenseSDK scrolling list: a
 * password gate, then panels for contact and message filter rules, received messages and settings.
 * The Load event wires the list and calls AddItems, which builds each item, hides all but the
 * login rows, and loads contacts, stored filters, password state and settings. sensePassOK_OnClick
 * moves between the login, first-password and change-password states held in newLogin and
 * changePassword. On success it shows either the full menu or, when the form was built with mode
 * true, a read-only message view. Filter edits go to DBOPS as they happen, and a confirmed Exit
 * passes the filter lists and custom message to InterceptorControl and NotificationControl before
 * the app ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using StedySoft.SenseSDK;
using ISenseListItem = StedySoft.SenseSDK.SenseListControl.ISenseListItem;

namespace RalraVan
{
    /// <summary>
    /// The form keeps every list item as a field, so items can be moved between panels and the main
    /// list, and shown or hidden, without being rebuilt.
    /// </summary>
    public class SMSFilter : Form
    {
         /// <summary>
         /// Stored password value read by GetPassword. At login it is compared with
         /// CryptLib.EncryptMessage, and during a password change it is copied into oldPass.
         /// </summary>
         private string password = string.Empty;
         private string contactName = string.Empty;
         private string contactsNumber = string.Empty;
         /// <summary>
         /// Trimmed text of the password box at the last OK press; the same text is handed to
         /// CryptLib.
         /// </summary>
         private String userPass = String.Empty;
         /// <summary>
         /// Stored password kept from a successful old-password check, so the later UpdatePassword
         /// call receives it.
         /// </summary>
         private String oldPass = String.Empty;
         /// <summary>
         /// Set from the constructor argument. When true, a successful login leads to the read-only
         /// layout of SetReadVisible instead of the full menu, and closing the SMS list's children
         /// always restores the top-level menu labels.
         /// </summary>
         private Boolean Auto;
         /// <summary>
         /// Input panel created in AddItems; its EnabledChanged event drives the scrolling in
         /// sip_EnabledChanged.
         /// </summary>
         private InputPanel sip;
        #region SenseUI


        /// <summary>
        /// mode is stored in Auto before InitializeComponent runs; the list items are built later,
        /// when the Load event calls AddItems.
        /// </summary>
        public SMSFilter(bool mode)
        {
            Auto = mode;
            InitializeComponent();
        }

        /// <summary>
        /// One textbox serves for the login password, the first new password, and the old and new
        /// passwords during a change; only its label text changes between these uses.
        /// </summary>
        private SensePanelTextboxItem        _sensePassword              =    new SensePanelTextboxItem      ("sensePassword"     );
        /// <summary>
        /// Confirmation box, shown only while a new password is being set.
        /// </summary>
        private SensePanelTextboxItem        _senseConfirm               =    new SensePanelTextboxItem      ("senseConfirm"      );
        private SensePanelButtonItem         _sensePassOK                =    new SensePanelButtonItem       ("sensePassOK"       );
        private SensePanelCheckboxItem       _senseChangePass            =    new SensePanelCheckboxItem     ("senseChangePass"   );
        private SensePanelDividerItem        _senseDivider               =    new SensePanelDividerItem      ("senseDivider"      , Common.ReadCustomText.GetString("T_VIEWSMS") );
        private SensePanelDividerItem        _senseFilterDivider         =    new SensePanelDividerItem      ("senseFilterDivider", Common.ReadCustomText.GetString("T_FILTERS") );
        private SensePanelDividerItem        _senseSMSDivider            =    new SensePanelDividerItem      ("senseSMSDivider"   , Common.ReadCustomText.GetString("T_SMS")     );
        private SensePanelDividerItem        _senseSettingsDivider       =    new SensePanelDividerItem      ("senseSettingsDivider", Common.ReadCustomText.GetString("T_SETTINGS") );
        /// <summary>
        /// Both filter panels share the same add textbox and the same Add and Load file buttons, so
        /// the rule flags set in OnShowItemChildren decide which panel an action affects.
        /// </summary>
        private SensePanelMoreItem           _senseUserFilterPanel       =    new SensePanelMoreItem         ("senseUserFilterPanel"    );
        private SensePanelMoreItem           _senseMessageFilterPanel    =    new SensePanelMoreItem         ("senseMessageFilterPanel" );
        private SensePanelMoreItem           _senseViewPanel             =    new SensePanelMoreItem         ("senseViewPanel"          );
        /// <summary>
        /// Contact chooser; picking any entry after index 0 fills _senseViewSMSList with that
        /// contact's messages.
        /// </summary>
        private SensePanelComboItem          _senseContactsDD            =    new SensePanelComboItem        ("senseContactsDD"         );
        private SensePanelDividerItem        _senseNewMessages           =    new SensePanelDividerItem      ("senseNewMessages"  , Common.ReadCustomText.GetString("T_NEWMESSAGES")  );
        /// <summary>
        /// Starts disabled in AddItems and is enabled only when a contact past index 0 is chosen.
        /// </summary>
        private SensePanelMoreItem           _senseViewSMSList           =    new SensePanelMoreItem         ("senseViewSMSList"        );
        private SensePanelTextboxItem        _senseAddFilter             =    new SensePanelTextboxItem      ("senseAddFilter"          );
        private SensePanelButtonItem         _senseBttnAddFilter         =    new SensePanelButtonItem       ("senseBttnAddFilter"      );
        private SensePanelButtonItem         _senseBttnLoadFile          =    new SensePanelButtonItem       ("senseBttnLoadFile"       );
        private SensePanelButtonItem         _senseBttnPhoneBook         =    new SensePanelButtonItem       ("senseBttnPhoneBook"      );
        private SensePanelMoreItem           _senseSettings              =    new SensePanelMoreItem         ("senseSettings"           );
        private SensePanelDividerItem        _senseFilterModeDivider     =    new SensePanelDividerItem      ("senseFilterModeDivider", Common.ReadCustomText.GetString("T_FILTERMODE") );
        private SensePanelOnOffItem          _senseSwitchFilter          =    new SensePanelOnOffItem        ("senseSwitchFilter"       );
        private SensePanelDividerItem        _senseNotifyDivider         =    new SensePanelDividerItem      ("senseNotifyDivider", Common.ReadCustomText.GetString("T_NOTISETTINGS") );
        private SensePanelOnOffItem          _senseNotificationEnabled   =    new SensePanelOnOffItem        ("senseNotificationEnabled");
        private SensePanelCheckboxItem       _senseSilentMode            =    new SensePanelCheckboxItem     ("senseSilentMode"            );
        private SensePanelTextboxItem        _senseCustomMessage         =    new SensePanelTextboxItem      ("senseCustomMessage"         );
        private SensePanelOnOffItem          _senseEnableQuickLaunchKey  =    new SensePanelOnOffItem        ("senseEnableQuickLaunchKey"  );
        /// <summary>
        /// Builds the whole list and runs from Form1_Load. Items are added between BeginUpdate and
        /// EndUpdate, and the final calls run in a fixed order: SetInitialVisibility hides
        /// everything but the login rows before GetPassword can show the confirm box again for a
        /// new user, and LoadFilter places the fixed rows before the stored filters are appended.
        /// </summary>
        void AddItems()
        {

            #region TextBox
            _sensePassword.LabelText        = Common.ReadCustomText.GetString("T_PASSWORD");
            _sensePassword.Text             = "";
            _sensePassword.PasswordChar     =   '*';

            _senseConfirm.LabelText         =   Common.ReadCustomText.GetString("T_CNFMPASS");;
            _senseConfirm.PasswordChar      =   '*';
            _senseConfirm.Text              =   "";
            #endregion

            #region Button
            _sensePassOK.Text               =   Common.ReadCustomText.GetString("T_OK");

            _senseChangePass.PrimaryText    =   Common.ReadCustomText.GetString("T_CHANGEPASS");

            _senseUserFilterPanel.PrimaryText       =   Common.ReadCustomText.GetString("T_CONTACTFILTER");

            _senseMessageFilterPanel.PrimaryText    =   Common.ReadCustomText.GetString("T_MSGFILTER");

            _senseViewPanel.PrimaryText             =   Common.ReadCustomText.GetString("T_VIEWMESSAGES");

            _senseContactsDD.LabelText              =   Common.ReadCustomText.GetString("T_CHOOSECONTACT");

            _senseNewMessages.Text                  =   Common.ReadCustomText.GetString("T_NEWMESSAGES");

            _senseViewSMSList.PrimaryText           =   Common.ReadCustomText.GetString("T_VIEWALLSMSFRM");

            _senseAddFilter.LabelText               =   Common.ReadCustomText.GetString("T_ADDFILTER");

            _senseBttnAddFilter.Text                =   Common.ReadCustomText.GetString("T_ADD");

            _senseBttnLoadFile.Text                 =   Common.ReadCustomText.GetString("T_LOADFILE");

            _senseBttnPhoneBook.Text                =   Common.ReadCustomText.GetString("T_GETPHONEBOOK");

            _senseSettings.PrimaryText              =   Common.ReadCustomText.GetString("T_SETTINGS");

            _senseSettings.SecondaryText            =   Common.ReadCustomText.GetString("T_CUSTOMIZESETTINGS");

            _senseFilterModeDivider.Text            =   Common.ReadCustomText.GetString("T_FILTERSTATUS");

            _senseSwitchFilter.PrimaryText          =   Common.ReadCustomText.GetString("T_FILTERINGENABLED");

            _senseSwitchFilter.SecondaryText        =   Common.ReadCustomText.GetString("T_TODISABLEOFF");

            _senseNotifyDivider.Text                =   Common.ReadCustomText.GetString("T_CUSTOMIZENOTIFICATIONALERT");

            _senseNotificationEnabled.PrimaryText   =   Common.ReadCustomText.GetString("T_NOTIFICATIONINACTIVE");

            _senseNotificationEnabled.SecondaryText =   Common.ReadCustomText.GetString("T_TOENABLEON");

            _senseSilentMode.PrimaryText            =   Common.ReadCustomText.GetString("T_NOSOUNDONNEW");

            _senseSilentMode.SecondaryText          =   Common.ReadCustomText.GetString("T_SETSNOTIFSOUND");

            _senseCustomMessage.LabelText           =   Common.ReadCustomText.GetString("T_DISPLAYCUSTOMMESSAGE");

            _senseEnableQuickLaunchKey.PrimaryText  =   Common.ReadCustomText.GetString("T_QKEYDISABLED");

            _senseEnableQuickLaunchKey.SecondaryText = Common.ReadCustomText.GetString("T_TOENABLEON");

            #endregion

            #region Threading
            _sensePassOK.OnClick += new SensePanelButtonItem.ClickEventHandler(this.sensePassOK_OnClick);
            _senseChangePass.OnStatusChanged += new SensePanelCheckboxItem.StatusEventHandler(this.senseChangePass_OnStatusChanged);
            _senseContactsDD.OnSelectedIndexChanged += new SensePanelComboItem.SelectedIndexChangedEventHandler(this.senseContactsDD_OnSelectedIndexChanged);
            _senseBttnAddFilter.OnClick += new SensePanelButtonItem.ClickEventHandler(this._senseBttnAddFilter_OnClick);
            _senseBttnPhoneBook.OnClick += new SensePanelButtonItem.ClickEventHandler(this._senseBttnPhoneBook_OnClick);
            _senseBttnLoadFile.OnClick += new SensePanelButtonItem.ClickEventHandler(this._senseBttnLoadFile_OnClick);
            _senseSwitchFilter.OnStatusChanged += new SensePanelOnOffItem.StatusEventHandler(this._senseSwitchFilter_OnStatusChanged);
            _senseNotificationEnabled.OnStatusChanged += new SensePanelOnOffItem.StatusEventHandler(this._senseNotificationEnabled_OnStatusChanged);
            _senseSilentMode.OnStatusChanged += new SensePanelCheckboxItem.StatusEventHandler(this._senseSilentMode_OnStatusChanged);
            _senseEnableQuickLaunchKey.OnStatusChanged += new SensePanelOnOffItem.StatusEventHandler(this._senseEnableQuickLaunchKey_OnStatusChanged);
            #endregion

            #region ContextMenu
            // The list uses no context menu; OnShowItemChildren and OnHideItemChildren also set it
            // back to null.
            _senseListMain.ContextMenu                      =   null;
            #endregion

            _senseListMain.BeginUpdate();
            _senseListMain.AddItem(_sensePassword           );
            _senseListMain.AddItem(_senseConfirm            );
            _senseListMain.AddItem(_sensePassOK             );
            _senseListMain.AddItem(_senseChangePass         );
            _senseListMain.AddItem(_senseFilterDivider      );
            _senseListMain.AddItem(_senseUserFilterPanel    );
            _senseListMain.AddItem(_senseMessageFilterPanel );
            _senseListMain.AddItem(_senseSMSDivider         );
            _senseListMain.AddItem(_senseViewPanel          );
            _senseListMain.AddItem(_senseSettingsDivider    );
            _senseListMain.AddItem(_senseSettings           );

            // The view panel holds the contact chooser, its divider, the SMS list and the
            // new-messages divider; SetReadVisible later moves the first three of these to the top
            // level.
            _senseViewPanel.Children.Add    (_senseContactsDD);
            _senseViewPanel.Children.Add    (_senseDivider);
            _senseViewPanel.Children.Add    (_senseViewSMSList);
            _senseViewPanel.Children.Add    (_senseNewMessages);

            // The settings panel groups the filter switch with the notification options that
            // SetSettingsVisibleState enables or disables.
            _senseSettings.Children.Add     (_senseFilterModeDivider);
            _senseSettings.Children.Add     (_senseSwitchFilter);
            _senseSettings.Children.Add     (_senseNotifyDivider);
            _senseSettings.Children.Add     (_senseNotificationEnabled);
            _senseSettings.Children.Add     (_senseSilentMode);
            _senseSettings.Children.Add     (_senseCustomMessage);
            _senseSettings.Children.Add     (_senseEnableQuickLaunchKey);

            // The input panel joins the form's component container, so Dispose releases it with
            // the form.
            sip = new InputPanel(components);
            SIP.Enable(_senseListMain.Handle);

            _senseViewSMSList.Enabled = false;

            // Attached once the input panel exists; the handler scrolls a focused textbox above
            // the on-screen keyboard.
            sip.EnabledChanged += new EventHandler(sip_EnabledChanged);
            _senseListMain.EndUpdate();
            SetInitialVisibility();
            LoadContactsDropDown();
            LoadFilter();
            GetPassword();
            GetSettings();
        }

        /// <summary>
        /// Fills the view panel with new messages through DBOPS; SetValidVisibility calls it each
        /// time the full menu is revealed.
        /// </summary>
        void GetLatestMessages()
        {
            DBOPS.SenseMessagesDB.GetNewMessages(ref _senseViewPanel);
        }

        /// <summary>
        /// Read-mode counterpart that writes new messages straight into the main list. It is used
        /// after SetReadVisible has moved the view panel's items to the top level.
        /// </summary>
        void GetReadModeLatestMessages()
        {
            DBOPS.SenseMessagesDB.GetReadModeNewMessages(ref _senseListMain);
        }

        /// <summary>
        /// Start state: only the password box, the OK button and the change-password checkbox stay
        /// visible, because the confirm box and every section are hidden.
        /// </summary>
        private void SetInitialVisibility()
        {
            _senseConfirm.Visible = false;
            _senseMessageFilterPanel.Visible = false;
            _senseUserFilterPanel.Visible = false;
            _senseViewPanel.Visible = false;
            _senseSettingsDivider.Visible = false;
            _senseSMSDivider.Visible = false;
            _senseFilterDivider.Visible = false;
            _senseSettings.Visible = false;
        }

        /// <summary>
        /// An empty contact list disables the chooser. Otherwise the first entry is selected, and
        /// because the change handler ignores index 0, the SMS list stays disabled until another
        /// contact is picked.
        /// </summary>
        void LoadContactsDropDown() 
        {
            DBOPS.SenseMessagesDB.FillContactList(ref _senseContactsDD);
            if(_senseContactsDD.Items.Count()!=0)
            {
                _senseContactsDD.Enabled = true;
                _senseContactsDD.SelectedIndex = 0;
            }
            else
            {
                _senseContactsDD.Enabled = false;
            }

        }

        /// <summary>
        /// Places the fixed rows at the start of both filter panels, then appends stored filters
        /// from DBOPS. The user panel gets four fixed rows (textbox, Add, Load file, phone book)
        /// and the message panel three. That is why the loops below skip indexes 0–3 and 0–2 and
        /// attach the delete handler only to the filter rows after them. menuExit_Click relies on
        /// the same offsets.
        /// </summary>
        void LoadFilter()
        {
            this._senseUserFilterPanel.Children.Add(_senseAddFilter);
            this._senseMessageFilterPanel.Children.Add(_senseAddFilter);
            this._senseUserFilterPanel.Children.Add(_senseBttnAddFilter);
            this._senseMessageFilterPanel.Children.Add(_senseBttnAddFilter);
            this._senseUserFilterPanel.Children.Add(_senseBttnLoadFile);
            this._senseMessageFilterPanel.Children.Add(_senseBttnLoadFile);
            this._senseUserFilterPanel.Children.Add(_senseBttnPhoneBook);


            int i=0;
           //To fill the filters from DB
            DBOPS.SenseFilterDB.FillFilters(ref _senseMessageFilterPanel, ref _senseUserFilterPanel);
            foreach(ISenseListItem p in _senseUserFilterPanel.Children)
            {
                // Example: with two stored contact filters the user panel has six children, and
                // only indexes 4 and 5 get pi_OnClick.
                if(i > 3)
                {
                    (p as SensePanelItem).OnClick += new SensePanelItem.ClickEventHandler(pi_OnClick);
                }
                i++;
            }
            i = 0;
            foreach (ISenseListItem p in _senseMessageFilterPanel.Children)
            {
                if (i > 2)
                {
                    (p as SensePanelItem).OnClick += new SensePanelItem.ClickEventHandler(pi_OnClick);
                }
                i++;
            }

        }

        /// <summary>
        /// Reveals the full menu after a successful login by hiding the login rows and showing the
        /// filter, view and settings sections. New messages are loaded before BeginUpdate starts
        /// the batch of visibility changes.
        /// </summary>
        private void SetValidVisibility()
        {
            GetLatestMessages();

            _senseListMain.BeginUpdate();
            _sensePassOK.Visible = false;
            _sensePassword.Visible = false;
            _senseChangePass.Visible = false;
            _senseConfirm.Visible = false;
            _senseMessageFilterPanel.Visible = true;
            _senseUserFilterPanel.Visible = true;
            _senseViewPanel.Visible = true;
            _senseFilterDivider.Visible = true;
            _senseSMSDivider.Visible = true;
            _senseSettingsDivider.Visible = true;
            _senseSettings.Visible = true;
            _senseListMain.EndUpdate();
        }

        /// <summary>
        /// Shows the confirm box and hides the three content panels. The label switches to the
        /// new-password text only during a password change; a first login keeps the plain password
        /// label.
        /// </summary>
        private void SetChangePasswordVisibility()
        {
            _senseListMain.BeginUpdate();
            if(changePassword)
            {
                this._sensePassword.LabelText = Common.ReadCustomText.GetString("T_NEWPASS");
            }
            _senseConfirm.Visible = true;
            _senseMessageFilterPanel.Visible = false;
            _senseUserFilterPanel.Visible = false;
            _senseViewPanel.Visible = false;

            _senseListMain.EndUpdate();
        }

        /// <summary>
        /// Read-only layout for Auto mode. Every login row and section is hidden. The contact
        /// chooser, its divider and the SMS list are taken out of the view panel and added to the
        /// main list, the view panel itself is removed, and messages are then loaded at the top
        /// level. The items are moved, not copied, so the view panel no longer holds them
        /// afterwards.
        /// </summary>
        private void SetReadVisible()
        {
            _senseListMain.BeginUpdate();
            _sensePassOK.Visible = false;
            _sensePassword.Visible = false;
            _senseChangePass.Visible = false;
            _senseConfirm.Visible = false;
            _senseMessageFilterPanel.Visible = false;
            _senseUserFilterPanel.Visible = false;
            _senseViewPanel.Visible = false;
            _senseFilterDivider.Visible = false;
            _senseSMSDivider.Visible = false;
            _senseSettingsDivider.Visible = false;
            _senseSettings.Visible = false;

            _senseViewPanel.Children.Remove(_senseContactsDD);
            _senseViewPanel.Children.Remove(_senseDivider);
            _senseViewPanel.Children.Remove(_senseViewSMSList);

            _senseListMain.RemoveItem(_senseViewPanel);
            _senseListMain.AddItem(_senseContactsDD);
            _senseListMain.AddItem(_senseDivider);
            _senseListMain.AddItem(_senseViewSMSList);
            
            GetReadModeLatestMessages();
      
            _senseListMain.EndUpdate();
        }

        /// <summary>
        /// Shows fixed about text in a SenseSDK message box with a single OK button.
        /// </summary>
        private void menuAbtSMSFilter_Click(object sender, EventArgs e)
        {
            StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show("SMS Filter v2.2\n Private SMS Filtering APP by\n Jordan Vale", "SMS Filter v2.0", StedySoft.SenseSDK.SenseMessageBoxButtons.Ok);
        }

        /// <summary>
        /// Shows the library's own about box.
        /// </summary>
        private void menuAbtSense_Click(object sender, EventArgs e)
        {
            StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseAboutBox.Show();
        }

        /// <summary>
        /// Enables or disables all four notification options together; passing true greys them out.
        /// It follows the filter switch, so turning filtering off disables them.
        /// </summary>
        private void SetSettingsVisibleState(Boolean disable)
        {
            _senseNotificationEnabled.Enabled   =   !disable;
            _senseSilentMode.Enabled            =   !disable;
            _senseCustomMessage.Enabled         =   !disable;
            _senseEnableQuickLaunchKey.Enabled  =   !disable;
        }
        /// <summary>
        /// Works like SetSettingsVisibleState but leaves the notification switch itself alone, so
        /// the switch stays usable while its three dependent options follow it.
        /// </summary>
        private void SetSubNotificationVisibleState(Boolean disable)
        {
            _senseSilentMode.Enabled            =   !disable;
            _senseCustomMessage.Enabled         =   !disable;
            _senseEnableQuickLaunchKey.Enabled  =   !disable;
        }
        /// <summary>
        /// Reads the current state from InterceptorControl and NotificationControl and sets each
        /// switch's status and texts to match. SetSaveAppRegPath is called before any status is
        /// read. The notification step runs after the filter step, so its result decides the final
        /// enabled state of the three dependent options.
        /// </summary>
        private void GetSettings()
        {
            InterceptorControl.SetSaveAppRegPath();
            if(InterceptorControl.GetInterceptorStatus())//Interceptor On
            {
                _senseSwitchFilter.Status       =   ItemStatus.On;
                _senseSwitchFilter.PrimaryText  =   Common.ReadCustomText.GetString("T_FILTERINGENABLED");
                _senseSwitchFilter.SecondaryText =  Common.ReadCustomText.GetString("T_TODISABLEOFF");
                SetSettingsVisibleState(false);
            }
            else//Interceptor Off
            {
                _senseSwitchFilter.Status       =   ItemStatus.Off;
                _senseSwitchFilter.PrimaryText  =   Common.ReadCustomText.GetString("T_FILTERINGDISABLED");
                _senseSwitchFilter.SecondaryText =  Common.ReadCustomText.GetString("T_TOENABLEON");
                SetSettingsVisibleState(true);
            }
            if (NotificationControl.GetStatus())//Active Mode
            {
                _senseNotificationEnabled.Status        =   ItemStatus.On;
                _senseNotificationEnabled.PrimaryText   =   Common.ReadCustomText.GetString("T_NOTIFICATIONACTIVE");
                _senseNotificationEnabled.SecondaryText =   Common.ReadCustomText.GetString("T_TODISABLEOFF");
                SetSubNotificationVisibleState(false);
            }
            else//Inactive Mode
            {
                _senseNotificationEnabled.Status        =   ItemStatus.Off;
                _senseNotificationEnabled.PrimaryText   =   Common.ReadCustomText.GetString("T_NOTIFICATIONINACTIVE");
                _senseNotificationEnabled.SecondaryText =   Common.ReadCustomText.GetString("T_TOENABLEON");
                SetSubNotificationVisibleState(true);
            }
            // GetMode false maps to the checkbox On with the sound-on text, and true maps to Off
            // with the no-sound text; the checkbox handler keeps the same mapping when it writes.
            if(!NotificationControl.GetMode())
            {
                _senseSilentMode.Status =   ItemStatus.On;
                _senseSilentMode.PrimaryText = Common.ReadCustomText.GetString("T_SOUNDONNEW");
            }
            else
            {
                _senseSilentMode.Status =   ItemStatus.Off;
                _senseSilentMode.PrimaryText = Common.ReadCustomText.GetString("T_NOSOUNDONNEW");
            }
            if(NotificationControl.GetQuickStartMode())
            {
                _senseEnableQuickLaunchKey.Status       =   ItemStatus.On;
                _senseEnableQuickLaunchKey.PrimaryText  =   Common.ReadCustomText.GetString("T_QKWYENABLED");
                _senseEnableQuickLaunchKey.SecondaryText =  Common.ReadCustomText.GetString("T_TODISABLEOFF");
            }
            else
            {
                _senseEnableQuickLaunchKey.Status       =   ItemStatus.Off;
                _senseEnableQuickLaunchKey.PrimaryText  =   Common.ReadCustomText.GetString("T_QKEYDISABLED");
                _senseEnableQuickLaunchKey.SecondaryText =  Common.ReadCustomText.GetString("T_TOENABLEON");
            }
            // The box shows the stored text; it is written back only when Exit is confirmed.
            _senseCustomMessage.Text = NotificationControl.GetMessage();

        }

        /// <summary>
        /// newLogin true means the next OK press sets a password, either on first run or at the
        /// new-password step of a change. changePassword true means the change checkbox is on.
        /// </summary>
        private Boolean newLogin            =   false;
        private Boolean changePassword      =   false; 

        /// <summary>
        /// SelectPassword returning true marks an existing user. Otherwise the user is told to
        /// create a password and the confirm box is shown, with newLogin true so that the next OK
        /// press stores it.
        /// </summary>
        private void GetPassword()
        {
            //Check for password
            if(DBOPS.SensePasswordDB.SelectPassword(out password))
            {
                //Existing User
                this.newLogin = false;
                this.changePassword = false;
            }
            else
            {
                //New User
                this.newLogin = true;
                StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_NEWLOGIN"), "SMS Filter", StedySoft.SenseSDK.SenseMessageBoxButtons.Ok);
                SetChangePasswordVisibility();
            }
        }

        /// <summary>
        /// Closing goes through the Exit handler. Passing the CancelEventArgs tells menuExit_Click
        /// that it came from a close, so it can cancel the close when the exit is not confirmed.
        /// </summary>
        private void SMSFilter_Closing(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            menuExit_Click(null, e);
        }

        /// <summary>
        /// Hooks the panel show and hide events before AddItems builds the list; the scroll values
        /// repeat those set in InitializeComponent.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            _senseListMain.OnShowItemChildren += new SenseListControl.ShowItemChildrenHandler(this.OnShowItemChildren);
            _senseListMain.OnHideItemChildren += new SenseListControl.HideItemChildrenHandler(this.OnHideItemChildren);
            _senseListMain.MinimumMovement = 15;
            _senseListMain.ThreadSleep = 100;
            _senseListMain.Velocity = 0.9F;
            _senseListMain.Springback = 0.35F;
            AddItems();
        }

        /// <summary>
        /// Records which filter panel is open. When both are false, Add does nothing and Load file
        /// skips its file dialog.
        /// </summary>
        Boolean messageRuleSelected =   false;
        Boolean contactRuleSelected =   false;
        /// <summary>
        /// Runs whenever any item's children are shown. Opening a filter panel records which one it
        /// is and relabels the shared add textbox; any other panel clears both flags. In every case
        /// the right menu key becomes Back, which menuExit_Click treats as a step up rather than an
        /// exit.
        /// </summary>
        public void OnShowItemChildren(ISenseListItem Sender)
        {
            if (Sender.Name == "senseUserFilterPanel" || Sender.Name == "senseMessageFilterPanel")
            {
                if(Sender.Name == "senseUserFilterPanel")
                {
                    contactRuleSelected = true;
                    messageRuleSelected = false;
                    this._senseAddFilter.LabelText = Common.ReadCustomText.GetString("T_ADDCONTACTFILTER");
                }
                else
                {
                    contactRuleSelected = false;
                    messageRuleSelected = true;
                    this._senseAddFilter.LabelText = Common.ReadCustomText.GetString("T_ADDMESSAGEFILTER");
                }
            }
            else
            {
                contactRuleSelected = false;
                messageRuleSelected = false;
                this._senseListMain.ContextMenu = null;
            }
            this.menuMenu.Enabled = true;
            this.menuMenu.Text = Common.ReadCustomText.GetString("T_MENU");
            this.menuExit.Text = Common.ReadCustomText.GetString("T_BACK");
        }
        /// <summary>
        /// On return from children the Exit label comes back, except when the SMS list closes
        /// outside Auto mode. There the list sits inside the view panel, so the user is still one
        /// level down and the Back label is left in place.
        /// </summary>
        public void OnHideItemChildren(ISenseListItem Sender)
        {
            this._senseListMain.ContextMenu = null;
            if (Sender.Name == "senseViewSMSList" && !Auto)
            {
                //Do nothing
            }
            else
            {
                this.menuMenu.Enabled = true;
                this.menuMenu.Text = Common.ReadCustomText.GetString("T_MENU");
                this.menuExit.Text = Common.ReadCustomText.GetString("T_EXIT");
            }
        }

        /// <summary>
        /// The right menu key serves as both Back and Exit, told apart by comparing its text with
        /// the Exit string. A confirmed exit saves the custom message and both filter lists and
        /// ends the app; Back moves the list up one level.
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e)
        {
            bool minimizeApp = false;
            if (e is System.ComponentModel.CancelEventArgs)
            {
                minimizeApp = true;
            }

            if (this.menuExit.Text.Equals(Common.ReadCustomText.GetString("T_EXIT")))
            {
                if (StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_EXIT")+"?", "SMS Filter", StedySoft.SenseSDK.SenseMessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    NotificationControl.ChangeMessage(_senseCustomMessage.Text.Trim());
                    // The arrays are sized by the full child count while the fixed rows are
                    // skipped, so the last four contact slots and last three message slots stay
                    // null. For example, six user children give an array of six that holds two
                    // rules.
                    string[] contactInputRule = new String[_senseUserFilterPanel.Children.Count()];
                    string[] messageInputRule = new String[_senseMessageFilterPanel.Children.Count()];
                    int k = 0;
                    int j = 0;
                    foreach (ISenseListItem p in _senseUserFilterPanel.Children)
                    {
                        // Index 4 onward are the filter rows; the fixed rows before them come from
                        // LoadFilter.
                        if (j > 3)
                        {
                            contactInputRule[k] = (p as SensePanelItem).PrimaryText.ToString().Trim();
                            k++;
                        }
                        j++;
                    }
                    k = 0;
                    j = 0;
                    foreach (ISenseListItem p in _senseMessageFilterPanel.Children)
                    {
                        if (j > 2)
                        {
                            messageInputRule[k] = (p as SensePanelItem).PrimaryText.ToString().Trim();
                            k++;
                        }
                        j++;
                    }
                    InterceptorControl.SaveFiltersToReg(contactInputRule, messageInputRule);
                    // Application.Exit raises Closing, so the handler is taken off first and the
                    // close is not cancelled below.
                    this.Closing -= new CancelEventHandler(this.SMSFilter_Closing);
                    Application.Exit();
                    return;
                }
            }
            else
            {
                _senseListMain.ShowParent();
            }

            // When reached from Closing and the exit was not confirmed, the close is cancelled and
            // the form is shown again.
            if (minimizeApp)
            {
                (e as CancelEventArgs).Cancel = true;
                this.Show();
            }
        }

        /// <summary>
        /// Handles every OK press. The trimmed text goes to CryptLib before the branch. With
        /// newLogin set, the two boxes must match: a first password is inserted, a changed one is
        /// updated using the old stored value, and then the menu opens. Otherwise the encrypted
        /// text must equal the stored password. A match either opens the menu or, with the change
        /// box on, moves to the new-password step. A mismatch offers Retry, which clears the box,
        /// or Cancel, which ends the app.
        /// </summary>
        private void sensePassOK_OnClick(object Sender)
        {
            userPass                        = this._sensePassword.Text.Trim();
            CryptLib.Password               = userPass;
            CryptLib.Message                = userPass;
            // Change trace: the old password is entered with the checkbox on, and the match sets
            // newLogin and oldPass. The next press with matching boxes then reaches
            // UpdatePassword(oldPass).
            if (newLogin)
            {
                //Register New User
                if (this._sensePassword.Text.Trim() == this._senseConfirm.Text.Trim())
                {

                    if (!changePassword)
                        DBOPS.SensePasswordDB.InsertPassword();
                    else
                        DBOPS.SensePasswordDB.UpdatePassword(oldPass.Trim());
                    if (Auto)
                        this.SetReadVisible();
                    else
                        SetValidVisibility();
                }
                else
                {
                    StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_PASSNOTMATCH"), "SMS Filter", StedySoft.SenseSDK.SenseMessageBoxButtons.Ok);
                    // Both boxes are cleared so the user types the pair again.
                    _senseConfirm.Text = "";
                    _sensePassword.Text = "";
                }
            }
            else
            {
                if(CryptLib.EncryptMessage==password)
                {
                    if (changePassword)
                    {
                        this.newLogin = true;
                        this._senseConfirm.Text = "";
                        this._sensePassword.Text = "";
                        // oldPass keeps the stored value rather than the typed text, for the later
                        // UpdatePassword call.
                        this.oldPass = password;
                        SetChangePasswordVisibility();
                    }
                    else
                    {
                        if (Auto)
                            SetReadVisible();
                        else
                            SetValidVisibility();
                    }
                }
                else
                {
                    if (StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_WRONGPASS"), "SMS Filter", StedySoft.SenseSDK.SenseMessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        userPass = "";
                        this._sensePassword.Text = "";

                    }
                    else
                    {
                        // The Closing handler is detached first so that Application.Exit does not
                        // lead back into menuExit_Click and its exit prompt.
                        this.Closing -= new CancelEventHandler(this.SMSFilter_Closing);
                        Application.Exit();
                    }
                }
            }

        }

        /// <summary>
        /// Only relabels the password box and sets changePassword; the change itself starts at the
        /// next OK press.
        /// </summary>
        private void senseChangePass_OnStatusChanged(object Sender, ItemStatus Status)
        {
            if (Status == ItemStatus.On)
            {
                _sensePassword.LabelText = Common.ReadCustomText.GetString("T_OLDPASS");
                this.changePassword = true;
            }
            else
            {
                _sensePassword.LabelText = Common.ReadCustomText.GetString("T_PASSWORD");
                this.changePassword = false;
            }
        }

        /// <summary>
        /// Index 0 leaves the SMS list disabled and untouched. For any later index the list is
        /// cleared and refilled with the contact's messages, and its second line shows the name and
        /// count, such as a name followed by (3). The children are then reversed, which changes
        /// their order but not the count already shown.
        /// </summary>
        private void senseContactsDD_OnSelectedIndexChanged(object Sender, int Index)
        {
            SensePanelComboItem spci = Sender as SensePanelComboItem;
            _senseViewSMSList.Enabled = false;
            if(Index > 0)
            {
                _senseViewSMSList.Enabled = true;
                _senseViewSMSList.Children.Clear();
                contactName = spci.SelectedItem.Text.Trim();
                contactsNumber = DBOPS.SenseMessagesDB.GetContactsNumber(contactName);
                DBOPS.SenseMessagesDB.GetAllMessagesFromContact(contactName, ref _senseViewSMSList, ref this._senseListMain);
                this._senseViewSMSList.SecondaryText = contactName + " (" + _senseViewSMSList.Children.Count().ToString() + ")";
                _senseViewSMSList.Children.Reverse();   
            }
        }

        private void senseCancelTxt_OnClick(object Sender)
        {
            this._senseListMain.ShowParent();
        }

        /// <summary>
        /// Adds the trimmed text as a rule to whichever filter panel is open. The new item's Name
        /// is the rule text, which the duplicate check compares, and its Tag tells pi_OnClick which
        /// panel and table it belongs to. Panel and database change only when no child already has
        /// that name. The textbox is cleared either way, while an empty rule leaves it untouched.
        /// </summary>
        private void _senseBttnAddFilter_OnClick(object Sender)
        {
            string rule = _senseAddFilter.Text.Trim();
            SensePanelItem addFilter;
            if(contactRuleSelected)
            {
                if (!string.IsNullOrEmpty(rule))
                {
                    addFilter = new SensePanelItem(rule);
                    addFilter.OnClick += new SensePanelItem.ClickEventHandler(this.pi_OnClick);
                    addFilter.PrimaryText = rule;
                    addFilter.SecondaryText = Common.ReadCustomText.GetString("T_CLICKTODELETE");
                    addFilter.Tag = "USER";   
                    if(!_senseUserFilterPanel.Children.Exists(item => item.Name == rule))
                    {
                        _senseUserFilterPanel.Children.Add(addFilter);
                        DBOPS.SenseFilterDB.AddContactFilter(rule);
                        this.RefreshList();
                    }
                    _senseAddFilter.Text = "";
                }
            }
            else if(messageRuleSelected)
            {
                if (!string.IsNullOrEmpty(rule))
                {
                    addFilter = new SensePanelItem(rule);
                    addFilter.OnClick += new SensePanelItem.ClickEventHandler(this.pi_OnClick);
                    addFilter.PrimaryText = rule;
                    addFilter.SecondaryText = Common.ReadCustomText.GetString("T_CLICKTODELETE");
                    addFilter.Tag = "MESSAGE";
                    if (!_senseMessageFilterPanel.Children.Exists(item => item.Name == rule))
                    {
                        _senseMessageFilterPanel.Children.Add(addFilter);
                        DBOPS.SenseFilterDB.AddMessageFilter(rule);
                        RefreshList();
                    }
                    _senseAddFilter.Text = "";
                }
            }
        }

        /// <summary>
        /// Delete handler for filter rows. After confirmation the Tag picks the panel and the DBOPS
        /// delete, which is keyed by the trimmed primary text. A Tag of neither USER nor MESSAGE
        /// removes nothing but still refreshes.
        /// </summary>
        private void pi_OnClick(object Sender)
        {
            if (StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_DELETEFILTER"), "SMS Filter", StedySoft.SenseSDK.SenseMessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if ((Sender as SensePanelItem).Tag.ToString() == "USER")
                {
                    this._senseUserFilterPanel.Children.Remove((Sender as SensePanelItem));
                    DBOPS.SenseFilterDB.DeleteContactFilter((Sender as SensePanelItem).PrimaryText.Trim());
                }
                else if ((Sender as SensePanelItem).Tag.ToString() == "MESSAGE")
                {
                    this._senseMessageFilterPanel.Children.Remove((Sender as SensePanelItem));
                    DBOPS.SenseFilterDB.DeleteMessageFilter((Sender as SensePanelItem).PrimaryText.Trim());
                }
                RefreshList();
            }
        }

        /// <summary>
        /// Steps up to the parent and shows children again, so the list redraws after a child is
        /// added or removed.
        /// </summary>
        public void RefreshList()
        {
            _senseListMain.ShowParent();
            _senseListMain.ShowChildren();
        }

        /// <summary>
        /// Asks for a text file only while a filter panel is open, and passes it to FileIO with C
        /// for contacts or M for messages. Afterwards both panels are emptied and rebuilt through
        /// LoadFilter whether or not a file was chosen, so they show whatever DBOPS returns after
        /// the load.
        /// </summary>
        private void _senseBttnLoadFile_OnClick(object Sender)
        {
            //Fill some filters
            FileInfo f = null;
            string type=string.Empty;
            if(contactRuleSelected)
            {
                if (DialogResult.OK == this.loadFileDia.ShowDialog())
                {
                    f = new FileInfo(this.loadFileDia.FileName);
                    type = "C";
                }
            }
            else if(messageRuleSelected)
            {
                if (DialogResult.OK == this.loadFileDia.ShowDialog())
                {
                    f = new FileInfo(this.loadFileDia.FileName);
                    type = "M";
                }
            }
            if(f!=null)
            {
                FileIO.ParseAndLoadFilters(f,type);
            }

            _senseUserFilterPanel.Children.Clear();
            _senseMessageFilterPanel.Children.Clear();
            LoadFilter();
            RefreshList();
        }

        /// <summary>
        /// Lets the user pick an existing contact that has a FileAs value and adds that name as a
        /// contact rule, using the same duplicate check and Tag as the Add button. Only the user
        /// panel holds this button.
        /// </summary>
        private void _senseBttnPhoneBook_OnClick(object Sender)
        {
            Microsoft.WindowsMobile.Forms.ChooseContactDialog ccd = new Microsoft.WindowsMobile.Forms.ChooseContactDialog();
            ccd.RequiredProperties = new Microsoft.WindowsMobile.PocketOutlook.ContactProperty[1] {global::Microsoft.WindowsMobile.PocketOutlook.ContactProperty.FileAs };
            ccd.AllowNewContactSelection = false;
            if (ccd.ShowDialog() == DialogResult.OK)
            {
                string pn = ccd.SelectedContact.FileAs.ToString().Trim();
                if (!string.IsNullOrEmpty(pn))
                {
                    SensePanelItem addFilter;
                    addFilter = new SensePanelItem(pn);
                    addFilter.OnClick += new SensePanelItem.ClickEventHandler(this.pi_OnClick);
                    addFilter.PrimaryText = pn;
                    addFilter.SecondaryText = Common.ReadCustomText.GetString("T_CLICKTODELETE");
                    addFilter.Tag = "USER";
                    if (!_senseUserFilterPanel.Children.Exists(item => item.Name == pn))
                    {
                        _senseUserFilterPanel.Children.Add(addFilter);
                        DBOPS.SenseFilterDB.AddContactFilter(pn);
                        this.RefreshList();
                    }
                }
            }

        }

        /// <summary>
        /// Checkbox On calls SetLoudMode and shows the sound-on text; Off calls SetSilentMode. This
        /// matches the mapping that GetSettings reads back through GetMode.
        /// </summary>
        private void _senseSilentMode_OnStatusChanged(object Sender, StedySoft.SenseSDK.ItemStatus Status)
        {
            if (Status == ItemStatus.On)
            {
                NotificationControl.SetLoudMode();
                _senseSilentMode.Status = ItemStatus.On;
                _senseSilentMode.PrimaryText = Common.ReadCustomText.GetString("T_SOUNDONNEW");
            }
            else
            {
                NotificationControl.SetSilentMode();
                _senseSilentMode.Status = ItemStatus.Off;
                _senseSilentMode.PrimaryText = Common.ReadCustomText.GetString("T_NOSOUNDONNEW");
            }
        }

        /// <summary>
        /// Besides turning notifications on or off, this greys out or restores the three dependent
        /// options.
        /// </summary>
        private void _senseNotificationEnabled_OnStatusChanged(object Sender, StedySoft.SenseSDK.ItemStatus Status)
        {
            if (Status == ItemStatus.On)
            {
                _senseNotificationEnabled.PrimaryText = Common.ReadCustomText.GetString("T_NOTIFICATIONACTIVE");
                _senseNotificationEnabled.SecondaryText = Common.ReadCustomText.GetString("T_TODISABLEOFF");
                SetSubNotificationVisibleState(false);
                NotificationControl.Enable();
            }
            else
            {
                _senseNotificationEnabled.PrimaryText = Common.ReadCustomText.GetString("T_NOTIFICATIONINACTIVE");
                _senseNotificationEnabled.SecondaryText = Common.ReadCustomText.GetString("T_TOENABLEON");
                SetSubNotificationVisibleState(true);
                NotificationControl.Disable();
            }
        }

        /// <summary>
        /// Switches the quick launch key through NotificationControl and sets the texts GetSettings
        /// would show for that state.
        /// </summary>
        private void _senseEnableQuickLaunchKey_OnStatusChanged(object Sender, StedySoft.SenseSDK.ItemStatus Status)
        {
            if (Status == ItemStatus.On)
            {
                _senseEnableQuickLaunchKey.PrimaryText = Common.ReadCustomText.GetString("T_QKWYENABLED");
                _senseEnableQuickLaunchKey.SecondaryText = Common.ReadCustomText.GetString("T_TODISABLEOFF");
                NotificationControl.EnableQuickStartMode();
            }
            else
            {
                _senseEnableQuickLaunchKey.PrimaryText = Common.ReadCustomText.GetString("T_QKEYDISABLED");
                _senseEnableQuickLaunchKey.SecondaryText = Common.ReadCustomText.GetString("T_TOENABLEON");
                NotificationControl.DisableQuickStartMode();
            }
        }

        /// <summary>
        /// Turning filtering on starts the interceptor and enables all notification options;
        /// turning it off clears the interceptor and disables them. The texts match the ones
        /// GetSettings uses.
        /// </summary>
        private void _senseSwitchFilter_OnStatusChanged(object Sender, StedySoft.SenseSDK.ItemStatus Status)
        {
            if (Status == ItemStatus.On)
            {
                _senseSwitchFilter.Status = ItemStatus.On;
                _senseSwitchFilter.PrimaryText = Common.ReadCustomText.GetString("T_FILTERINGENABLED");
                _senseSwitchFilter.SecondaryText = Common.ReadCustomText.GetString("T_TODISABLEOFF");
                SetSettingsVisibleState(false);
                InterceptorControl.StartInterceptor();
            }
            else
            {
                _senseSwitchFilter.Status = ItemStatus.Off;
                _senseSwitchFilter.PrimaryText = Common.ReadCustomText.GetString("T_FILTERINGDISABLED");
                _senseSwitchFilter.SecondaryText = Common.ReadCustomText.GetString("T_TOENABLEON");
                SetSettingsVisibleState(true);
                InterceptorControl.ClearInterceptor();
            }
        }

        #region Focussed
        /// <summary>
        /// Keeps a focused textbox visible above the on-screen keyboard. When the keyboard opens
        /// and the item's bottom, shifted by the list's top, lies below the visible desktop height,
        /// the list scrolls up by the difference, and that amount is kept in _sipOffset. Example:
        /// list top 25 and item bottom 195 give 220; with a visible height of 188 the offset is 32,
        /// so ScrollList(-32) runs now and ScrollList(32) runs when the keyboard closes.
        /// </summary>
        private void sip_EnabledChanged(object sender, EventArgs e)
        {
            if (sip.Enabled && this._senseListMain.FocusedItem != null)
            {
                ISenseListItem focusedItem = this._senseListMain.FocusedItem;

                // get the screen coordinates of the item we want to display
                Rectangle itemRect = focusedItem.ClientRectangle;

                // offset the item position, since it is relative to the list client rectangle
                itemRect.Offset(0, this._senseListMain.Bounds.Top);

                if (focusedItem is SensePanelTextboxItem)
                {
                    if (itemRect.Bottom > this.sip.VisibleDesktop.Height)
                    {
                        this._sipOffset = Math.Abs(this.sip.VisibleDesktop.Height - itemRect.Bottom);
                        this._senseListMain.ScrollList(-this._sipOffset);
                        this._senseListMain.Invalidate();
                    }
                }
            }
            else
            {
                // Only a stored nonzero offset is undone, so closing the keyboard without an
                // earlier scroll leaves the list where it is.
                if (!this._sipOffset.Equals(0))
                {
                    this._senseListMain.ScrollList(this._sipOffset);
                    this._senseListMain.Invalidate();
                }
                this._sipOffset = 0;
            }
        }
        /// <summary>
        /// Scroll distance applied when the keyboard opened; zero when none is pending.
        /// </summary>
        private int _sipOffset;
        #endregion



        #endregion

        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container holds the input panel created in AddItems, so it is released
            // here too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuMenu = new System.Windows.Forms.MenuItem();
            this.menuAbt = new System.Windows.Forms.MenuItem();
            this.menuAbtSMSFilter = new System.Windows.Forms.MenuItem();
            this.menuAbtSense = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this._senseHeaderControl1 = new StedySoft.SenseSDK.SenseHeaderControl();
            this._senseListMain = new StedySoft.SenseSDK.SenseListControl();
            this.loadFileDia = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuMenu);
            this.mainMenu1.MenuItems.Add(this.menuExit);
            // 
            // menuMenu
            // 
            this.menuMenu.MenuItems.Add(this.menuAbt);
            this.menuMenu.Text = Common.ReadCustomText.GetString("T_MENU");
            // 
            // menuAbt
            // 
            this.menuAbt.MenuItems.Add(this.menuAbtSMSFilter);
            this.menuAbt.MenuItems.Add(this.menuAbtSense);
            this.menuAbt.Text = Common.ReadCustomText.GetString("T_ABOUT");
            // 
            // menuAbtSMSFilter
            // 
            this.menuAbtSMSFilter.Text = "SMS Filter";
            this.menuAbtSMSFilter.Click += new System.EventHandler(this.menuAbtSMSFilter_Click);
            // 
            // menuAbtSense
            // 
            this.menuAbtSense.Text = "SenseSDK";
            this.menuAbtSense.Click += new System.EventHandler(this.menuAbtSense_Click);
            // 
            // menuExit
            // 
            this.menuExit.Text = Common.ReadCustomText.GetString("T_EXIT");
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // _senseHeaderControl1
            // 
            this._senseHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this._senseHeaderControl1.Location = new System.Drawing.Point(0, 0);
            this._senseHeaderControl1.Name = "_senseHeaderControl1";
            this._senseHeaderControl1.Size = new System.Drawing.Size(240, 25);
            this._senseHeaderControl1.TabIndex = 0;
            this._senseHeaderControl1.Text = "SMS Filter";
            // 
            // _senseListMain
            // 
            this._senseListMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this._senseListMain.FocusedItem = null;
            this._senseListMain.IsSecondaryScrollType = false;
            this._senseListMain.Location = new System.Drawing.Point(0, 25);
            this._senseListMain.MinimumMovement = 15;
            this._senseListMain.Name = "_senseListMain";
            this._senseListMain.ShowScrollIndicator = true;
            this._senseListMain.Size = new System.Drawing.Size(240, 243);
            this._senseListMain.Springback = 0.35F;
            this._senseListMain.TabIndex = 1;
            this._senseListMain.ThreadSleep = 100;
            this._senseListMain.TopIndex = 0;
            this._senseListMain.Velocity = 0.9F;
            // 
            // loadFileDia
            // 
            this.loadFileDia.Filter = "Text files (*.txt)|*.txt";
            this.loadFileDia.InitialDirectory = "\\";
            // 
            // SMSFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this._senseListMain);
            this.Controls.Add(this._senseHeaderControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "SMSFilter";
            this.Text = "SMS Filter";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SMSFilter_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private StedySoft.SenseSDK.SenseHeaderControl _senseHeaderControl1;
        /// <summary>
        /// Top-level list that holds every item built in AddItems.
        /// </summary>
        private StedySoft.SenseSDK.SenseListControl _senseListMain;
        private MenuItem menuMenu;
        private MenuItem menuExit;
        /// <summary>
        /// Offers only .txt files, starting at the root folder.
        /// </summary>
        private OpenFileDialog loadFileDia;
        private MenuItem menuAbt;
        private MenuItem menuAbtSMSFilter;
        private MenuItem menuAbtSense;
        #endregion
    }
}
