using System.ComponentModel;

namespace Miritix.Backup.App
{
    partial class ConfigWebDavPage
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxFolderUrl = new System.Windows.Forms.TextBox();
            this.labelWebAddress = new System.Windows.Forms.Label();
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.groupBoxHost = new System.Windows.Forms.GroupBox();
            this.buttonInsertField = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxReplace = new System.Windows.Forms.GroupBox();
            this.labelReplacePrompt = new System.Windows.Forms.Label();
            this.labelReplaceResult = new System.Windows.Forms.Label();
            this.groupBoxLocationName.SuspendLayout();
            this.groupBoxAccount.SuspendLayout();
            this.groupBoxHost.SuspendLayout();
            this.groupBoxReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 297);
            this.groupBoxOptions.Size = new System.Drawing.Size(767, 145);
            // 
            // groupBoxLocationName
            // 
            this.groupBoxLocationName.Size = new System.Drawing.Size(767, 63);
            // 
            // nameControl1
            // 
            this.nameControl1.Size = new System.Drawing.Size(767, 50);
            // 
            // textBoxFolderUrl
            // 
            this.textBoxFolderUrl.Location = new System.Drawing.Point(94, 20);
            this.textBoxFolderUrl.Name = "textBoxFolderUrl";
            this.textBoxFolderUrl.Size = new System.Drawing.Size(301, 20);
            this.textBoxFolderUrl.TabIndex = 91;
            // 
            // labelWebAddress
            // 
            this.labelWebAddress.AutoSize = true;
            this.labelWebAddress.Location = new System.Drawing.Point(18, 22);
            this.labelWebAddress.Name = "labelWebAddress";
            this.labelWebAddress.Size = new System.Drawing.Size(70, 13);
            this.labelWebAddress.TabIndex = 90;
            this.labelWebAddress.Text = "Web address";
            // 
            // groupBoxAccount
            // 
            this.groupBoxAccount.Controls.Add(this.labelUsername);
            this.groupBoxAccount.Controls.Add(this.labelPassword);
            this.groupBoxAccount.Controls.Add(this.textBoxUsername);
            this.groupBoxAccount.Controls.Add(this.textBoxPassword);
            this.groupBoxAccount.Location = new System.Drawing.Point(3, 242);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Size = new System.Drawing.Size(503, 57);
            this.groupBoxAccount.TabIndex = 360;
            this.groupBoxAccount.TabStop = false;
            this.groupBoxAccount.Text = "Account";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(31, 23);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(55, 13);
            this.labelUsername.TabIndex = 6;
            this.labelUsername.Text = "Username";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(240, 23);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(93, 20);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(130, 20);
            this.textBoxUsername.TabIndex = 7;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(294, 20);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(130, 20);
            this.textBoxPassword.TabIndex = 9;
            // 
            // groupBoxHost
            // 
            this.groupBoxHost.Controls.Add(this.buttonInsertField);
            this.groupBoxHost.Controls.Add(this.label1);
            this.groupBoxHost.Controls.Add(this.groupBoxReplace);
            this.groupBoxHost.Controls.Add(this.labelWebAddress);
            this.groupBoxHost.Controls.Add(this.textBoxFolderUrl);
            this.groupBoxHost.Location = new System.Drawing.Point(3, 77);
            this.groupBoxHost.Name = "groupBoxHost";
            this.groupBoxHost.Size = new System.Drawing.Size(503, 159);
            this.groupBoxHost.TabIndex = 362;
            this.groupBoxHost.TabStop = false;
            this.groupBoxHost.Text = "Host";
            // 
            // buttonInsertField
            // 
            this.buttonInsertField.Location = new System.Drawing.Point(401, 18);
            this.buttonInsertField.Name = "buttonInsertField";
            this.buttonInsertField.Size = new System.Drawing.Size(82, 21);
            this.buttonInsertField.TabIndex = 342;
            this.buttonInsertField.Text = "Insert Fields...";
            this.buttonInsertField.UseVisualStyleBackColor = true;
            this.buttonInsertField.Click += new System.EventHandler(this.buttonInsertField_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(258, 13);
            this.label1.TabIndex = 307;
            this.label1.Text = "example: http://support.example/mysahredfolder1";
            // 
            // groupBoxReplace
            // 
            this.groupBoxReplace.Controls.Add(this.labelReplacePrompt);
            this.groupBoxReplace.Controls.Add(this.labelReplaceResult);
            this.groupBoxReplace.Location = new System.Drawing.Point(21, 87);
            this.groupBoxReplace.Name = "groupBoxReplace";
            this.groupBoxReplace.Size = new System.Drawing.Size(462, 53);
            this.groupBoxReplace.TabIndex = 305;
            this.groupBoxReplace.TabStop = false;
            // 
            // labelReplacePrompt
            // 
            this.labelReplacePrompt.AutoSize = true;
            this.labelReplacePrompt.Location = new System.Drawing.Point(8, 16);
            this.labelReplacePrompt.Name = "labelReplacePrompt";
            this.labelReplacePrompt.Size = new System.Drawing.Size(296, 13);
            this.labelReplacePrompt.TabIndex = 306;
            this.labelReplacePrompt.Text = "During job execution, the above address will be replaced with";
            // 
            // labelReplaceResult
            // 
            this.labelReplaceResult.AutoSize = true;
            this.labelReplaceResult.Location = new System.Drawing.Point(9, 35);
            this.labelReplaceResult.Name = "labelReplaceResult";
            this.labelReplaceResult.Size = new System.Drawing.Size(208, 13);
            this.labelReplaceResult.TabIndex = 305;
            this.labelReplaceResult.Text = "http://webserver.example/share/20060701";
            // 
            // ConfigWebDavPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxHost);
            this.Controls.Add(this.groupBoxAccount);
            this.Name = "ConfigWebDavPage";
            this.Size = new System.Drawing.Size(767, 442);
            this.Tag = "";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxAccount, 0);
            this.Controls.SetChildIndex(this.groupBoxHost, 0);
            this.groupBoxLocationName.ResumeLayout(false);
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.groupBoxHost.ResumeLayout(false);
            this.groupBoxHost.PerformLayout();
            this.groupBoxReplace.ResumeLayout(false);
            this.groupBoxReplace.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxFolderUrl;
        private System.Windows.Forms.Label labelWebAddress;
        private System.Windows.Forms.GroupBox groupBoxAccount;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.GroupBox groupBoxHost;
        private System.Windows.Forms.GroupBox groupBoxReplace;
        private System.Windows.Forms.Label labelReplaceResult;
        private System.Windows.Forms.Label labelReplacePrompt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonInsertField;

    }
}
