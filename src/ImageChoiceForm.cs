/*
 * A dialog built on InputDialog that offers modify-current or create-new document modes,
 * preselects modify, and returns the checked choice as a ViewMode.
 */
#pragma warning disable 1591,612,108

using System.Windows.Forms;

public sealed partial class ImageChoiceForm : InputDialog
{
	public ImageChoiceForm()
	{
		this.InitializeComponent();

		this.Text = StringTable.agv(-76208231);
		// Preselecting modify matches the mode GetSelectedOption falls back to.
		this.modifyCurrentRadioButton.Checked = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)  {
			if (this.components != null) {
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	internal ViewMode GetSelectedOption() {
		ViewMode selectedMode = ViewMode.ModifyCurrent;

		if (this.createNewRadioButton.Checked) {
			selectedMode = ViewMode.CreateNew;
		}

		return selectedMode;
	}
}
