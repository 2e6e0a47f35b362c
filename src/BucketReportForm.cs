/*
 * Lets the user pick a code in wg_itaku, enter three descending thresholds in ra_period, and rank
 * that code's lookup rows into four bands. Picking a code refills the left tree from a copy of
 * LookupTable() and clears the right tree. The command button validates the thresholds and builds
 * a filtered copy with an added amount or ratio column. It then writes a rank into each row, shows
 * the result in the right tree and keeps the table for GetResultTable(). okButton is enabled only
 * after such a run succeeds.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

#endregion

/// <summary>
///     閾値によるランク分け画面
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
public sealed class BucketReportForm : BaseForm4
{
    #region フィールドたち

    private int _mode;
    /// <summary>
    /// These fields only cache the last value read or written, while ra_period holds the live
    /// values. Thresholds 1 to 3 map to the source text, value and filter fields, which serve as
    /// the upper, middle and lower bounds for selections 0 and 1. Thresholds 4 to 6 map to the
    /// detail fields used for selections 2 and 3.
    /// </summary>
    private string _threshold1, _threshold2, _threshold3, _threshold4, _threshold5, _threshold6;
    /// <summary>
    /// Assigned only when a command-button run succeeds, and null until then.
    /// </summary>
    private DataTable _resultTable;
    private ViewMode _source;

    private IContainer components;
    private Button bt_cmd;
    private Label lb_kyaza;
    private DataTreeView tr_kyaza;
    private Label lb_shain;
    private ViewSwitcher ra_period;
    private DataTreeView tr_shain;
    private Label lb_itaku;
    private ChoiceSelectorControl wg_itaku;
    private ImageList il_sozai;

    #endregion

    #region コンストラクタ

    /// <summary>
    ///     コンストラクタ
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public BucketReportForm()
    {
        InitializeComponent();

        //ウィンドウタイトル
        Text = StringTable.agv(-76191413);

        tr_shain.ImageList = il_sozai;
        tr_kyaza.ImageList = il_sozai;

        //選択変更時
        wg_itaku.AddSelectionChangedHandler(new EventHandler(wg_itaku_SelectionChanged));
        bt_cmd.Click += _commandButtonClick;
        wg_itaku.SetHasEmptyOption(true);

        // Pushes the default choice order into wg_itaku before the form loads.
        SetSource(ViewMode.Category);

        // OK stays disabled until _commandButtonClick produces a ranked table, so the dialog
        // cannot be accepted without a result.
        okButton.Enabled = false;
    }

    #endregion

    #region プロパティたち

    /// <summary>表示区分を返す</summary>
    internal int GetMode()
    {
        // Reads the live selection on each call instead of returning the cached field, so the
        // value reflects the user's edits.
        _mode = ra_period.GetSelectedIndex();
        return _mode;
    }

    /// <summary>表示区分をセットする</summary>
    internal void SetMode(int value)
    {
        _mode = value;
        ra_period.SetSelectedIndex(_mode);
    }

    /// <summary>閾値1を返す</summary>
    internal string GetThreshold1()
    {
        _threshold1 = ra_period.GetSourceText();
        return _threshold1;
    }

    /// <summary>閾値1をセットする</summary>
    internal void SetThreshold1(string value)
    {
        _threshold1 = value;
        ra_period.SetSourceText(_threshold1);
    }

    /// <summary>閾値2を返す</summary>
    internal string GetThreshold2()
    {
        _threshold2 = ra_period.GetSourceValue();
        return _threshold2;
    }

    /// <summary>閾値2をセットする</summary>
    internal void SetThreshold2(string value)
    {
        _threshold2 = value;
        ra_period.SetSourceValue(_threshold2);
    }

    /// <summary>閾値3を返す</summary>
    internal string GetThreshold3()
    {
        _threshold3 = ra_period.GetSourceFilter();
        return _threshold3;
    }

    /// <summary>閾値3をセットする</summary>
    internal void SetThreshold3(string value)
    {
        _threshold3 = value;
        ra_period.SetSourceFilter(_threshold3);
    }

    /// <summary>閾値4を返す</summary>
    internal string GetThreshold4()
    {
        _threshold4 = ra_period.GetDetailText();
        return _threshold4;
    }

    /// <summary>閾値4をセットする</summary>
    internal void SetThreshold4(string value)
    {
        _threshold4 = value;
        ra_period.SetDetailText(_threshold4);
    }

    /// <summary>閾値5を返す</summary>
    internal string GetThreshold5()
    {
        _threshold5 = ra_period.GetDetailValue();
        return _threshold5;
    }

    /// <summary>閾値5をセットする</summary>
    internal void SetThreshold5(string value)
    {
        _threshold5 = value;
        ra_period.SetDetailValue(_threshold5);
    }

    /// <summary>閾値6を返す</summary>
    internal string GetThreshold6()
    {
        _threshold6 = ra_period.GetDetailFilter();
        return _threshold6;
    }

    /// <summary>閾値6をセットする</summary>
    internal void SetThreshold6(string value)
    {
        _threshold6 = value;
        ra_period.SetDetailFilter(_threshold6);
    }

    /// <summary>結果テーブルを返す</summary>
    /// <value>結果テーブル</value>
    internal DataTable GetResultTable()
    {
        return _resultTable;
    }

    /// <summary>設定情報を返す</summary>
    /// <value>設定情報</value>
    internal ViewMode GetSource()
    {
        return _source;
    }

    /// <summary>設定情報をセットする</summary>
    internal void SetSource(ViewMode value)
    {
        _source = value;
        wg_itaku.SetChoiceOrder(_source);
    }

    #endregion

    #region Event

    /// <summary>
    ///     起動時イベント
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Selects a starting display mode, then fills the left tree. The right tree stays empty
        // until the command button is used.
        ra_period.SetSelectedItem(DisplayMode.RatioAll);
        _refreshSourceTree();
    }

    /// <summary>
    ///     選択変更時
    /// </summary>
    private void wg_itaku_SelectionChanged(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;
            _refreshSourceTree();
            // The right tree is cleared and OK disabled because any ranked result belongs to the
            // previous code. A new run is needed before OK is enabled again.
            tr_kyaza.Nodes.Clear();
            okButton.Enabled = false;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    ///     表示ボタンクリック時
    /// </summary>
    private void _commandButtonClick(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            //入力内容のチェック
            if (!_validateThresholds())
            {
                // Validation has already shown its warning, and the finally block still restores
                // the cursor.
                return;
            }

            DataTable selected = _buildResultTable();

            // The tree is filled before the table is stored. _fillTree writes each row's display
            // position into OrderColumn, so the stored table carries the order that was shown.
            _showResultTree(selected);
            _resultTable = selected;

            okButton.Enabled = true;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    #endregion

    #region イベントからの呼び出し用

    /// <summary>元データのツリーを更新する</summary>
    private void _refreshSourceTree()
    {
        // Without a lookup table, the left tree is left as it is.
        if (LookupTable() == null)
        {
            return;
        }

        string selectedCode = wg_itaku.GetSelectedValue();
        // A copy is passed because _fillTree writes OrderColumn into each row, which would
        // otherwise change the shared lookup table.
        _fillTree(tr_shain, LookupTable().Copy(), selectedCode);
    }

    /// <summary>結果のツリーを更新する</summary>
    /// <param name="table">結果テーブル</param>
    private void _showResultTree(DataTable table)
    {
        string selectedCode = wg_itaku.GetSelectedValue();
        _fillTree(tr_kyaza, table, selectedCode);
    }

    /// <summary>ツリー情報更新</summary>
    /// <param name="emt">ツリーオブジェクト</param>
    /// <param name="dt">テーブル</param>
    /// <param name="code">選択中のコード</param>
    private void _fillTree(DataTreeView emt, DataTable dt, string code)
    {
        // Nodes are rebuilt from scratch, showing only rows whose group code matches the selected
        // code, ordered by the sort expression. EndUpdate in the finally block keeps the tree from
        // staying frozen if Select or a column lookup throws.
        try
        {
            //更新開始
            emt.BeginUpdate();

            //現在のツリー情報クリア
            emt.Nodes.Clear();

            //抽出条件
            string filter = ColumnNames.GroupCodeColumn + StringTable.agv(-76191222) + code + StringTable.agv(-76191229);
            string sort = StringTable.agv(-76186522);

            // dt must contain the group code, name, kind and order columns, otherwise Select or
            // the row indexers throw.
            DataRow[] foundRows = dt.Select(filter, sort);

            int count = 0;
            // ツリー情報更新
            for (int i = 0; i < foundRows.Length; i++)
            {
                DataRow dr = foundRows[i];

                string name = dr[ColumnNames.NameColumn].ToString();
                string rank = dr[ColumnNames.KindColumn].ToString();

                TreeNode trnode = emt.Nodes.Add(name);
                trnode.Tag = dr;

                //ランクがない場合は既定のイメージ、それ以外はランクに応じたイメージ
                string imageKey = StringTable.agv(-76217141);
                // A non-empty kind builds an image key from the same text used as the rank column
                // name in _assignRanks; for example, kind 2 gives that text followed by 2. An
                // empty kind keeps the default key, which is the key given to image 0 in
                // InitializeComponent.
                if (0 < rank.Length)
                {
                    imageKey = StringTable.agv(-76191522) + rank;
                }

                trnode.ImageKey = imageKey;
                trnode.SelectedImageKey = imageKey;

                // Stores the zero-based position in the sorted result, so the third node gets 2.
                dr[ColumnNames.OrderColumn] = count;

                count++;
            }
        }
        finally
        {
            emt.EndUpdate();
        }
    }

    /// <summary>閾値の入力チェック</summary>
    private bool _validateThresholds()
    {
        // Selections 0 and 1 check the source fields, and selections 2 and 3 check the detail
        // fields. Any other index leaves the caption empty and falls back to the source fields.
        string caption = string.Empty;
        bool isRatio = false;

        switch (ra_period.GetSelectedIndex())
        {
            case 0:
            case 1:
                caption = StringTable.agv(-76192351);
                break;
            case 2:
            case 3:
                isRatio = true;
                caption = StringTable.agv(-76217124);
                break;
        }

        string text1, text2, text3;
        if (isRatio)
        {
            text1 = ra_period.GetDetailText();
            text2 = ra_period.GetDetailValue();
            text3 = ra_period.GetDetailFilter();
        }
        else
        {
            text1 = ra_period.GetSourceText();
            text2 = ra_period.GetSourceValue();
            text3 = ra_period.GetSourceFilter();
        }

        decimal? upper = ReportBuilder.ParseNullableDecimal(text1);
        decimal? middle = ReportBuilder.ParseNullableDecimal(text2);
        decimal? lower = ReportBuilder.ParseNullableDecimal(text3);

        if (!upper.HasValue || !middle.HasValue || !lower.HasValue)
        {
            // All three must parse to a value. Any null result shows a warning prefixed by the
            // caption and returns false.
            ErrorReporter.ShowWarning(this, caption + StringTable.agv(-76217133));
            return false;
        }

        //閾値は大きい順でなければならない
        if (upper <= middle || middle <= lower)
        {
            // Thresholds must be strictly descending. For example, 100, 50, 10 passes, while 100,
            // 100, 10 or 100, 50, 60 fails here. _assignRanks relies on this check having passed.
            ErrorReporter.ShowWarning(this, caption + StringTable.agv(-76217162));
            return false;
        }

        return true;
    }

    /// <summary>選択中のコードの項目を集計し、ランク付けしたテーブルを返す</summary>
    private DataTable _buildResultTable()
    {
        // The year is read once, so every row in a run uses the same targetYear.
        int year = DateTime.Today.Year;
        string code = wg_itaku.GetSelectedValue();

        DataTable table = LookupTable().Copy();
        DataView view = table.DefaultView;
        // ToTable returns a new table holding only the rows that pass the row filter for the
        // selected code.
        view.RowFilter = StringTable.agv(-76195593) + code + StringTable.agv(-76191229);
        table = view.ToTable();

        string column = null;
        int? targetYear = null;
        bool isRatio = false;

        // Selections 0 and 2 use all periods (targetYear null), while 1 and 3 restrict to the
        // current year. Selections 0 and 1 compute a sum into one column, and 2 and 3 compute a
        // ratio into another.
        switch (ra_period.GetSelectedIndex())
        {
            case 0:
                column = StringTable.agv(-76206864);
                break;
            case 1:
                column = StringTable.agv(-76206864);
                targetYear = year;
                break;
            case 2:
                column = StringTable.agv(-76217193);
                isRatio = true;
                break;
            case 3:
                column = StringTable.agv(-76217193);
                targetYear = year;
                isRatio = true;
                break;
        }

        if (column != null)
        {
            // The added column is typed decimal. Columns.Add throws if the filtered table already
            // has a column with that name.
            table.Columns.Add(column, typeof(decimal));

            foreach (DataRow row in table.Rows)
            {
                string kind = row[StringTable.agv(-76186502)].ToString();
                decimal value = isRatio
                    ? ReportBuilder.PositiveRatioForCodeAndKind(SummaryTable(), code, kind, targetYear)
                    : ReportBuilder.SumForCodeAndKind(SummaryTable(), code, kind, targetYear);
                row[column] = value;
            }
        }

        return _assignRanks(table, isRatio);
    }

    /// <summary>閾値に従って各行にランクをセットする</summary>
    /// <param name="table">対象テーブル</param>
    /// <param name="isRatio">比率で判定する場合true</param>
    private DataTable _assignRanks(DataTable table, bool isRatio)
    {
        string valueColumn;
        string text1, text2, text3;

        if (isRatio)
        {
            valueColumn = StringTable.agv(-76217193);
            text1 = ra_period.GetDetailText();
            text2 = ra_period.GetDetailValue();
            text3 = ra_period.GetDetailFilter();
        }
        else
        {
            valueColumn = StringTable.agv(-76206864);
            text1 = ra_period.GetSourceText();
            text2 = ra_period.GetSourceValue();
            text3 = ra_period.GetSourceFilter();
        }

        // Value is read without a null check, so this must run only after _validateThresholds
        // returned true for the same selection.
        decimal upper = ReportBuilder.ParseNullableDecimal(text1).Value;
        decimal middle = ReportBuilder.ParseNullableDecimal(text2).Value;
        decimal lower = ReportBuilder.ParseNullableDecimal(text3).Value;

        for (int i = 0; i < table.Rows.Count; i++)
        {
            DataRow row = table.Rows[i];
            decimal value = ReportBuilder.ToDecimal(row[valueColumn]);

            // Bands are half-open at the top. With thresholds 100, 50, 10, a value of 120 or 100
            // gives rank 1, 50 gives 2, 10 gives 3 and 5 gives 4.
            int rank = 0;
            if (upper <= value)
            {
                rank = 1;
            }
            else if (middle <= value && value < upper)
            {
                rank = 2;
            }
            else if (lower <= value && value < middle)
            {
                rank = 3;
            }
            else if (value < lower)
            {
                rank = 4;
            }

            //比率が算出できない行はランクなし
            if (valueColumn == StringTable.agv(-76217193) && value == -1m)
            {
                // This check applies only to the ratio column, so an amount of -1 is ranked like
                // any other value.
                rank = 0;
            }

            // Rank 0 writes nothing, so such a row keeps whatever rank column value it had in the
            // copied lookup data.
            if (0 < rank)
            {
                row[StringTable.agv(-76191522)] = rank;
            }
        }

        return table;
    }

    #endregion

    #region デザイナ

    /// <summary>
    /// Disposing components also releases il_sozai, which was created with that container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout places the source tree on the left, ra_period in the centre and the result
    /// tree on the right. il_sozai gets six image keys, and the first matches the default key used
    /// by _fillTree.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(BucketReportForm));
        bt_cmd = new Button();
        lb_kyaza = new Label();
        tr_kyaza = new DataTreeView();
        lb_shain = new Label();
        ra_period = new ViewSwitcher();
        tr_shain = new DataTreeView();
        lb_itaku = new Label();
        wg_itaku = new ChoiceSelectorControl();
        il_sozai = new ImageList(components);
        SuspendLayout();
        //
        // cancelButton
        //
        cancelButton.Location = new Point(560, 292);
        cancelButton.TabIndex = 10;
        //
        // okButton
        //
        okButton.Location = new Point(8, 292);
        okButton.Size = new Size(132, 28);
        okButton.TabIndex = 9;
        okButton.Text = StringTable.agv(-76210240);
        //
        // separatorLabel
        //
        separatorLabel.Location = new Point(4, 284);
        separatorLabel.Size = new Size(640, 2);
        separatorLabel.TabIndex = 8;
        //
        // bt_cmd
        //
        bt_cmd.Location = new Point(144, 248);
        bt_cmd.Name = StringTable.agv(-76216888);
        bt_cmd.Size = new Size(360, 28);
        bt_cmd.TabIndex = 5;
        bt_cmd.Text = StringTable.agv(-76216876);
        bt_cmd.UseVisualStyleBackColor = true;
        //
        // lb_kyaza
        //
        lb_kyaza.Location = new Point(508, 64);
        lb_kyaza.Name = StringTable.agv(-76190195);
        lb_kyaza.Size = new Size(132, 24);
        lb_kyaza.TabIndex = 6;
        lb_kyaza.Text = StringTable.agv(-76217322);
        lb_kyaza.TextAlign = ContentAlignment.MiddleLeft;
        //
        // tr_kyaza
        //
        tr_kyaza.FullRowSelect = true;
        tr_kyaza.HideSelection = false;
        tr_kyaza.LabelEdit = true;
        tr_kyaza.Location = new Point(508, 88);
        tr_kyaza.Name = StringTable.agv(-76216839);
        tr_kyaza.ShowLines = false;
        tr_kyaza.ShowRootLines = false;
        tr_kyaza.Size = new Size(132, 188);
        tr_kyaza.TabIndex = 7;
        //
        // lb_shain
        //
        lb_shain.Location = new Point(8, 64);
        lb_shain.Name = StringTable.agv(-76190053);
        lb_shain.Size = new Size(132, 24);
        lb_shain.TabIndex = 2;
        lb_shain.Text = StringTable.agv(-76217289);
        lb_shain.TextAlign = ContentAlignment.MiddleLeft;
        //
        // ra_period
        //
        ra_period.Location = new Point(148, 64);
        ra_period.Name = StringTable.agv(-76217274);
        ra_period.Size = new Size(356, 176);
        ra_period.TabIndex = 4;
        //
        // tr_shain
        //
        tr_shain.FullRowSelect = true;
        tr_shain.HideSelection = false;
        tr_shain.LabelEdit = true;
        tr_shain.Location = new Point(8, 88);
        tr_shain.Name = StringTable.agv(-76217305);
        tr_shain.ShowLines = false;
        tr_shain.ShowRootLines = false;
        tr_shain.Size = new Size(132, 188);
        tr_shain.TabIndex = 3;
        //
        // lb_itaku
        //
        lb_itaku.Location = new Point(8, 4);
        lb_itaku.Name = StringTable.agv(-76190185);
        lb_itaku.Size = new Size(128, 24);
        lb_itaku.TabIndex = 0;
        lb_itaku.Text = StringTable.agv(-76210269);
        lb_itaku.TextAlign = ContentAlignment.MiddleLeft;
        //
        // wg_itaku
        //
        wg_itaku.Location = new Point(4, 28);
        wg_itaku.Name = StringTable.agv(-76210498);
        wg_itaku.Size = new Size(136, 26);
        wg_itaku.TabIndex = 1;
        //
        // il_sozai
        //
        il_sozai.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.agv(-76192585));
        il_sozai.TransparentColor = Color.Transparent;
        il_sozai.Images.SetKeyName(0, StringTable.agv(-76217141));
        il_sozai.Images.SetKeyName(1, StringTable.agv(-76216945));
        il_sozai.Images.SetKeyName(2, StringTable.agv(-76216960));
        il_sozai.Images.SetKeyName(3, StringTable.agv(-76216939));
        il_sozai.Images.SetKeyName(4, StringTable.agv(-76216986));
        il_sozai.Images.SetKeyName(5, StringTable.agv(-76216965));
        //
        // BucketReportForm
        //
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(648, 328);
        Controls.Add(wg_itaku);
        Controls.Add(lb_itaku);
        Controls.Add(bt_cmd);
        Controls.Add(lb_kyaza);
        Controls.Add(tr_kyaza);
        Controls.Add(lb_shain);
        Controls.Add(ra_period);
        Controls.Add(tr_shain);
        Name = StringTable.agv(-76210292);
        Text = StringTable.agv(-76217001);
        Controls.SetChildIndex(tr_shain, 0);
        Controls.SetChildIndex(ra_period, 0);
        Controls.SetChildIndex(lb_shain, 0);
        Controls.SetChildIndex(tr_kyaza, 0);
        Controls.SetChildIndex(lb_kyaza, 0);
        Controls.SetChildIndex(bt_cmd, 0);
        Controls.SetChildIndex(okButton, 0);
        Controls.SetChildIndex(cancelButton, 0);
        Controls.SetChildIndex(separatorLabel, 0);
        Controls.SetChildIndex(lb_itaku, 0);
        Controls.SetChildIndex(wg_itaku, 0);
        ResumeLayout(false);
    }

    #endregion
}
