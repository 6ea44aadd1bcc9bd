/*
 * Treats the panel's direct RadioButton children as one choice, where each button's Tag string
 * names an option. SelectedEnumName reads the Tag of the checked button or checks the button whose
 * Tag matches a given name. Both directions go through RadioButtons, which rebuilds the button
 * list from Controls on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// Note that RaidoButton parent is the group box or panel, not the form. So we have to 
    /// enumerate controls of group box or panel. 
    /// </summary>
    public class RadioPanel : System.Windows.Forms.Panel 
    {
        private System.ComponentModel.IContainer components;

        #region component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public RadioPanel()
        {
            InitializeComponent();
        }

        public string SelectedEnumName
        {
            get
            {
                // The first checked button in Controls order wins, and null means none is checked.
                // The Tag is cast to string, so a button with a non-string Tag throws
                // InvalidCastException once it is reached.
                foreach(RadioButton rb in this.RadioButtons)
                {
                    if (rb.Checked)
                    {
                        return (string)rb.Tag;
                    }
                }

                return null;
            }
            set
            {
                //
                // Uncheck every radio button first.
                // 
                foreach(RadioButton rb in this.RadioButtons)
                {
                    // Every button is cleared first, so a null value or a name with no match
                    // leaves the panel with nothing checked.
                    rb.Checked = false;
                }

                if (value != null)
                {
                    string strValue = value.ToString();

                    foreach (RadioButton rb in this.RadioButtons)
                    {
                        if (rb.Tag == null)
                        {
                            continue;
                        }

                        string sTag = (string)rb.Tag;

                        // The match ignores case: "red" checks the button tagged "Red" because
                        // both become "RED". Buttons with a null Tag are skipped above, so they
                        // can never be selected.
                        if (sTag.ToUpper().Equals(strValue.ToUpper()))
                        {
                            rb.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This only finds buttons placed directly on this panel, not buttons inside a nested
        /// container. It returns a new array, in Controls order, on each read.
        /// </summary>
        public RadioButton[] RadioButtons
        {
            get
            {
                List<RadioButton> lrb = new List<RadioButton>();

                foreach(Control c in this.Controls)
                {
                    if (c  is RadioButton)
                    {
                        lrb.Add((RadioButton)c);
                    }
                }

                return lrb.ToArray();
            }
        }
    }
}
