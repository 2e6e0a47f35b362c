//集計表
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// 集計表。期間内の明細(SummaryTable)を、チェックした項目の組み合わせごとに集計して一覧する。
/// チェックした項目のキーはカンマ区切りで保持し、次に開いたときに同じ項目をチェックする。
/// </summary>
public sealed class ReportForm : FormBase
{
	private System.ComponentModel.IContainer components;

	private GroupBox periodGroupBox;
	private DateTimePicker startDatePicker;
	private Label rangeLabel;
	private DateTimePicker endDatePicker;
	private GroupBox columnGroupBox;
	private ListView columnList;
	private Button executeButton;
	private ListView resultList;

	/// <summary>チェックした項目のキー(カンマ区切り)</summary>
	private string selectedKeys;

	public ReportForm()
		: base()
	{
		InitializeComponent();
		Text = "集計表";

		resultList.FullRowSelect = true;
		resultList.GridLines = true;
		columnList.LabelEdit = false;

		executeButton.Click += new EventHandler(OnExecuteClick);

		columnList.ItemChecked += new ItemCheckedEventHandler((sender, e) =>
		{
			// The first column is always grouped by: the totals are computed over it.
			if ((columnList.Items[0] == e.Item) && (!e.Item.Checked)) e.Item.Checked = true;
		});

		// Set through SetSelectedKeys before OnLoad to preselect columns.
		selectedKeys = string.Empty;
	}

	#region IDisposable Members
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}
	#endregion

	#region Windows フォーム デザイナで生成されたコード
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();

		periodGroupBox = new System.Windows.Forms.GroupBox();
		startDatePicker = new System.Windows.Forms.DateTimePicker();
		rangeLabel = new System.Windows.Forms.Label();
		endDatePicker = new System.Windows.Forms.DateTimePicker();
		columnGroupBox = new System.Windows.Forms.GroupBox();
		columnList = new System.Windows.Forms.ListView();
		executeButton = new System.Windows.Forms.Button();
		resultList = new System.Windows.Forms.ListView();
		periodGroupBox.SuspendLayout();
		columnGroupBox.SuspendLayout();
		this.SuspendLayout();
		// 
		// startDatePicker
		// 
		startDatePicker.CustomFormat = "yyyy年  MM月  dd日";
		startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		startDatePicker.Location = new System.Drawing.Point(8, 20);
		startDatePicker.Name = "startDatePicker";
		startDatePicker.ShowCheckBox = true;
		startDatePicker.Size = new System.Drawing.Size(148, 19);
		startDatePicker.TabIndex = 0;
		// 
		// rangeLabel
		// 
		rangeLabel.Location = new System.Drawing.Point(160, 20);
		rangeLabel.Name = "rangeLabel";
		rangeLabel.Size = new System.Drawing.Size(36, 19);
		rangeLabel.TabIndex = 1;
		rangeLabel.Text = "～";
		rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// endDatePicker
		// 
		endDatePicker.CustomFormat = "yyyy年  MM月  dd日";
		endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		endDatePicker.Location = new System.Drawing.Point(200, 20);
		endDatePicker.Name = "endDatePicker";
		endDatePicker.ShowCheckBox = true;
		endDatePicker.Size = new System.Drawing.Size(148, 19);
		endDatePicker.TabIndex = 2;
		// 
		// periodGroupBox
		// 
		periodGroupBox.Controls.Add(startDatePicker);
		periodGroupBox.Controls.Add(rangeLabel);
		periodGroupBox.Controls.Add(endDatePicker);
		periodGroupBox.Location = new System.Drawing.Point(8, 8);
		periodGroupBox.Name = "periodGroupBox";
		periodGroupBox.Size = new System.Drawing.Size(380, 52);
		periodGroupBox.TabIndex = 0;
		periodGroupBox.TabStop = false;
		periodGroupBox.Text = "抽出期間（未指定の場合データ全て）";
		// 
		// columnList
		// 
		columnList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		columnList.CheckBoxes = true;
		columnList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		columnList.HideSelection = false;
		columnList.Location = new System.Drawing.Point(8, 20);
		columnList.MultiSelect = false;
		columnList.Name = "columnList";
		columnList.Size = new System.Drawing.Size(152, 124);
		columnList.TabIndex = 0;
		columnList.UseCompatibleStateImageBehavior = false;
		columnList.View = System.Windows.Forms.View.Details;
		// 
		// columnGroupBox
		// 
		columnGroupBox.Controls.Add(columnList);
		columnGroupBox.Location = new System.Drawing.Point(396, 8);
		columnGroupBox.Name = "columnGroupBox";
		columnGroupBox.Size = new System.Drawing.Size(168, 152);
		columnGroupBox.TabIndex = 1;
		columnGroupBox.TabStop = false;
		columnGroupBox.Text = "集計項目選択";
		// 
		// executeButton
		// 
		executeButton.Location = new System.Drawing.Point(8, 132);
		executeButton.Name = "executeButton";
		executeButton.Size = new System.Drawing.Size(120, 28);
		executeButton.TabIndex = 2;
		executeButton.Text = "集計(&E)";
		executeButton.UseVisualStyleBackColor = true;
		// 
		// resultList
		// 
		resultList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		resultList.HideSelection = false;
		resultList.Location = new System.Drawing.Point(8, 168);
		resultList.MultiSelect = false;
		resultList.Name = "resultList";
		resultList.Size = new System.Drawing.Size(556, 240);
		resultList.TabIndex = 3;
		resultList.UseCompatibleStateImageBehavior = false;
		resultList.View = System.Windows.Forms.View.Details;
		// 
		// ReportForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(572, 438);
		this.Controls.Add(resultList);
		this.Controls.Add(executeButton);
		this.Controls.Add(columnGroupBox);
		this.Controls.Add(periodGroupBox);
		this.Name = "ReportForm";
		this.Text = "ReportForm";
		this.Controls.SetChildIndex(periodGroupBox, 0);
		this.Controls.SetChildIndex(columnGroupBox, 0);
		this.Controls.SetChildIndex(executeButton, 0);
		this.Controls.SetChildIndex(resultList, 0);
		periodGroupBox.ResumeLayout(false);
		columnGroupBox.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	/// <summary>
	/// チェックした項目のキーを取得する。集計を実行したときに更新される。
	/// </summary>
	internal string GetSelectedKeys()
	{
		return selectedKeys;
	}

	/// <summary>
	/// 最初にチェックする項目のキー(カンマ区切り)を設定する。表示前に設定する。
	/// </summary>
	internal void SetSelectedKeys(string value)
	{
		selectedKeys = value;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		// 期間は指定なし(データ全て)で始める
		startDatePicker.Checked = false;
		endDatePicker.Checked = false;

		// Details view needs one column for the item captions to show. AutoResizeColumns later
		// widens it to the longest caption.
		columnList.Columns.Add(string.Empty);

		ReportBuilder.ColumnSpecCatalog catalog = new ReportBuilder.ColumnSpecCatalog();

		columnList.Items.Clear();
		// Each catalog column becomes a checkable item tagged with its ColumnSpec. It is checked
		// when its key matches a comma-separated part of selectedKeys exactly, so "a,c" checks
		// keys a and c, while " c" matches nothing.
		for (int i = 0; i < catalog.GetColumns().Length; i++)
		{
			ReportBuilder.ColumnSpec spec = catalog.GetColumns()[i];
			ListViewItem item = columnList.Items.Add(spec.GetCaption());
			item.Tag = spec;

			if ((selectedKeys != null) && (0 < selectedKeys.Length))
			{
				foreach (string selected in selectedKeys.Split(','))
				{
					if (spec.GetKey() == selected)
					{
						item.Checked = true;
						break;
					}
				}
			}
		}

		columnList.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
		// The first column is forced on even when the saved keys omit it. The catalog must yield
		// at least one column, or Items[0] throws.
		columnList.Items[0].Checked = true;

		// The size at first display becomes the floor, so the form cannot shrink below its initial
		// layout.
		this.MinimumSize = this.Size;
	}

	private void OnExecuteClick(object sender, EventArgs e)
	{
		try
		{
			// The cursor is restored in finally, and a failure is reported without closing the
			// form.
			this.Cursor = Cursors.WaitCursor;
			ShowResult();
		}
		catch (Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// チェックした項目で集計し、一覧に表示する。
	/// </summary>
	private void ShowResult()
	{
		// With no summary data nothing is built, and the previous result stays on screen.
		if (SummaryTable() == null) return;

		// An unchecked picker leaves its bound empty; the period box's caption says an empty
		// period takes all data.
		string dateFrom = string.Empty;
		string dateTo = string.Empty;
		if (startDatePicker.Checked) dateFrom = startDatePicker.Value.ToString(NumberFormats.EntryDateFormat);
		if (endDatePicker.Checked) dateTo = endDatePicker.Value.ToString(NumberFormats.EntryDateFormat);

		ArrayList specs = new ArrayList();
		// CheckedItems follows list order, so the columns come in catalog order, not in the order
		// they were ticked.
		foreach (ListViewItem item in columnList.CheckedItems)
		{
			specs.Add(item.Tag);
		}
		string[] columns = new string[specs.Count];
		for (int i = 0; i < specs.Count; i++)
		{
			columns[i] = ((ReportBuilder.ColumnSpec)specs[i]).GetKey();
		}

		// Built before BeginUpdate, so a failure leaves the previous result as it was.
		DataTable table = ReportBuilder.BuildPivotTable(
			SummaryTable(), dateFrom, dateTo,
			string.Empty, string.Empty, string.Empty,
			string.Empty, string.Empty, string.Empty, columns);

		try
		{
			resultList.BeginUpdate();
			resultList.Items.Clear();
			resultList.Columns.Clear();

			for (int i = 0; i < specs.Count; i++)
			{
				ReportBuilder.ColumnSpec spec = (ReportBuilder.ColumnSpec)specs[i];
				ColumnHeader header = resultList.Columns.Add(spec.GetCaption());
				header.TextAlign = spec.GetAlignment();
			}
			// The pivot table's last column holds the total of each combination.
			ColumnHeader totalHeader = resultList.Columns.Add("合計");
			totalHeader.TextAlign = HorizontalAlignment.Right;
			// The total is read by position: a table with three columns gives totalIndex 2.
			int totalIndex = table.Columns.Count - 1;

			for (int row = 0; row < table.Rows.Count; row++)
			{
				DataRow dr = table.Rows[row];
				// One slot per key column, plus a final slot for the total.
				string[] texts = new string[columns.Length + 1];
				for (int i = 0; i < columns.Length; i++)
				{
					texts[i] = dr[columns[i]].ToString();
				}
				texts[columns.Length] = ReportBuilder.ToDecimal(dr[totalIndex]).ToString(NumberFormats.DefaultNumberFormat);
				resultList.Items.Add(new ListViewItem(texts));
			}

			// Keys are joined with commas, e.g. "a,b"; the first column is always among them.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columns.Length; i++)
			{
				if (0 < sb.Length) sb.Append(',');
				sb.Append(columns[i]);
			}
			// The keys are stored only after the list has been filled, so GetSelectedKeys reflects
			// the last result that was shown.
			selectedKeys = sb.ToString();

			resultList.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
			// The status line shows the row count, for example "12 件".
			SetStatusText(table.Rows.Count.ToString() + " 件");
		}
		finally
		{
			resultList.EndUpdate();
		}
	}
}
