//勘定科目内訳表
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public sealed class FilterDialog : FormBase
{
	private System.ComponentModel.IContainer components;

	private LabeledTextBox codeBox;
	private LookupBox lookupBox;
	private SourceSelectorControl sourceSelector;
	private Label lookupLabel;
	private ImeDisabledDatePicker startDatePicker;
	private Label periodLabel;
	private Label kindLabel;
	private FilterPanel kindFilter;
	private GroupBox periodGroupBox;
	private ItemListView resultList;
	private Button saveButton;
	private ImageList imageList;
	private Label rangeLabel;
	private ImeDisabledDatePicker endDatePicker;
	private Panel resultPanel;
	private ListViewToolStrip resultToolStrip;
	private SectionHeader resultHeader;
	private ListViewContextMenu resultContextMenu;
	private ItemListView columnList;
	private GroupBox columnGroupBox;
	private Label hintLabel;
	private CheckableContextMenu columnContextMenu;
	private Label inputKindLabel;
	private ViewMode viewMode;
	private string selectedColumns;

	public FilterDialog()
		: base()
	{
		InitializeComponent();
		Text = "勘定科目内訳表";

		resultList.Dock = DockStyle.Fill;

		// 入力期間の単位に初期表示を合わせる
		SetViewMode(global::ViewMode.Detail);

		// メニューにListViewで作った物をセットする
		resultList.ContextMenuStrip = resultContextMenu;
		resultContextMenu.SetListView(resultList);
		resultToolStrip.SetListView((System.Windows.Forms.ListView)resultList);

		resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		resultList.FullRowSelect = true;
		resultList.LabelEdit = false;
		columnList.LabelEdit = false;

		columnList.ContextMenuStrip = columnContextMenu;
		columnContextMenu.SetListView(columnList);

		// SummaryTable feeds two controls: the lookup box's edit table and the source selector's
		// comparison table. Any exception is reported in a dialog instead of escaping the event.
		AddFirstTableChangedHandler((object sender, EventArgs e) =>
		{
			try
			{
				lookupBox.SetEditTable(SummaryTable());
				sourceSelector.SetComparisonTable(SummaryTable());
			}
			catch (Exception ex)
			{
				// エラーメッセージ表示
				ErrorReporter.ShowError(this, ex);
			}
		});

		// When the second table changes, the lookup box is re-bound to DetailTable. As above,
		// errors are shown rather than thrown.
		AddSecondTableChangedHandler((object sender, EventArgs e) =>
		{
			try
			{
				lookupBox.SetDataSource(DetailTable());
			}
			catch (Exception ex)
			{
				// エラーメッセージ表示
				ErrorReporter.ShowError(this, ex);
			}
		});

		// When the third table changes, the source selector's source is reloaded from LookupTable.
		AddThirdTableChangedHandler((object sender, EventArgs e) =>
		{
			try
			{
				sourceSelector.SetSourceTable(LookupTable());
			}
			catch (Exception ex)
			{
				// エラーメッセージ表示
				ErrorReporter.ShowError(this, ex);
			}
		});


		saveButton.Click += new EventHandler(OnSaveClick);

		// Keeps the first column item mandatory. Unchecking it checks it again at once, which
		// matches the forced check made in OnLoad.
		columnList.ItemChecked += new ItemCheckedEventHandler((sender, e) =>
		{
			if ((columnList.Items[0] == e.Item) && (!e.Item.Checked)) e.Item.Checked = true;
		});

		// Empty means no columns are preselected. A caller must call SetSelectedColumns before the
		// form loads to restore earlier choices.
		selectedColumns = string.Empty;
	}

	#region IDisposable Members
	protected override void Dispose(bool disposing)
	{
		// コンポーネントのリソースを使用している場合に
		// リソースを解放する
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}
	#endregion

	#region Windows フォーム デザイナで生成されたコード
	/// <summary>
	/// デザイナ サポートに必要なメソッドです。
	/// このメソッドの内容をコード エディタで変更しないでください。
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();

		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterDialog));

		codeBox = new LabeledTextBox();
		lookupBox = new LookupBox();
		sourceSelector = new SourceSelectorControl();
		lookupLabel = new System.Windows.Forms.Label();
		startDatePicker = new ImeDisabledDatePicker();
		periodLabel = new System.Windows.Forms.Label();
		kindLabel = new System.Windows.Forms.Label();
		kindFilter = new FilterPanel();
		periodGroupBox = new System.Windows.Forms.GroupBox();
		inputKindLabel = new System.Windows.Forms.Label();
		hintLabel = new System.Windows.Forms.Label();
		rangeLabel = new System.Windows.Forms.Label();
		endDatePicker = new ImeDisabledDatePicker();
		resultList = new ItemListView();
		saveButton = new System.Windows.Forms.Button();
		imageList = new System.Windows.Forms.ImageList(components);
		resultPanel = new System.Windows.Forms.Panel();
		resultToolStrip = new ListViewToolStrip();
		resultHeader = new SectionHeader();
		resultContextMenu = new ListViewContextMenu();
		columnList = new ItemListView();
		columnGroupBox = new System.Windows.Forms.GroupBox();
		columnContextMenu = new CheckableContextMenu();
		periodGroupBox.SuspendLayout();
		resultPanel.SuspendLayout();
		columnGroupBox.SuspendLayout();
		this.SuspendLayout();
		// 
		// box2
		// 
		codeBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		codeBox.SetLabel("区分コード");
		codeBox.Location = new System.Drawing.Point(8, 242);
		codeBox.Name = "box2";
		codeBox.Size = new System.Drawing.Size(364, 43);
		codeBox.TabIndex = 10;
		// 
		// inputPeriodMaxGengoYearPrefectureCode
		// 
		lookupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		lookupBox.SetSelectedKey(string.Empty);
		lookupBox.SetDataSource(null);
		lookupBox.Location = new System.Drawing.Point(8, 108);
		lookupBox.Name = "inputPeriodMaxGengoYearPrefectureCode";
		lookupBox.Size = new System.Drawing.Size(364, 28);
		lookupBox.TabIndex = 5;
		// 
		// inputPeriodFiscalYearReplaceTable
		// 
		sourceSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		sourceSelector.Location = new System.Drawing.Point(8, 160);
		sourceSelector.Name = "inputPeriodFiscalYearReplaceTable";
		sourceSelector.Size = new System.Drawing.Size(364, 28);
		sourceSelector.TabIndex = 7;
		// 
		// box1
		// 
		lookupLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		lookupLabel.Location = new System.Drawing.Point(8, 138);
		lookupLabel.Name = "box1";
		lookupLabel.Size = new System.Drawing.Size(364, 24);
		lookupLabel.TabIndex = 6;
		lookupLabel.Text = "年号選択月（下限又は上限が会計年度の場合に使用）";
		lookupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// maxDate
		// 
		startDatePicker.CustomFormat = "yyyy年  MM月  dd日";
		startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		startDatePicker.ImeMode = System.Windows.Forms.ImeMode.Disable;
		startDatePicker.Location = new System.Drawing.Point(8, 40);
		startDatePicker.Name = "maxDate";
		startDatePicker.ShowCheckBox = true;
		startDatePicker.Size = new System.Drawing.Size(148, 19);
		startDatePicker.TabIndex = 1;
		// 
		// mnemoMaxDate
		// 
		periodLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		periodLabel.Location = new System.Drawing.Point(8, 16);
		periodLabel.Name = "mnemoMaxDate";
		periodLabel.Size = new System.Drawing.Size(364, 24);
		periodLabel.TabIndex = 0;
		periodLabel.Text = "＜上限（未指定の場合データ全て）＞";
		periodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// box3
		// 
		kindLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		kindLabel.Location = new System.Drawing.Point(8, 190);
		kindLabel.Name = "box3";
		kindLabel.Size = new System.Drawing.Size(364, 24);
		kindLabel.TabIndex = 8;
		kindLabel.Text = "会計年度区分選択";
		kindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// accountingYearDateCodeCombo
		// 
		kindFilter.Location = new System.Drawing.Point(8, 214);
		kindFilter.Name = "accountingYearDateCodeCombo";
		kindFilter.Size = new System.Drawing.Size(96, 26);
		kindFilter.TabIndex = 9;
		// 
		// lowUpGroupBox
		// 
		periodGroupBox.Controls.Add(lookupBox);
		periodGroupBox.Controls.Add(inputKindLabel);
		periodGroupBox.Controls.Add(hintLabel);
		periodGroupBox.Controls.Add(rangeLabel);
		periodGroupBox.Controls.Add(endDatePicker);
		periodGroupBox.Controls.Add(sourceSelector);
		periodGroupBox.Controls.Add(periodLabel);
		periodGroupBox.Controls.Add(kindFilter);
		periodGroupBox.Controls.Add(startDatePicker);
		periodGroupBox.Controls.Add(kindLabel);
		periodGroupBox.Controls.Add(lookupLabel);
		periodGroupBox.Controls.Add(codeBox);
		periodGroupBox.Location = new System.Drawing.Point(8, 8);
		periodGroupBox.Name = "lowUpGroupBox";
		periodGroupBox.Size = new System.Drawing.Size(380, 292);
		periodGroupBox.TabIndex = 0;
		periodGroupBox.TabStop = false;
		periodGroupBox.Text = "抽出期間";
		// 
		// mnemoEigyoNengetsu
		// 
		inputKindLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		inputKindLabel.Location = new System.Drawing.Point(8, 84);
		inputKindLabel.Name = "mnemoEigyoNengetsu";
		inputKindLabel.Size = new System.Drawing.Size(364, 24);
		inputKindLabel.TabIndex = 11;
		inputKindLabel.Text = "＜入力期間区分（年月日又は年度）＞";
		inputKindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// mnemoHintInputPeriodLimit
		// 
		hintLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		hintLabel.Location = new System.Drawing.Point(16, 64);
		hintLabel.Name = "mnemoHintInputPeriodLimit";
		hintLabel.Size = new System.Drawing.Size(356, 16);
		hintLabel.TabIndex = 4;
		hintLabel.Text = "（年月日区分・年度区分の場合のみ使用可能）";
		// 
		// mnemoKara
		// 
		rangeLabel.Location = new System.Drawing.Point(160, 40);
		rangeLabel.Name = "mnemoKara";
		rangeLabel.Size = new System.Drawing.Size(36, 19);
		rangeLabel.TabIndex = 2;
		rangeLabel.Text = "～";
		rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// minDate
		// 
		endDatePicker.CustomFormat = "yyyy年  MM月  dd日";
		endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		endDatePicker.ImeMode = System.Windows.Forms.ImeMode.Disable;
		endDatePicker.Location = new System.Drawing.Point(200, 40);
		endDatePicker.Name = "minDate";
		endDatePicker.ShowCheckBox = true;
		endDatePicker.Size = new System.Drawing.Size(148, 19);
		endDatePicker.TabIndex = 3;
		// 
		// resultExpandKamokuList
		// 
		resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		resultList.HideSelection = false;
		resultList.LabelEdit = true;
		resultList.Location = new System.Drawing.Point(8, 56);
		resultList.MultiSelect = false;
		resultList.Name = "resultExpandKamokuList";
		resultList.Size = new System.Drawing.Size(476, 108);
		resultList.TabIndex = 2;
		resultList.UseCompatibleStateImageBehavior = false;
		resultList.View = System.Windows.Forms.View.Details;
		// 
		// menuDAT
		// 
		saveButton.ImageKey = "_DAT";
		saveButton.ImageList = imageList;
		saveButton.Location = new System.Drawing.Point(396, 272);
		saveButton.Name = "menuDAT";
		saveButton.Size = new System.Drawing.Size(168, 28);
		saveButton.TabIndex = 2;
		saveButton.Text = "保存（ファイル送出）";
		saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
		saveButton.UseVisualStyleBackColor = true;
		// 
		// imageList1
		// 
		imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, "_DAT");
		// 
		// resultGroupBox
		// 
		resultPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		resultPanel.Controls.Add(resultList);
		resultPanel.Controls.Add(resultToolStrip);
		resultPanel.Controls.Add(resultHeader);
		resultPanel.Location = new System.Drawing.Point(8, 308);
		resultPanel.Name = "resultGroupBox";
		resultPanel.Size = new System.Drawing.Size(556, 172);
		resultPanel.TabIndex = 3;
		// 
		// bottomMenu
		// 
		resultToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		resultToolStrip.SetListView(null);
		resultToolStrip.Location = new System.Drawing.Point(0, 24);
		resultToolStrip.Name = "bottomMenu";
		resultToolStrip.Size = new System.Drawing.Size(556, 25);
		resultToolStrip.TabIndex = 1;
		resultToolStrip.Text = "meiryoStatus";
		// 
		// resultTitlePanel
		// 
		resultHeader.BackColor = System.Drawing.Color.SlateGray;
		resultHeader.Dock = System.Windows.Forms.DockStyle.Top;
		resultHeader.ForeColor = System.Drawing.Color.White;

		resultHeader.SetBackgroundImage((Image)resources.GetObject("resultTitlePanel.LeftImage"));
		resultHeader.Location = new System.Drawing.Point(0, 0);
		resultHeader.Name = "resultTitlePanel";
		resultHeader.SetBottomLineVisible(true);
		resultHeader.SetLeftBorderVisible(true);
		resultHeader.SetRightBorderVisible(true);
		resultHeader.Size = new System.Drawing.Size(556, 24);
		resultHeader.TabIndex = 0;
		resultHeader.TabStop = false;
		resultHeader.SetTitle("抽出結果");
		// 
		// printCheckContextMenuStrip
		// 
		resultContextMenu.SetListView(null);
		resultContextMenu.Name = "printCheckContextMenuStrip";
		resultContextMenu.Size = new System.Drawing.Size(179, 48);
		// 
		// resultExpandKamokuIchiranList
		// 
		columnList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		columnList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		columnList.HideSelection = false;
		columnList.LabelEdit = true;
		columnList.Location = new System.Drawing.Point(8, 20);
		columnList.MultiSelect = false;
		columnList.Name = "resultExpandKamokuIchiranList";
		columnList.Size = new System.Drawing.Size(152, 228);
		columnList.TabIndex = 0;
		columnList.UseCompatibleStateImageBehavior = false;
		columnList.View = System.Windows.Forms.View.Details;
		// 
		// itemsSelectionGroupBox
		// 
		columnGroupBox.Controls.Add(columnList);
		columnGroupBox.Location = new System.Drawing.Point(396, 8);
		columnGroupBox.Name = "itemsSelectionGroupBox";
		columnGroupBox.Size = new System.Drawing.Size(168, 256);
		columnGroupBox.TabIndex = 1;
		columnGroupBox.TabStop = false;
		columnGroupBox.Text = "出力科目選択";
		// 
		// comboCheckContextMenuStrip
		// 
		columnContextMenu.Name = "comboCheckContextMenuStrip";
		columnContextMenu.Size = new System.Drawing.Size(156, 48);
		// 
		// En0110_ResultManager
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(572, 510);
		this.Controls.Add(columnGroupBox);
		this.Controls.Add(resultPanel);
		this.Controls.Add(saveButton);
		this.Controls.Add(periodGroupBox);

		this.Name = "En0110_ResultManager";
		this.Text = "En0110_ResultManager";

		this.Controls.SetChildIndex(periodGroupBox, 0);
		this.Controls.SetChildIndex(saveButton, 0);
		this.Controls.SetChildIndex(resultPanel, 0);
		this.Controls.SetChildIndex(columnGroupBox, 0);
		periodGroupBox.ResumeLayout(false);
		resultPanel.ResumeLayout(false);
		resultPanel.PerformLayout();
		columnGroupBox.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	internal ViewMode ViewMode()
	{
		return viewMode;
	}

	/// <summary>
	/// Stores the mode and passes it to the source selector so the two stay in step. The
	/// constructor calls it, so the selector has a mode before any table arrives.
	/// </summary>
	internal void SetViewMode(ViewMode mode)
	{
		viewMode = mode;
		sourceSelector.SetDataSide(viewMode);
	}

	internal string SelectedColumns()
	{
		return selectedColumns;
	}

	/// <summary>
	/// Takes a comma-separated list of column keys with no spaces, such as "K1,K3". It only affects
	/// check marks when set before OnLoad. ShowResult replaces it.
	/// </summary>
	internal void SetSelectedColumns(string columns)
	{
		selectedColumns = columns;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		//初期表示は今月とする
		DateTime today = DateTime.Today;

		DateTime firstDay = new DateTime(today.Year, today.Month, 1);
		// Adding one month to the first day and stepping back one day gives the month's last day.
		// For a February in a leap year this is the 29th.
		DateTime lastDay = firstDay.AddMonths(1).AddDays(-1);

		startDatePicker.Value = firstDay;
		endDatePicker.Value = lastDay;

		columnList.CheckBoxes = true;
		columnList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		// A single headerless column holds the caption. Check boxes mark which report columns to
		// output.
		columnList.Columns.Add(string.Empty);

		ReportBuilder.ColumnDefinitionCatalog kmret = new ReportBuilder.ColumnDefinitionCatalog();

		columnList.Items.Clear();
		// Adds one item per catalog column and keeps the definition in Tag for ShowResult. A key
		// is checked only if it exactly matches a split entry, so "K1,K3" checks K1 and K3, while
		// " K3" with a space matches nothing.
		for (int i = 0; i < kmret.GetColumns().Length; i++)
		{
			string key = kmret.GetColumns()[i].GetKey();
			string result = kmret.GetColumns()[i].GetCaption();
			System.Windows.Forms.ListViewItem item = columnList.AddItem(false, result);
			item.Tag = kmret.GetColumns()[i];

			if ((selectedColumns != null) && (0 < selectedColumns.Length))
			{
				foreach (string selected in selectedColumns.Split(','))
				{
					if (key == selected)
					{
						item.Checked = true;
						break;
					}
				}
			}
		}

		columnList.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
		// The first column is always checked, whatever the saved selection says.
		columnList.Items[0].Checked = true;

		// The loaded size becomes the floor, so the user cannot shrink the layout below it.
		this.MinimumSize = this.Size;
	}

	private void OnSaveClick(object sender, EventArgs e)
	{
		try
		{
			// The wait cursor covers the whole query. The finally block restores it even when an
			// error is shown.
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

	private void ShowResult()
	{
		// An unchecked picker gives null, meaning that bound is open. Date drops the time part, so
		// each bound is a whole day.
		DateTime? nullMinDate = startDatePicker.Checked ? (DateTime?)startDatePicker.Value.Date : null;
		DateTime? nullMaxDate = endDatePicker.Checked ? (DateTime?)endDatePicker.Value.Date : null;

		string fiscalYearReplacePrefectureCode = lookupBox.GetSelectedKey();

		string fyrTable = sourceSelector.GetSelectedOption();
		string fyrTableEntityTable = sourceSelector.GetSelectedValue();
		string period = kindFilter.GetSelectedValue();
		string yearDivCode = codeBox.GetTextBox().Text;

		// The summary is built before BeginUpdate. If it throws, the list keeps its previous
		// contents.
		DataTable table = ReportBuilder.BuildRangeSummary(
			SummaryTable(), DetailTable(), LookupTable(), nullMinDate, nullMaxDate,
			fiscalYearReplacePrefectureCode, fyrTable, fyrTableEntityTable, period, yearDivCode);

		try
		{
			resultList.BeginUpdate();

			resultList.Items.Clear();
			resultList.Columns.Clear();
			resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			resultList.GridLines = true;

			// convert the ListViewItems as the collection into columns and the corresponding data names.
			System.Windows.Forms.ListView.CheckedListViewItemCollection lvic = columnList.CheckedItems;
			string[] dataNames = new string[lvic.Count];

			for (int indx = 0; indx < lvic.Count; indx++)
			{
				ReportBuilder.ColumnDefinition exker = (ReportBuilder.ColumnDefinition)lvic[indx].Tag;
				string onecap = lvic[indx].Text;
				string oneid = exker.GetKey();
				HorizontalAlignment oneha = exker.GetAlignment();

				System.Windows.Forms.ColumnHeader oneCh = resultList.Columns.Add(onecap);
				oneCh.TextAlign = oneha;
				dataNames[indx] = oneid;

			}

			for (int intRow = 0; intRow < table.Rows.Count; intRow++)
			{
				DataRow dtr = table.Rows[intRow];
				string[] items = new string[dataNames.Length];
				for (int cnt = 0; cnt < dataNames.Length; cnt++)
				{
					// Values are read by key. A key that is absent from the returned table makes
					// the DataRow indexer throw.
					items[cnt] = dtr[dataNames[cnt]].ToString();
				}
				resultList.AddItem(false, items);
			}

			StringBuilder sb = new StringBuilder();
			// Joins the keys with commas and trims the trailing comma, so A and B become "A,B".
			// With nothing checked the result is empty. A later load then re-checks the same
			// columns.
			for (int cnt = 0; cnt < dataNames.Length; cnt++)
			{
				string oneName1 = dataNames[cnt];
				sb.Append(oneName1 + ",");
			}

			selectedColumns = sb.ToString();
			if (selectedColumns.EndsWith(","))
			{
				selectedColumns = selectedColumns.TrimEnd(',');
			}

			ErrorReporter.FitColumnWidths(resultList);
		}
		finally
		{
			// Ends the update even on failure so the list is redrawn.
			resultList.EndUpdate();
		}
	}
}
