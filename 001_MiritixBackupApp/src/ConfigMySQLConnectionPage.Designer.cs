using NorreLix;
namespace Miritix.Backup.App
{
    partial class ConfigMySQLConnectionPage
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
            this.radioButtonTypeConnectionInfo = new System.Windows.Forms.RadioButton();
            this.btnBuildDsn = new System.Windows.Forms.Button();
            this.comboBoxODBCDataSource = new System.Windows.Forms.ComboBox();
            this.labelDataSource = new System.Windows.Forms.Label();
            this.radioButtonODBC = new System.Windows.Forms.RadioButton();
            this.textBoxLocationName = new System.Windows.Forms.TextBox();
            this.labelLocationName = new System.Windows.Forms.Label();
            this.groupBoxDataSource = new System.Windows.Forms.GroupBox();
            this.groupBoxDatabase = new System.Windows.Forms.GroupBox();
            this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.comboBoxDatabaseName = new System.Windows.Forms.ComboBox();
            this.btnGetDatabase = new System.Windows.Forms.Button();
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.groupBoxHost = new System.Windows.Forms.GroupBox();
            this.checkBoxSSL = new System.Windows.Forms.CheckBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHostname = new System.Windows.Forms.TextBox();
            this.groupBoxLocationName.SuspendLayout();
            this.groupBoxDataSource.SuspendLayout();
            this.groupBoxDatabase.SuspendLayout();
            this.groupBoxAccount.SuspendLayout();
            this.groupBoxHost.SuspendLayout();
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
            // radioButtonTypeConnectionInfo
            // 
            this.radioButtonTypeConnectionInfo.AutoSize = true;
            this.radioButtonTypeConnectionInfo.Checked = true;
            this.radioButtonTypeConnectionInfo.Location = new System.Drawing.Point(6, 64);
            this.radioButtonTypeConnectionInfo.Name = "radioButtonTypeConnectionInfo";
            this.radioButtonTypeConnectionInfo.Size = new System.Drawing.Size(125, 17);
            this.radioButtonTypeConnectionInfo.TabIndex = 77;
            this.radioButtonTypeConnectionInfo.TabStop = true;
            this.radioButtonTypeConnectionInfo.Text = "Type connection info";
            this.radioButtonTypeConnectionInfo.UseVisualStyleBackColor = true;
            // 
            // btnBuildDsn
            // 
            this.btnBuildDsn.Location = new System.Drawing.Point(420, 39);
            this.btnBuildDsn.Name = "btnBuildDsn";
            this.btnBuildDsn.Size = new System.Drawing.Size(51, 21);
            this.btnBuildDsn.TabIndex = 81;
            this.btnBuildDsn.Text = "Build...";
            this.btnBuildDsn.UseVisualStyleBackColor = true;
            // 
            // comboBoxODBCDataSource
            // 
            this.comboBoxODBCDataSource.FormattingEnabled = true;
            this.comboBoxODBCDataSource.Location = new System.Drawing.Point(121, 39);
            this.comboBoxODBCDataSource.Name = "comboBoxODBCDataSource";
            this.comboBoxODBCDataSource.Size = new System.Drawing.Size(293, 21);
            this.comboBoxODBCDataSource.TabIndex = 80;
            this.comboBoxODBCDataSource.Text = "Dsn=aa";
            // 
            // labelDataSource
            // 
            this.labelDataSource.AutoSize = true;
            this.labelDataSource.Location = new System.Drawing.Point(28, 42);
            this.labelDataSource.Name = "labelDataSource";
            this.labelDataSource.Size = new System.Drawing.Size(94, 13);
            this.labelDataSource.TabIndex = 79;
            this.labelDataSource.Text = "Data source name";
            // 
            // radioButtonODBC
            // 
            this.radioButtonODBC.AutoSize = true;
            this.radioButtonODBC.Location = new System.Drawing.Point(6, 21);
            this.radioButtonODBC.Name = "radioButtonODBC";
            this.radioButtonODBC.Size = new System.Drawing.Size(55, 17);
            this.radioButtonODBC.TabIndex = 78;
            this.radioButtonODBC.Text = "ODBC";
            this.radioButtonODBC.UseVisualStyleBackColor = true;
            // 
            // textBoxLocationName
            // 
            this.textBoxLocationName.Location = new System.Drawing.Point(9, 30);
            this.textBoxLocationName.Name = "textBoxLocationName";
            this.textBoxLocationName.ReadOnly = true;
            this.textBoxLocationName.Size = new System.Drawing.Size(479, 20);
            this.textBoxLocationName.TabIndex = 308;
            this.textBoxLocationName.Text = "admin@db1 on  mysql://203.0.113.23  ";
            // 
            // labelLocationName
            // 
            this.labelLocationName.AutoSize = true;
            this.labelLocationName.Location = new System.Drawing.Point(6, 14);
            this.labelLocationName.Name = "labelLocationName";
            this.labelLocationName.Size = new System.Drawing.Size(79, 13);
            this.labelLocationName.TabIndex = 310;
            this.labelLocationName.Text = "Location Name";
            // 
            // groupBoxDataSource
            // 
            this.groupBoxDataSource.Controls.Add(this.groupBoxDatabase);
            this.groupBoxDataSource.Controls.Add(this.groupBoxAccount);
            this.groupBoxDataSource.Controls.Add(this.groupBoxHost);
            this.groupBoxDataSource.Controls.Add(this.radioButtonODBC);
            this.groupBoxDataSource.Controls.Add(this.btnBuildDsn);
            this.groupBoxDataSource.Controls.Add(this.comboBoxODBCDataSource);
            this.groupBoxDataSource.Controls.Add(this.radioButtonTypeConnectionInfo);
            this.groupBoxDataSource.Controls.Add(this.labelDataSource);
            this.groupBoxDataSource.Location = new System.Drawing.Point(3, 69);
            this.groupBoxDataSource.Name = "groupBoxDataSource";
            this.groupBoxDataSource.Size = new System.Drawing.Size(503, 245);
            this.groupBoxDataSource.TabIndex = 394;
            this.groupBoxDataSource.TabStop = false;
            this.groupBoxDataSource.Text = "Connection";
            // 
            // groupBoxDatabase
            // 
            this.groupBoxDatabase.Controls.Add(this.textBoxDatabaseName);
            this.groupBoxDatabase.Controls.Add(this.labelDatabaseName);
            this.groupBoxDatabase.Controls.Add(this.comboBoxDatabaseName);
            this.groupBoxDatabase.Controls.Add(this.btnGetDatabase);
            this.groupBoxDatabase.Location = new System.Drawing.Point(23, 197);
            this.groupBoxDatabase.Name = "groupBoxDatabase";
            this.groupBoxDatabase.Size = new System.Drawing.Size(465, 38);
            this.groupBoxDatabase.TabIndex = 402;
            this.groupBoxDatabase.TabStop = false;
            this.groupBoxDatabase.Text = "Database";
            // 
            // textBoxDatabaseName
            // 
            this.textBoxDatabaseName.Location = new System.Drawing.Point(178, 12);
            this.textBoxDatabaseName.Name = "textBoxDatabaseName";
            this.textBoxDatabaseName.Size = new System.Drawing.Size(213, 20);
            this.textBoxDatabaseName.TabIndex = 82;
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.AutoSize = true;
            this.labelDatabaseName.Location = new System.Drawing.Point(18, 15);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(82, 13);
            this.labelDatabaseName.TabIndex = 81;
            this.labelDatabaseName.Text = "Database name";
            // 
            // comboBoxDatabaseName
            // 
            this.comboBoxDatabaseName.FormattingEnabled = true;
            this.comboBoxDatabaseName.Location = new System.Drawing.Point(106, 12);
            this.comboBoxDatabaseName.Name = "comboBoxDatabaseName";
            this.comboBoxDatabaseName.Size = new System.Drawing.Size(66, 21);
            this.comboBoxDatabaseName.TabIndex = 17;
            this.comboBoxDatabaseName.Text = "db1";
            // 
            // btnGetDatabase
            // 
            this.btnGetDatabase.Location = new System.Drawing.Point(397, 12);
            this.btnGetDatabase.Name = "btnGetDatabase";
            this.btnGetDatabase.Size = new System.Drawing.Size(51, 21);
            this.btnGetDatabase.TabIndex = 18;
            this.btnGetDatabase.Text = "Get";
            this.btnGetDatabase.UseVisualStyleBackColor = true;
            // 
            // groupBoxAccount
            // 
            this.groupBoxAccount.Controls.Add(this.labelUserName);
            this.groupBoxAccount.Controls.Add(this.labelPassword);
            this.groupBoxAccount.Controls.Add(this.textBoxPassword);
            this.groupBoxAccount.Controls.Add(this.textBoxUsername);
            this.groupBoxAccount.Location = new System.Drawing.Point(23, 152);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Size = new System.Drawing.Size(465, 39);
            this.groupBoxAccount.TabIndex = 401;
            this.groupBoxAccount.TabStop = false;
            this.groupBoxAccount.Text = "Account";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(41, 14);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(55, 13);
            this.labelUserName.TabIndex = 6;
            this.labelUserName.Text = "Username";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(245, 14);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(299, 11);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(127, 20);
            this.textBoxPassword.TabIndex = 9;
            this.textBoxPassword.Text = "admin";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(98, 11);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(127, 20);
            this.textBoxUsername.TabIndex = 7;
            this.textBoxUsername.Text = "admin";
            // 
            // groupBoxHost
            // 
            this.groupBoxHost.Controls.Add(this.checkBoxSSL);
            this.groupBoxHost.Controls.Add(this.labelPort);
            this.groupBoxHost.Controls.Add(this.textBoxPort);
            this.groupBoxHost.Controls.Add(this.labelHost);
            this.groupBoxHost.Controls.Add(this.textBoxHostname);
            this.groupBoxHost.Location = new System.Drawing.Point(23, 86);
            this.groupBoxHost.Name = "groupBoxHost";
            this.groupBoxHost.Size = new System.Drawing.Size(465, 60);
            this.groupBoxHost.TabIndex = 396;
            this.groupBoxHost.TabStop = false;
            this.groupBoxHost.Text = "Host";
            // 
            // checkBoxSSL
            // 
            this.checkBoxSSL.AutoSize = true;
            this.checkBoxSSL.Location = new System.Drawing.Point(98, 38);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Size = new System.Drawing.Size(165, 17);
            this.checkBoxSSL.TabIndex = 14;
            this.checkBoxSSL.Text = "Use SSL (secure connection)";
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(395, 18);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(26, 13);
            this.labelPort.TabIndex = 12;
            this.labelPort.Text = "Port";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(423, 15);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(36, 20);
            this.textBoxPort.TabIndex = 13;
            this.textBoxPort.Text = "3306";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(41, 18);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(55, 13);
            this.labelHost.TabIndex = 2;
            this.labelHost.Text = "Hostname";
            // 
            // textBoxHostname
            // 
            this.textBoxHostname.Location = new System.Drawing.Point(98, 15);
            this.textBoxHostname.Name = "textBoxHostname";
            this.textBoxHostname.Size = new System.Drawing.Size(291, 20);
            this.textBoxHostname.TabIndex = 3;
            this.textBoxHostname.Text = "203.0.113.23";
            // 
            // ConfigMySQLConnectionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.groupBoxDataSource);
            this.Name = "ConfigMySQLConnectionPage";
            this.Size = new System.Drawing.Size(767, 442);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.Controls.SetChildIndex(this.groupBoxLocationName, 0);
            this.Controls.SetChildIndex(this.groupBoxDataSource, 0);
            this.Controls.SetChildIndex(this.groupBoxOptions, 0);
            this.groupBoxLocationName.ResumeLayout(false);
            this.groupBoxDataSource.ResumeLayout(false);
            this.groupBoxDataSource.PerformLayout();
            this.groupBoxDatabase.ResumeLayout(false);
            this.groupBoxDatabase.PerformLayout();
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.groupBoxHost.ResumeLayout(false);
            this.groupBoxHost.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonTypeConnectionInfo;
        private System.Windows.Forms.Button btnBuildDsn;
        private System.Windows.Forms.ComboBox comboBoxODBCDataSource;
        private System.Windows.Forms.Label labelDataSource;
        private System.Windows.Forms.RadioButton radioButtonODBC;
        private System.Windows.Forms.TextBox textBoxLocationName;
        private System.Windows.Forms.Label labelLocationName;
        private System.Windows.Forms.GroupBox groupBoxDataSource;
        private System.Windows.Forms.GroupBox groupBoxHost;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxHostname;
        private System.Windows.Forms.CheckBox checkBoxSSL;
        private System.Windows.Forms.GroupBox groupBoxAccount;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.GroupBox groupBoxDatabase;
        private System.Windows.Forms.Label labelDatabaseName;
        private System.Windows.Forms.ComboBox comboBoxDatabaseName;
        private System.Windows.Forms.Button btnGetDatabase;
        private System.Windows.Forms.TextBox textBoxDatabaseName;
    }
}
