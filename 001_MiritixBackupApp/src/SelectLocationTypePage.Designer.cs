namespace Miritix.Backup.App
{
    partial class SelectLocationTypePage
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
            this.radioGroupBox1 = new NorreLix.RadioGroupBox();
            this.radioButtonAmazonS3 = new System.Windows.Forms.RadioButton();
            this.radioButtonJlf = new System.Windows.Forms.RadioButton();
            this.radioBtnMySQL = new System.Windows.Forms.RadioButton();
            this.radioBtnOracle = new System.Windows.Forms.RadioButton();
            this.radioBtnSQLServer = new System.Windows.Forms.RadioButton();
            this.radioButtonFtpConnection = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButtonWebDav = new System.Windows.Forms.RadioButton();
            this.radioButtonWindowDirectory = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButtonhtmlFile = new System.Windows.Forms.RadioButton();
            this.radioButtonZipFile = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButtonAccessFile = new System.Windows.Forms.RadioButton();
            this.radioGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Description
            // 
            this.Description.Size = new System.Drawing.Size(380, 72);
            this.Description.Text = "Choose a location type";
            // 
            // radioGroupBox1
            // 
            this.radioGroupBox1.Controls.Add(this.radioButtonAmazonS3);
            this.radioGroupBox1.Controls.Add(this.radioButtonJlf);
            this.radioGroupBox1.Controls.Add(this.radioBtnMySQL);
            this.radioGroupBox1.Controls.Add(this.radioBtnOracle);
            this.radioGroupBox1.Controls.Add(this.radioBtnSQLServer);
            this.radioGroupBox1.Controls.Add(this.radioButtonFtpConnection);
            this.radioGroupBox1.Controls.Add(this.radioButton10);
            this.radioGroupBox1.Controls.Add(this.radioButton5);
            this.radioGroupBox1.Controls.Add(this.radioButtonWebDav);
            this.radioGroupBox1.Controls.Add(this.radioButtonWindowDirectory);
            this.radioGroupBox1.Controls.Add(this.radioButton4);
            this.radioGroupBox1.Controls.Add(this.radioButtonhtmlFile);
            this.radioGroupBox1.Controls.Add(this.radioButtonZipFile);
            this.radioGroupBox1.Controls.Add(this.radioButton6);
            this.radioGroupBox1.Controls.Add(this.radioButtonAccessFile);
            this.radioGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.radioGroupBox1.Name = "radioGroupBox1";
            this.radioGroupBox1.SelectedEnumName = null;
            this.radioGroupBox1.Size = new System.Drawing.Size(396, 415);
            this.radioGroupBox1.TabIndex = 10;
            this.radioGroupBox1.TabStop = false;
            this.radioGroupBox1.Text = "Location type";
            this.radioGroupBox1.Enter += new System.EventHandler(this.radioGroupBox1_Enter);
            // 
            // radioButtonAmazonS3
            // 
            this.radioButtonAmazonS3.AutoSize = true;
            this.radioButtonAmazonS3.Location = new System.Drawing.Point(17, 87);
            this.radioButtonAmazonS3.Name = "radioButtonAmazonS3";
            this.radioButtonAmazonS3.Size = new System.Drawing.Size(183, 17);
            this.radioButtonAmazonS3.TabIndex = 14;
            this.radioButtonAmazonS3.Tag = "CONFIG_S3_PAGE";
            this.radioButtonAmazonS3.Text = "Amazon S3 bucket (experimental)";
            this.radioButtonAmazonS3.UseVisualStyleBackColor = true;
            this.radioButtonAmazonS3.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonJlf
            // 
            this.radioButtonJlf.AutoSize = true;
            this.radioButtonJlf.Enabled = false;
            this.radioButtonJlf.Location = new System.Drawing.Point(17, 175);
            this.radioButtonJlf.Name = "radioButtonJlf";
            this.radioButtonJlf.Size = new System.Drawing.Size(128, 17);
            this.radioButtonJlf.TabIndex = 69;
            this.radioButtonJlf.Tag = "CONFIG_JLF_FOLDER_PAGE";
            this.radioButtonJlf.Text = "A JLF Folder (ZIP DB)";
            this.radioButtonJlf.UseVisualStyleBackColor = true;
            this.radioButtonJlf.Visible = false;
            this.radioButtonJlf.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioBtnMySQL
            // 
            this.radioBtnMySQL.AutoSize = true;
            this.radioBtnMySQL.Enabled = false;
            this.radioBtnMySQL.Location = new System.Drawing.Point(17, 197);
            this.radioBtnMySQL.Name = "radioBtnMySQL";
            this.radioBtnMySQL.Size = new System.Drawing.Size(116, 17);
            this.radioBtnMySQL.TabIndex = 66;
            this.radioBtnMySQL.Tag = "CONFIG_MYSQL_CONNECTION_PAGE";
            this.radioBtnMySQL.Text = "MySQL (all version)";
            this.radioBtnMySQL.UseVisualStyleBackColor = true;
            this.radioBtnMySQL.Visible = false;
            this.radioBtnMySQL.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioBtnOracle
            // 
            this.radioBtnOracle.AutoSize = true;
            this.radioBtnOracle.Enabled = false;
            this.radioBtnOracle.Location = new System.Drawing.Point(17, 217);
            this.radioBtnOracle.Name = "radioBtnOracle";
            this.radioBtnOracle.Size = new System.Drawing.Size(112, 17);
            this.radioBtnOracle.TabIndex = 67;
            this.radioBtnOracle.Tag = "CONFIG_ORACLE_CONNECTION_PAGE";
            this.radioBtnOracle.Text = "Oracle (all version)";
            this.radioBtnOracle.UseVisualStyleBackColor = true;
            this.radioBtnOracle.Visible = false;
            this.radioBtnOracle.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioBtnSQLServer
            // 
            this.radioBtnSQLServer.AutoSize = true;
            this.radioBtnSQLServer.Enabled = false;
            this.radioBtnSQLServer.Location = new System.Drawing.Point(17, 240);
            this.radioBtnSQLServer.Name = "radioBtnSQLServer";
            this.radioBtnSQLServer.Size = new System.Drawing.Size(133, 17);
            this.radioBtnSQLServer.TabIndex = 68;
            this.radioBtnSQLServer.Text = "SQL Server(all version)";
            this.radioBtnSQLServer.UseVisualStyleBackColor = true;
            this.radioBtnSQLServer.Visible = false;
            this.radioBtnSQLServer.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonFtpConnection
            // 
            this.radioButtonFtpConnection.AutoSize = true;
            this.radioButtonFtpConnection.Location = new System.Drawing.Point(17, 41);
            this.radioButtonFtpConnection.Name = "radioButtonFtpConnection";
            this.radioButtonFtpConnection.Size = new System.Drawing.Size(74, 17);
            this.radioButtonFtpConnection.TabIndex = 12;
            this.radioButtonFtpConnection.Tag = "CONFIG_FTP_CONNECTION_PAGE";
            this.radioButtonFtpConnection.Text = "FTP folder";
            this.radioButtonFtpConnection.UseVisualStyleBackColor = true;
            this.radioButtonFtpConnection.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Enabled = false;
            this.radioButton10.Location = new System.Drawing.Point(17, 329);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(208, 17);
            this.radioButton10.TabIndex = 64;
            this.radioButton10.Tag = "8";
            this.radioButton10.Text = "An Microsoft Word file (new or existing)";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.Visible = false;
            this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Enabled = false;
            this.radioButton5.Location = new System.Drawing.Point(17, 153);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(97, 17);
            this.radioButton5.TabIndex = 63;
            this.radioButton5.Tag = "6";
            this.radioButton5.Text = "A SMTP server";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.Visible = false;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonWebDav
            // 
            this.radioButtonWebDav.AutoSize = true;
            this.radioButtonWebDav.Location = new System.Drawing.Point(17, 108);
            this.radioButtonWebDav.Name = "radioButtonWebDav";
            this.radioButtonWebDav.Size = new System.Drawing.Size(131, 17);
            this.radioButtonWebDav.TabIndex = 15;
            this.radioButtonWebDav.Tag = "CONFIG_WEBDAV_PAGE";
            this.radioButtonWebDav.Text = "Web folder (WebDAV)";
            this.radioButtonWebDav.UseVisualStyleBackColor = true;
            this.radioButtonWebDav.Visible = false;
            this.radioButtonWebDav.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonWindowDirectory
            // 
            this.radioButtonWindowDirectory.AutoSize = true;
            this.radioButtonWindowDirectory.Location = new System.Drawing.Point(17, 19);
            this.radioButtonWindowDirectory.Name = "radioButtonWindowDirectory";
            this.radioButtonWindowDirectory.Size = new System.Drawing.Size(98, 17);
            this.radioButtonWindowDirectory.TabIndex = 11;
            this.radioButtonWindowDirectory.Tag = "CONFIG_WINDOWS_FOLDER_PAGE";
            this.radioButtonWindowDirectory.Text = "Windows folder";
            this.radioButtonWindowDirectory.UseVisualStyleBackColor = true;
            this.radioButtonWindowDirectory.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Enabled = false;
            this.radioButton4.Location = new System.Drawing.Point(17, 131);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(106, 17);
            this.radioButton4.TabIndex = 57;
            this.radioButton4.Tag = "6";
            this.radioButton4.Text = "An Email address";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Visible = false;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonhtmlFile
            // 
            this.radioButtonhtmlFile.AutoSize = true;
            this.radioButtonhtmlFile.Enabled = false;
            this.radioButtonhtmlFile.Location = new System.Drawing.Point(17, 263);
            this.radioButtonhtmlFile.Name = "radioButtonhtmlFile";
            this.radioButtonhtmlFile.Size = new System.Drawing.Size(151, 17);
            this.radioButtonhtmlFile.TabIndex = 61;
            this.radioButtonhtmlFile.Tag = "9";
            this.radioButtonhtmlFile.Text = "A Html file (new or existing)";
            this.radioButtonhtmlFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonhtmlFile.UseVisualStyleBackColor = true;
            this.radioButtonhtmlFile.Visible = false;
            this.radioButtonhtmlFile.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonZipFile
            // 
            this.radioButtonZipFile.AutoSize = true;
            this.radioButtonZipFile.Location = new System.Drawing.Point(17, 64);
            this.radioButtonZipFile.Name = "radioButtonZipFile";
            this.radioButtonZipFile.Size = new System.Drawing.Size(58, 17);
            this.radioButtonZipFile.TabIndex = 13;
            this.radioButtonZipFile.Tag = "CONFIG_ZIP_PAGE";
            this.radioButtonZipFile.Text = "ZIP file";
            this.radioButtonZipFile.UseVisualStyleBackColor = true;
            this.radioButtonZipFile.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Enabled = false;
            this.radioButton6.Location = new System.Drawing.Point(17, 307);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(208, 17);
            this.radioButton6.TabIndex = 58;
            this.radioButton6.Tag = "8";
            this.radioButton6.Text = "An Microsoft Excel file (new or existing)";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.Visible = false;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // radioButtonAccessFile
            // 
            this.radioButtonAccessFile.AutoSize = true;
            this.radioButtonAccessFile.Enabled = false;
            this.radioButtonAccessFile.Location = new System.Drawing.Point(17, 285);
            this.radioButtonAccessFile.Name = "radioButtonAccessFile";
            this.radioButtonAccessFile.Size = new System.Drawing.Size(217, 17);
            this.radioButtonAccessFile.TabIndex = 59;
            this.radioButtonAccessFile.Tag = "7";
            this.radioButtonAccessFile.Text = "An Microsoft Aceess file (new or existing)";
            this.radioButtonAccessFile.UseVisualStyleBackColor = true;
            this.radioButtonAccessFile.Visible = false;
            this.radioButtonAccessFile.CheckedChanged += new System.EventHandler(this.radioButtonsCheckedChanged);
            // 
            // SelectLocationTypePage
            // 
            this.Controls.Add(this.radioGroupBox1);
            this.Name = "SelectLocationTypePage";
            this.NextStep = "CONFIG_EMAIL_ADDRESS_PAGE";
            this.PreviousStep = "SELECT_LOCATION_TYPE_PAGE";
            this.Size = new System.Drawing.Size(396, 415);
            this.StepDescription = "Choose a location type";
            this.StepTitle = "Location Type";
            this.ShowStep += new TSWizards.ShowStepEventHandler(this.SelectLocationTypePage_ShowStep);
            this.Load += new System.EventHandler(this.SelectLocationTypePage_Load);
            this.Controls.SetChildIndex(this.Description, 0);
            this.Controls.SetChildIndex(this.radioGroupBox1, 0);
            this.radioGroupBox1.ResumeLayout(false);
            this.radioGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NorreLix.RadioGroupBox radioGroupBox1;
        private System.Windows.Forms.RadioButton radioButtonAmazonS3;
        private System.Windows.Forms.RadioButton radioButtonJlf;
        private System.Windows.Forms.RadioButton radioBtnMySQL;
        private System.Windows.Forms.RadioButton radioBtnOracle;
        private System.Windows.Forms.RadioButton radioBtnSQLServer;
        private System.Windows.Forms.RadioButton radioButtonFtpConnection;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButtonWebDav;
        private System.Windows.Forms.RadioButton radioButtonWindowDirectory;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButtonhtmlFile;
        private System.Windows.Forms.RadioButton radioButtonZipFile;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButtonAccessFile;
    }
}
