// Stand-in for TSWizards.BaseStep (wizard framework, not served): one page of a wizard, a
// UserControl with the names of the steps before and after it, a title and a description label.
// It is subclassed, or wraps a page control given to its constructor. Written from the GUI's calls.
using System.Drawing;
using System.Windows.Forms;

namespace TSWizards
{
    public class BaseStep : UserControl
    {
        protected Label Description;

        public BaseStep()
        {
            Description = new Label();
            Description.Dock = DockStyle.Top;
            Description.Height = 40;
            Description.Padding = new Padding(4);
            Controls.Add(Description);
            Size = new Size(400, 300);
        }

        /// <summary>
        /// A step that shows the given page control filling the step.
        /// </summary>
        public BaseStep(Control content) : this()
        {
            Description.Visible = false;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            content.BringToFront();
        }

        /// <summary>
        /// The name of the step Next goes to; "FINISHED" makes Next close the wizard with OK.
        /// </summary>
        public string NextStep { get; set; }

        public string PreviousStep { get; set; }

        public string StepTitle { get; set; }

        public string StepDescription
        {
            get { return Description.Text; }
            set { Description.Text = value; }
        }

        public BaseWizard Wizard { get; internal set; }

        public event ShowStepEventHandler ShowStep;

        internal void OnShowStep()
        {
            if (ShowStep != null)
            {
                ShowStep(this, new ShowStepEventArgs());
            }
        }
    }
}
