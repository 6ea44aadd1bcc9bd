/*
 * Builds a Windows Forms dialog, derived from NorreLix.BaseForm, that lays out controls for
 * defining a file filter. The controls cover include or exclude, a name pattern (wildcards or
 * regular expression, optionally case sensitive), owner and group, a size bound, a modified-date
 * bound, file attribute checkboxes, and a filter name. The defaults are Include, Wildcards,
 * "Greater than and equal" and "Before". The class itself only creates and positions the controls
 * and does not read their values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Miritix.Backup.App
{
	public class FilterNewModifyFileTemplateForm : NorreLix.BaseForm
	{
		private IContainer components;

		private GroupBox groupBox8;

		private Label labelGroup;

		private Label labelOwner;

		private TextBox textBoxGroup;

		private CheckBox checkBoxFilterByOwner;

		private CheckBox checkBoxFilterByOwnerCase;

		private TextBox textBoxOwner;

		private GroupBox groupBox7;

		private NumericUpDown numericUpDownLess;

		private NumericUpDown numericUpDownGreaterEqual;

		private CheckBox checkBoxFilterBySize;

		/// <summary>
		/// Radio buttons are mutually exclusive only within the same parent, so this panel keeps
		/// the size pair separate from the date pair in panelFilterByDate.
		/// </summary>
		private Panel panel3;

		private RadioButton radioButtonGreaterEqual;

		private RadioButton radioButtonLess;

		private GroupBox groupBoxFilterByDate;

		private DateTimePicker dateTimePickerFilterByDateAfter;

		private Panel panelFilterByDate;

		private RadioButton radioButtonFilterByDateBefore;

		private RadioButton radioButtonFilterByAfter;

		private DateTimePicker dateTimePickerFilterByDateBefore;

		private CheckBox checkBoxFilterByDate;

		private GroupBox groupBoxFilterByAttribute;

		private CheckBox checkBoxFilterAttribute;

		private CheckBox checkBoxFilterByAttributeSystem;

		private CheckBox checkBoxFilterByAttributeArchived;

		private CheckBox checkBoxFilterByAttributeHidden;

		private GroupBox groupBoxFilterByName;

		private CheckBox checkBoxFilterByName;

		private GroupBox groupBoxAlgorithm;

		private RadioButton radioBtnWildcards;

		private RadioButton radioBtnRegExp;

		private CheckBox checkBoxFilterByNameCase;

		private TextBox textBoxFilterByName;

		private GroupBox groupBoxFilterType;

		private RadioButton radioBtnExcludeFilter;

		private RadioButton radioBtnIncludeFilter;

		private GroupBox groupBoxDescription;

		private Label labelDescription;

		private CheckBox checkBoxFilterByAttributeTemporary;

		private CheckBox checkBoxFilterByAttributeCompressed;

		private CheckBox checkBoxFilterByAttributeNotIndexed;

		private CheckBox checkBoxFilterByAttributeOffline;

		private CheckBox checkBoxFilterByAttributeReadOnly;

		private Label labelFilterName;

		private CheckBox checkBoxCustomizedFilterName;

		private CheckBox checkBoxFilterByAttributeSparseFile;

		private CheckBox checkBoxFilterByAttributeEncrypted;

		private CheckBox checkBoxFilterByAttributeReparse;

		/// <summary>
		/// The text box is read-only and starts with fixed sample text.
		/// </summary>
		private TextBox textBoxFilterName;

		/// <summary>
		/// Disposes the components container when it exists and disposing is true, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on every container before the controls are built and resumed
		/// afterwards, so positions are computed once. Each SetChildIndex(x, 0) call moves its
		/// control to the front, which leaves the inherited panelBottom at the back.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Miritix.Backup.App.FilterNewModifyFileTemplateForm));
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.labelGroup = new System.Windows.Forms.Label();
			this.labelOwner = new System.Windows.Forms.Label();
			this.textBoxGroup = new System.Windows.Forms.TextBox();
			this.checkBoxFilterByOwner = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByOwnerCase = new System.Windows.Forms.CheckBox();
			this.textBoxOwner = new System.Windows.Forms.TextBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.numericUpDownLess = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGreaterEqual = new System.Windows.Forms.NumericUpDown();
			this.checkBoxFilterBySize = new System.Windows.Forms.CheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioButtonGreaterEqual = new System.Windows.Forms.RadioButton();
			this.radioButtonLess = new System.Windows.Forms.RadioButton();
			this.groupBoxFilterByDate = new System.Windows.Forms.GroupBox();
			this.dateTimePickerFilterByDateAfter = new System.Windows.Forms.DateTimePicker();
			this.panelFilterByDate = new System.Windows.Forms.Panel();
			this.radioButtonFilterByDateBefore = new System.Windows.Forms.RadioButton();
			this.radioButtonFilterByAfter = new System.Windows.Forms.RadioButton();
			this.dateTimePickerFilterByDateBefore = new System.Windows.Forms.DateTimePicker();
			this.checkBoxFilterByDate = new System.Windows.Forms.CheckBox();
			this.groupBoxFilterByAttribute = new System.Windows.Forms.GroupBox();
			this.checkBoxFilterByAttributeReparse = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeSparseFile = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeEncrypted = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeReadOnly = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeNotIndexed = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeOffline = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeTemporary = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeCompressed = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterAttribute = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeSystem = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeArchived = new System.Windows.Forms.CheckBox();
			this.checkBoxFilterByAttributeHidden = new System.Windows.Forms.CheckBox();
			this.groupBoxFilterByName = new System.Windows.Forms.GroupBox();
			this.checkBoxFilterByName = new System.Windows.Forms.CheckBox();
			this.groupBoxAlgorithm = new System.Windows.Forms.GroupBox();
			this.radioBtnWildcards = new System.Windows.Forms.RadioButton();
			this.radioBtnRegExp = new System.Windows.Forms.RadioButton();
			this.checkBoxFilterByNameCase = new System.Windows.Forms.CheckBox();
			this.textBoxFilterByName = new System.Windows.Forms.TextBox();
			this.groupBoxFilterType = new System.Windows.Forms.GroupBox();
			this.radioBtnExcludeFilter = new System.Windows.Forms.RadioButton();
			this.radioBtnIncludeFilter = new System.Windows.Forms.RadioButton();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelFilterName = new System.Windows.Forms.Label();
			this.checkBoxCustomizedFilterName = new System.Windows.Forms.CheckBox();
			this.textBoxFilterName = new System.Windows.Forms.TextBox();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLess)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreaterEqual)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBoxFilterByDate.SuspendLayout();
			this.panelFilterByDate.SuspendLayout();
			this.groupBoxFilterByAttribute.SuspendLayout();
			this.groupBoxFilterByName.SuspendLayout();
			this.groupBoxAlgorithm.SuspendLayout();
			this.groupBoxFilterType.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			base.SuspendLayout();
			this.panelBottom.Location = new System.Drawing.Point(8, 485);
			this.panelBottom.Size = new System.Drawing.Size(537, 48);
			this.groupBox8.Controls.Add(this.labelGroup);
			this.groupBox8.Controls.Add(this.labelOwner);
			this.groupBox8.Controls.Add(this.textBoxGroup);
			this.groupBox8.Controls.Add(this.checkBoxFilterByOwner);
			this.groupBox8.Controls.Add(this.checkBoxFilterByOwnerCase);
			this.groupBox8.Controls.Add(this.textBoxOwner);
			this.groupBox8.Location = new System.Drawing.Point(282, 121);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(260, 114);
			this.groupBox8.TabIndex = 327;
			this.groupBox8.TabStop = false;
			this.labelGroup.AutoSize = true;
			this.labelGroup.Location = new System.Drawing.Point(46, 51);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new System.Drawing.Size(35, 12);
			this.labelGroup.TabIndex = 309;
			this.labelGroup.Text = "Group";
			this.labelOwner.AutoSize = true;
			this.labelOwner.Location = new System.Drawing.Point(46, 25);
			this.labelOwner.Name = "labelOwner";
			this.labelOwner.Size = new System.Drawing.Size(36, 12);
			this.labelOwner.TabIndex = 308;
			this.labelOwner.Text = "Owner";
			this.textBoxGroup.Location = new System.Drawing.Point(95, 50);
			this.textBoxGroup.Name = "textBoxGroup";
			this.textBoxGroup.Size = new System.Drawing.Size(135, 22);
			this.textBoxGroup.TabIndex = 307;
			this.checkBoxFilterByOwner.AutoSize = true;
			this.checkBoxFilterByOwner.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkBoxFilterByOwner.Location = new System.Drawing.Point(0, 0);
			this.checkBoxFilterByOwner.Name = "checkBoxFilterByOwner";
			this.checkBoxFilterByOwner.Size = new System.Drawing.Size(95, 16);
			this.checkBoxFilterByOwner.TabIndex = 306;
			this.checkBoxFilterByOwner.Text = "Filter by owner";
			this.checkBoxFilterByOwner.UseVisualStyleBackColor = true;
			this.checkBoxFilterByOwnerCase.AutoSize = true;
			this.checkBoxFilterByOwnerCase.Location = new System.Drawing.Point(95, 76);
			this.checkBoxFilterByOwnerCase.Name = "checkBoxFilterByOwnerCase";
			this.checkBoxFilterByOwnerCase.Size = new System.Drawing.Size(88, 16);
			this.checkBoxFilterByOwnerCase.TabIndex = 17;
			this.checkBoxFilterByOwnerCase.Text = "Case sensitive";
			this.checkBoxFilterByOwnerCase.UseVisualStyleBackColor = true;
			this.textBoxOwner.Location = new System.Drawing.Point(95, 25);
			this.textBoxOwner.Name = "textBoxOwner";
			this.textBoxOwner.Size = new System.Drawing.Size(135, 22);
			this.textBoxOwner.TabIndex = 10;
			this.groupBox7.Controls.Add(this.numericUpDownLess);
			this.groupBox7.Controls.Add(this.numericUpDownGreaterEqual);
			this.groupBox7.Controls.Add(this.checkBoxFilterBySize);
			this.groupBox7.Controls.Add(this.panel3);
			this.groupBox7.Location = new System.Drawing.Point(11, 251);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(253, 90);
			this.groupBox7.TabIndex = 326;
			this.groupBox7.TabStop = false;
			this.numericUpDownLess.Location = new System.Drawing.Point(163, 46);
			this.numericUpDownLess.Name = "numericUpDownLess";
			this.numericUpDownLess.Size = new System.Drawing.Size(68, 22);
			this.numericUpDownLess.TabIndex = 320;
			this.numericUpDownGreaterEqual.Location = new System.Drawing.Point(163, 21);
			this.numericUpDownGreaterEqual.Name = "numericUpDownGreaterEqual";
			this.numericUpDownGreaterEqual.Size = new System.Drawing.Size(68, 22);
			this.numericUpDownGreaterEqual.TabIndex = 319;
			this.checkBoxFilterBySize.AutoSize = true;
			this.checkBoxFilterBySize.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkBoxFilterBySize.Location = new System.Drawing.Point(0, 0);
			this.checkBoxFilterBySize.Name = "checkBoxFilterBySize";
			this.checkBoxFilterBySize.Size = new System.Drawing.Size(88, 16);
			this.checkBoxFilterBySize.TabIndex = 317;
			this.checkBoxFilterBySize.Text = "Fileter by size";
			this.checkBoxFilterBySize.UseVisualStyleBackColor = true;
			this.panel3.Controls.Add(this.radioButtonGreaterEqual);
			this.panel3.Controls.Add(this.radioButtonLess);
			this.panel3.Location = new System.Drawing.Point(21, 19);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(136, 46);
			this.panel3.TabIndex = 318;
			this.radioButtonGreaterEqual.AutoSize = true;
			this.radioButtonGreaterEqual.Checked = true;
			this.radioButtonGreaterEqual.Location = new System.Drawing.Point(7, 6);
			this.radioButtonGreaterEqual.Name = "radioButtonGreaterEqual";
			this.radioButtonGreaterEqual.Size = new System.Drawing.Size(128, 16);
			this.radioButtonGreaterEqual.TabIndex = 283;
			this.radioButtonGreaterEqual.TabStop = true;
			this.radioButtonGreaterEqual.Text = "Greater than and equal";
			this.radioButtonGreaterEqual.UseVisualStyleBackColor = true;
			this.radioButtonLess.AutoSize = true;
			this.radioButtonLess.Location = new System.Drawing.Point(7, 24);
			this.radioButtonLess.Name = "radioButtonLess";
			this.radioButtonLess.Size = new System.Drawing.Size(62, 16);
			this.radioButtonLess.TabIndex = 285;
			this.radioButtonLess.Text = "less than";
			this.radioButtonLess.UseVisualStyleBackColor = true;
			this.groupBoxFilterByDate.Controls.Add(this.dateTimePickerFilterByDateAfter);
			this.groupBoxFilterByDate.Controls.Add(this.panelFilterByDate);
			this.groupBoxFilterByDate.Controls.Add(this.dateTimePickerFilterByDateBefore);
			this.groupBoxFilterByDate.Controls.Add(this.checkBoxFilterByDate);
			this.groupBoxFilterByDate.Location = new System.Drawing.Point(282, 251);
			this.groupBoxFilterByDate.Name = "groupBoxFilterByDate";
			this.groupBoxFilterByDate.Size = new System.Drawing.Size(260, 90);
			this.groupBoxFilterByDate.TabIndex = 325;
			this.groupBoxFilterByDate.TabStop = false;
			this.dateTimePickerFilterByDateAfter.Location = new System.Drawing.Point(85, 47);
			this.dateTimePickerFilterByDateAfter.Name = "dateTimePickerFilterByDateAfter";
			this.dateTimePickerFilterByDateAfter.Size = new System.Drawing.Size(135, 22);
			this.dateTimePickerFilterByDateAfter.TabIndex = 321;
			this.panelFilterByDate.Controls.Add(this.radioButtonFilterByDateBefore);
			this.panelFilterByDate.Controls.Add(this.radioButtonFilterByAfter);
			this.panelFilterByDate.Location = new System.Drawing.Point(15, 22);
			this.panelFilterByDate.Name = "panelFilterByDate";
			this.panelFilterByDate.Size = new System.Drawing.Size(66, 46);
			this.panelFilterByDate.TabIndex = 320;
			this.radioButtonFilterByDateBefore.AutoSize = true;
			this.radioButtonFilterByDateBefore.Checked = true;
			this.radioButtonFilterByDateBefore.Location = new System.Drawing.Point(9, 3);
			this.radioButtonFilterByDateBefore.Name = "radioButtonFilterByDateBefore";
			this.radioButtonFilterByDateBefore.Size = new System.Drawing.Size(55, 16);
			this.radioButtonFilterByDateBefore.TabIndex = 287;
			this.radioButtonFilterByDateBefore.TabStop = true;
			this.radioButtonFilterByDateBefore.Text = "Before";
			this.radioButtonFilterByDateBefore.UseVisualStyleBackColor = true;
			this.radioButtonFilterByAfter.AutoSize = true;
			this.radioButtonFilterByAfter.Location = new System.Drawing.Point(10, 25);
			this.radioButtonFilterByAfter.Name = "radioButtonFilterByAfter";
			this.radioButtonFilterByAfter.Size = new System.Drawing.Size(47, 16);
			this.radioButtonFilterByAfter.TabIndex = 288;
			this.radioButtonFilterByAfter.Text = "After";
			this.radioButtonFilterByAfter.UseVisualStyleBackColor = true;
			this.dateTimePickerFilterByDateBefore.Location = new System.Drawing.Point(85, 22);
			this.dateTimePickerFilterByDateBefore.Name = "dateTimePickerFilterByDateBefore";
			this.dateTimePickerFilterByDateBefore.Size = new System.Drawing.Size(135, 22);
			this.dateTimePickerFilterByDateBefore.TabIndex = 319;
			this.checkBoxFilterByDate.AutoSize = true;
			this.checkBoxFilterByDate.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkBoxFilterByDate.Location = new System.Drawing.Point(0, 0);
			this.checkBoxFilterByDate.Name = "checkBoxFilterByDate";
			this.checkBoxFilterByDate.Size = new System.Drawing.Size(135, 16);
			this.checkBoxFilterByDate.TabIndex = 318;
			this.checkBoxFilterByDate.Text = "Fileter by modified date";
			this.checkBoxFilterByDate.UseVisualStyleBackColor = true;
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeReparse);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeSparseFile);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeEncrypted);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeReadOnly);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeNotIndexed);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeOffline);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeTemporary);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeCompressed);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterAttribute);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeSystem);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeArchived);
			this.groupBoxFilterByAttribute.Controls.Add(this.checkBoxFilterByAttributeHidden);
			this.groupBoxFilterByAttribute.Location = new System.Drawing.Point(8, 347);
			this.groupBoxFilterByAttribute.Name = "groupBoxFilterByAttribute";
			this.groupBoxFilterByAttribute.Size = new System.Drawing.Size(531, 88);
			this.groupBoxFilterByAttribute.TabIndex = 324;
			this.groupBoxFilterByAttribute.TabStop = false;
			this.groupBoxFilterByAttribute.Text = "File attributes";
			this.checkBoxFilterByAttributeReparse.AutoSize = true;
			this.checkBoxFilterByAttributeReparse.Location = new System.Drawing.Point(264, 57);
			this.checkBoxFilterByAttributeReparse.Name = "checkBoxFilterByAttributeReparse";
			this.checkBoxFilterByAttributeReparse.Size = new System.Drawing.Size(126, 16);
			this.checkBoxFilterByAttributeReparse.TabIndex = 315;
			this.checkBoxFilterByAttributeReparse.Text = "Reparse Point (NTFS)";
			this.checkBoxFilterByAttributeReparse.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeSparseFile.AutoSize = true;
			this.checkBoxFilterByAttributeSparseFile.Location = new System.Drawing.Point(143, 57);
			this.checkBoxFilterByAttributeSparseFile.Name = "checkBoxFilterByAttributeSparseFile";
			this.checkBoxFilterByAttributeSparseFile.Size = new System.Drawing.Size(112, 16);
			this.checkBoxFilterByAttributeSparseFile.TabIndex = 314;
			this.checkBoxFilterByAttributeSparseFile.Text = "Sparse File (NTFS)";
			this.checkBoxFilterByAttributeSparseFile.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeEncrypted.AutoSize = true;
			this.checkBoxFilterByAttributeEncrypted.Location = new System.Drawing.Point(24, 57);
			this.checkBoxFilterByAttributeEncrypted.Name = "checkBoxFilterByAttributeEncrypted";
			this.checkBoxFilterByAttributeEncrypted.Size = new System.Drawing.Size(104, 16);
			this.checkBoxFilterByAttributeEncrypted.TabIndex = 313;
			this.checkBoxFilterByAttributeEncrypted.Text = "Encrpted (NTFS)";
			this.checkBoxFilterByAttributeEncrypted.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeReadOnly.AutoSize = true;
			this.checkBoxFilterByAttributeReadOnly.Location = new System.Drawing.Point(390, 21);
			this.checkBoxFilterByAttributeReadOnly.Name = "checkBoxFilterByAttributeReadOnly";
			this.checkBoxFilterByAttributeReadOnly.Size = new System.Drawing.Size(137, 16);
			this.checkBoxFilterByAttributeReadOnly.TabIndex = 312;
			this.checkBoxFilterByAttributeReadOnly.Text = "Read-Only (FAT/NTFS)";
			this.checkBoxFilterByAttributeReadOnly.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeNotIndexed.AutoSize = true;
			this.checkBoxFilterByAttributeNotIndexed.Location = new System.Drawing.Point(144, 38);
			this.checkBoxFilterByAttributeNotIndexed.Name = "checkBoxFilterByAttributeNotIndexed";
			this.checkBoxFilterByAttributeNotIndexed.Size = new System.Drawing.Size(117, 16);
			this.checkBoxFilterByAttributeNotIndexed.TabIndex = 310;
			this.checkBoxFilterByAttributeNotIndexed.Text = "Not Indexed(NTFS)";
			this.checkBoxFilterByAttributeNotIndexed.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeOffline.AutoSize = true;
			this.checkBoxFilterByAttributeOffline.Location = new System.Drawing.Point(264, 38);
			this.checkBoxFilterByAttributeOffline.Name = "checkBoxFilterByAttributeOffline";
			this.checkBoxFilterByAttributeOffline.Size = new System.Drawing.Size(95, 16);
			this.checkBoxFilterByAttributeOffline.TabIndex = 309;
			this.checkBoxFilterByAttributeOffline.Text = "Offline (NTFS)";
			this.checkBoxFilterByAttributeOffline.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeTemporary.AutoSize = true;
			this.checkBoxFilterByAttributeTemporary.Location = new System.Drawing.Point(24, 38);
			this.checkBoxFilterByAttributeTemporary.Name = "checkBoxFilterByAttributeTemporary";
			this.checkBoxFilterByAttributeTemporary.Size = new System.Drawing.Size(114, 16);
			this.checkBoxFilterByAttributeTemporary.TabIndex = 308;
			this.checkBoxFilterByAttributeTemporary.Text = "Temporary (NTFS)";
			this.checkBoxFilterByAttributeTemporary.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeCompressed.AutoSize = true;
			this.checkBoxFilterByAttributeCompressed.Location = new System.Drawing.Point(390, 38);
			this.checkBoxFilterByAttributeCompressed.Name = "checkBoxFilterByAttributeCompressed";
			this.checkBoxFilterByAttributeCompressed.Size = new System.Drawing.Size(119, 16);
			this.checkBoxFilterByAttributeCompressed.TabIndex = 307;
			this.checkBoxFilterByAttributeCompressed.Text = "Compressed (NTFS)";
			this.checkBoxFilterByAttributeCompressed.UseVisualStyleBackColor = true;
			this.checkBoxFilterAttribute.AutoSize = true;
			this.checkBoxFilterAttribute.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkBoxFilterAttribute.Location = new System.Drawing.Point(6, 0);
			this.checkBoxFilterAttribute.Name = "checkBoxFilterAttribute";
			this.checkBoxFilterAttribute.Size = new System.Drawing.Size(113, 16);
			this.checkBoxFilterAttribute.TabIndex = 306;
			this.checkBoxFilterAttribute.Text = "Fileter by attributes";
			this.checkBoxFilterAttribute.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeSystem.AutoSize = true;
			this.checkBoxFilterByAttributeSystem.Location = new System.Drawing.Point(24, 21);
			this.checkBoxFilterByAttributeSystem.Name = "checkBoxFilterByAttributeSystem";
			this.checkBoxFilterByAttributeSystem.Size = new System.Drawing.Size(119, 16);
			this.checkBoxFilterByAttributeSystem.TabIndex = 282;
			this.checkBoxFilterByAttributeSystem.Text = "System (FAT/NTFS)";
			this.checkBoxFilterByAttributeSystem.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeArchived.AutoSize = true;
			this.checkBoxFilterByAttributeArchived.Location = new System.Drawing.Point(264, 21);
			this.checkBoxFilterByAttributeArchived.Name = "checkBoxFilterByAttributeArchived";
			this.checkBoxFilterByAttributeArchived.Size = new System.Drawing.Size(129, 16);
			this.checkBoxFilterByAttributeArchived.TabIndex = 280;
			this.checkBoxFilterByAttributeArchived.Text = "Archived (FAT/NTFS)";
			this.checkBoxFilterByAttributeArchived.UseVisualStyleBackColor = true;
			this.checkBoxFilterByAttributeHidden.AutoSize = true;
			this.checkBoxFilterByAttributeHidden.Location = new System.Drawing.Point(144, 21);
			this.checkBoxFilterByAttributeHidden.Name = "checkBoxFilterByAttributeHidden";
			this.checkBoxFilterByAttributeHidden.Size = new System.Drawing.Size(120, 16);
			this.checkBoxFilterByAttributeHidden.TabIndex = 281;
			this.checkBoxFilterByAttributeHidden.Text = "Hidden (FAT/NTFS)";
			this.checkBoxFilterByAttributeHidden.UseVisualStyleBackColor = true;
			this.groupBoxFilterByName.Controls.Add(this.checkBoxFilterByName);
			this.groupBoxFilterByName.Controls.Add(this.groupBoxAlgorithm);
			this.groupBoxFilterByName.Controls.Add(this.checkBoxFilterByNameCase);
			this.groupBoxFilterByName.Controls.Add(this.textBoxFilterByName);
			this.groupBoxFilterByName.Location = new System.Drawing.Point(11, 121);
			this.groupBoxFilterByName.Name = "groupBoxFilterByName";
			this.groupBoxFilterByName.Size = new System.Drawing.Size(253, 114);
			this.groupBoxFilterByName.TabIndex = 323;
			this.groupBoxFilterByName.TabStop = false;
			this.checkBoxFilterByName.AutoSize = true;
			this.checkBoxFilterByName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.checkBoxFilterByName.Location = new System.Drawing.Point(0, 0);
			this.checkBoxFilterByName.Name = "checkBoxFilterByName";
			this.checkBoxFilterByName.Size = new System.Drawing.Size(91, 16);
			this.checkBoxFilterByName.TabIndex = 306;
			this.checkBoxFilterByName.Text = "Filter by name";
			this.checkBoxFilterByName.UseVisualStyleBackColor = true;
			this.groupBoxAlgorithm.Controls.Add(this.radioBtnWildcards);
			this.groupBoxAlgorithm.Controls.Add(this.radioBtnRegExp);
			this.groupBoxAlgorithm.Location = new System.Drawing.Point(21, 65);
			this.groupBoxAlgorithm.Name = "groupBoxAlgorithm";
			this.groupBoxAlgorithm.Size = new System.Drawing.Size(210, 42);
			this.groupBoxAlgorithm.TabIndex = 296;
			this.groupBoxAlgorithm.TabStop = false;
			this.groupBoxAlgorithm.Text = "Algogrium";
			this.radioBtnWildcards.AutoSize = true;
			this.radioBtnWildcards.Checked = true;
			this.radioBtnWildcards.Location = new System.Drawing.Point(6, 20);
			this.radioBtnWildcards.Name = "radioBtnWildcards";
			this.radioBtnWildcards.Size = new System.Drawing.Size(70, 16);
			this.radioBtnWildcards.TabIndex = 4;
			this.radioBtnWildcards.TabStop = true;
			this.radioBtnWildcards.Text = "Wildcards";
			this.radioBtnWildcards.UseVisualStyleBackColor = true;
			this.radioBtnRegExp.AutoSize = true;
			this.radioBtnRegExp.Location = new System.Drawing.Point(82, 20);
			this.radioBtnRegExp.Name = "radioBtnRegExp";
			this.radioBtnRegExp.Size = new System.Drawing.Size(114, 16);
			this.radioBtnRegExp.TabIndex = 5;
			this.radioBtnRegExp.Text = "Regular Expression";
			this.radioBtnRegExp.UseVisualStyleBackColor = true;
			this.checkBoxFilterByNameCase.AutoSize = true;
			this.checkBoxFilterByNameCase.Location = new System.Drawing.Point(140, 21);
			this.checkBoxFilterByNameCase.Name = "checkBoxFilterByNameCase";
			this.checkBoxFilterByNameCase.Size = new System.Drawing.Size(88, 16);
			this.checkBoxFilterByNameCase.TabIndex = 17;
			this.checkBoxFilterByNameCase.Text = "Case sensitive";
			this.checkBoxFilterByNameCase.UseVisualStyleBackColor = true;
			this.textBoxFilterByName.Location = new System.Drawing.Point(18, 37);
			this.textBoxFilterByName.Name = "textBoxFilterByName";
			this.textBoxFilterByName.Size = new System.Drawing.Size(210, 22);
			this.textBoxFilterByName.TabIndex = 10;
			this.groupBoxFilterType.Controls.Add(this.radioBtnExcludeFilter);
			this.groupBoxFilterType.Controls.Add(this.radioBtnIncludeFilter);
			this.groupBoxFilterType.Location = new System.Drawing.Point(11, 77);
			this.groupBoxFilterType.Name = "groupBoxFilterType";
			this.groupBoxFilterType.Size = new System.Drawing.Size(531, 37);
			this.groupBoxFilterType.TabIndex = 322;
			this.groupBoxFilterType.TabStop = false;
			this.groupBoxFilterType.Text = "Filter type";
			this.radioBtnExcludeFilter.AutoSize = true;
			this.radioBtnExcludeFilter.Location = new System.Drawing.Point(105, 15);
			this.radioBtnExcludeFilter.Name = "radioBtnExcludeFilter";
			this.radioBtnExcludeFilter.Size = new System.Drawing.Size(88, 16);
			this.radioBtnExcludeFilter.TabIndex = 5;
			this.radioBtnExcludeFilter.Text = "Exclude Filter";
			this.radioBtnExcludeFilter.UseVisualStyleBackColor = true;
			this.radioBtnIncludeFilter.AutoSize = true;
			this.radioBtnIncludeFilter.Checked = true;
			this.radioBtnIncludeFilter.Location = new System.Drawing.Point(14, 15);
			this.radioBtnIncludeFilter.Name = "radioBtnIncludeFilter";
			this.radioBtnIncludeFilter.Size = new System.Drawing.Size(85, 16);
			this.radioBtnIncludeFilter.TabIndex = 4;
			this.radioBtnIncludeFilter.TabStop = true;
			this.radioBtnIncludeFilter.Text = "Include Filter";
			this.radioBtnIncludeFilter.UseVisualStyleBackColor = true;
			this.groupBoxDescription.Controls.Add(this.labelDescription);
			this.groupBoxDescription.Location = new System.Drawing.Point(11, 14);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(531, 57);
			this.groupBoxDescription.TabIndex = 321;
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = "Description";
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(6, 18);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(390, 36);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = resources.GetString("labelDescription.Text");
			this.labelFilterName.AutoSize = true;
			this.labelFilterName.Location = new System.Drawing.Point(12, 442);
			this.labelFilterName.Name = "labelFilterName";
			this.labelFilterName.Size = new System.Drawing.Size(57, 12);
			this.labelFilterName.TabIndex = 328;
			this.labelFilterName.Text = "Filter name";
			this.checkBoxCustomizedFilterName.AutoSize = true;
			this.checkBoxCustomizedFilterName.Location = new System.Drawing.Point(406, 441);
			this.checkBoxCustomizedFilterName.Name = "checkBoxCustomizedFilterName";
			this.checkBoxCustomizedFilterName.Size = new System.Drawing.Size(132, 16);
			this.checkBoxCustomizedFilterName.TabIndex = 330;
			this.checkBoxCustomizedFilterName.Text = "Customized filter name";
			this.checkBoxCustomizedFilterName.UseVisualStyleBackColor = true;
			this.textBoxFilterName.Location = new System.Drawing.Point(13, 457);
			this.textBoxFilterName.Name = "textBoxFilterName";
			this.textBoxFilterName.ReadOnly = true;
			this.textBoxFilterName.Size = new System.Drawing.Size(532, 22);
			this.textBoxFilterName.TabIndex = 340;
			this.textBoxFilterName.Text = "Pattern=\"*.zip\" and Owner=\"user\' and Group=\"compnay\" and  size > 20 and modified date < 2006/07/01";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(553, 533);
			base.Controls.Add(this.textBoxFilterName);
			base.Controls.Add(this.checkBoxCustomizedFilterName);
			base.Controls.Add(this.labelFilterName);
			base.Controls.Add(this.groupBox8);
			base.Controls.Add(this.groupBox7);
			base.Controls.Add(this.groupBoxFilterByDate);
			base.Controls.Add(this.groupBoxFilterByAttribute);
			base.Controls.Add(this.groupBoxFilterByName);
			base.Controls.Add(this.groupBoxFilterType);
			base.Controls.Add(this.groupBoxDescription);
			base.Name = "NewModifyFileFilterTemplateForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "NewModifyFilterOptionForm";
			base.Controls.SetChildIndex(this.panelBottom, 0);
			base.Controls.SetChildIndex(this.groupBoxDescription, 0);
			base.Controls.SetChildIndex(this.groupBoxFilterType, 0);
			base.Controls.SetChildIndex(this.groupBoxFilterByName, 0);
			base.Controls.SetChildIndex(this.groupBoxFilterByAttribute, 0);
			base.Controls.SetChildIndex(this.groupBoxFilterByDate, 0);
			base.Controls.SetChildIndex(this.groupBox7, 0);
			base.Controls.SetChildIndex(this.groupBox8, 0);
			base.Controls.SetChildIndex(this.labelFilterName, 0);
			base.Controls.SetChildIndex(this.checkBoxCustomizedFilterName, 0);
			base.Controls.SetChildIndex(this.textBoxFilterName, 0);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLess)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreaterEqual)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.groupBoxFilterByDate.ResumeLayout(false);
			this.groupBoxFilterByDate.PerformLayout();
			this.panelFilterByDate.ResumeLayout(false);
			this.panelFilterByDate.PerformLayout();
			this.groupBoxFilterByAttribute.ResumeLayout(false);
			this.groupBoxFilterByAttribute.PerformLayout();
			this.groupBoxFilterByName.ResumeLayout(false);
			this.groupBoxFilterByName.PerformLayout();
			this.groupBoxAlgorithm.ResumeLayout(false);
			this.groupBoxAlgorithm.PerformLayout();
			this.groupBoxFilterType.ResumeLayout(false);
			this.groupBoxFilterType.PerformLayout();
			this.groupBoxDescription.ResumeLayout(false);
			this.groupBoxDescription.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// The controls exist only after this call, so nothing may touch the fields before it
		/// returns.
		/// </summary>
		public FilterNewModifyFileTemplateForm()
		{
			this.InitializeComponent();
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		}
	}
}
