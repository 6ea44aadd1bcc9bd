using System.Windows.Forms;

namespace NorreLix
{
    /// <summary>
    /// GroupBox whose radio buttons stand for enum values by their Tag, as in RadioPanel.
    /// </summary>
    public class RadioGroupBox : GroupBox
    {
        /// <summary>
        /// The Tag of the checked radio button, or null. Setting it unchecks every button and
        /// checks those whose Tag matches without regard to case.
        /// </summary>
        public string SelectedEnumName
        {
            get
            {
                foreach (Control c in this.Controls)
                {
                    if (c is RadioButton && ((RadioButton)c).Checked)
                    {
                        return (string)c.Tag;
                    }
                }
                return null;
            }
            set
            {
                foreach (Control c in this.Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null)
                    {
                        rb.Checked = value != null && rb.Tag != null &&
                            ((string)rb.Tag).ToUpper().Equals(value.ToUpper());
                    }
                }
            }
        }
    }
}
