/*
 * Copies the job's error-tolerance, clear-target and run-once settings between JobData and the
 * page's controls: LoadData fills the controls and SaveData writes them back. LoadData limits the
 * two stored numbers to the spinners' ranges before assigning them. It then calls the checkbox
 * handler directly, so the spinners' enabled state matches the loaded checkbox even when Checked
 * kept its value and no CheckedChanged event fired.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// The job settings that FileBackupJobPageMain does not show: error tolerance, clearing the
    /// target and running the schedule once.
    /// </summary>
    public class FileBackupJobPageOption : BaseJobPage
    {
        private NorreLix.GroupLabel groupLabelOptions;
        private CheckBox checkBoxEnableErrorTolerance;
        private Label labelMaxErrorPerRun;
        private NumericUpDown numericUpDownMaxErrorPerRun;
        private Label labelMaxRetryPerItem;
        private NumericUpDown numericUpDownMaxRetryPerItem;
        private CheckBox checkBoxClearTarget;
        private CheckBox checkBoxScheduleRunOnce;

        public FileBackupJobPageOption()
        {
            InitializeComponent();
        }

        public void LoadData()
        {
            this.checkBoxEnableErrorTolerance.Checked = JobData.EnableErrorTolerance;
            // NumericUpDown throws if Value is outside Minimum (0) to Maximum, so the stored
            // number is clamped first: a stored 12000 shows as 9999 and -3 as 0, and SaveData then
            // writes the clamped value back.
            this.numericUpDownMaxErrorPerRun.Value = Math.Max(0, Math.Min(JobData.MaxErrorPerRun, 9999));
            this.numericUpDownMaxRetryPerItem.Value = Math.Max(0, Math.Min(JobData.MaxRetryPerItem, 99));
            this.checkBoxClearTarget.Checked = JobData.ClearTarget;
            this.checkBoxScheduleRunOnce.Checked = JobData.ScheduleRunOnce;
            this.checkBoxEnableErrorTolerance_CheckedChanged(this, EventArgs.Empty);
        }

        public void SaveData()
        {
            JobData.EnableErrorTolerance = this.checkBoxEnableErrorTolerance.Checked;
            JobData.MaxErrorPerRun = (int)this.numericUpDownMaxErrorPerRun.Value;
            JobData.MaxRetryPerItem = (int)this.numericUpDownMaxRetryPerItem.Value;
            JobData.ClearTarget = this.checkBoxClearTarget.Checked;
            JobData.ScheduleRunOnce = this.checkBoxScheduleRunOnce.Checked;
        }

        /// <summary>
        /// The two spinners can be edited only while error tolerance is ticked; SaveData still
        /// saves their values when it is not ticked.
        /// </summary>
        private void checkBoxEnableErrorTolerance_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownMaxErrorPerRun.Enabled = this.checkBoxEnableErrorTolerance.Checked;
            this.numericUpDownMaxRetryPerItem.Enabled = this.checkBoxEnableErrorTolerance.Checked;
        }

        private void InitializeComponent()
        {
            this.groupLabelOptions = new NorreLix.GroupLabel();
            this.checkBoxEnableErrorTolerance = new CheckBox();
            this.labelMaxErrorPerRun = new Label();
            this.numericUpDownMaxErrorPerRun = new NumericUpDown();
            this.labelMaxRetryPerItem = new Label();
            this.numericUpDownMaxRetryPerItem = new NumericUpDown();
            this.checkBoxClearTarget = new CheckBox();
            this.checkBoxScheduleRunOnce = new CheckBox();
            this.SuspendLayout();
            // 
            // groupLabelOptions
            // 
            this.groupLabelOptions.BackColor = Color.Transparent;
            this.groupLabelOptions.ForeColor = Color.RoyalBlue;
            this.groupLabelOptions.LabelText = "Options";
            this.groupLabelOptions.Location = new Point(0, 0);
            this.groupLabelOptions.Name = "groupLabelOptions";
            this.groupLabelOptions.Size = new Size(252, 18);
            // 
            // checkBoxEnableErrorTolerance
            // 
            this.checkBoxEnableErrorTolerance.AutoSize = true;
            this.checkBoxEnableErrorTolerance.Location = new Point(12, 24);
            this.checkBoxEnableErrorTolerance.Name = "checkBoxEnableErrorTolerance";
            this.checkBoxEnableErrorTolerance.TabIndex = 1;
            this.checkBoxEnableErrorTolerance.Text = "Enable error tolerance";
            this.checkBoxEnableErrorTolerance.CheckedChanged += new EventHandler(this.checkBoxEnableErrorTolerance_CheckedChanged);
            // 
            // labelMaxErrorPerRun
            // 
            this.labelMaxErrorPerRun.AutoSize = true;
            this.labelMaxErrorPerRun.Location = new Point(28, 52);
            this.labelMaxErrorPerRun.Name = "labelMaxErrorPerRun";
            this.labelMaxErrorPerRun.Text = "Max errors per run";
            // 
            // numericUpDownMaxErrorPerRun
            // 
            this.numericUpDownMaxErrorPerRun.Location = new Point(170, 50);
            this.numericUpDownMaxErrorPerRun.Maximum = 9999;
            this.numericUpDownMaxErrorPerRun.Name = "numericUpDownMaxErrorPerRun";
            this.numericUpDownMaxErrorPerRun.Size = new Size(60, 20);
            this.numericUpDownMaxErrorPerRun.TabIndex = 2;
            // 
            // labelMaxRetryPerItem
            // 
            this.labelMaxRetryPerItem.AutoSize = true;
            this.labelMaxRetryPerItem.Location = new Point(28, 78);
            this.labelMaxRetryPerItem.Name = "labelMaxRetryPerItem";
            this.labelMaxRetryPerItem.Text = "Max retries per item";
            // 
            // numericUpDownMaxRetryPerItem
            // 
            this.numericUpDownMaxRetryPerItem.Location = new Point(170, 76);
            this.numericUpDownMaxRetryPerItem.Maximum = 99;
            this.numericUpDownMaxRetryPerItem.Name = "numericUpDownMaxRetryPerItem";
            this.numericUpDownMaxRetryPerItem.Size = new Size(60, 20);
            this.numericUpDownMaxRetryPerItem.TabIndex = 3;
            // 
            // checkBoxClearTarget
            // 
            this.checkBoxClearTarget.AutoSize = true;
            this.checkBoxClearTarget.Location = new Point(12, 108);
            this.checkBoxClearTarget.Name = "checkBoxClearTarget";
            this.checkBoxClearTarget.TabIndex = 4;
            this.checkBoxClearTarget.Text = "Clear target before backup";
            // 
            // checkBoxScheduleRunOnce
            // 
            this.checkBoxScheduleRunOnce.AutoSize = true;
            this.checkBoxScheduleRunOnce.Location = new Point(12, 134);
            this.checkBoxScheduleRunOnce.Name = "checkBoxScheduleRunOnce";
            this.checkBoxScheduleRunOnce.TabIndex = 5;
            this.checkBoxScheduleRunOnce.Text = "Run the schedule only once";
            // 
            // FileBackupJobPageOption
            // 
            this.Controls.Add(this.groupLabelOptions);
            this.Controls.Add(this.checkBoxEnableErrorTolerance);
            this.Controls.Add(this.labelMaxErrorPerRun);
            this.Controls.Add(this.numericUpDownMaxErrorPerRun);
            this.Controls.Add(this.labelMaxRetryPerItem);
            this.Controls.Add(this.numericUpDownMaxRetryPerItem);
            this.Controls.Add(this.checkBoxClearTarget);
            this.Controls.Add(this.checkBoxScheduleRunOnce);
            this.Name = "FileBackupJobPageOption";
            this.Size = new Size(252, 463);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
