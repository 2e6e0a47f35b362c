/*
 * Lets the user choose a calculation kind and three thresholds in atVisualize, then copies the
 * master table, adds a computed sum or ratio column and flags each row with a band from 1 to 4. On
 * load, a copy of the master table is shown in masterTree. Each execute click validates the
 * thresholds and builds a fresh copy. It fills boundsTree with that copy, and only then stores it
 * as the result GetTable returns and enables okButton. The Get/Set pairs forward to atVisualize
 * and cache what they read or write in the designer-declared fields. FillTree serves both trees
 * and rewrites the order column of the table it displays.
 */
using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// 上限、下限設定画面
/// </summary>
public sealed partial class TreeSelectionForm : BaseForm4
{
    #region コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TreeSelectionForm()
    {
        // Must run first, because every control used below is created there.
        InitializeComponent();
        //タイトル
        this.Text = "コピー範囲";

        // Both trees share one image list, so the image keys FillTree builds are looked up in the
        // same set of icons.
        this.masterTree.ImageList = this.folderImages;
        this.boundsTree.ImageList = this.folderImages;

        // イベントハンドラ
        this.executeButton.Click += new System.EventHandler(this.executeButton_Click);

        //計算実行までは無効
        this.okButton.Enabled = false;
    }

    #endregion

    #region プロパティ

    /// <summary>
    /// 区分
    /// </summary>
    /// <returns>区分</returns>
    internal int GetSelectedIndex()
    {
        // The field is refreshed from the control on every read, so it reflects the control's
        // current state rather than the last value passed to SetSelectedIndex.
        this.selectedIndex = this.atVisualize.GetSelectedIndex();

        return this.selectedIndex;
    }

    /// <summary>
    /// 区分
    /// </summary>
    /// <param name="selectedIndex">対象区分</param>
    internal void SetSelectedIndex(int selectedIndex)
    {
        this.selectedIndex = selectedIndex;

        // Pushing the value into atVisualize keeps field and control in step; ValidateBounds and
        // CalculateTable read the control, not the field.
        this.atVisualize.SetSelectedIndex(this.selectedIndex);
    }

    /// <summary>
    /// 境界値1-上段
    /// </summary>
    /// <returns>境界値1-上段</returns>
    internal string GetLowerBound()
    {
        // The Source values back the upper row. ValidateBounds and ApplyBoundFlags treat
        // SourceText as the top threshold, SourceValue as the middle one and SourceFilter as the
        // bottom one.
        this.lowerBound = this.atVisualize.GetSourceText();

        return this.lowerBound;
    }

    /// <summary>
    /// 境界値1-上段
    /// </summary>
    /// <param name="lowerBound">境界値</param>
    internal void SetLowerBound(string lowerBound)
    {
        this.lowerBound = lowerBound;

        this.atVisualize.SetSourceText(this.lowerBound);
    }

    /// <summary>
    /// 境界値2-上段
    /// </summary>
    /// <returns>境界値2-上段</returns>
    internal string GetMiddleBound()
    {
        this.middleBound = this.atVisualize.GetSourceValue();

        return this.middleBound;
    }

    /// <summary>
    /// 境界値2-上段
    /// </summary>
    /// <param name="middleBound">境界値</param>
    internal void SetMiddleBound(string middleBound)
    {
        this.middleBound = middleBound;

        this.atVisualize.SetSourceValue(this.middleBound);
    }

    /// <summary>
    /// 境界値3-上段
    /// </summary>
    /// <returns>境界値3-上段</returns>
    internal string GetUpperBound()
    {
        this.upperBound = this.atVisualize.GetSourceFilter();

        return this.upperBound;
    }

    /// <summary>
    /// 境界値3-上段
    /// </summary>
    /// <param name="upperBound">境界値</param>
    internal void SetUpperBound(string upperBound)
    {
        this.upperBound = upperBound;

        this.atVisualize.SetSourceFilter(this.upperBound);
    }

    /// <summary>
    /// 境界値1-下段
    /// </summary>
    /// <returns>境界値1-下段</returns>
    internal string GetAltLowerBound()
    {
        // The Detail values back the lower row and are the thresholds used when index 2 or 3 is
        // selected.
        this.altLowerBound = this.atVisualize.GetDetailText();

        return this.altLowerBound;
    }

    /// <summary>
    /// 境界値1-下段
    /// </summary>
    /// <param name="altLowerBound">境界値</param>
    internal void SetAltLowerBound(string altLowerBound)
    {
        this.altLowerBound = altLowerBound;

        this.atVisualize.SetDetailText(this.altLowerBound);
    }

    /// <summary>
    /// 境界値2-下段
    /// </summary>
    /// <returns>境界値2-下段</returns>
    internal string GetAltMiddleBound()
    {
        this.altMiddleBound = this.atVisualize.GetDetailValue();

        return this.altMiddleBound;
    }

    /// <summary>
    /// 境界値2-下段
    /// </summary>
    /// <param name="altMiddleBound">境界値</param>
    internal void SetAltMiddleBound(string altMiddleBound)
    {
        this.altMiddleBound = altMiddleBound;

        this.atVisualize.SetDetailValue(this.altMiddleBound);
    }

    /// <summary>
    /// 境界値3-下段
    /// </summary>
    /// <returns>境界値3-下段</returns>
    internal string GetAltUpperBound()
    {
        this.altUpperBound = this.atVisualize.GetDetailFilter();

        return this.altUpperBound;
    }

    /// <summary>
    /// 境界値3-下段
    /// </summary>
    /// <param name="altUpperBound">境界値</param>
    internal void SetAltUpperBound(string altUpperBound)
    {
        this.altUpperBound = altUpperBound;

        this.atVisualize.SetDetailFilter(this.altUpperBound);
    }

    #endregion

    #region メソッド

    /// <summary>
    /// 計算結果のDataTable
    /// </summary>
    /// <returns>計算結果のDataTable</returns>
    internal DataTable GetTable()
    {
        // Null until the first successful execute click. Afterwards it is the same table shown in
        // boundsTree, including the order values FillTree wrote into it.
        return this.table;
    }

    /// <summary>
    /// ロード完了必要な処理を行う
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
        //ロードイベント
        base.OnLoad(e);

        //初期化処理
        this.atVisualize.SetSelectedItem(DisplayMode.Init);
        //マスタデータ
        this.LoadMasterData();
    }

    #endregion

    #region イベント処理

    /// <summary>
    /// ボタン押下処理
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void executeButton_Click(object sender, EventArgs e)
    {
        // Exceptions from validation, calculation or tree filling are all reported against this
        // form, and the wait cursor is reset whatever the outcome.
        try
        {
            this.Cursor = Cursors.WaitCursor;

            //入力された上限値、下限値をチェック
            if (!this.ValidateBounds())
            {
                // On invalid input the earlier result, its tree and the state of okButton are left
                // unchanged. The finally block still restores the cursor.
                return;
            }

            //マスタの値をコピーして、上限、下限を計算したデータテーブルを取得
            DataTable temp = this.CalculateTable();
            // The table is stored only after the tree is filled. If filling throws, GetTable still
            // returns the previous result and okButton stays as it was.
            this.ShowBoundsTree(temp);
            this.table = temp;

            //計算後に有効化
            this.okButton.Enabled = true;
        }
        catch (Exception ex)
        {
            //処理エラー
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            //コントロールのデフォルト状態
            this.Cursor = Cursors.Default;
        }
    }

    #endregion

    #region データ処理

    /// <summary>
    /// データのロード処理
    /// </summary>
    private void LoadMasterData()
    {
        //マスタのロード
        if (this.DetailTable() == null) { return; }

        //ツリーにデータテーブルのコピーを表示
        this.FillTree(this.masterTree, this.DetailTable().Copy());
    }

    /// <summary>
    /// 計算結果を上限、下限フォルダに表示
    /// </summary>
    /// <param name="source">計算結果</param>
    private void ShowBoundsTree(DataTable source)
    {
        this.FillTree(this.boundsTree, source);
    }

    /// <summary>
    /// ツリーにデータを表示
    /// </summary>
    /// <param name="tree">対象ツリー</param>
    /// <param name="source">表示データ</param>
    private void FillTree(DataTreeView tree, DataTable source)
    {
        try
        {
            tree.BeginUpdate();
            // Clearing first makes each call replace the tree's content, so repeated execute
            // clicks do not stack nodes.
            tree.Nodes.Clear();

            string sort = StringTable.agv(-76186522);
            // An empty filter selects every row; the sort expression decides display order, and
            // that order is written back as the order value.
            DataRow[] rows = source.Select(string.Empty, sort);
            int order = 0;

            foreach (DataRow row in rows)
            {
                string text = row[ColumnNames.NameColumn].ToString();
                string flag = row[ColumnNames.KindColumn].ToString();

                TreeNode node = tree.Nodes.Add(text);
                // The row is kept on the node so code holding a node can get back to its data row.
                node.Tag = row;

                //フラグに応じたフォルダアイコン
                string imageKey = "folder.ico";
                // An empty kind value keeps the plain folder icon; otherwise the key is a fixed
                // prefix followed by the kind text.
                if (0 < flag.Length)
                {
                    imageKey = StringTable.agv(-76191522) + flag;
                }
                node.ImageKey = imageKey;
                node.SelectedImageKey = imageKey;

                //表示順
                row[ColumnNames.OrderColumn] = order;
                // With three rows, the sorted rows get order 0, 1 and 2, whatever their position
                // in the table. Because this writes into source, the caller's table is changed.
                order++;
            }
        }
        finally
        {
            // EndUpdate sits in finally so the tree repaints again even if a row lacks a column
            // and the loop throws.
            tree.EndUpdate();
        }
    }

    /// <summary>
    /// 入力された境界値のチェック
    /// </summary>
    /// <returns>正しい場合true</returns>
    private bool ValidateBounds()
    {
        string caption = string.Empty;
        int index = this.atVisualize.GetSelectedIndex();
        bool detail = false;

        // Indexes 0 and 1 check the upper row of values and 2 and 3 the lower row. Any other index
        // leaves caption empty and falls back to the upper row.
        switch (index)
        {
            case 0:
            case 1:
                caption = StringTable.agv(-76192351);
                break;
            case 2:
            case 3:
                detail = true;
                caption = StringTable.agv(-76217124);
                break;
        }

        string first = string.Empty;
        string second = string.Empty;
        string third = string.Empty;

        if (detail)
        {
            first = this.atVisualize.GetDetailText();
            second = this.atVisualize.GetDetailValue();
            third = this.atVisualize.GetDetailFilter();
        }
        else
        {
            first = this.atVisualize.GetSourceText();
            second = this.atVisualize.GetSourceValue();
            third = this.atVisualize.GetSourceFilter();
        }

        // The first value read is treated as the highest threshold and the third as the lowest.
        decimal? high = ReportBuilder.ParseNullableDecimal(first);
        decimal? middle = ReportBuilder.ParseNullableDecimal(second);
        decimal? low = ReportBuilder.ParseNullableDecimal(third);

        //数値でない場合
        if (!high.HasValue || !middle.HasValue || !low.HasValue)
        {
            // All three values must parse. A single blank or non-numeric value rejects the whole
            // set with a warning prefixed by the row caption.
            string message = caption + StringTable.agv(-76217133);
            ErrorReporter.ShowWarning(this, message);
            return false;
        }

        //大小関係が正しくない場合
        if (high <= middle || middle <= low)
        {
            // Strict ordering is required: high 100, middle 50, low 10 passes, while middle 100
            // equal to high 100 is rejected. This ordering lets ApplyBoundFlags place every value
            // in exactly one band.
            string message = caption + StringTable.agv(-76217162);
            ErrorReporter.ShowWarning(this, message);
            return false;
        }

        return true;
    }

    /// <summary>
    /// マスタの値をコピーして、集計値と上限、下限のフラグを計算
    /// </summary>
    /// <returns>計算結果</returns>
    private DataTable CalculateTable()
    {
        int year = DateTime.Today.Year;
        // Working on a copy leaves the master table, and masterTree, untouched by the added column
        // and flags.
        DataTable source = this.DetailTable().Copy();
        int index = this.atVisualize.GetSelectedIndex();
        bool ratio = false;

        switch (index)
        {
            case 0:
            case 1:
                {
                    string column = StringTable.agv(-76206864);
                    int? targetYear = null;
                    // Indexes 1 and 3 pass the current year to the aggregation; indexes 0 and 2
                    // pass null.
                    if (index == 1)
                    {
                        targetYear = year;
                    }

                    // The column goes onto a fresh copy each time, so a second execute click does
                    // not try to add the same column twice.
                    source.Columns.Add(column, typeof(decimal));
                    foreach (DataRow row in source.Rows)
                    {
                        string code = row[StringTable.agv(-76186502)].ToString();
                        // Each row's code is looked up in the table SummaryTable() returns, and
                        // SummaryTable() is called once per row.
                        row[column] = ReportBuilder.SumForCode(this.SummaryTable(), code, targetYear);
                    }
                }
                break;
            case 2:
            case 3:
                {
                    string column = StringTable.agv(-76217193);
                    int? targetYear = null;
                    if (index == 3)
                    {
                        targetYear = year;
                    }

                    source.Columns.Add(column, typeof(decimal));
                    foreach (DataRow row in source.Rows)
                    {
                        string code = row[StringTable.agv(-76186502)].ToString();
                        row[column] = ReportBuilder.PositiveRatioForCode(this.SummaryTable(), code, targetYear);
                    }
                    // ratio makes ApplyBoundFlags use the lower-row thresholds and the ratio
                    // column, matching the branch ValidateBounds checked for the same index.
                    ratio = true;
                }
                break;
        }

        return this.ApplyBoundFlags(source, ratio);
    }

    /// <summary>
    /// 境界値と比較して上限、下限のフラグを設定
    /// </summary>
    /// <param name="source">対象データ</param>
    /// <param name="ratio">率で比較する場合true</param>
    /// <returns>フラグを設定したデータ</returns>
    private DataTable ApplyBoundFlags(DataTable source, bool ratio)
    {
        string column = string.Empty;
        string first = string.Empty;
        string second = string.Empty;
        string third = string.Empty;

        // The same index split as in ValidateBounds decides which thresholds are read, so the
        // .Value calls below act on values that have just passed validation.
        if (ratio)
        {
            column = StringTable.agv(-76217193);
            first = atVisualize.GetDetailText();
            second = atVisualize.GetDetailValue();
            third = atVisualize.GetDetailFilter();
        }
        else
        {
            column = StringTable.agv(-76206864);
            first = atVisualize.GetSourceText();
            second = atVisualize.GetSourceValue();
            third = atVisualize.GetSourceFilter();
        }

        //上限値
        decimal high = ReportBuilder.ParseNullableDecimal(first).Value;
        //中間値
        decimal middle = ReportBuilder.ParseNullableDecimal(second).Value;
        //下限値
        decimal low = ReportBuilder.ParseNullableDecimal(third).Value;

        // With high 100, middle 50 and low 10, a value of 100 gives flag 1, 75 gives 2, 10 gives 3
        // and 9.99 gives 4.
        for (int i = 0; i < source.Rows.Count; i++)
        {
            System.Data.DataRow row = source.Rows[i];
            decimal value = ReportBuilder.ToDecimal(row[column]);
            int flag = 0;

            //上限値以上の場合
            if (high <= value)
            {
                flag = 1;
            }
            //中間値以上かつ、上限値より小さい場合
            else if (middle <= value && value < high)
            {
                flag = 2;
            }
            //下限値以上かつ、中間値より小さい場合
            else if (low <= value && value < middle)
            {
                flag = 3;
            }
            //下限値より小さい場合
            else if (value < low)
            {
                flag = 4;
            }

            //率が-1の場合（-/0）はフラグなし
            if (column == StringTable.agv(-76217193) && -1m == value)
            {
                // This check runs after the band checks, so it overrides whichever band -1 fell
                // into.
                flag = 0;
            }

            //上下限のフラグ0なしの場合は設定しない
            if (0 < flag)
            {
                // Rows left at flag 0 keep whatever flag value the copied master row already had.
                row[StringTable.agv(-76191522)] = flag;
            }
        }

        // The same table is updated in place and returned, so CalculateTable hands the modified
        // copy straight back to its caller.
        return source;
    }

    #endregion
}
