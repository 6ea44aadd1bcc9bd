/*
 * Lets the user build a five-field cron-like schedule string on three tabs (a selector control, a
 * manual text box and a date picker) and keeps all three editors and a preview panel in step. The
 * public Schedule field is read on load, where an invalid value is replaced, and is written back
 * from labelSchedule only when OK is clicked. Each change handler acts only while its own tab is
 * selected, so the updates it pushes into the other two editors do not echo back through their
 * handlers. Manual typing is debounced by a timer before it is validated, and the preview lists up
 * to three next runs within one year of the time the form was created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Miritix.Backup.Core;
using NorreLix;
using GalraVex;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Form for creating or modifying a schedule.
    /// </summary>
    public class NewModifyScheduleForm : BaseForm
    {
        /// <summary>
        /// Captured once at construction, so the picker bounds and every next-run search share the
        /// same fixed one-year window while the form is open.
        /// </summary>
        private DateTime now = DateTime.Now;

        /// <summary>
        /// Constructor
        /// </summary>
        public NewModifyScheduleForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These bounds match the window searched in UpdateDateTimePickerValueFromSchedule, so
            // any run it finds, or the fallback to now, fits inside the picker's range.
            dateTimePicker.MinDate = now;
            dateTimePicker.MaxDate = now.AddYears(1);
        }

        /// <summary>
        /// Exit from current form with OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // labelSchedule always holds the last accepted schedule from whichever tab produced
            // it; Cancel leaves Schedule unchanged.
            Schedule = this.labelSchedule.Text;
        }

        /// <summary>
        /// Exit from current form with cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Form load event handler.
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        private void NewModifyScheduleForm_Load(object sender, EventArgs e)
        {
            // If the input schedule is invalid, set it to the default one.
            if (!CronUtil.IsValidScheduleString(this.Schedule))
            {
                // The all-wildcard cron pattern, which matches every minute.
                this.Schedule = "* * * * *";
            }

            // labelSchedule must be set before UpdatePreviewPanel, because the preview reads its
            // schedule from that label.
            this.UpdateDateTimePickerValueFromSchedule(this.Schedule);
            this.textBoxSchedule.Text = this.Schedule;
            this.scheduleSelector.ScheduleString = this.Schedule;
            this.labelSchedule.Text = this.Schedule;
            this.UpdatePreviewPanel();

            // Selecting Basic means that only the selector's change handler reacts until the user
            // switches tabs.
            this.tabControl1.SelectedTab = this.tabPageBasic;
        }

        /// <summary>
        /// Called when the schedule in scheduleSelector changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scheduleSelector_ScheduleChanged(object sender, EventArgs e)
        {
            // Without this guard, the ScheduleString values that the other tabs push in would be
            // processed again here.
            if(Object.ReferenceEquals(this.tabControl1.SelectedTab, this.tabPageBasic))
            {
                // An invalid selector state is ignored, and the previous schedule stays shown.
                if (CronUtil.IsValidScheduleString(this.scheduleSelector.ScheduleString))
                {
                    string schedule = this.scheduleSelector.ScheduleString;

                    this.labelSchedule.Text = schedule;
                    this.textBoxSchedule.Text = schedule;
                    this.UpdateDateTimePickerValueFromSchedule(schedule);

                    UpdatePreviewPanel();
                }
            }
        }

        /// <summary>
        /// Called when the text in textBoxSchedule changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSchedule_TextChanged(object sender, EventArgs e)
        {
            if (Object.ReferenceEquals(this.tabControl1.SelectedTab, this.tabPageManual))
            {
                // Disabling and re-enabling the timer restarts its 300 ms interval, so the text is
                // validated only after typing pauses.
                this.timerProcessManualChanged.Enabled = false;
                this.timerProcessManualChanged.Enabled = true;
            }
        }

        /// <summary>
        /// Update dateTimePicker value from the input schedule string.
        /// </summary>
        /// <param name="schedule"></param>
        private void UpdateDateTimePickerValueFromSchedule(string schedule)
        {
            // Asks for the first run between now and one year later.
            DateTime[] dateTimes = CronUtil.GetNextSchedules(1, this.now, this.now.AddYears(1), schedule);

            // No result, or DateTime.MaxValue (treated as no run), falls back to now, which keeps
            // the value within the picker's range.
            if (dateTimes == null || dateTimes.Length == 0 || dateTimes[0] == DateTime.MaxValue)
            {
                this.dateTimePicker.Value = this.now;
            }
            else
            {
                this.dateTimePicker.Value = dateTimes[0];
            }

        }
        
        /// <summary>
        /// Called when the value in the dateTimePicker changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if(Object.ReferenceEquals(this.tabControl1.SelectedTab, this.tabPageSpecifiedDate))
            {
                DateTime dt = this.dateTimePicker.Value;
                // Builds minute, hour, day and month with any weekday. For example, 14:05 on 3
                // March gives "5 14 3 3 *". The year is dropped, so the schedule recurs yearly on
                // that date.
                string s = String.Format("{0} {1} {2} {3} *", dt.Minute, dt.Hour, dt.Day, dt.Month);

                this.labelSchedule.Text = s;
                this.scheduleSelector.ScheduleString = s;
                this.textBoxSchedule.Text = s;
                this.UpdatePreviewPanel();
            }
        }

        /// <summary>
        /// Update the preview panel with the schedule.
        /// </summary>
        private void UpdatePreviewPanel()
        {
            // The label is the single source of the current schedule for the preview.
            string schedule = this.labelSchedule.Text;
            // Up to three runs are requested; fewer are listed if fewer fall within the year.
            DateTime[] dateTimes = CronUtil.GetNextSchedules(3, this.now, this.now.AddYears(1), schedule);

            if (dateTimes == null || dateTimes.Length == 0)
            {
                this.labelNextThreeSchedules.Text = "No available schedules!";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                foreach (DateTime dt in dateTimes)
                {
                    // Each run goes on its own line, using the application's configured date
                    // format.
                    sb.AppendLine(dt.ToString(AppOptions.Culture.DatetimeFormat));
                }

                this.labelNextThreeSchedules.Text = sb.ToString();
            }

            this.labelFrequency.Text = CronUtil.GenerateFrequencyString(this.now, schedule);
        }

        private void timerProcessManualChanged_Tick(object sender, EventArgs e)
        {
            // The timer disables itself, so it fires once per pause in typing.
            this.timerProcessManualChanged.Enabled = false;

            // Invalid text only turns the box red; the label, the other editors and the preview
            // keep the last valid schedule. Valid text restores the normal background.
            if (CronUtil.IsValidScheduleString(this.textBoxSchedule.Text))
            {
                this.textBoxSchedule.BackColor = System.Drawing.SystemColors.Window;
                string schedule = this.textBoxSchedule.Text;

                this.labelSchedule.Text = schedule;
                this.scheduleSelector.ScheduleString = schedule;
                this.UpdateDateTimePickerValueFromSchedule(schedule);
                this.UpdatePreviewPanel();
            }
            else
            {
                this.textBoxSchedule.BackColor = Color.Red;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Dispose the resources occupied by the object
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer was created inside components, so disposing the container also disposes
            // the timer.
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxDescription = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelClient = new System.Windows.Forms.Panel();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.labelSchedule = new System.Windows.Forms.Label();
            this.labelScheduleHeader = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelNextThreeSchedules = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelNextThreeSchedulesHeader = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.scheduleSelector = new ScheduleSelector();
            this.tabPageManual = new System.Windows.Forms.TabPage();
            this.textBoxSchedule = new System.Windows.Forms.TextBox();
            this.labelAdvancedSchedule = new System.Windows.Forms.Label();
            this.tabPageSpecifiedDate = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.timerProcessManualChanged = new System.Windows.Forms.Timer(this.components);
            this.panelBottom.SuspendLayout();
            this.panelCancelButton.SuspendLayout();
            this.panelOkButton.SuspendLayout();
            this.groupBoxDescription.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.groupBoxPreview.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.tabPageManual.SuspendLayout();
            this.tabPageSpecifiedDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(8, 524);
            this.panelBottom.Size = new System.Drawing.Size(768, 40);
            // 
            // btnOk
            // 
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelCancelButton
            // 
            this.panelCancelButton.Location = new System.Drawing.Point(683, 8);
            this.panelCancelButton.Size = new System.Drawing.Size(85, 24);
            // 
            // panelOkButton
            // 
            this.panelOkButton.Location = new System.Drawing.Point(598, 8);
            this.panelOkButton.Size = new System.Drawing.Size(85, 24);
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Controls.Add(this.label7);
            this.groupBoxDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDescription.Location = new System.Drawing.Point(8, 0);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(768, 90);
            this.groupBoxDescription.TabIndex = 24;
            this.groupBoxDescription.TabStop = false;
            this.groupBoxDescription.Text = "Shedule";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(261, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Schedule settings can be fine grained to minutes level";
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.groupBoxPreview);
            this.panelClient.Controls.Add(this.tabControl1);
            this.panelClient.Location = new System.Drawing.Point(8, 90);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.panelClient.Size = new System.Drawing.Size(768, 430);
            this.panelClient.TabIndex = 25;
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.labelSchedule);
            this.groupBoxPreview.Controls.Add(this.labelScheduleHeader);
            this.groupBoxPreview.Controls.Add(this.labelFrequency);
            this.groupBoxPreview.Controls.Add(this.labelNextThreeSchedules);
            this.groupBoxPreview.Controls.Add(this.label2);
            this.groupBoxPreview.Controls.Add(this.labelNextThreeSchedulesHeader);
            this.groupBoxPreview.Location = new System.Drawing.Point(565, 8);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(203, 420);
            this.groupBoxPreview.TabIndex = 26;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // labelSchedule
            // 
            this.labelSchedule.AutoSize = true;
            this.labelSchedule.Location = new System.Drawing.Point(8, 43);
            this.labelSchedule.Name = "labelSchedule";
            this.labelSchedule.Size = new System.Drawing.Size(50, 13);
            this.labelSchedule.TabIndex = 7;
            this.labelSchedule.Text = "* * 3 2 * *";
            // 
            // labelScheduleHeader
            // 
            this.labelScheduleHeader.AutoSize = true;
            this.labelScheduleHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.labelScheduleHeader.Location = new System.Drawing.Point(6, 25);
            this.labelScheduleHeader.Name = "labelScheduleHeader";
            this.labelScheduleHeader.Size = new System.Drawing.Size(60, 13);
            this.labelScheduleHeader.TabIndex = 6;
            this.labelScheduleHeader.Text = "Schedule";
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(8, 153);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(82, 13);
            this.labelFrequency.TabIndex = 5;
            this.labelFrequency.Text = "30 runs / month";
            // 
            // labelNextThreeSchedules
            // 
            this.labelNextThreeSchedules.AutoSize = true;
            this.labelNextThreeSchedules.Location = new System.Drawing.Point(8, 84);
            this.labelNextThreeSchedules.Name = "labelNextThreeSchedules";
            this.labelNextThreeSchedules.Size = new System.Drawing.Size(110, 39);
            this.labelNextThreeSchedules.TabIndex = 2;
            this.labelNextThreeSchedules.Text = "2006/06/11 04:00:00\r\n2\r\n3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.label2.Location = new System.Drawing.Point(8, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Frequency";
            // 
            // labelNextThreeSchedulesHeader
            // 
            this.labelNextThreeSchedulesHeader.AutoSize = true;
            this.labelNextThreeSchedulesHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.labelNextThreeSchedulesHeader.Location = new System.Drawing.Point(8, 65);
            this.labelNextThreeSchedulesHeader.Name = "labelNextThreeSchedulesHeader";
            this.labelNextThreeSchedulesHeader.Size = new System.Drawing.Size(127, 13);
            this.labelNextThreeSchedulesHeader.TabIndex = 0;
            this.labelNextThreeSchedulesHeader.Text = "Next three schedules";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBasic);
            this.tabControl1.Controls.Add(this.tabPageManual);
            this.tabControl1.Controls.Add(this.tabPageSpecifiedDate);
            this.tabControl1.Location = new System.Drawing.Point(0, 8);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(551, 420);
            this.tabControl1.TabIndex = 27;
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.BackColor = System.Drawing.Color.Transparent;
            this.tabPageBasic.Controls.Add(this.scheduleSelector);
            this.tabPageBasic.Location = new System.Drawing.Point(4, 22);
            this.tabPageBasic.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.Size = new System.Drawing.Size(543, 394);
            this.tabPageBasic.TabIndex = 0;
            this.tabPageBasic.Text = "Basic";
            this.tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // scheduleSelector
            // 
            this.scheduleSelector.BackColor = System.Drawing.Color.Transparent;
            this.scheduleSelector.Location = new System.Drawing.Point(8, 8);
            this.scheduleSelector.Margin = new System.Windows.Forms.Padding(0);
            this.scheduleSelector.Name = "scheduleSelector";
            this.scheduleSelector.ScheduleString = "* * * * *";
            this.scheduleSelector.Size = new System.Drawing.Size(450, 380);
            this.scheduleSelector.TabIndex = 0;
            this.scheduleSelector.ScheduleChanged += new System.EventHandler(this.scheduleSelector_ScheduleChanged);
            // 
            // tabPageManual
            // 
            this.tabPageManual.BackColor = System.Drawing.Color.Transparent;
            this.tabPageManual.Controls.Add(this.textBoxSchedule);
            this.tabPageManual.Controls.Add(this.labelAdvancedSchedule);
            this.tabPageManual.Location = new System.Drawing.Point(4, 22);
            this.tabPageManual.Name = "tabPageManual";
            this.tabPageManual.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManual.Size = new System.Drawing.Size(543, 394);
            this.tabPageManual.TabIndex = 1;
            this.tabPageManual.Text = "Manual";
            this.tabPageManual.UseVisualStyleBackColor = true;
            // 
            // textBoxSchedule
            // 
            this.textBoxSchedule.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxSchedule.Location = new System.Drawing.Point(8, 28);
            this.textBoxSchedule.Name = "textBoxSchedule";
            this.textBoxSchedule.Size = new System.Drawing.Size(296, 20);
            this.textBoxSchedule.TabIndex = 1;
            this.textBoxSchedule.TextChanged += new System.EventHandler(this.textBoxSchedule_TextChanged);
            // 
            // labelAdvancedSchedule
            // 
            this.labelAdvancedSchedule.AutoSize = true;
            this.labelAdvancedSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.labelAdvancedSchedule.Location = new System.Drawing.Point(8, 12);
            this.labelAdvancedSchedule.Name = "labelAdvancedSchedule";
            this.labelAdvancedSchedule.Size = new System.Drawing.Size(114, 13);
            this.labelAdvancedSchedule.TabIndex = 0;
            this.labelAdvancedSchedule.Text = "Cron-like Schedule";
            // 
            // tabPageSpecifiedDate
            // 
            this.tabPageSpecifiedDate.Controls.Add(this.label1);
            this.tabPageSpecifiedDate.Controls.Add(this.dateTimePicker);
            this.tabPageSpecifiedDate.Location = new System.Drawing.Point(4, 22);
            this.tabPageSpecifiedDate.Name = "tabPageSpecifiedDate";
            this.tabPageSpecifiedDate.Size = new System.Drawing.Size(543, 394);
            this.tabPageSpecifiedDate.TabIndex = 2;
            this.tabPageSpecifiedDate.Text = "Pick a date";
            this.tabPageSpecifiedDate.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Schedule";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.dateTimePicker.CustomFormat = "yyyy/MM/dd HH:mm:00";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(8, 28);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(297, 20);
            this.dateTimePicker.TabIndex = 0;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // timerProcessManualChanged
            // 
            this.timerProcessManualChanged.Interval = 300;
            this.timerProcessManualChanged.Tick += new System.EventHandler(this.timerProcessManualChanged_Tick);
            // 
            // NewModifyScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.groupBoxDescription);
            this.Name = "NewModifyScheduleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Schedule";
            this.Load += new System.EventHandler(this.NewModifyScheduleForm_Load);
            this.Controls.SetChildIndex(this.groupBoxDescription, 0);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.panelClient, 0);
            this.panelBottom.ResumeLayout(false);
            this.panelCancelButton.ResumeLayout(false);
            this.panelOkButton.ResumeLayout(false);
            this.groupBoxDescription.ResumeLayout(false);
            this.groupBoxDescription.PerformLayout();
            this.panelClient.ResumeLayout(false);
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxPreview.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageManual.ResumeLayout(false);
            this.tabPageManual.PerformLayout();
            this.tabPageSpecifiedDate.ResumeLayout(false);
            this.tabPageSpecifiedDate.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxDescription;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageBasic;
        private System.Windows.Forms.TabPage tabPageManual;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.Label labelSchedule;
        private System.Windows.Forms.Label labelScheduleHeader;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.Label labelNextThreeSchedules;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelNextThreeSchedulesHeader;
        private System.Windows.Forms.TextBox textBoxSchedule;
        private System.Windows.Forms.Label labelAdvancedSchedule;
        private ScheduleSelector scheduleSelector;
        private System.Windows.Forms.TabPage tabPageSpecifiedDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerProcessManualChanged;

        /// <summary>
        /// The caller sets Schedule before showing the form and reads it back after OK.
        /// </summary>
        public string Schedule;
    }
}
