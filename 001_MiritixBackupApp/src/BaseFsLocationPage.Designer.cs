namespace Miritix.Backup.App
{
    partial class BaseFsLocationPage
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Location = new System.Drawing.Point(0, 305);
            // 
            // BaseFsLocationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "BaseFsLocationPage";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Page_Validating);
            this.Load += new System.EventHandler(this.Page_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
