/*
 * Shows a checkable list of summary rows for the date range chosen in two date pickers and exports
 * the checked rows when OK is confirmed. OnLoad sets the range to the current calendar year and
 * loads; every later change to either picker reloads through LoadData, which rebuilds the list
 * from ReportBuilder.BuildRangeSummary. CheckInput refuses to continue with nothing checked and
 * otherwise hands the export to the context menu, which the constructor binds to the list view.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 期間を指定した一覧フォームです。
/// </summary>
public sealed class DateRangeListForm : BaseForm4
{
    /// <summary>
    /// コントロール コンテナ
    /// </summary>
    private IContainer components;

    /// <summary>
    /// 一覧リストビュー
    /// </summary>
    private ItemListView listView;

    /// <summary>
    /// 開始日付コントロール
    /// </summary>
    private ImeDisabledDatePicker startDatePicker;

    /// <summary>
    /// 開始日付ラベル
    /// </summary>
    private Label startLabel;

    private ImeDisabledDatePicker endDatePicker;
    private Label endLabel;
    private CheckableListContextMenu contextMenu;

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public DateRangeListForm()
    {
        // InitializeComponent must run first because the lines below configure the controls it
        // creates.
        this.InitializeComponent();

        this.Text = StringTable.agv(-76155001);

        // These settings run after InitializeComponent, so LabelEdit ends up false even though the
        // layout code sets it true.
        this.listView.CheckBoxes = true;
        this.listView.FullRowSelect = true;
        this.listView.LabelEdit = false;
        // Thirteen columns are added in total, in the same order as the thirteen values LoadData
        // puts in each row.
        this.listView.Columns.Add(StringTable.agv(-76197060));
        this.listView.Columns.Add(StringTable.agv(-76197069));
        this.listView.Columns.Add(StringTable.agv(-76197118));
        this.listView.Columns.Add(StringTable.agv(-76197099));
        this.listView.Columns.Add(StringTable.agv(-76154992));
        this.listView.Columns.Add(StringTable.agv(-76196615));
        ColumnHeader firstNumberColumn = this.listView.Columns.Add(StringTable.agv(-76196660));
        ColumnHeader secondNumberColumn = this.listView.Columns.Add(StringTable.agv(-76196641));
        ColumnHeader thirdNumberColumn = this.listView.Columns.Add(StringTable.agv(-76192351));
        // The seventh to ninth columns are right-aligned.
        firstNumberColumn.TextAlign = HorizontalAlignment.Right;
        secondNumberColumn.TextAlign = HorizontalAlignment.Right;
        thirdNumberColumn.TextAlign = HorizontalAlignment.Right;
        this.listView.Columns.Add(StringTable.agv(-76196690));
        this.listView.Columns.Add(StringTable.agv(-76196701));
        this.listView.Columns.Add(StringTable.agv(-76196688));
        this.listView.Columns.Add(StringTable.agv(-76196735));

        // The layout code passes null to SetListView; binding the real list view here is what ties
        // the menu to these items, including the export CheckInput calls.
        this.contextMenu.SetListView(this.listView);
        this.listView.ContextMenuStrip = this.contextMenu;

        // イベント
        this.startDatePicker.ValueChanged +=
            new EventHandler(this.OnDateValueChanged);
        // Both pickers share one handler, so changing either end of the range reloads the list.
        this.endDatePicker.ValueChanged +=
            new EventHandler(this.OnDateValueChanged);
    }

    /// <summary>
    /// 使用中のリソースを解放します。
    /// </summary>
    /// <param name="disposing">マネージド リソースとアンマネージド リソースの両方を破棄する場合は true、
    /// アンマネージド リソースだけを破棄する場合は false</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region private void InitializeComponent()
    /// <summary>
    /// Places the pickers and labels at the top, anchors the list view to all four sides so it
    /// grows with the form, and moves the inherited OK, cancel and separator controls below it.
    /// </summary>
    private void InitializeComponent()
    {
        this.listView = new ItemListView();
        this.startDatePicker = new ImeDisabledDatePicker();
        this.startLabel = new Label();
        this.endDatePicker = new ImeDisabledDatePicker();
        this.endLabel = new Label();
        this.contextMenu =
            new CheckableListContextMenu();
        this.SuspendLayout();

        //
        // cancelButton
        //
        this.cancelButton.Location = new Point(506, 382);
        this.cancelButton.TabIndex = 7;
        //
        // okButton
        //
        this.okButton.Location = new Point(8, 382);
        this.okButton.TabIndex = 6;
        this.okButton.Text = StringTable.agv(-76155033);
        //
        // separatorLabel
        //
        this.separatorLabel.Location = new Point(4, 374);
        this.separatorLabel.Size = new Size(586, 2);
        this.separatorLabel.TabIndex = 5;
        //
        // listView
        //
        this.listView.Anchor =
            AnchorStyles.Bottom | AnchorStyles.Left |
            AnchorStyles.Right | AnchorStyles.Top;
        this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.listView.HideSelection = false;
        this.listView.LabelEdit = true;
        this.listView.Location = new Point(8, 52);
        this.listView.MultiSelect = false;
        this.listView.Name = StringTable.agv(-76201477);
        this.listView.Size = new Size(578, 316);
        this.listView.TabIndex = 4;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = View.Details;
        //
        // startDatePicker
        //
        this.startDatePicker.CustomFormat = StringTable.agv(-76190087);
        this.startDatePicker.Format = DateTimePickerFormat.Custom;
        this.startDatePicker.ImeMode = ImeMode.Disable;
        this.startDatePicker.Location = new Point(8, 28);
        this.startDatePicker.Name = StringTable.agv(-76155060);
        this.startDatePicker.Size = new Size(136, 19);
        this.startDatePicker.TabIndex = 1;
        //
        // startLabel
        //
        this.startLabel.Location = new Point(8, 4);
        this.startLabel.Name = StringTable.agv(-76190053);
        this.startLabel.Size = new Size(276, 24);
        this.startLabel.TabIndex = 0;
        this.startLabel.Text = StringTable.agv(-76190100);
        this.startLabel.TextAlign = ContentAlignment.MiddleLeft;
        //
        // endDatePicker
        //
        this.endDatePicker.CustomFormat = StringTable.agv(-76190087);
        this.endDatePicker.Format = DateTimePickerFormat.Custom;
        this.endDatePicker.ImeMode = ImeMode.Disable;
        this.endDatePicker.Location = new Point(176, 28);
        this.endDatePicker.Name = StringTable.agv(-76155048);
        this.endDatePicker.Size = new Size(136, 19);
        this.endDatePicker.TabIndex = 3;
        //
        // endLabel
        //
        this.endLabel.Location = new Point(144, 28);
        this.endLabel.Name = StringTable.agv(-76190195);
        this.endLabel.Size = new Size(32, 19);
        this.endLabel.TabIndex = 2;
        this.endLabel.Text = StringTable.agv(-76190178);
        this.endLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // contextMenu
        //
        this.contextMenu.SetListView(null);
        this.contextMenu.Name = StringTable.agv(-76192524);
        this.contextMenu.Size = new Size(167, 48);
        //
        // DateRangeListForm
        //
        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(594, 418);
        this.Controls.Add(this.endLabel);
        this.Controls.Add(this.endDatePicker);
        this.Controls.Add(this.startDatePicker);
        this.Controls.Add(this.startLabel);
        this.Controls.Add(this.listView);
        this.Name = StringTable.agv(-76155098);
        this.Text = StringTable.agv(-76155098);

        this.Controls.SetChildIndex(this.listView, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.Controls.SetChildIndex(this.startLabel, 0);
        this.Controls.SetChildIndex(this.startDatePicker, 0);
        this.Controls.SetChildIndex(this.endDatePicker, 0);
        this.Controls.SetChildIndex(this.endLabel, 0);

        this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// フォームの読み込み時に、今年の期間を設定して一覧を表示します。
    /// </summary>
    /// <param name="e">このイベントを生成した EventArgs</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // 現在日付を返します。
        DateTime today = DateTime.Today;

        // 該当年
        int year = today.Year;
        // Each assignment that changes a picker's value raises ValueChanged and reloads; the
        // explicit LoadData below makes sure a load happens even when neither value changed.
        this.startDatePicker.Value = new DateTime(year, 1, 1);
        this.endDatePicker.Value = new DateTime(year, 12, 31);

        this.LoadData();
    }

    /// <summary>
    /// データを取得します。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDateValueChanged(object sender, EventArgs e)
    {
        this.LoadData();
    }

    /// <summary>
    /// データを取得します。
    /// </summary>
    private void LoadData()
    {
        try
        {
            // 初期化
            this.listView.BeginUpdate();
            // BeginUpdate suspends redrawing while the list is cleared and refilled; the finally
            // block always calls EndUpdate, even when loading the data throws.
            this.listView.Items.Clear();

            // 一覧データ読込み
            DataTable dt;
            // The range is passed as the pickers' full DateTime values, with five empty strings
            // for the remaining parameters.
            dt = ReportBuilder.BuildRangeSummary(this.SummaryTable(), this.DetailTable(), this.LookupTable(),
                this.startDatePicker.Value, this.endDatePicker.Value, string.Empty, string.Empty, string.Empty,
                string.Empty, string.Empty);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                // 行の各列の値を取得します。
                string column1 = dr[StringTable.agv(-76196716)].ToString();
                string column2 = dr[StringTable.agv(-76196757)].ToString();
                string column3 = dr[StringTable.agv(-76196741)].ToString();
                string column4 = dr[StringTable.agv(-76191138)].ToString();
                string column5 = dr[StringTable.agv(-76196787)].ToString();
                string column6 = dr[StringTable.agv(-76191172)].ToString();
                string column7 = dr[StringTable.agv(-76196777)].ToString();
                string column8 = dr[StringTable.agv(-76196827)].ToString();
                string column9 = dr[StringTable.agv(-76196816)].ToString();
                string column10 = dr[StringTable.agv(-76196837)].ToString();
                string column11 = dr[StringTable.agv(-76196373)].ToString();
                string column12 = dr[StringTable.agv(-76196359)].ToString();
                string column13 = dr[StringTable.agv(-76196414)].ToString();

                // 一覧に行を追加します。
                ListViewItem item =
                    this.listView.AddItem(false, new string[]{column1,
                    column2, column3, column4, column5, column6, column7, column8,
                    column9, column10, column11, column12, column13});
                // Keeping the DataRow in Tag gives later code the full source row for each item.
                item.Tag = dr;
            }

            // Column widths are adjusted only after every row has been added.
            ErrorReporter.AdjustColumnWidths(this.listView);
        }
        finally
        {
            this.listView.EndUpdate();
        }
    }

    /// <summary>
    /// チェックした項目を確認して出力します。
    /// </summary>
    /// <returns></returns>
    protected override bool CheckInput()
    {
        // チェックした項目がなければ通知します。
        if (this.listView.CheckedItems.Count == 0)
        {
            // Returns false without exporting anything when nothing is checked.
            ErrorReporter.ShowWarning(this, StringTable.agv(-76155086));
            return (false);
        }

        // 出力を実行します。
        bool result = this.contextMenu.ExportToFile();

        // The export's own result becomes the outcome of the check, so a false result from
        // ExportToFile is passed on unchanged.
        return result;
    }
}
