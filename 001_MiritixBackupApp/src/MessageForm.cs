/*
 * Fills a details list from Messages when the form loads, going from the last entry to the first
 * so the list shows them in reverse of their order in Messages. When MessageFilter is set, only
 * messages whose MessageType equals it are shown. A null Messages leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Lists the notification messages received from the server, newest first; with
    /// MessageFilter set, only messages of that type.
    /// </summary>
    public class MessageForm : BaseCloseButtonForm
    {
        private ListView listViewMessages;

        public List<FbNotifierMessage> Messages;
        public string MessageFilter;

        public MessageForm()
        {
            InitializeComponent();
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
            if (Messages == null)
            {
                return;
            }
            for (int i = Messages.Count - 1; i >= 0; i--)
            {
                FbNotifierMessage message = Messages[i];
                if (MessageFilter != null && MessageFilter != message.MessageType)
                {
                    continue;
                }
                // The time is formatted with AppOptions.Culture.DatetimeFormat; the type and the
                // text follow as sub-items to fill the Type and Message columns.
                ListViewItem item = new ListViewItem(message.ReceivedTime.ToString(AppOptions.Culture.DatetimeFormat));
                item.SubItems.Add(message.MessageType);
                item.SubItems.Add(message.Message);
                this.listViewMessages.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.listViewMessages = new ListView();
            this.SuspendLayout();
            // 
            // listViewMessages
            // 
            this.listViewMessages.Columns.Add("Time", 130);
            this.listViewMessages.Columns.Add("Type", 100);
            this.listViewMessages.Columns.Add("Message", 400);
            this.listViewMessages.Dock = DockStyle.Fill;
            this.listViewMessages.FullRowSelect = true;
            this.listViewMessages.Name = "listViewMessages";
            this.listViewMessages.TabIndex = 0;
            this.listViewMessages.View = View.Details;
            // 
            // panelBottom
            // 
            this.panelBottom.Padding = new Padding(8);
            // 
            // MessageForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.listViewMessages);
            this.Controls.SetChildIndex(this.listViewMessages, 0);
            this.Name = "MessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Messages";
            this.Load += new EventHandler(this.MessageForm_Load);
            this.ResumeLayout(false);
        }
    }
}
