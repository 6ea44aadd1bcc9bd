/*
 * Edits the FileFilter held in the base form's FilterData through a dialog. The Load event runs
 * LoadData, which copies each filter field into its control. Most controls have a change handler
 * that writes its one field back into the filter at once and refreshes nameControl1's text. When
 * the dialog closes with OK, FormClosing checks the size text and SaveData writes every field
 * again. Paired Load and Save helpers map each enum value to a radio button, and they throw on a
 * value they don't handle or when no button is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
	public partial class FileFilterModifyForm : Miritix.Backup.App.BaseFilterForm
	{

		/// <summary>
		/// Builds the controls only. FilterData is first read in the Load event, so it must hold a
		/// FileFilter before the form is shown.
		/// </summary>
		public FileFilterModifyForm()
		{
			InitializeComponent();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			LoadData();
		}

		private void LoadData()
		{
			// The cast throws InvalidCastException if FilterData holds any other filter type.
			FileFilter filter = (FileFilter) FilterData;

			// Assignments below that change a control also raise that control's handler, which
			// writes the same value straight back into filter.
			checkedGroupBoxName.Checked = filter.EnableNameCriteria;
			textBoxNamePattern.Text = filter.NameMatchPattern;
			checkBoxNameCaseSensitive.Checked = filter.NameCaseSensitive;
			LoadFilterMethod(filter.FilterMethod);
			LoadMatchAlgorithm(filter.NameMatchAlgorithm);
			checkBoxFullPathnameMatch.Checked = filter.FullPathnameMatch;

			checkedGroupBoxSize.Checked = filter.EnableSizeCriteria;
			LoadSizeCompareMethod(filter.SizeCompareMethod);
			// The "0.###" format keeps at most three decimals, so 2.5 shows "2.5" and 0.12345
			// shows "0.123". The text change then fires textBoxSizeCompareValue_TextChanged, which
			// stores the parsed text back, so the filter ends up holding the shown value.
			textBoxSizeCompareValue.Text = filter.SizeCompareValue.ToString("0.###");

			checkedGroupBoxDate.Checked = filter.EnableDateCriteria;
			LoadDateCompareMethod(filter.DateCompareMethod);
			// DateTimePicker throws ArgumentOutOfRangeException for a value outside the MinDate
			// and MaxDate set in the designer.
			dateTimePickerDateCompareValue.Value = filter.DateCompareValue;

			checkedGroupBoxAttribute.Checked = filter.EnableAttributeCriteria;
			// LoadAttributes only ever checks boxes, so it relies on them starting unchecked, as
			// the designer leaves them.
			LoadAttributes(filter.AttributeBits);
		}

		/// <summary>
		/// Packs the attribute boxes into one bit mask: File 1, Folder 2, Symbolic Link 4, Readonly
		/// 64, Hidden 128. For example, File plus Hidden gives 1 | 128 = 129. LoadAttributes must
		/// use the same values.
		/// </summary>
		private int SaveAttributes()
		{
			// A bit with no box here is not rebuilt, so it drops out of AttributeBits whenever
			// this result is stored.
			int attributeBits = 0;
			if(checkBoxFilterByAttributeFile.Checked) {
				attributeBits |= (int)FilterFileAttributes.File;
			}
			if(checkBoxFilterByAttributeFolder.Checked) {
				attributeBits |= (int)FilterFileAttributes.Folder;
			}
			if(checkBoxFilterByAttributeReadonly.Checked) {
				attributeBits |= (int)FilterFileAttributes.Readonly;
			}
			if(checkBoxFilterByAttributeSymbolicLink.Checked) {
				attributeBits |= (int)FilterFileAttributes.SymbolicLink;
			}
			if(checkBoxFilterByAttributeHidden.Checked) {
				attributeBits |= (int)FilterFileAttributes.Hidden;
			}
			return attributeBits;
		}

		/// <summary>
		/// Each flag is tested on its own, so other set bits don't affect the boxes. Each box that
		/// turns on fires AttributesCheckedBox_CheckedChanged, so for File plus Hidden the stored
		/// mask passes from File alone to File plus Hidden.
		/// </summary>
		private void LoadAttributes(int attributeBits)
		{
			if((attributeBits & (int)FilterFileAttributes.File) == (int)FilterFileAttributes.File) {
				checkBoxFilterByAttributeFile.Checked = true;
			}
			if((attributeBits & (int)FilterFileAttributes.Folder) == (int)FilterFileAttributes.Folder) {
				checkBoxFilterByAttributeFolder.Checked = true;
			}
			if((attributeBits & (int)FilterFileAttributes.Readonly) == (int)FilterFileAttributes.Readonly) {
				checkBoxFilterByAttributeReadonly.Checked = true;
			}
			if((attributeBits & (int)FilterFileAttributes.SymbolicLink) == (int)FilterFileAttributes.SymbolicLink) {
				checkBoxFilterByAttributeSymbolicLink.Checked = true;
			}
			if((attributeBits & (int)FilterFileAttributes.Hidden) == (int)FilterFileAttributes.Hidden) {
				checkBoxFilterByAttributeHidden.Checked = true;
			}

		}

		private void LoadFilterMethod(FilterMethod method)
		{
			if(method == FilterMethod.Include) {
				radioButtonFilterMethodInclude.Checked = true;
			}
			else if(method == FilterMethod.Exclude) {
				radioButtonFilterMethodExclude.Checked = true;
			}
			else {
				// Any enum value other than Include or Exclude ends LoadData here.
				throw new Exception("Invalid filter method: " + method.ToString());
			}
		}

		private FilterMethod SaveFilterMethod()
		{
			FilterMethod method;
			// Reads the radio buttons rather than a stored value, so the live handlers can call it
			// to learn the current choice.
			if(radioButtonFilterMethodInclude.Checked) {
				method = FilterMethod.Include;
			}
			else if(radioButtonFilterMethodExclude.Checked) {
				method = FilterMethod.Exclude;
			}
			else {
				// Reached only when neither button is checked.
				throw new Exception("No filter method selected.");
			}
			return method;
		}

		private void SaveData()
		{
			FileFilter filter = (FileFilter) FilterData;

			// Writes every field, including NameCaseSensitive, NameMatchAlgorithm and
			// FullPathnameMatch, which have no change handler and reach the filter only here.
			filter.EnableNameCriteria = checkedGroupBoxName.Checked;
			filter.NameMatchPattern = textBoxNamePattern.Text;
			filter.NameCaseSensitive = checkBoxNameCaseSensitive.Checked;
			filter.FilterMethod = SaveFilterMethod();
			filter.NameMatchAlgorithm = SaveMatchAlgorithm();
			filter.FullPathnameMatch = checkBoxFullPathnameMatch.Checked;

			filter.EnableSizeCriteria = checkedGroupBoxSize.Checked;
			filter.SizeCompareMethod = SaveSizeCompareMethod();
			// FormClosing has already checked this text with double.TryParse under the same
			// current culture. The float cast can round, so "0.1" is stored as the nearest float.
			filter.SizeCompareValue = (float) Convert.ToDouble(textBoxSizeCompareValue.Text);

			filter.EnableDateCriteria = checkedGroupBoxDate.Checked;
			filter.DateCompareMethod = SaveDateCompareMethod();
			filter.DateCompareValue = dateTimePickerDateCompareValue.Value;

			filter.EnableAttributeCriteria = checkedGroupBoxAttribute.Checked;
			filter.AttributeBits = SaveAttributes();
		}

		/// <summary>
		/// Same shape as LoadFilterMethod: one radio button per enum value, and anything else
		/// throws.
		/// </summary>
		private void LoadMatchAlgorithm(FilterStringMatchAlgorithm method)
		{
			if(method == FilterStringMatchAlgorithm.Wildcards) {
				radioButtonWildcards.Checked = true;
			}
			else if(method == FilterStringMatchAlgorithm.RegularExpression) {
				radioBtnRegEx.Checked = true;
			}
			else {
				throw new Exception("Invalid match algorithm: " + method.ToString());
			}
		}

		private FilterStringMatchAlgorithm SaveMatchAlgorithm()
		{
			FilterStringMatchAlgorithm method;
			if(radioButtonWildcards.Checked) {
				method = FilterStringMatchAlgorithm.Wildcards;
			}
			else if(radioBtnRegEx.Checked) {
				method = FilterStringMatchAlgorithm.RegularExpression;
			}
			else {
				throw new Exception("No match algorithm selected.");
			}
			return method;
		}

		/// <summary>
		/// Size and date share FilterCompareMethod. LessThan maps to "Less than" here and to
		/// "Before" for dates, and GreatEqualThan maps to "Great and equal than" and "After".
		/// </summary>
		private void LoadSizeCompareMethod(FilterCompareMethod method)
		{
			if(method == FilterCompareMethod.LessThan) {
				radioButtonLessThan.Checked = true;
			}
			else if(method == FilterCompareMethod.GreatEqualThan) {
				radioButtonGreatEqualThan.Checked = true;
			}
			else {
				throw new Exception("Invalid size compare method: " + method.ToString());
			}
		}

		private FilterCompareMethod SaveSizeCompareMethod()
		{
			FilterCompareMethod method;
			if(radioButtonLessThan.Checked) {
				method = FilterCompareMethod.LessThan;
			}
			else if(radioButtonGreatEqualThan.Checked) {
				method = FilterCompareMethod.GreatEqualThan;
			}
			else {
				throw new Exception("No size compare method selected.");
			}
			return method;
		}

		private void LoadDateCompareMethod(FilterCompareMethod method)
		{
			if(method == FilterCompareMethod.LessThan) {
				radioButtonFilterByDateBefore.Checked = true;
			}
			else if(method == FilterCompareMethod.GreatEqualThan) {
				radioButtonFilterByAfter.Checked = true;
			}
			else {
				throw new Exception("Invalid date compare method: " + method.ToString());
			}
		}

		private FilterCompareMethod SaveDateCompareMethod()
		{
			FilterCompareMethod method;
			if(radioButtonFilterByDateBefore.Checked) {
				method = FilterCompareMethod.LessThan;
			}
			else if(radioButtonFilterByAfter.Checked) {
				method = FilterCompareMethod.GreatEqualThan;
			}
			else {
				throw new Exception("Invalid date compare method selected.");
			}
			return method;
		}

		/// <summary>
		/// Writes every field, including those without live handlers, before the dialog closes
		/// with OK. A size that is not a number keeps the dialog open.
		/// </summary>
		private void FileFilterModifyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel or any other close skips both the size check and the save. Fields the live
			// handlers wrote stay in FilterData.
			if(this.DialogResult != DialogResult.OK) {
				return;
			}
			double size;
			// Text such as "12abc" or an empty box fails here, and setting e.Cancel keeps the
			// dialog open for a correction.
			if(!double.TryParse(textBoxSizeCompareValue.Text, out size)) {
				MessageBox.Show("Size must be a number.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}
			FileFilter filter = (FileFilter) FilterData;
			SaveData();
		}

		/// <summary>
		/// Each handler below writes the one field its control drives into FilterData. Then, while
		/// nameControl1's check box is clear, it shows filter.Name as it reads after the change.
		/// </summary>
		private void radioButtonFilterMethodExclude_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// SaveFilterMethod reads both radio buttons, so this handler serves whichever of the
			// pair changed.
			filter.FilterMethod = SaveFilterMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void radioButtonFilterMethodInclude_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.FilterMethod = SaveFilterMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void checkedGroupBoxName_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// Only the enable flag is written here. The pattern and the other name settings keep
			// their own values while the group is off.
			filter.EnableNameCriteria = checkedGroupBoxName.Checked;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void textBoxNamePattern_TextChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.NameMatchPattern = textBoxNamePattern.Text;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void checkedGroupBoxSize_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.EnableSizeCriteria = checkedGroupBoxSize.Checked;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void radioButtonLessThan_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// Both size radio buttons call the same reader, so the stored method follows whichever
			// button is now checked.
			filter.SizeCompareMethod = SaveSizeCompareMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void radioButtonGreatEqualThan_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.SizeCompareMethod = SaveSizeCompareMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void textBoxSizeCompareValue_TextChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			try {
				filter.SizeCompareValue = (float) Convert.ToDouble(textBoxSizeCompareValue.Text);
				// Restores the normal background after an earlier failed parse.
				textBoxSizeCompareValue.BackColor = System.Drawing.SystemColors.Window;
			}
			catch(Exception) {
				textBoxSizeCompareValue.BackColor = System.Drawing.Color.Red;
				return;
			}
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void checkedGroupBoxDate_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.EnableDateCriteria = checkedGroupBoxDate.Checked;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void radioButtonFilterByDateBefore_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// SaveDateCompareMethod maps "Before" to LessThan and "After" to GreatEqualThan,
			// matching LoadDateCompareMethod.
			filter.DateCompareMethod = SaveDateCompareMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void radioButtonFilterByAfter_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.DateCompareMethod = SaveDateCompareMethod();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void dateTimePickerDateCompareValue_ValueChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// The picker limits input to its MinDate and MaxDate range, so only values in that
			// range reach the filter from here.
			filter.DateCompareValue = dateTimePickerDateCompareValue.Value;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		private void checkedGroupBoxAttribute_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			// Only the enable flag changes here. AttributeBits keeps the boxes' mask while the
			// group is off.
			filter.EnableAttributeCriteria = checkedGroupBoxAttribute.Checked;
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

		/// <summary>
		/// Shared by all five attribute boxes. Rebuilding the whole mask each time keeps
		/// AttributeBits matching the boxes, whichever one changed.
		/// </summary>
		private void AttributesCheckedBox_CheckedChanged(object sender, EventArgs e)
		{
			FileFilter filter = (FileFilter) FilterData;
			filter.AttributeBits = SaveAttributes();
			if(!nameControl1.CheckBoxChecked) {
				nameControl1.Text = filter.Name;
			}
		}

	}

}
