using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using StedySoft.SenseSDK.DrawingCE;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;
using Microsoft.WindowsCE;

using Microsoft.WindowsMobile.PocketOutlook;

namespace RalraVan
{
    /// <summary>
    /// Modal panel for one received message: read it, reply to the sender by text message, or
    /// delete it after confirming.
    /// </summary>
    class MessageEditPanel
    {
        private static int Width = Resolution.ScreenWidth;
        private static int Height = Resolution.ScreenHeight;


        private ITranslucentForm form = new ITranslucentForm();

        private TextBox textReadReply;
        private Label senseReplyLabel;
        private SenseButtonControl sBttnSend;
        private SenseButtonControl sBttnCancel;
        private SenseButtonControl sBttnDelete;

        private string SenderName = string.Empty;
        private string SenderAddress = string.Empty;
        private string message = string.Empty;
        private bool IsDeleted;

        private bool isBig;
        private SensePanelItem itm;

        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        /// <summary>
        /// Blocks until the panel closes; delete is true only when the user confirmed and the
        /// stored message was deleted.
        /// </summary>
        public MessageEditPanel(object Sender, out bool delete)
        {
            isBig = Resolution.ScreenIsVGA;
            IsDeleted = false;

            // Sender must be a SensePanelItem with a non-null Tag holding the sender name.
            itm = Sender as SensePanelItem;

            SenderName = itm.Tag.ToString();
            SenderAddress = DBOPS.SenseMessagesDB.GetContactsNumber(SenderName.Trim());
            message = itm.PrimaryText;

            ReplySetting();
            form.ShowDialog();
            form.Dispose();

            delete = IsDeleted;
        }

        private void ReplySetting()
        {

            textReadReply = new TextBox();
            senseReplyLabel = new Label();
            sBttnSend = new SenseButtonControl();
            sBttnCancel = new SenseButtonControl();
            sBttnDelete = new SenseButtonControl();
            inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();



            form.BackColor = SenseColors.List_Background;
            // Layout is suspended while the controls are sized and added, and resumed without a
            // forced layout pass.
            form.SuspendLayout();


            // The keyboard stays hidden while reading; it is enabled only when the reply box gets
            // focus.
            inputPanel1.Enabled = false;

            //
            // sBttnCancel
            //
            this.sBttnCancel.Click += new System.EventHandler(sBttnCancel_Click);
            //
            // sBttnSend
            // 
            this.sBttnSend.Click += new System.EventHandler(sBttnSend_Click);
            //
            // sBttnDelete
            //
            this.sBttnDelete.Click += new System.EventHandler(sBttnDelete_Click);

            //
            // SenseReplyLabel
            //
            this.senseReplyLabel.Location = new System.Drawing.Point(3, 3);
            this.senseReplyLabel.Name = "senseReplyLabel";
            this.senseReplyLabel.Size = new System.Drawing.Size(Width - 6, isBig ? 55 : 40);
            this.senseReplyLabel.BackColor = SenseColors.List_Background;
            this.senseReplyLabel.Text = SenderName + " " + Common.ReadCustomText.GetString("T_SAYS");
            this.senseReplyLabel.Font = new Font("Tahoma", 9, FontStyle.Bold);
            //
            // textReadReply
            //
            this.textReadReply.AcceptsReturn = true;
            this.textReadReply.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textReadReply.Location = new System.Drawing.Point(3, (isBig) ? 56 : 45);
            this.textReadReply.Multiline = true;
            this.textReadReply.Name = "textReadReply";
            this.textReadReply.ReadOnly = true;
            this.textReadReply.BackColor = SenseColors.List_Background;
            this.textReadReply.Text = message;
            this.textReadReply.Size = new System.Drawing.Size(Width - 6, isBig ? Height - 135 : Height - 65);
            this.textReadReply.TabIndex = 0;
            //
            // sBttnSend
            // 
            this.sBttnSend.Location = new System.Drawing.Point(3, (isBig) ? Height - 120 : Height - 60);
            this.sBttnSend.Name = "sBttnReplySend";
            // Two buttons share one row with a 3 px gap. With Width 480, Send spans 3 to 240 and
            // Cancel spans 246 to 477.
            this.sBttnSend.Size = new System.Drawing.Size((Width / 2 - 3), isBig ? 57 : 28);
            this.sBttnSend.TabIndex = 2;
            this.sBttnSend.Text = Common.ReadCustomText.GetString("T_REPLY");
            //
            // sBttnCancel
            //
            this.sBttnCancel.Location = new System.Drawing.Point((Width / 2 + 6), (isBig) ? Height - 120 : Height - 60);
            this.sBttnCancel.Name = "sBttnCancel";
            this.sBttnCancel.Size = new System.Drawing.Size((Width / 2 - 9), isBig ? 57 : 28);
            this.sBttnCancel.TabIndex = 3;
            this.sBttnCancel.Text = Common.ReadCustomText.GetString("T_CANCEL");
            //
            // sBttnDelete
            //
            this.sBttnDelete.Location = new System.Drawing.Point(3, isBig ? Height - 60 : Height - 30);
            this.sBttnDelete.Name = "sBttnDelete";
            this.sBttnDelete.Size = new System.Drawing.Size(Width - 6, isBig ? 57 : 28);
            this.sBttnDelete.TabIndex = 4;
            this.sBttnDelete.Text = Common.ReadCustomText.GetString("T_DELMESSAGE");

            //
            // ReplyPane
            //

            form.AutoScaleMode = AutoScaleMode.None;
            form.ClientSize = new System.Drawing.Size(Width, Height);
            form.Location = new System.Drawing.Point(0, 0);            
            form.Controls.Add(this.sBttnDelete);
            form.Controls.Add(this.sBttnCancel);
            form.Controls.Add(this.sBttnSend);            
            form.Controls.Add(this.senseReplyLabel);
            form.Controls.Add(this.textReadReply);
            form.Name = "ReplyPane";

            form.ResumeLayout(false);
        }
        #region Control Event Handling

        private void textReadReply_LostFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }

        private void textReadReply_GotFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = true;
        }


        /// <summary>
        /// In read mode this button deletes the message; in reply mode its text is T_SIP and it
        /// toggles the keyboard.
        /// </summary>
        private void sBttnDelete_Click(object sender, EventArgs e)
        {
            // The mode is read from the button's current localized text, so Send and Delete texts
            // must change together.
            if (sBttnDelete.Text.Equals(Common.ReadCustomText.GetString("T_DELMESSAGE")))
            {
                // Cleared first so that answering No or failing to delete leaves the message
                // reported as kept.
                IsDeleted = false;

                if (SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_DELTHISSMS"), "SMS Filter", SenseMessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (itm != null)
                    {
                        DBOPS.SenseMessagesDB.DeleteSelectedMessage(itm);
                        // Set only after the delete call returns, so an exception there never
                        // reports a deletion.
                        IsDeleted = true;
                    }

                    form.Close();
                }
            }
            else
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
        }


        private void sBttnSend_Click(object sender, EventArgs e)
        {
            // The first click switches to reply mode and only changes the UI. The second click
            // sends the reply.
            if (sBttnSend.Text.Equals(Common.ReadCustomText.GetString("T_REPLY")))
            {
                textReadReply.Text = "";
                sBttnSend.Text = Common.ReadCustomText.GetString("T_SEND");

                senseReplyLabel.Text = Common.ReadCustomText.GetString("T_REPLYTO") + " " + SenderAddress;

                textReadReply.ReadOnly = false;
                textReadReply.BackColor = SenseColors.List_Background;
                sBttnDelete.Text = Common.ReadCustomText.GetString("T_SIP");
                senseReplyLabel.Refresh();

                // Focus handlers are attached only in reply mode, so the keyboard never appears
                // for the read-only text.
                textReadReply.GotFocus += new System.EventHandler(textReadReply_GotFocus);
                textReadReply.LostFocus += new System.EventHandler(textReadReply_LostFocus);
            }
            else
            {
                inputPanel1.Enabled = false;

                // Removing a new delegate works because delegates compare equal on the same target
                // and method.
                textReadReply.GotFocus -= new System.EventHandler(textReadReply_GotFocus);
                textReadReply.LostFocus -= new System.EventHandler(textReadReply_LostFocus);

                string sendTextReply = textReadReply.Text;
                try
                {
                    SmsMessage cteMessage = new SmsMessage(SenderAddress, sendTextReply);
                    cteMessage.Send();
                }
                catch
                {
                    // Any send failure is reported and not rethrown. IsDeleted stays false either
                    // way.
                    SenseAPIs.SenseMessageBox.Show(Common.ReadCustomText.GetString("T_SMSERROR"), "SMS Filter", SenseMessageBoxButtons.OK);
                }
                finally
                {
                    // The panel closes whether or not the send succeeded.
                    form.Close();
                }
            }
        }

        private void sBttnCancel_Click(object sender, EventArgs e)
        {
            form.Close();
        }
        #endregion
    }
}
