// Stand-in for TSWizards.BaseWizard (wizard framework, not served): a Form that shows its steps one
// at a time by name, with a title area, Back / Next / Cancel buttons, and closes with OK when Next
// leads to the step "FINISHED". Written from the GUI's calls.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TSWizards
{
    public class BaseWizard : Form
    {
        private const string FinishedStep = "FINISHED";

        protected Panel wizardTop;
        protected Button cancel;
        protected Button back;
        protected Button next;
        protected Panel panelStep;

        private readonly Panel wizardBottom;
        private readonly Label title;
        private readonly Label description;
        private readonly Dictionary<string, BaseStep> steps = new Dictionary<string, BaseStep>();
        private readonly List<string> order = new List<string>();
        private readonly Stack<string> history = new Stack<string>();
        private string current;

        public BaseWizard()
        {
            SuspendLayout();
            ClientSize = new Size(532, 305);
            title = new Label { Location = new Point(12, 10), AutoSize = true, Font = new Font(Font, FontStyle.Bold), BackColor = Color.Transparent };
            description = new Label { Location = new Point(24, 32), AutoSize = true, BackColor = Color.Transparent };
            wizardTop = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = SystemColors.Window };
            wizardTop.Controls.Add(title);
            wizardTop.Controls.Add(description);
            wizardTop.Paint += delegate(object sender, PaintEventArgs e)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, wizardTop.Height - 1, wizardTop.Width, wizardTop.Height - 1);
            };
            back = new Button { Text = "< &Back", Location = new Point(283, 8), Size = new Size(80, 24) };
            next = new Button { Text = "&Next >", Location = new Point(371, 8), Size = new Size(80, 24) };
            cancel = new Button { Text = "Cancel", Location = new Point(452, 8), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            back.Click += delegate { Back(); };
            next.Click += delegate { Next(); };
            wizardBottom = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 40) };
            wizardBottom.Controls.Add(back);
            wizardBottom.Controls.Add(next);
            wizardBottom.Controls.Add(cancel);
            back.Anchor = next.Anchor = cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelStep = new Panel { Dock = DockStyle.Fill };
            Controls.Add(panelStep);
            Controls.Add(wizardBottom);
            Controls.Add(wizardTop);
            AcceptButton = next;
            CancelButton = cancel;
            ResumeLayout(false);
        }

        /// <summary>
        /// The step shown first; without it the first step added.
        /// </summary>
        public string FirstStepName { get; set; }

        public void AddStep(string name, BaseStep step)
        {
            steps[name] = step;
            if (!order.Contains(name))
            {
                order.Add(name);
            }
            step.Wizard = this;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            string first = FirstStepName;
            if (string.IsNullOrEmpty(first) || !steps.ContainsKey(first))
            {
                first = order.Count > 0 ? order[0] : null;
            }
            if (first != null)
            {
                ShowStepNamed(first);
            }
        }

        private void ShowStepNamed(string name)
        {
            BaseStep step = steps[name];
            bool hadFocus = false;
            if (current != null)
            {
                hadFocus = steps[current].ContainsFocus;
                panelStep.Controls.Remove(steps[current]);
            }
            current = name;
            step.Dock = DockStyle.Fill;
            panelStep.Controls.Add(step);
            title.Text = step.StepTitle;
            description.Text = step.StepDescription;
            step.OnShowStep();
            UpdateButtons();
            if (hadFocus)
            {
                next.Focus();
            }
        }

        private void UpdateButtons()
        {
            BaseStep step = steps[current];
            back.Enabled = PreviousStepName() != null;
            next.Text = step.NextStep == FinishedStep ? "&Finish" : "&Next >";
            next.Enabled = step.NextStep == FinishedStep || (step.NextStep != null && steps.ContainsKey(step.NextStep));
        }

        /// <summary>
        /// Validates the shown step; a step whose Validating handler cancels stays shown.
        /// </summary>
        private void Next()
        {
            if (current == null)
            {
                return;
            }
            BaseStep step = steps[current];
            if (!step.ValidateChildren(ValidationConstraints.None))
            {
                return;
            }
            if (step.NextStep == FinishedStep)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (step.NextStep != null && steps.ContainsKey(step.NextStep))
            {
                history.Push(current);
                ShowStepNamed(step.NextStep);
            }
        }

        private void Back()
        {
            string name = PreviousStepName();
            if (name != null)
            {
                if (history.Count > 0)
                {
                    history.Pop();
                }
                ShowStepNamed(name);
            }
        }

        /// <summary>
        /// The step Next came from, or else the shown step's PreviousStep.
        /// </summary>
        private string PreviousStepName()
        {
            if (history.Count > 0)
            {
                return history.Peek();
            }
            string name = steps[current].PreviousStep;
            return name != null && name != current && steps.ContainsKey(name) ? name : null;
        }
    }
}
