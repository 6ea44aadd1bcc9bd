namespace Miritix.Backup.App
{

	partial class FileFilterModifyForm
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private NorreLix.RadioGroupBox radioGroupBoxFilterMethod;
		private System.Windows.Forms.RadioButton radioButtonFilterMethodExclude;
		private System.Windows.Forms.RadioButton radioButtonFilterMethodInclude;
		private NorreLix.CheckedGroupBox checkedGroupBoxAttribute;
		private System.Windows.Forms.CheckBox checkBoxFilterByAttributeHidden;
		private System.Windows.Forms.CheckBox checkBoxFilterByAttributeFolder;
		private System.Windows.Forms.CheckBox checkBoxFilterByAttributeFile;
		private NorreLix.CheckedGroupBox checkedGroupBoxDate;
		private NorreLix.PanelGroupBox panelGroupBoxDate;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateCompareValue;
		private System.Windows.Forms.RadioButton radioButtonFilterByDateBefore;
		private System.Windows.Forms.RadioButton radioButtonFilterByAfter;
		private NorreLix.CheckedGroupBox checkedGroupBoxSize;
		private NorreLix.PanelGroupBox panelGroupBoxSize;
		private System.Windows.Forms.TextBox textBoxSizeCompareValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButtonGreatEqualThan;
		private System.Windows.Forms.RadioButton radioButtonLessThan;
		private NorreLix.CheckedGroupBox checkedGroupBoxName;
		private NorreLix.RadioGroupBox radioGroupBoxNameMatchAlgorithm;
		private System.Windows.Forms.RadioButton radioButtonWildcards;
		private System.Windows.Forms.RadioButton radioBtnRegEx;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxNamePattern;
		private System.Windows.Forms.CheckBox checkBoxNameCaseSensitive;
		private System.Windows.Forms.CheckBox checkBoxFilterByAttributeSymbolicLink;
		private System.Windows.Forms.CheckBox checkBoxFilterByAttributeReadonly;
		private System.Windows.Forms.CheckBox checkBoxFullPathnameMatch;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.radioGroupBoxFilterMethod = new NorreLix.RadioGroupBox();
			this.radioButtonFilterMethodExclude = new System.Windows.Forms.RadioButton();
			this.radioButtonFilterMethodInclude = new System.Windows.Forms.RadioButton();
			this.checkedGroupBoxAttribute = new NorreLix.CheckedGroupBox();
			this.checkBoxFilterByAttributeReadonly = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeSymbolicLink = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeHidden = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeFile = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeFolder = new System.Windows.Forms.CheckBox();
			this.checkedGroupBoxDate = new NorreLix.CheckedGroupBox();
			this.panelGroupBoxDate = new NorreLix.PanelGroupBox();
			this.dateTimePickerDateCompareValue = new System.Windows.Forms.DateTimePicker();
			this.radioButtonFilterByDateBefore = new System.Windows.Forms.RadioButton();
			this.radioButtonFilterByAfter = new System.Windows.Forms.RadioButton();
			this.checkedGroupBoxSize = new NorreLix.CheckedGroupBox();
			this.panelGroupBoxSize = new NorreLix.PanelGroupBox();
			this.textBoxSizeCompareValue = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.radioButtonGreatEqualThan = new System.Windows.Forms.RadioButton();
			this.radioButtonLessThan = new System.Windows.Forms.RadioButton();
			this.checkedGroupBoxName = new NorreLix.CheckedGroupBox();
			this.radioGroupBoxNameMatchAlgorithm = new NorreLix.RadioGroupBox();
			this.radioButtonWildcards = new System.Windows.Forms.RadioButton();
			this.radioBtnRegEx = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxNameCaseSensitive = new System.Windows.Forms.CheckBox();
			this.textBoxNamePattern = new System.Windows.Forms.TextBox();
			this.checkBoxFullPathnameMatch = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelBottom.SuspendLayout();
			this.panelCancelButton.SuspendLayout();
			this.panelOkButton.SuspendLayout();
			this.radioGroupBoxFilterMethod.SuspendLayout();
			this.checkedGroupBoxAttribute.SuspendLayout();
			this.checkedGroupBoxDate.SuspendLayout();
			this.panelGroupBoxDate.SuspendLayout();
			this.checkedGroupBoxSize.SuspendLayout();
			this.panelGroupBoxSize.SuspendLayout();
			this.checkedGroupBoxName.SuspendLayout();
			this.radioGroupBoxNameMatchAlgorithm.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameControl1
			// 
			this.nameControl1.CheckBoxVisible = true;
			// 
			// panelBottom
			// 
			this.panelBottom.Location = new System.Drawing.Point(8, 524);
			this.panelBottom.Size = new System.Drawing.Size(768, 40);
			// 
			// btnOk
			// 
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			// 
			// btnCancel
			// 
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			// 
			// panelCancelButton
			// 
			this.panelCancelButton.Size = new System.Drawing.Size(85, 24);
			// 
			// panelOkButton
			// 
			this.panelOkButton.Size = new System.Drawing.Size(85, 24);
			// 
			// radioGroupBoxFilterMethod
			// 
			this.radioGroupBoxFilterMethod.Controls.Add(this.radioButtonFilterMethodExclude);
			this.radioGroupBoxFilterMethod.Controls.Add(this.radioButtonFilterMethodInclude);
			this.radioGroupBoxFilterMethod.Location = new System.Drawing.Point(8, 161);
			this.radioGroupBoxFilterMethod.Name = "radioGroupBoxFilterMethod";
			this.radioGroupBoxFilterMethod.SelectedEnumName = "Exclude";
			this.radioGroupBoxFilterMethod.Size = new System.Drawing.Size(768, 49);
			this.radioGroupBoxFilterMethod.TabIndex = 200;
			this.radioGroupBoxFilterMethod.TabStop = false;
			this.radioGroupBoxFilterMethod.Text = "Filter Method";
			// 
			// radioButtonFilterMethodExclude
			// 
			this.radioButtonFilterMethodExclude.AutoSize = true;
			this.radioButtonFilterMethodExclude.Checked = true;
			this.radioButtonFilterMethodExclude.Location = new System.Drawing.Point(13, 21);
			this.radioButtonFilterMethodExclude.Name = "radioButtonFilterMethodExclude";
			this.radioButtonFilterMethodExclude.Size = new System.Drawing.Size(63, 17);
			this.radioButtonFilterMethodExclude.TabIndex = 201;
			this.radioButtonFilterMethodExclude.TabStop = true;
			this.radioButtonFilterMethodExclude.Tag = "Exclude";
			this.radioButtonFilterMethodExclude.Text = "Exclude";
			this.radioButtonFilterMethodExclude.UseVisualStyleBackColor = true;
			this.radioButtonFilterMethodExclude.CheckedChanged += new System.EventHandler(this.radioButtonFilterMethodExclude_CheckedChanged);
			// 
			// radioButtonFilterMethodInclude
			// 
			this.radioButtonFilterMethodInclude.AutoSize = true;
			this.radioButtonFilterMethodInclude.Location = new System.Drawing.Point(137, 21);
			this.radioButtonFilterMethodInclude.Name = "radioButtonFilterMethodInclude";
			this.radioButtonFilterMethodInclude.Size = new System.Drawing.Size(60, 17);
			this.radioButtonFilterMethodInclude.TabIndex = 202;
			this.radioButtonFilterMethodInclude.Tag = "Include";
			this.radioButtonFilterMethodInclude.Text = "Include";
			this.radioButtonFilterMethodInclude.UseVisualStyleBackColor = true;
			this.radioButtonFilterMethodInclude.CheckedChanged += new System.EventHandler(this.radioButtonFilterMethodInclude_CheckedChanged);
			// 
			// checkedGroupBoxAttribute
			// 
			this.checkedGroupBoxAttribute.AutoChildControlsEnabling = true;
			this.checkedGroupBoxAttribute.Checked = false;
			this.checkedGroupBoxAttribute.Controls.Add(this.checkBoxFilterByAttributeReadonly);
			this.checkedGroupBoxAttribute.Controls.Add(this.checkBoxFilterByAttributeSymbolicLink);
			this.checkedGroupBoxAttribute.Controls.Add(this.checkBoxFilterByAttributeHidden);
			this.checkedGroupBoxAttribute.Controls.Add(this.checkBoxFilterByAttributeFile);
			this.checkedGroupBoxAttribute.Controls.Add(this.checkBoxFilterByAttributeFolder);
			this.checkedGroupBoxAttribute.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkedGroupBoxAttribute.GroupBoxColor = System.Drawing.SystemColors.GrayText;
			this.checkedGroupBoxAttribute.Location = new System.Drawing.Point(8, 428);
			this.checkedGroupBoxAttribute.Name = "checkedGroupBoxAttribute";
			this.checkedGroupBoxAttribute.Size = new System.Drawing.Size(768, 82);
			this.checkedGroupBoxAttribute.TabIndex = 600;
			this.checkedGroupBoxAttribute.Text = "Enable Filter by Attributes";
			this.checkedGroupBoxAttribute.CheckedChanged += new System.EventHandler(this.checkedGroupBoxAttribute_CheckedChanged);
			// 
			// checkBoxFilterByAttributeReadonly
			// 
			this.checkBoxFilterByAttributeReadonly.AutoSize = true;
			this.checkBoxFilterByAttributeReadonly.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFilterByAttributeReadonly.Location = new System.Drawing.Point(95, 55);
			this.checkBoxFilterByAttributeReadonly.Name = "checkBoxFilterByAttributeReadonly";
			this.checkBoxFilterByAttributeReadonly.Size = new System.Drawing.Size(71, 17);
			this.checkBoxFilterByAttributeReadonly.TabIndex = 605;
			this.checkBoxFilterByAttributeReadonly.Text = "Readonly";
			this.checkBoxFilterByAttributeReadonly.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeReadonly.Visible = false;
			this.checkBoxFilterByAttributeReadonly.CheckedChanged += new System.EventHandler(this.AttributesCheckedBox_CheckedChanged);
			// 
			// checkBoxFilterByAttributeSymbolicLink
			// 
			this.checkBoxFilterByAttributeSymbolicLink.AutoSize = true;
			this.checkBoxFilterByAttributeSymbolicLink.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFilterByAttributeSymbolicLink.Location = new System.Drawing.Point(168, 27);
			this.checkBoxFilterByAttributeSymbolicLink.Name = "checkBoxFilterByAttributeSymbolicLink";
			this.checkBoxFilterByAttributeSymbolicLink.Size = new System.Drawing.Size(91, 17);
			this.checkBoxFilterByAttributeSymbolicLink.TabIndex = 603;
			this.checkBoxFilterByAttributeSymbolicLink.Text = "Symbolic Link";
			this.checkBoxFilterByAttributeSymbolicLink.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeSymbolicLink.Visible = false;
			this.checkBoxFilterByAttributeSymbolicLink.CheckedChanged += new System.EventHandler(this.AttributesCheckedBox_CheckedChanged);
			// 
			// checkBoxFilterByAttributeHidden
			// 
			this.checkBoxFilterByAttributeHidden.AutoSize = true;
			this.checkBoxFilterByAttributeHidden.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFilterByAttributeHidden.Location = new System.Drawing.Point(15, 55);
			this.checkBoxFilterByAttributeHidden.Name = "checkBoxFilterByAttributeHidden";
			this.checkBoxFilterByAttributeHidden.Size = new System.Drawing.Size(60, 17);
			this.checkBoxFilterByAttributeHidden.TabIndex = 604;
			this.checkBoxFilterByAttributeHidden.Text = "Hidden";
			this.checkBoxFilterByAttributeHidden.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeHidden.Visible = false;
			this.checkBoxFilterByAttributeHidden.CheckedChanged += new System.EventHandler(this.AttributesCheckedBox_CheckedChanged);
			// 
			// checkBoxFilterByAttributeFile
			// 
			this.checkBoxFilterByAttributeFile.AutoSize = true;
			this.checkBoxFilterByAttributeFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFilterByAttributeFile.Location = new System.Drawing.Point(94, 27);
			this.checkBoxFilterByAttributeFile.Name = "checkBoxFilterByAttributeFile";
			this.checkBoxFilterByAttributeFile.Size = new System.Drawing.Size(42, 17);
			this.checkBoxFilterByAttributeFile.TabIndex = 602;
			this.checkBoxFilterByAttributeFile.Text = "File";
			this.checkBoxFilterByAttributeFile.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeFile.CheckedChanged += new System.EventHandler(this.AttributesCheckedBox_CheckedChanged);
			// 
			// checkBoxFilterByAttributeFolder
			// 
			this.checkBoxFilterByAttributeFolder.AutoSize = true;
			this.checkBoxFilterByAttributeFolder.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFilterByAttributeFolder.Location = new System.Drawing.Point(14, 27);
			this.checkBoxFilterByAttributeFolder.Name = "checkBoxFilterByAttributeFolder";
			this.checkBoxFilterByAttributeFolder.Size = new System.Drawing.Size(55, 17);
			this.checkBoxFilterByAttributeFolder.TabIndex = 601;
			this.checkBoxFilterByAttributeFolder.Text = "Folder";
			this.checkBoxFilterByAttributeFolder.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeFolder.CheckedChanged += new System.EventHandler(this.AttributesCheckedBox_CheckedChanged);
			// 
			// checkedGroupBoxDate
			// 
			this.checkedGroupBoxDate.AutoChildControlsEnabling = true;
			this.checkedGroupBoxDate.Checked = false;
			this.checkedGroupBoxDate.Controls.Add(this.panelGroupBoxDate);
			this.checkedGroupBoxDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkedGroupBoxDate.GroupBoxColor = System.Drawing.SystemColors.GrayText;
			this.checkedGroupBoxDate.Location = new System.Drawing.Point(401, 327);
			this.checkedGroupBoxDate.Name = "checkedGroupBoxDate";
			this.checkedGroupBoxDate.Size = new System.Drawing.Size(375, 90);
			this.checkedGroupBoxDate.TabIndex = 500;
			this.checkedGroupBoxDate.Text = "Enable Filter by Date";
			this.checkedGroupBoxDate.CheckedChanged += new System.EventHandler(this.checkedGroupBoxDate_CheckedChanged);
			// 
			// panelGroupBoxDate
			// 
			this.panelGroupBoxDate.Controls.Add(this.dateTimePickerDateCompareValue);
			this.panelGroupBoxDate.Controls.Add(this.radioButtonFilterByDateBefore);
			this.panelGroupBoxDate.Controls.Add(this.radioButtonFilterByAfter);
			this.panelGroupBoxDate.Location = new System.Drawing.Point(9, 25);
			this.panelGroupBoxDate.Name = "panelGroupBoxDate";
			this.panelGroupBoxDate.SelectedEnumName = "LessThan";
			this.panelGroupBoxDate.Size = new System.Drawing.Size(345, 56);
			this.panelGroupBoxDate.TabIndex = 510;
			// 
			// dateTimePickerDateCompareValue
			// 
			this.dateTimePickerDateCompareValue.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dateTimePickerDateCompareValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerDateCompareValue.Location = new System.Drawing.Point(90, 18);
			this.dateTimePickerDateCompareValue.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
			this.dateTimePickerDateCompareValue.MinDate = new System.DateTime(1981, 1, 1, 0, 0, 0, 0);
			this.dateTimePickerDateCompareValue.Name = "dateTimePickerDateCompareValue";
			this.dateTimePickerDateCompareValue.Size = new System.Drawing.Size(166, 20);
			this.dateTimePickerDateCompareValue.TabIndex = 513;
			this.dateTimePickerDateCompareValue.ValueChanged += new System.EventHandler(this.dateTimePickerDateCompareValue_ValueChanged);
			// 
			// radioButtonFilterByDateBefore
			// 
			this.radioButtonFilterByDateBefore.AutoSize = true;
			this.radioButtonFilterByDateBefore.Checked = true;
			this.radioButtonFilterByDateBefore.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonFilterByDateBefore.Location = new System.Drawing.Point(8, 9);
			this.radioButtonFilterByDateBefore.Name = "radioButtonFilterByDateBefore";
			this.radioButtonFilterByDateBefore.Size = new System.Drawing.Size(56, 17);
			this.radioButtonFilterByDateBefore.TabIndex = 511;
			this.radioButtonFilterByDateBefore.TabStop = true;
			this.radioButtonFilterByDateBefore.Tag = "LessThan";
			this.radioButtonFilterByDateBefore.Text = "Before";
			this.radioButtonFilterByDateBefore.UseVisualStyleBackColor = true;
			this.radioButtonFilterByDateBefore.CheckedChanged += new System.EventHandler(this.radioButtonFilterByDateBefore_CheckedChanged);
			// 
			// radioButtonFilterByAfter
			// 
			this.radioButtonFilterByAfter.AutoSize = true;
			this.radioButtonFilterByAfter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonFilterByAfter.Location = new System.Drawing.Point(8, 30);
			this.radioButtonFilterByAfter.Name = "radioButtonFilterByAfter";
			this.radioButtonFilterByAfter.Size = new System.Drawing.Size(47, 17);
			this.radioButtonFilterByAfter.TabIndex = 512;
			this.radioButtonFilterByAfter.Tag = "GreatEqualThan";
			this.radioButtonFilterByAfter.Text = "After";
			this.radioButtonFilterByAfter.UseVisualStyleBackColor = true;
			this.radioButtonFilterByAfter.CheckedChanged += new System.EventHandler(this.radioButtonFilterByAfter_CheckedChanged);
			// 
			// checkedGroupBoxSize
			// 
			this.checkedGroupBoxSize.AutoChildControlsEnabling = true;
			this.checkedGroupBoxSize.Checked = false;
			this.checkedGroupBoxSize.Controls.Add(this.panelGroupBoxSize);
			this.checkedGroupBoxSize.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkedGroupBoxSize.GroupBoxColor = System.Drawing.SystemColors.GrayText;
			this.checkedGroupBoxSize.Location = new System.Drawing.Point(8, 327);
			this.checkedGroupBoxSize.Name = "checkedGroupBoxSize";
			this.checkedGroupBoxSize.Size = new System.Drawing.Size(375, 90);
			this.checkedGroupBoxSize.TabIndex = 400;
			this.checkedGroupBoxSize.Text = "Enable Filter by Size";
			this.checkedGroupBoxSize.CheckedChanged += new System.EventHandler(this.checkedGroupBoxSize_CheckedChanged);
			// 
			// panelGroupBoxSize
			// 
			this.panelGroupBoxSize.Controls.Add(this.textBoxSizeCompareValue);
			this.panelGroupBoxSize.Controls.Add(this.label2);
			this.panelGroupBoxSize.Controls.Add(this.radioButtonGreatEqualThan);
			this.panelGroupBoxSize.Controls.Add(this.radioButtonLessThan);
			this.panelGroupBoxSize.Location = new System.Drawing.Point(13, 25);
			this.panelGroupBoxSize.Name = "panelGroupBoxSize";
			this.panelGroupBoxSize.SelectedEnumName = "LessThan";
			this.panelGroupBoxSize.Size = new System.Drawing.Size(344, 56);
			this.panelGroupBoxSize.TabIndex = 410;
			// 
			// textBoxSizeCompareValue
			// 
			this.textBoxSizeCompareValue.Location = new System.Drawing.Point(169, 18);
			this.textBoxSizeCompareValue.Name = "textBoxSizeCompareValue";
			this.textBoxSizeCompareValue.Size = new System.Drawing.Size(61, 20);
			this.textBoxSizeCompareValue.TabIndex = 413;
			this.textBoxSizeCompareValue.TextChanged += new System.EventHandler(this.textBoxSizeCompareValue_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(244, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 414;
			this.label2.Text = "MBytes";
			// 
			// radioButtonGreatEqualThan
			// 
			this.radioButtonGreatEqualThan.AutoSize = true;
			this.radioButtonGreatEqualThan.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonGreatEqualThan.Location = new System.Drawing.Point(8, 30);
			this.radioButtonGreatEqualThan.Name = "radioButtonGreatEqualThan";
			this.radioButtonGreatEqualThan.Size = new System.Drawing.Size(125, 17);
			this.radioButtonGreatEqualThan.TabIndex = 412;
			this.radioButtonGreatEqualThan.Tag = "GreatEqualThan";
			this.radioButtonGreatEqualThan.Text = "Great and equal than";
			this.radioButtonGreatEqualThan.UseVisualStyleBackColor = true;
			this.radioButtonGreatEqualThan.CheckedChanged += new System.EventHandler(this.radioButtonGreatEqualThan_CheckedChanged);
			// 
			// radioButtonLessThan
			// 
			this.radioButtonLessThan.AutoSize = true;
			this.radioButtonLessThan.Checked = true;
			this.radioButtonLessThan.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonLessThan.Location = new System.Drawing.Point(8, 7);
			this.radioButtonLessThan.Name = "radioButtonLessThan";
			this.radioButtonLessThan.Size = new System.Drawing.Size(71, 17);
			this.radioButtonLessThan.TabIndex = 411;
			this.radioButtonLessThan.TabStop = true;
			this.radioButtonLessThan.Tag = "LessThan";
			this.radioButtonLessThan.Text = "Less than";
			this.radioButtonLessThan.UseVisualStyleBackColor = true;
			this.radioButtonLessThan.CheckedChanged += new System.EventHandler(this.radioButtonLessThan_CheckedChanged);
			// 
			// checkedGroupBoxName
			// 
			this.checkedGroupBoxName.AutoChildControlsEnabling = true;
			this.checkedGroupBoxName.Checked = false;
			this.checkedGroupBoxName.Controls.Add(this.radioGroupBoxNameMatchAlgorithm);
			this.checkedGroupBoxName.Controls.Add(this.label3);
			this.checkedGroupBoxName.Controls.Add(this.checkBoxNameCaseSensitive);
			this.checkedGroupBoxName.Controls.Add(this.textBoxNamePattern);
			this.checkedGroupBoxName.Controls.Add(this.checkBoxFullPathnameMatch);
			this.checkedGroupBoxName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkedGroupBoxName.GroupBoxColor = System.Drawing.SystemColors.GrayText;
			this.checkedGroupBoxName.Location = new System.Drawing.Point(8, 223);
			this.checkedGroupBoxName.Name = "checkedGroupBoxName";
			this.checkedGroupBoxName.Size = new System.Drawing.Size(768, 92);
			this.checkedGroupBoxName.TabIndex = 300;
			this.checkedGroupBoxName.Text = "Enable Filter by Name";
			this.checkedGroupBoxName.CheckedChanged += new System.EventHandler(this.checkedGroupBoxName_CheckedChanged);
			// 
			// radioGroupBoxNameMatchAlgorithm
			// 
			this.radioGroupBoxNameMatchAlgorithm.Controls.Add(this.radioButtonWildcards);
			this.radioGroupBoxNameMatchAlgorithm.Controls.Add(this.radioBtnRegEx);
			this.radioGroupBoxNameMatchAlgorithm.Location = new System.Drawing.Point(506, 14);
			this.radioGroupBoxNameMatchAlgorithm.Name = "radioGroupBoxNameMatchAlgorithm";
			this.radioGroupBoxNameMatchAlgorithm.SelectedEnumName = "Wildcards";
			this.radioGroupBoxNameMatchAlgorithm.Size = new System.Drawing.Size(254, 71);
			this.radioGroupBoxNameMatchAlgorithm.TabIndex = 330;
			this.radioGroupBoxNameMatchAlgorithm.TabStop = false;
			this.radioGroupBoxNameMatchAlgorithm.Text = "Algorithm";
			// 
			// radioButtonWildcards
			// 
			this.radioButtonWildcards.AutoSize = true;
			this.radioButtonWildcards.Checked = true;
			this.radioButtonWildcards.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonWildcards.Location = new System.Drawing.Point(11, 22);
			this.radioButtonWildcards.Name = "radioButtonWildcards";
			this.radioButtonWildcards.Size = new System.Drawing.Size(72, 17);
			this.radioButtonWildcards.TabIndex = 331;
			this.radioButtonWildcards.TabStop = true;
			this.radioButtonWildcards.Tag = "Wildcards";
			this.radioButtonWildcards.Text = "Wildcards";
			this.radioButtonWildcards.UseVisualStyleBackColor = true;
			// 
			// radioBtnRegEx
			// 
			this.radioBtnRegEx.AutoSize = true;
			this.radioBtnRegEx.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioBtnRegEx.Location = new System.Drawing.Point(11, 45);
			this.radioBtnRegEx.Name = "radioBtnRegEx";
			this.radioBtnRegEx.Size = new System.Drawing.Size(116, 17);
			this.radioBtnRegEx.TabIndex = 332;
			this.radioBtnRegEx.Tag = "RegularExpression";
			this.radioBtnRegEx.Text = "Regular Expression";
			this.radioBtnRegEx.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(14, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(186, 13);
			this.label3.TabIndex = 310;
			this.label3.Text = "Match Pattern  (ex: *.txt,  *\\tools\\*.zip)";
			// 
			// checkBoxNameCaseSensitive
			// 
			this.checkBoxNameCaseSensitive.AutoSize = true;
			this.checkBoxNameCaseSensitive.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxNameCaseSensitive.Location = new System.Drawing.Point(315, 19);
			this.checkBoxNameCaseSensitive.Name = "checkBoxNameCaseSensitive";
			this.checkBoxNameCaseSensitive.Size = new System.Drawing.Size(94, 17);
			this.checkBoxNameCaseSensitive.TabIndex = 312;
			this.checkBoxNameCaseSensitive.Text = "Case sensitive";
			this.checkBoxNameCaseSensitive.UseVisualStyleBackColor = true;
			// 
			// textBoxNamePattern
			// 
			this.textBoxNamePattern.Location = new System.Drawing.Point(13, 43);
			this.textBoxNamePattern.Name = "textBoxNamePattern";
			this.textBoxNamePattern.Size = new System.Drawing.Size(252, 20);
			this.textBoxNamePattern.TabIndex = 311;
			this.textBoxNamePattern.TextChanged += new System.EventHandler(this.textBoxNamePattern_TextChanged);
			// 
			// checkBoxFullPathnameMatch
			// 
			this.checkBoxFullPathnameMatch.AutoSize = true;
			this.checkBoxFullPathnameMatch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxFullPathnameMatch.Location = new System.Drawing.Point(315, 42);
			this.checkBoxFullPathnameMatch.Name = "checkBoxFullPathnameMatch";
			this.checkBoxFullPathnameMatch.Size = new System.Drawing.Size(138, 17);
			this.checkBoxFullPathnameMatch.TabIndex = 313;
			this.checkBoxFullPathnameMatch.Text = "Full pathname matching";
			this.checkBoxFullPathnameMatch.UseVisualStyleBackColor = true;
			// 
			// FileFilterModifyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 564);
			this.Controls.Add(this.radioGroupBoxFilterMethod);
			this.Controls.Add(this.checkedGroupBoxAttribute);
			this.Controls.Add(this.checkedGroupBoxDate);
			this.Controls.Add(this.checkedGroupBoxSize);
			this.Controls.Add(this.checkedGroupBoxName);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileFilterModifyForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Filter";
			this.Load += new System.EventHandler(this.Page_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileFilterModifyForm_FormClosing);
			this.Controls.SetChildIndex(this.panelBottom, 0);
			this.Controls.SetChildIndex(this.checkedGroupBoxName, 0);
			this.Controls.SetChildIndex(this.checkedGroupBoxSize, 0);
			this.Controls.SetChildIndex(this.checkedGroupBoxDate, 0);
			this.Controls.SetChildIndex(this.checkedGroupBoxAttribute, 0);
			this.Controls.SetChildIndex(this.radioGroupBoxFilterMethod, 0);
			this.panelBottom.ResumeLayout(false);
			this.panelCancelButton.ResumeLayout(false);
			this.panelOkButton.ResumeLayout(false);
			this.radioGroupBoxFilterMethod.ResumeLayout(false);
			this.radioGroupBoxFilterMethod.PerformLayout();
			this.checkedGroupBoxAttribute.ResumeLayout(false);
			this.checkedGroupBoxAttribute.PerformLayout();
			this.checkedGroupBoxDate.ResumeLayout(false);
			this.checkedGroupBoxDate.PerformLayout();
			this.panelGroupBoxDate.ResumeLayout(false);
			this.panelGroupBoxDate.PerformLayout();
			this.checkedGroupBoxSize.ResumeLayout(false);
			this.checkedGroupBoxSize.PerformLayout();
			this.panelGroupBoxSize.ResumeLayout(false);
			this.panelGroupBoxSize.PerformLayout();
			this.checkedGroupBoxName.ResumeLayout(false);
			this.checkedGroupBoxName.PerformLayout();
			this.radioGroupBoxNameMatchAlgorithm.ResumeLayout(false);
			this.radioGroupBoxNameMatchAlgorithm.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}

}
