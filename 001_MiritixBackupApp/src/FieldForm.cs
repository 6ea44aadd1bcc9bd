/*
 * Shows a field picker dialog whose tabs hold date/time, app, system, user-defined and,
 * optionally, job fields, all loaded from FieldFactory when the form loads. Choosing an item in
 * any view sets SelectedField, which enables OK only while it is non-null, and entering a tab
 * clears that view's selection and SelectedField. Only the user-defined view gets a toolbar, whose
 * new, modify and delete actions go through FieldFactory's static-field calls. Mode and
 * JobTabVisible are read during Load, so they must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
	public class FieldForm : NorreLix.BaseForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageDatetime;
		private System.Windows.Forms.TabPage tabPageSystem;
		private System.Windows.Forms.TabPage tabPageUserDefined;
		private FieldView fieldViewDateTime;
		private FieldView fieldViewSystem;
		private FieldView fieldViewUserDefined;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.GroupBox groupBoxDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabPageApp;
		private FieldView fieldViewApp;
		private System.Windows.Forms.TabPage tabPageJob;
		private FieldView fieldViewJob;

		/// <summary>
		/// Selector makes a double-click accept and close the dialog; any other value hides OK and
		/// renames Cancel to Close.
		/// </summary>
		public FieldMode Mode;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageDatetime = new System.Windows.Forms.TabPage();
			this.fieldViewDateTime = new Miritix.Backup.App.FieldView();
			this.tabPageApp = new System.Windows.Forms.TabPage();
			this.fieldViewApp = new Miritix.Backup.App.FieldView();
			this.tabPageSystem = new System.Windows.Forms.TabPage();
			this.fieldViewSystem = new Miritix.Backup.App.FieldView();
			this.tabPageUserDefined = new System.Windows.Forms.TabPage();
			this.fieldViewUserDefined = new Miritix.Backup.App.FieldView();
			this.tabPageJob = new System.Windows.Forms.TabPage();
			this.fieldViewJob = new Miritix.Backup.App.FieldView();
			this.panelTop = new System.Windows.Forms.Panel();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panelBottom.SuspendLayout();
			this.panelCancelButton.SuspendLayout();
			this.panelOkButton.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageDatetime.SuspendLayout();
			this.tabPageApp.SuspendLayout();
			this.tabPageSystem.SuspendLayout();
			this.tabPageUserDefined.SuspendLayout();
			this.tabPageJob.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Location = new System.Drawing.Point(8, 361);
			this.panelBottom.Size = new System.Drawing.Size(566, 38);
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// panelCancelButton
			// 
			this.panelCancelButton.Location = new System.Drawing.Point(481, 8);
			// 
			// panelOkButton
			// 
			this.panelOkButton.Location = new System.Drawing.Point(396, 8);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageDatetime);
			this.tabControl1.Controls.Add(this.tabPageApp);
			this.tabControl1.Controls.Add(this.tabPageSystem);
			this.tabControl1.Controls.Add(this.tabPageUserDefined);
			this.tabControl1.Controls.Add(this.tabPageJob);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(8, 80);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(566, 281);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPageDatetime
			// 
			this.tabPageDatetime.Controls.Add(this.fieldViewDateTime);
			this.tabPageDatetime.Location = new System.Drawing.Point(4, 22);
			this.tabPageDatetime.Name = "tabPageDatetime";
			this.tabPageDatetime.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDatetime.Size = new System.Drawing.Size(558, 255);
			this.tabPageDatetime.TabIndex = 0;
			this.tabPageDatetime.Text = "DateTime";
			this.tabPageDatetime.UseVisualStyleBackColor = true;
			this.tabPageDatetime.Enter += new System.EventHandler(this.OnTabPageEnter);
			// 
			// fieldViewDateTime
			// 
			this.fieldViewDateTime.BackColor = System.Drawing.Color.Transparent;
			this.fieldViewDateTime.DeleteButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewDateTime.DeleteButtonImage")));
			this.fieldViewDateTime.DeleteButtonText = "Delete";
			this.fieldViewDateTime.DeleteButtonToolTipText = "Delete";
			this.fieldViewDateTime.DeleteButtonVisible = false;
			this.fieldViewDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldViewDateTime.DoModifyButtonClickWhenDoubleClick = true;
			this.fieldViewDateTime.HeaderImage = ((System.Drawing.Image)(resources.GetObject("fieldViewDateTime.HeaderImage")));
			this.fieldViewDateTime.HeaderText = "Header Text";
			this.fieldViewDateTime.HeaderVisible = false;
			this.fieldViewDateTime.InnerListViewBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fieldViewDateTime.Location = new System.Drawing.Point(3, 3);
			this.fieldViewDateTime.ModifyButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewDateTime.ModifyButtonImage")));
			this.fieldViewDateTime.ModifyButtonText = "Modify";
			this.fieldViewDateTime.ModifyButtonTooltipText = "Modify";
			this.fieldViewDateTime.ModifyButtonVisible = false;
			this.fieldViewDateTime.Name = "fieldViewDateTime";
			this.fieldViewDateTime.NewButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewDateTime.NewButtonImage")));
			this.fieldViewDateTime.NewButtonText = "New";
			this.fieldViewDateTime.NewButtonTooltipText = "New";
			this.fieldViewDateTime.NewButtonVisible = false;
			this.fieldViewDateTime.SelectedData = null;
			this.fieldViewDateTime.Size = new System.Drawing.Size(552, 249);
			this.fieldViewDateTime.TabIndex = 0;
			this.fieldViewDateTime.ToolbarVisible = false;
			this.fieldViewDateTime.SelectedDataChanged += new System.EventHandler(this.OnSelectedDataChanged);
			this.fieldViewDateTime.SelectedDataDoubleClick += new System.EventHandler(this.OnSelectedDataDoubleClick);
			// 
			// tabPageApp
			// 
			this.tabPageApp.Controls.Add(this.fieldViewApp);
			this.tabPageApp.Location = new System.Drawing.Point(4, 22);
			this.tabPageApp.Name = "tabPageApp";
			this.tabPageApp.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageApp.Size = new System.Drawing.Size(558, 255);
			this.tabPageApp.TabIndex = 3;
			this.tabPageApp.Text = "App";
			this.tabPageApp.UseVisualStyleBackColor = true;
			this.tabPageApp.Enter += new System.EventHandler(this.OnTabPageEnter);
			// 
			// fieldViewApp
			// 
			this.fieldViewApp.BackColor = System.Drawing.Color.Transparent;
			this.fieldViewApp.DeleteButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewApp.DeleteButtonImage")));
			this.fieldViewApp.DeleteButtonText = "Delete";
			this.fieldViewApp.DeleteButtonToolTipText = "Delete";
			this.fieldViewApp.DeleteButtonVisible = false;
			this.fieldViewApp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldViewApp.DoModifyButtonClickWhenDoubleClick = true;
			this.fieldViewApp.HeaderImage = ((System.Drawing.Image)(resources.GetObject("fieldViewApp.HeaderImage")));
			this.fieldViewApp.HeaderText = "Header Text";
			this.fieldViewApp.HeaderVisible = false;
			this.fieldViewApp.InnerListViewBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fieldViewApp.Location = new System.Drawing.Point(3, 3);
			this.fieldViewApp.ModifyButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewApp.ModifyButtonImage")));
			this.fieldViewApp.ModifyButtonText = "Modify";
			this.fieldViewApp.ModifyButtonTooltipText = "Modify";
			this.fieldViewApp.ModifyButtonVisible = false;
			this.fieldViewApp.Name = "fieldViewApp";
			this.fieldViewApp.NewButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewApp.NewButtonImage")));
			this.fieldViewApp.NewButtonText = "New";
			this.fieldViewApp.NewButtonTooltipText = "New";
			this.fieldViewApp.NewButtonVisible = false;
			this.fieldViewApp.SelectedData = null;
			this.fieldViewApp.Size = new System.Drawing.Size(552, 249);
			this.fieldViewApp.TabIndex = 1;
			this.fieldViewApp.ToolbarVisible = false;
			this.fieldViewApp.SelectedDataChanged += new System.EventHandler(this.OnSelectedDataChanged);
			this.fieldViewApp.SelectedDataDoubleClick += new System.EventHandler(this.OnSelectedDataDoubleClick);
			// 
			// tabPageSystem
			// 
			this.tabPageSystem.Controls.Add(this.fieldViewSystem);
			this.tabPageSystem.Location = new System.Drawing.Point(4, 22);
			this.tabPageSystem.Name = "tabPageSystem";
			this.tabPageSystem.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSystem.Size = new System.Drawing.Size(558, 255);
			this.tabPageSystem.TabIndex = 1;
			this.tabPageSystem.Text = "System";
			this.tabPageSystem.UseVisualStyleBackColor = true;
			this.tabPageSystem.Enter += new System.EventHandler(this.OnTabPageEnter);
			// 
			// fieldViewSystem
			// 
			this.fieldViewSystem.BackColor = System.Drawing.Color.Transparent;
			this.fieldViewSystem.DeleteButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewSystem.DeleteButtonImage")));
			this.fieldViewSystem.DeleteButtonText = "Delete";
			this.fieldViewSystem.DeleteButtonToolTipText = "Delete";
			this.fieldViewSystem.DeleteButtonVisible = false;
			this.fieldViewSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldViewSystem.DoModifyButtonClickWhenDoubleClick = true;
			this.fieldViewSystem.HeaderImage = ((System.Drawing.Image)(resources.GetObject("fieldViewSystem.HeaderImage")));
			this.fieldViewSystem.HeaderText = "Header Text";
			this.fieldViewSystem.HeaderVisible = false;
			this.fieldViewSystem.InnerListViewBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fieldViewSystem.Location = new System.Drawing.Point(3, 3);
			this.fieldViewSystem.ModifyButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewSystem.ModifyButtonImage")));
			this.fieldViewSystem.ModifyButtonText = "Modify";
			this.fieldViewSystem.ModifyButtonTooltipText = "Modify";
			this.fieldViewSystem.ModifyButtonVisible = false;
			this.fieldViewSystem.Name = "fieldViewSystem";
			this.fieldViewSystem.NewButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewSystem.NewButtonImage")));
			this.fieldViewSystem.NewButtonText = "New";
			this.fieldViewSystem.NewButtonTooltipText = "New";
			this.fieldViewSystem.NewButtonVisible = false;
			this.fieldViewSystem.SelectedData = null;
			this.fieldViewSystem.Size = new System.Drawing.Size(552, 249);
			this.fieldViewSystem.TabIndex = 0;
			this.fieldViewSystem.ToolbarVisible = false;
			this.fieldViewSystem.SelectedDataChanged += new System.EventHandler(this.OnSelectedDataChanged);
			this.fieldViewSystem.SelectedDataDoubleClick += new System.EventHandler(this.OnSelectedDataDoubleClick);
			// 
			// tabPageUserDefined
			// 
			this.tabPageUserDefined.Controls.Add(this.fieldViewUserDefined);
			this.tabPageUserDefined.Location = new System.Drawing.Point(4, 22);
			this.tabPageUserDefined.Name = "tabPageUserDefined";
			this.tabPageUserDefined.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageUserDefined.Size = new System.Drawing.Size(558, 255);
			this.tabPageUserDefined.TabIndex = 2;
			this.tabPageUserDefined.Text = "User Defined";
			this.tabPageUserDefined.UseVisualStyleBackColor = true;
			this.tabPageUserDefined.Enter += new System.EventHandler(this.OnTabPageEnter);
			// 
			// fieldViewUserDefined
			// 
			this.fieldViewUserDefined.BackColor = System.Drawing.Color.Transparent;
			this.fieldViewUserDefined.DeleteButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewUserDefined.DeleteButtonImage")));
			this.fieldViewUserDefined.DeleteButtonText = "Delete";
			this.fieldViewUserDefined.DeleteButtonToolTipText = "Delete";
			this.fieldViewUserDefined.DeleteButtonVisible = false;
			this.fieldViewUserDefined.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldViewUserDefined.DoModifyButtonClickWhenDoubleClick = true;
			this.fieldViewUserDefined.HeaderImage = ((System.Drawing.Image)(resources.GetObject("fieldViewUserDefined.HeaderImage")));
			this.fieldViewUserDefined.HeaderText = "User Defined  Fields";
			this.fieldViewUserDefined.HeaderVisible = false;
			this.fieldViewUserDefined.InnerListViewBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fieldViewUserDefined.Location = new System.Drawing.Point(3, 3);
			this.fieldViewUserDefined.ModifyButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewUserDefined.ModifyButtonImage")));
			this.fieldViewUserDefined.ModifyButtonText = "Modify";
			this.fieldViewUserDefined.ModifyButtonTooltipText = "Modify";
			this.fieldViewUserDefined.ModifyButtonVisible = false;
			this.fieldViewUserDefined.Name = "fieldViewUserDefined";
			this.fieldViewUserDefined.NewButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewUserDefined.NewButtonImage")));
			this.fieldViewUserDefined.NewButtonText = "New";
			this.fieldViewUserDefined.NewButtonTooltipText = "New";
			this.fieldViewUserDefined.NewButtonVisible = false;
			this.fieldViewUserDefined.SelectedData = null;
			this.fieldViewUserDefined.Size = new System.Drawing.Size(552, 249);
			this.fieldViewUserDefined.TabIndex = 1;
			this.fieldViewUserDefined.ToolbarVisible = false;
			this.fieldViewUserDefined.SelectedDataChanged += new System.EventHandler(this.OnSelectedDataChanged);
			this.fieldViewUserDefined.SelectedDataDoubleClick += new System.EventHandler(this.OnSelectedDataDoubleClick);
			// 
			// tabPageJob
			// 
			this.tabPageJob.Controls.Add(this.fieldViewJob);
			this.tabPageJob.Location = new System.Drawing.Point(4, 22);
			this.tabPageJob.Name = "tabPageJob";
			this.tabPageJob.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageJob.Size = new System.Drawing.Size(558, 255);
			this.tabPageJob.TabIndex = 4;
			this.tabPageJob.Text = "Job";
			this.tabPageJob.UseVisualStyleBackColor = true;
			// 
			// fieldViewJob
			// 
			this.fieldViewJob.BackColor = System.Drawing.Color.Transparent;
			this.fieldViewJob.DeleteButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewJob.DeleteButtonImage")));
			this.fieldViewJob.DeleteButtonText = "Delete";
			this.fieldViewJob.DeleteButtonToolTipText = "Delete";
			this.fieldViewJob.DeleteButtonVisible = false;
			this.fieldViewJob.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldViewJob.DoModifyButtonClickWhenDoubleClick = true;
			this.fieldViewJob.HeaderImage = ((System.Drawing.Image)(resources.GetObject("fieldViewJob.HeaderImage")));
			this.fieldViewJob.HeaderText = "Header";
			this.fieldViewJob.HeaderVisible = false;
			this.fieldViewJob.InnerListViewBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fieldViewJob.Location = new System.Drawing.Point(3, 3);
			this.fieldViewJob.ModifyButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewJob.ModifyButtonImage")));
			this.fieldViewJob.ModifyButtonText = "Modify";
			this.fieldViewJob.ModifyButtonTooltipText = "Modify";
			this.fieldViewJob.ModifyButtonVisible = false;
			this.fieldViewJob.Name = "fieldViewJob";
			this.fieldViewJob.NewButtonImage = ((System.Drawing.Image)(resources.GetObject("fieldViewJob.NewButtonImage")));
			this.fieldViewJob.NewButtonText = "New";
			this.fieldViewJob.NewButtonTooltipText = "New";
			this.fieldViewJob.NewButtonVisible = false;
			this.fieldViewJob.SelectedData = null;
			this.fieldViewJob.Size = new System.Drawing.Size(552, 249);
			this.fieldViewJob.TabIndex = 0;
			this.fieldViewJob.ToolbarVisible = false;
			this.fieldViewJob.SelectedDataChanged += new System.EventHandler(this.OnSelectedDataChanged);
			this.fieldViewJob.SelectedDataDoubleClick += new System.EventHandler(this.OnSelectedDataDoubleClick);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.groupBoxDescription);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(8, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panelTop.Size = new System.Drawing.Size(566, 80);
			this.panelTop.TabIndex = 4;
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.Controls.Add(this.label3);
			this.groupBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDescription.Location = new System.Drawing.Point(0, 0);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(566, 72);
			this.groupBoxDescription.TabIndex = 4;
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = "Description";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(191, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Selects a field from below and click OK";
			// 
			// FieldForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(582, 399);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panelTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FieldForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Field Selector";
			this.Load += new System.EventHandler(this.FieldForm_Load);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.panelBottom.ResumeLayout(false);
			this.panelCancelButton.ResumeLayout(false);
			this.panelOkButton.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageDatetime.ResumeLayout(false);
			this.tabPageApp.ResumeLayout(false);
			this.tabPageSystem.ResumeLayout(false);
			this.tabPageUserDefined.ResumeLayout(false);
			this.tabPageJob.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			this.groupBoxDescription.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private FieldData selectedField;
		public FieldData SelectedField
		{
			get 
			{
				return selectedField;
			}
			set
			{
				selectedField = value;
				// Keeps OK disabled until a field is chosen, matching the disabled state set in
				// InitializeComponent.
				this.btnOk.Enabled = (selectedField != null);
			}
		}

		/// <summary>
		/// If false, Load removes the Job page from the tab control, though its view is still
		/// filled first.
		/// </summary>
		public bool JobTabVisible = false;

		public FieldForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void FieldForm_Load(object sender, System.EventArgs e)
		{
			// 載入固定欄位
			FieldData[] dateTimeFields = FieldFactory.LoadDateTimeFields();
			FieldData[] appFields = FieldFactory.LoadAppFields();
			FieldData[] systemFields = FieldFactory.LoadSystemFields();
			FieldData[] userDefinedFields = FieldFactory.LoadStaticFields();
			FieldData[] jobFields = FieldFactory.LoadJobFields();

			// 初始化 view
			this.fieldViewDateTime.InitialLoad(dateTimeFields);
			this.fieldViewApp.InitialLoad(appFields);
			this.fieldViewSystem.InitialLoad(systemFields);
			this.fieldViewJob.InitialLoad(jobFields);
			this.fieldViewUserDefined.InitialLoad(userDefinedFields);

			// The user-defined view is the only one whose toolbar and buttons are turned on,
			// because it is the only list the user may edit.
			this.fieldViewUserDefined.ToolbarVisible = true;
			this.fieldViewUserDefined.NewButtonVisible = true;
			this.fieldViewUserDefined.ModifyButtonVisible = true;
			this.fieldViewUserDefined.DeleteButtonVisible = true;
			this.fieldViewUserDefined.NewProc = new NorreLix.BaseListViewNewProc(this.NewProc);
			this.fieldViewUserDefined.ModifyProc = new NorreLix.BaseListViewModifyProc(this.ModifyProc);
			this.fieldViewUserDefined.DeleteProc = new NorreLix.BaseListViewDeleteProc(this.DeleteProc);
			
			// 選單模式
			if(this.Mode == FieldMode.Selector)
			{
				// In selector mode, a double-click on a user-defined field picks it rather than
				// opening the modify dialog.
				this.fieldViewUserDefined.DoModifyButtonClickWhenDoubleClick = false;
			}
			// 編輯模式
			else
			{
				this.btnOk.Visible = false;
				this.btnCancel.Text = "Close";
			}

			// Job tab
			if(!this.JobTabVisible)
			{
				this.tabControl1.TabPages.Remove(this.tabPageJob);
			}
		}

		/// <summary>
		/// The same new StaticFieldData object is given to the dialog and then to AddStaticField.
		/// Returns it so the view can add it, or null if the user cancels or saving throws, after
		/// showing the error.
		/// </summary>
		private object NewProc()
		{
			StaticFieldData fieldData = FieldFactory.CreateStaticField();
			using(NewModifyFieldForm dialog = new NewModifyFieldForm())
			{
				dialog.Mode = NewModifyFieldFormMode.New;
				dialog.FieldData = fieldData;
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						FieldFactory.AddStaticField(fieldData);
						return fieldData;
					}
					catch(Exception e)
					{
						MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			return null;
		}
		
		/// <summary>
		/// The item must be a StaticFieldData, or the cast throws. Returns true only when the
		/// dialog ends with OK and ModifyStaticField succeeds.
		/// </summary>
		private bool ModifyProc(object o)
		{
			FieldData fieldData = (FieldData)o;
			using(NewModifyFieldForm dialog = new NewModifyFieldForm())
			{
				dialog.Mode = NewModifyFieldFormMode.Modify;
				dialog.FieldData = (StaticFieldData)fieldData;
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						FieldFactory.ModifyStaticField((StaticFieldData)fieldData);
						return true;
					}
					catch(Exception e)
					{
						MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			return false;
		}
		
		/// <summary>
		/// Asks for confirmation, then deletes by the field's Name. Returns false on cancel or on
		/// an error, after showing it.
		/// </summary>
		private bool DeleteProc(object o)
		{
			FieldData fieldData = (FieldData)o;

			if(MessageBox.Show("Would you like to delete selected field?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				try
				{
					FieldFactory.DeleteStaticField(fieldData.Name);
					return true;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			return false;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
		}

		private void OnSelectedDataChanged(object sender, System.EventArgs e)
		{
			FieldView fieldView = (FieldView)sender;
			// Whichever view fired last decides the selection, so a change on any tab replaces the
			// previous choice.
			this.SelectedField = (FieldData)fieldView.SelectedData;
		}

		private void OnTabPageEnter(object sender, System.EventArgs e)
		{
			if(object.ReferenceEquals(sender, this.tabPageDatetime))
			{
				this.fieldViewDateTime.ClearSelection();
			}
			else if(object.ReferenceEquals(sender, this.tabPageApp))
			{
				this.fieldViewApp.ClearSelection();
			}
			else if(object.ReferenceEquals(sender, this.tabPageSystem))
			{
				this.fieldViewSystem.ClearSelection();
			}
			else if(object.ReferenceEquals(sender, this.tabPageUserDefined))
			{
				this.fieldViewUserDefined.ClearSelection();
			}
			else
			{
				// Only the DateTime, App, System and User Defined pages subscribe to Enter, so a new
				// page wired to this handler must get its own branch here or it throws.
				throw new Exception("Internal Error: Unknown TabPage");
			}

			// Resets the choice, so OK stays disabled until a field on the new page is picked.
			this.SelectedField = null;
		}

		private void OnSelectedDataDoubleClick(object sender, System.EventArgs e)
		{
			// In edit mode a double-click does nothing here.
			if(this.Mode == FieldMode.Selector)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
