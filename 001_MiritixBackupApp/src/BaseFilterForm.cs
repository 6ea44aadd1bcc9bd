using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Dialog base of the filter editors: the filter's name on top, OK/Cancel at the bottom.
    /// FilterData must be set before the dialog loads.
    /// </summary>
    public class BaseFilterForm : BaseForm
    {
        protected NameControl nameControl1;

        private Filter filterData;
        public Filter FilterData
        {
            get { return this.filterData; }
            set { this.filterData = value; }
        }

        public BaseFilterForm()
        {
            this.nameControl1 = new NameControl();
            this.nameControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameControl1.CheckBoxText = "Customize Name";
            this.nameControl1.Location = new System.Drawing.Point(8, 8);
            this.nameControl1.Size = new System.Drawing.Size(768, 60);
            this.nameControl1.Name = "nameControl1";
            this.nameControl1.TabIndex = 100;
            this.Controls.Add(this.nameControl1);
        }
    }
}
