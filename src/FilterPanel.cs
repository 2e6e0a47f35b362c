/*
 * Shows a drop-down of three period kinds (unspecified, calendar day, fiscal day) and converts
 * between the selected entry and a report-kind code. The constructor builds the combo, keeps the
 * panel height equal to the combo height, fills the items and selects the first one. Selection
 * changes are passed to handlers added through AddSelectionChanged. Errors those handlers raise
 * are reported rather than thrown. StatusIndicator2 is a minimal user control whose designer only
 * lets it be moved and resized sideways.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing;

internal sealed class FilterPanel : UserControl
{
	/// <summary>
	/// Multicast delegate that AddSelectionChanged and RemoveSelectionChanged add to and remove
	/// from.
	/// </summary>
	private EventHandler selectionChanged;	// 選択が変更されたときのイベントハンドラ
	private string selectedValue;	// 入力期間区分コード

	private System.ComponentModel.IContainer components = null;	// デザイナで使用

	private ImageComboBox comboBox;
	private ImageList imageList;

	public FilterPanel()
		: base()
	{
		InitializeComponent();
		// The panel takes the combo's height, so its own Height setting is overridden here and on
		// every resize.
		AdjustHeight();

		comboBox.Location = new System.Drawing.Point(0, 0);
		comboBox.Width = Width;
		comboBox.SetImageList(imageList);
		comboBox.ItemHeight = 20;

		comboBox.SelectedIndexChanged += new System.EventHandler(OnComboSelectedIndexChanged);

		// Selecting index 0 here raises SelectedIndexChanged before anyone can subscribe, so no
		// outside handler runs.
		LoadItems();
	}

	internal void AddSelectionChanged(System.EventHandler handler)
	{
		selectionChanged += handler;
	}

	internal void RemoveSelectionChanged(System.EventHandler handler)
	{
		selectionChanged -= handler;
	}

	/// <summary>
	/// Maps the combo text to a code: the calendar entry gives StandardKind and the fiscal entry
	/// gives ExtendedKind. Anything else gives an empty string. The field is reset on each call.
	/// </summary>
	public string GetSelectedValue()
	{
		selectedValue = string.Empty;

		if (ReportBuilder.ReportKinds.AlternateKind == comboBox.Text)
		{
			selectedValue = ReportBuilder.ReportKinds.StandardKind;
		}
		if (ReportBuilder.ReportKinds.LegacyKind == comboBox.Text)
		{
			selectedValue = ReportBuilder.ReportKinds.ExtendedKind;
		}

		return selectedValue;
	}

	/// <summary>
	/// The reverse mapping: StandardKind selects index 1, ExtendedKind selects index 2, and any
	/// other value, including null, selects the unspecified entry.
	/// </summary>
	public void SetSelectedValue(string value)
	{
		selectedValue = value;

		if (ReportBuilder.ReportKinds.StandardKind == selectedValue)
		{
			comboBox.SelectedIndex = 1;
		}
		else if (ReportBuilder.ReportKinds.ExtendedKind == selectedValue)
		{
			comboBox.SelectedIndex = 2;
		}
		else
		{
			comboBox.SelectedIndex = 0;
		}
	}

	// オーバーライドされたメソッドで、コントロールのサイズが変更されたとき、Resize を実行する。
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		AdjustHeight();
	}

	private void LoadItems()
	{
		comboBox.Items.Clear();

		ComboItem noneItem = new ComboItem(string.Empty, "未指定");
		ComboItem calendarItem = new ComboItem(ReportBuilder.ReportKinds.AlternateKind, "暦日");
		ComboItem fiscalItem = new ComboItem(ReportBuilder.ReportKinds.LegacyKind, "会計日");

		comboBox.Items.Add(noneItem);
		comboBox.Items.Add(calendarItem);
		comboBox.Items.Add(fiscalItem);

		comboBox.SelectedIndex = 0;
	}

	// コントロールのサイズが変更されたとき、その内部のコントロールのサイズも変更する。
	private void AdjustHeight()
	{
		Height = comboBox.Height;
	}

	private void OnComboSelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			// Nothing is raised when there are no subscribers. A subscriber's exception is shown
			// in a dialog here.
			if (selectionChanged != null)
			{
				selectionChanged(this, e);
			}
		}
		catch (Exception ex)
		{
			// エラーメッセージ表示
			ErrorReporter.ShowError(this, ex);
		}
	}

	// アプリケーションが使っているリソースを解放する。
	protected override void Dispose(bool disposing)
	{
		// コンポーネントのリソースを使用している場合に
		// リソースを解放する
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}

	#region Windows フォーム デザイナで生成されたコード

	// デザイナ サポートに必要なメソッドです。
	// このメソッドの内容をコード エディタで変更しないでください。
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();

		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterPanel));

		comboBox = new ImageComboBox();
		imageList = new System.Windows.Forms.ImageList(components);
		this.SuspendLayout();

		// 
		// cboYearMonth
		// 
		comboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		comboBox.FormattingEnabled = true;
		comboBox.Location = new System.Drawing.Point(4, 4);
		comboBox.Name = "cboYearMonth";
		comboBox.Size = new System.Drawing.Size(121, 20);
		comboBox.TabIndex = 0;
		// 
		// imageList1
		// 
		imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, "未指定");
		imageList.Images.SetKeyName(1, "暦日");
		imageList.Images.SetKeyName(2, "会計日");
		// 
		// LowUpPeriodCombo
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(comboBox);
		this.Name = "LowUpPeriodCombo";
		this.ResumeLayout(false);

	}
	#endregion
}

[System.ComponentModel.Designer(typeof(MoveableControlDesigner))]
public sealed class StatusIndicator2 : UserControl
{
	// デザイナ必須
	private System.ComponentModel.IContainer components = null;

	public StatusIndicator2()
		: base()
	{
		// この呼び出しは、Windows フォーム デザイナで必要です。
		InitializeComponent();
	}

	// アプリケーションが使っているリソースを解放する。
	protected override void Dispose(bool disposing)
	{
		// コンポーネントのリソースを使用している場合に
		// リソースを解放する
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}

	#region Windows フォーム デザイナで生成されたコード

	// デザイナ サポートに必要なメソッドです。
	// このメソッドの内容をコード エディタで変更しないでください。
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	}
	#endregion
}
