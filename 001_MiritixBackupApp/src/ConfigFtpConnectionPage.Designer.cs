namespace Miritix.Backup.App
{
    partial class ConfigFtpConnectionPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.checkBoxAnonymousLogin = new System.Windows.Forms.CheckBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.buttonInsertField = new System.Windows.Forms.Button();
            this.textBoxFolderName = new System.Windows.Forms.TextBox();
            this.labelFolderName = new System.Windows.Forms.Label();
            this.checkBoxPassiveMode = new System.Windows.Forms.CheckBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHostname = new System.Windows.Forms.TextBox();
            this.checkBoxAutoCreateTargetRootFolder = new System.Windows.Forms.CheckBox();
            this.codePageSelectorCustomEncoding = new NorreLix.CodePageSelector();
            this.checkBoxOverrideDefaultEncoding = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxRetryConnection = new System.Windows.Forms.TextBox();
            this.checkBoxRetryConnection = new System.Windows.Forms.CheckBox();
            this.checkBoxFtpServerSupportChmod = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxFollowSymbolicLink = new System.Windows.Forms.CheckBox();
            this.panelSymbolicLinkPermissionRetrieveMethod = new System.Windows.Forms.Panel();
            this.radioButtonSymbolicLinkRetrieveNoPermission = new System.Windows.Forms.RadioButton();
            this.radioButtonSymbolicLinkRetrieveLinkPermission = new System.Windows.Forms.RadioButton();
            this.radioButtonSymbolicLinkRetrieveReferToPermission = new System.Windows.Forms.RadioButton();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxLocationName.SuspendLayout();
            this.groupBoxAccount.SuspendLayout();
            this.panelSymbolicLinkPermissionRetrieveMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.panelSymbolicLinkPermissionRetrieveMethod);
            this.groupBoxOptions.Controls.Add(this.checkBoxFollowSymbolicLink);
            this.groupBoxOptions.Controls.Add(this.label2);
            this.groupBoxOptions.Controls.Add(this.checkBoxFtpServerSupportChmod);
            this.groupBoxOptions.Controls.Add(this.codePageSelectorCustomEncoding);
            this.groupBoxOptions.Controls.Add(this.checkBoxOverrideDefaultEncoding);
            this.groupBoxOptions.Controls.Add(this.checkBoxAutoCreateTargetRootFolder);
            this.groupBoxOptions.Controls.Add(this.label7);
            this.groupBoxOptions.Controls.Add(this.textBoxRetryConnection);
            this.groupBoxOptions.Controls.Add(this.checkBoxRetryConnection);
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 193);
            this.groupBoxOptions.Size = new System.Drawing.Size(767, 245);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxRetryConnection, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.textBoxRetryConnection, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.label7, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxAutoCreateTargetRootFolder, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxOverrideDefaultEncoding, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.codePageSelectorCustomEncoding, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxFtpServerSupportChmod, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.label2, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.checkBoxFollowSymbolicLink, 0);
            this.groupBoxOptions.Controls.SetChildIndex(this.panelSymbolicLinkPermissionRetrieveMethod, 0);
            // 
            // groupBoxLocationName
            // 
            this.groupBoxLocationName.Size = new System.Drawing.Size(767, 63);
            // 
            // nameControl1
            // 
            this.nameControl1.Size = new System.Drawing.Size(767, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(152, 260);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 363;
            // 
            // groupBoxAccount
            // 
            this.groupBoxAccount.Controls.Add(this.checkBoxAnonymousLogin);
            this.groupBoxAccount.Controls.Add(this.labelPassword);
            this.groupBoxAccount.Controls.Add(this.textBoxPassword);
            this.groupBoxAccount.Controls.Add(this.labelUsername);
            this.groupBoxAccount.Controls.Add(this.textBoxUsername);
            this.groupBoxAccount.Controls.Add(this.buttonInsertField);
            this.groupBoxAccount.Controls.Add(this.textBoxFolderName);
            this.groupBoxAccount.Controls.Add(this.labelFolderName);
            this.groupBoxAccount.Controls.Add(this.checkBoxPassiveMode);
            this.groupBoxAccount.Controls.Add(this.labelPort);
            this.groupBoxAccount.Controls.Add(this.textBoxPort);
            this.groupBoxAccount.Controls.Add(this.labelHost);
            this.groupBoxAccount.Controls.Add(this.textBoxHostname);
            this.groupBoxAccount.Location = new System.Drawing.Point(0, 72);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Size = new System.Drawing.Size(767, 115);
            this.groupBoxAccount.TabIndex = 20;
            this.groupBoxAccount.TabStop = false;
            this.groupBoxAccount.Text = "Account";
            // 
            // checkBoxAnonymousLogin
            // 
            this.checkBoxAnonymousLogin.AutoSize = true;
            this.checkBoxAnonymousLogin.Location = new System.Drawing.Point(499, 76);
            this.checkBoxAnonymousLogin.Name = "checkBoxAnonymousLogin";
            this.checkBoxAnonymousLogin.Size = new System.Drawing.Size(110, 17);
            this.checkBoxAnonymousLogin.TabIndex = 33;
            this.checkBoxAnonymousLogin.Text = "Anonymous Login";
            this.checkBoxAnonymousLogin.UseVisualStyleBackColor = true;
            this.checkBoxAnonymousLogin.Visible = false;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(435, 52);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 31;
            this.labelPassword.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(498, 48);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(111, 20);
            this.textBoxPassword.TabIndex = 32;
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(435, 25);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(55, 13);
            this.labelUsername.TabIndex = 29;
            this.labelUsername.Text = "Username";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(498, 22);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(111, 20);
            this.textBoxUsername.TabIndex = 30;
            // 
            // buttonInsertField
            // 
            this.buttonInsertField.Location = new System.Drawing.Point(290, 51);
            this.buttonInsertField.Name = "buttonInsertField";
            this.buttonInsertField.Size = new System.Drawing.Size(82, 21);
            this.buttonInsertField.TabIndex = 25;
            this.buttonInsertField.Text = "Insert Fields...";
            this.buttonInsertField.UseVisualStyleBackColor = true;
            this.buttonInsertField.Click += new System.EventHandler(this.buttonInsertField_Click);
            // 
            // textBoxFolderName
            // 
            this.textBoxFolderName.Location = new System.Drawing.Point(71, 52);
            this.textBoxFolderName.Name = "textBoxFolderName";
            this.textBoxFolderName.Size = new System.Drawing.Size(204, 20);
            this.textBoxFolderName.TabIndex = 24;
            this.textBoxFolderName.TextChanged += new System.EventHandler(this.textBoxFolderName_TextChanged);
            // 
            // labelFolderName
            // 
            this.labelFolderName.AutoSize = true;
            this.labelFolderName.Location = new System.Drawing.Point(10, 55);
            this.labelFolderName.Name = "labelFolderName";
            this.labelFolderName.Size = new System.Drawing.Size(36, 13);
            this.labelFolderName.TabIndex = 23;
            this.labelFolderName.Text = "Folder";
            // 
            // checkBoxPassiveMode
            // 
            this.checkBoxPassiveMode.AutoSize = true;
            this.checkBoxPassiveMode.Checked = true;
            this.checkBoxPassiveMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPassiveMode.Location = new System.Drawing.Point(135, 85);
            this.checkBoxPassiveMode.Name = "checkBoxPassiveMode";
            this.checkBoxPassiveMode.Size = new System.Drawing.Size(93, 17);
            this.checkBoxPassiveMode.TabIndex = 28;
            this.checkBoxPassiveMode.Text = "Passive Mode";
            this.checkBoxPassiveMode.UseVisualStyleBackColor = true;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(10, 86);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(26, 13);
            this.labelPort.TabIndex = 26;
            this.labelPort.Text = "Port";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(72, 83);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(46, 20);
            this.textBoxPort.TabIndex = 27;
            this.textBoxPort.Text = "21";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(10, 22);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(55, 13);
            this.labelHost.TabIndex = 21;
            this.labelHost.Text = "Hostname";
            // 
            // textBoxHostname
            // 
            this.textBoxHostname.Location = new System.Drawing.Point(72, 19);
            this.textBoxHostname.Name = "textBoxHostname";
            this.textBoxHostname.Size = new System.Drawing.Size(203, 20);
            this.textBoxHostname.TabIndex = 22;
            this.textBoxHostname.TextChanged += new System.EventHandler(this.textBoxHostname_TextChanged);
            // 
            // checkBoxAutoCreateTargetRootFolder
            // 
            this.checkBoxAutoCreateTargetRootFolder.AutoSize = true;
            this.checkBoxAutoCreateTargetRootFolder.Location = new System.Drawing.Point(9, 44);
            this.checkBoxAutoCreateTargetRootFolder.Name = "checkBoxAutoCreateTargetRootFolder";
            this.checkBoxAutoCreateTargetRootFolder.Size = new System.Drawing.Size(350, 17);
            this.checkBoxAutoCreateTargetRootFolder.TabIndex = 102;
            this.checkBoxAutoCreateTargetRootFolder.Text = "Automatically create root folder if not exists (if used as target location)";
            this.checkBoxAutoCreateTargetRootFolder.UseVisualStyleBackColor = true;
            // 
            // codePageSelectorCustomEncoding
            // 
            this.codePageSelectorCustomEncoding.Location = new System.Drawing.Point(28, 112);
            this.codePageSelectorCustomEncoding.Margin = new System.Windows.Forms.Padding(0);
            this.codePageSelectorCustomEncoding.Name = "codePageSelectorCustomEncoding";
            this.codePageSelectorCustomEncoding.SelectedCodePage = 1252;
            this.codePageSelectorCustomEncoding.Size = new System.Drawing.Size(344, 21);
            this.codePageSelectorCustomEncoding.TabIndex = 106;
            this.codePageSelectorCustomEncoding.Load += new System.EventHandler(this.codePageSelectorCustomEncoding_Load);
            // 
            // checkBoxOverrideDefaultEncoding
            // 
            this.checkBoxOverrideDefaultEncoding.AutoSize = true;
            this.checkBoxOverrideDefaultEncoding.Location = new System.Drawing.Point(9, 68);
            this.checkBoxOverrideDefaultEncoding.Name = "checkBoxOverrideDefaultEncoding";
            this.checkBoxOverrideDefaultEncoding.Size = new System.Drawing.Size(495, 17);
            this.checkBoxOverrideDefaultEncoding.TabIndex = 105;
            this.checkBoxOverrideDefaultEncoding.Text = "Enable custom encoding for this location. (enable this option if you encounter pro" +
    "blematic filenames)";
            this.checkBoxOverrideDefaultEncoding.UseVisualStyleBackColor = true;
            this.checkBoxOverrideDefaultEncoding.CheckedChanged += new System.EventHandler(this.checkBoxOverrideDefaultEncoding_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(563, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(187, 13);
            this.label7.TabIndex = 105;
            this.label7.Text = "times on connection dropped or failed.";
            this.label7.Visible = false;
            // 
            // textBoxRetryConnection
            // 
            this.textBoxRetryConnection.Location = new System.Drawing.Point(498, 17);
            this.textBoxRetryConnection.Name = "textBoxRetryConnection";
            this.textBoxRetryConnection.Size = new System.Drawing.Size(57, 20);
            this.textBoxRetryConnection.TabIndex = 104;
            this.textBoxRetryConnection.Visible = false;
            // 
            // checkBoxRetryConnection
            // 
            this.checkBoxRetryConnection.AutoSize = true;
            this.checkBoxRetryConnection.Location = new System.Drawing.Point(407, 17);
            this.checkBoxRetryConnection.Name = "checkBoxRetryConnection";
            this.checkBoxRetryConnection.Size = new System.Drawing.Size(79, 17);
            this.checkBoxRetryConnection.TabIndex = 103;
            this.checkBoxRetryConnection.Text = "Reconnect";
            this.checkBoxRetryConnection.UseVisualStyleBackColor = true;
            this.checkBoxRetryConnection.Visible = false;
            // 
            // checkBoxFtpServerSupportChmod
            // 
            this.checkBoxFtpServerSupportChmod.AutoSize = true;
            this.checkBoxFtpServerSupportChmod.Location = new System.Drawing.Point(9, 146);
            this.checkBoxFtpServerSupportChmod.Name = "checkBoxFtpServerSupportChmod";
            this.checkBoxFtpServerSupportChmod.Size = new System.Drawing.Size(717, 17);
            this.checkBoxFtpServerSupportChmod.TabIndex = 107;
            this.checkBoxFtpServerSupportChmod.Text = "This FTP server supports chmod(through site command). (if checked, UNIX permissons" +
    " from source location will also be transferred to this location.)";
            this.checkBoxFtpServerSupportChmod.UseVisualStyleBackColor = true;
            this.checkBoxFtpServerSupportChmod.CheckedChanged += new System.EventHandler(this.checkBoxFtpServerSupportChmod_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(676, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "(if used as source, specify the current encoding of filenames; if used as target," +
    "  specify the desired encoding that you want the filenames to be)";
            // 
            // checkBoxFollowSymbolicLink
            // 
            this.checkBoxFollowSymbolicLink.AutoSize = true;
            this.checkBoxFollowSymbolicLink.Location = new System.Drawing.Point(9, 171);
            this.checkBoxFollowSymbolicLink.Name = "checkBoxFollowSymbolicLink";
            this.checkBoxFollowSymbolicLink.Size = new System.Drawing.Size(232, 17);
            this.checkBoxFollowSymbolicLink.TabIndex = 109;
            this.checkBoxFollowSymbolicLink.Text = "Follow symbolic links (for UNIX servers only)";
            this.checkBoxFollowSymbolicLink.UseVisualStyleBackColor = true;
            this.checkBoxFollowSymbolicLink.CheckedChanged += new System.EventHandler(this.checkBoxFollowSymbolicLink_CheckedChanged);
            // 
            // panelSymbolicLinkPermissionRetrieveMethod
            // 
            this.panelSymbolicLinkPermissionRetrieveMethod.Controls.Add(this.radioButtonSymbolicLinkRetrieveNoPermission);
            this.panelSymbolicLinkPermissionRetrieveMethod.Controls.Add(this.radioButtonSymbolicLinkRetrieveLinkPermission);
            this.panelSymbolicLinkPermissionRetrieveMethod.Controls.Add(this.radioButtonSymbolicLinkRetrieveReferToPermission);
            this.panelSymbolicLinkPermissionRetrieveMethod.Location = new System.Drawing.Point(28, 192);
            this.panelSymbolicLinkPermissionRetrieveMethod.Name = "panelSymbolicLinkPermissionRetrieveMethod";
            this.panelSymbolicLinkPermissionRetrieveMethod.Size = new System.Drawing.Size(722, 27);
            this.panelSymbolicLinkPermissionRetrieveMethod.TabIndex = 110;
            // 
            // radioButtonSymbolicLinkRetrieveNoPermission
            // 
            this.radioButtonSymbolicLinkRetrieveNoPermission.AutoSize = true;
            this.radioButtonSymbolicLinkRetrieveNoPermission.Location = new System.Drawing.Point(420, 3);
            this.radioButtonSymbolicLinkRetrieveNoPermission.Name = "radioButtonSymbolicLinkRetrieveNoPermission";
            this.radioButtonSymbolicLinkRetrieveNoPermission.Size = new System.Drawing.Size(177, 17);
            this.radioButtonSymbolicLinkRetrieveNoPermission.TabIndex = 2;
            this.radioButtonSymbolicLinkRetrieveNoPermission.TabStop = true;
            this.radioButtonSymbolicLinkRetrieveNoPermission.Text = "Do not retrieve permissions at all";
            this.radioButtonSymbolicLinkRetrieveNoPermission.UseVisualStyleBackColor = true;
            // 
            // radioButtonSymbolicLinkRetrieveLinkPermission
            // 
            this.radioButtonSymbolicLinkRetrieveLinkPermission.AutoSize = true;
            this.radioButtonSymbolicLinkRetrieveLinkPermission.Location = new System.Drawing.Point(240, 4);
            this.radioButtonSymbolicLinkRetrieveLinkPermission.Name = "radioButtonSymbolicLinkRetrieveLinkPermission";
            this.radioButtonSymbolicLinkRetrieveLinkPermission.Size = new System.Drawing.Size(158, 17);
            this.radioButtonSymbolicLinkRetrieveLinkPermission.TabIndex = 1;
            this.radioButtonSymbolicLinkRetrieveLinkPermission.TabStop = true;
            this.radioButtonSymbolicLinkRetrieveLinkPermission.Text = "Retrieve permissions of links";
            this.radioButtonSymbolicLinkRetrieveLinkPermission.UseVisualStyleBackColor = true;
            // 
            // radioButtonSymbolicLinkRetrieveReferToPermission
            // 
            this.radioButtonSymbolicLinkRetrieveReferToPermission.AutoSize = true;
            this.radioButtonSymbolicLinkRetrieveReferToPermission.Location = new System.Drawing.Point(5, 4);
            this.radioButtonSymbolicLinkRetrieveReferToPermission.Name = "radioButtonSymbolicLinkRetrieveReferToPermission";
            this.radioButtonSymbolicLinkRetrieveReferToPermission.Size = new System.Drawing.Size(203, 17);
            this.radioButtonSymbolicLinkRetrieveReferToPermission.TabIndex = 0;
            this.radioButtonSymbolicLinkRetrieveReferToPermission.TabStop = true;
            this.radioButtonSymbolicLinkRetrieveReferToPermission.Text = "Retrieve permissions that links refer to";
            this.radioButtonSymbolicLinkRetrieveReferToPermission.UseVisualStyleBackColor = true;
            // 
            // ConfigFtpConnectionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxAccount);
            this.Name = "ConfigFtpConnectionPage";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Size = new System.Drawing.Size(767, 442);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxAccount, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxLocationName.ResumeLayout(false);
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.panelSymbolicLinkPermissionRetrieveMethod.ResumeLayout(false);
            this.panelSymbolicLinkPermissionRetrieveMethod.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxAccount;
        private System.Windows.Forms.CheckBox checkBoxPassiveMode;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxHostname;
        protected System.Windows.Forms.CheckBox checkBoxAutoCreateTargetRootFolder;
        private System.Windows.Forms.TextBox textBoxFolderName;
        private System.Windows.Forms.Label labelFolderName;
        private System.Windows.Forms.Button buttonInsertField;
        private NorreLix.CodePageSelector codePageSelectorCustomEncoding;
        private System.Windows.Forms.CheckBox checkBoxOverrideDefaultEncoding;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxRetryConnection;
        private System.Windows.Forms.CheckBox checkBoxRetryConnection;
        private System.Windows.Forms.CheckBox checkBoxAnonymousLogin;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.CheckBox checkBoxFtpServerSupportChmod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxFollowSymbolicLink;
        private System.Windows.Forms.Panel panelSymbolicLinkPermissionRetrieveMethod;
        private System.Windows.Forms.RadioButton radioButtonSymbolicLinkRetrieveNoPermission;
        private System.Windows.Forms.RadioButton radioButtonSymbolicLinkRetrieveLinkPermission;
        private System.Windows.Forms.RadioButton radioButtonSymbolicLinkRetrieveReferToPermission;

    }
}
