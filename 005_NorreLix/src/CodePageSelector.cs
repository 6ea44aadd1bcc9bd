/*
 * Fills a fixed drop-down list with every encoding the system reports, ordered by code page
 * number, and exposes the choice as an integer. Reading gives 0 when nothing is chosen. Writing
 * selects the matching entry, or first appends an entry named "Unknown" for that number, so any
 * value can be shown.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Drop-down list of the encodings the system knows, chosen by code page.
    /// </summary>
    public class CodePageSelector : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxCodePage;

        private class CodePageItem
        {
            public int CodePage;
            public string DisplayName;

            /// <summary>
            /// This text is what the combo box displays: the number, " - ", then the encoding's
            /// name.
            /// </summary>
            public override string ToString()
            {
                return CodePage + " - " + DisplayName;
            }
        }

        public CodePageSelector()
        {
            InitializeComponent();

            EncodingInfo[] encodings = Encoding.GetEncodings();
            // The sort puts entries in ascending code page order, whatever order GetEncodings
            // returns them in.
            Array.Sort(encodings, delegate(EncodingInfo a, EncodingInfo b) { return a.CodePage.CompareTo(b.CodePage); });
            foreach (EncodingInfo info in encodings)
            {
                CodePageItem item = new CodePageItem();
                item.CodePage = info.CodePage;
                item.DisplayName = info.GetEncoding().EncodingName;
                this.comboBoxCodePage.Items.Add(item);
            }
        }

        /// <summary>
        /// The selected code page, 0 when none. A code page missing from the list is added to it.
        /// </summary>
        public int SelectedCodePage
        {
            get
            {
                CodePageItem item = (CodePageItem)this.comboBoxCodePage.SelectedItem;
                // 0 also means "nothing selected". The constructor selects nothing, so a new
                // selector reports 0 until a value is set or the user picks one.
                return (item == null) ? 0 : item.CodePage;
            }
            set
            {
                // A match selects the existing entry and stops. Otherwise the appended "Unknown"
                // entry is found by later sets of the same number, so it is never added twice.
                // Setting 0 adds and selects such an entry, and reading then gives 0 again.
                foreach (CodePageItem item in this.comboBoxCodePage.Items)
                {
                    if (item.CodePage == value)
                    {
                        this.comboBoxCodePage.SelectedItem = item;
                        return;
                    }
                }

                CodePageItem newItem = new CodePageItem();
                newItem.CodePage = value;
                newItem.DisplayName = "Unknown";
                this.comboBoxCodePage.Items.Add(newItem);
                this.comboBoxCodePage.SelectedItem = newItem;
            }
        }

        #region component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxCodePage = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBoxCodePage
            // 
            this.comboBoxCodePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodePage.Name = "comboBoxCodePage";
            this.comboBoxCodePage.TabIndex = 0;
            // 
            // CodePageSelector
            // 
            this.Controls.Add(this.comboBoxCodePage);
            this.Name = "CodePageSelector";
            this.Size = new System.Drawing.Size(344, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
