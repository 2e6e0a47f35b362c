/*
 * Search dialog on BaseListForm. Each change in searchTextBox calls RefreshList, which rebuilds
 * listView from the rows of DetailTable() whose name contains the trimmed search text, ignoring
 * case. Each list item keeps its DataRow in Tag. CheckInput reads the key column from the row of
 * the first selected item and stores it in selectedKey, and GetSelectedKey returns that value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#region class LookupEditDialog2

/// <summary>
/// 項目検索画面クラス
/// 入力した文字を名称に含む項目を DetailTable() から一覧し、選ばれた項目のキーを返す。
/// </summary>
public sealed class LookupEditDialog2 : BaseListForm {

    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数
    private Label searchLabel;
    private TextBox searchTextBox;

    #endregion
    #region 雑多な変数

    /// <summary>
    /// Written only by CheckInput, and only after an item has been selected.
    /// </summary>
    private string selectedKey;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// 項目検索画面クラスのインスタンスを生成する。
    /// </summary>
    public LookupEditDialog2() {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent();

        // 項目設定
        this.Text = "項目の検索";
        this.listView.HeaderStyle = ColumnHeaderStyle.None;
        // A single column with its header hidden. RefreshList sizes it to fit the names.
        this.listView.Columns.Add(string.Empty);

        // 入力のたびに一覧を絞り込む
        this.searchTextBox.TextChanged += new EventHandler(this.searchTextBox_TextChanged);
    }

    #endregion
    #region 消去メソッド

    /// <summary>
    /// このコントロールによって使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
    #region コンポーネント・デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なコードです。
    /// </summary>
    private void InitializeComponent() {
        this.searchLabel = new System.Windows.Forms.Label();
        this.searchTextBox = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        // 
        // searchLabel
        // 
        this.searchLabel.Location = new System.Drawing.Point(8, 8);
        this.searchLabel.Name = "searchLabel";
        this.searchLabel.Size = new System.Drawing.Size(56, 19);
        this.searchLabel.TabIndex = 3;
        this.searchLabel.Text = "検索(&S)";
        this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // searchTextBox
        // 
        this.searchTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.searchTextBox.Location = new System.Drawing.Point(64, 8);
        this.searchTextBox.Name = "searchTextBox";
        this.searchTextBox.Size = new System.Drawing.Size(220, 19);
        this.searchTextBox.TabIndex = 4;
        // 
        // listView
        // 
        this.listView.Location = new System.Drawing.Point(8, 36);
        this.listView.Size = new System.Drawing.Size(276, 178);
        // 
        // LookupEditDialog2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.searchTextBox);
        this.Controls.Add(this.searchLabel);
        this.Name = "LookupEditDialog2";
        this.Text = "LookupEditDialog2";
        this.ActiveControl = this.searchTextBox;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
    #region 選択された値ゲットメソッド

    /// <summary>
    /// 選択された項目のキーをゲットする。
    /// </summary>
    internal string GetSelectedKey() {
        // null until CheckInput has accepted a selected item.
        return this.selectedKey;
    }

    #endregion
    #region 選択画面更新メソッド

    /// <summary>
    /// DetailTable() の行のうち、名称に検索文字を含む行を表示順のまま一覧する。
    /// 検索文字が空ならすべての行を一覧する。
    /// </summary>
    protected override void RefreshList() {
        base.RefreshList();

        // 初期化
        if (this.DetailTable() == null) {
            return;
        }

        // Trimming makes a search of only spaces count as empty. For example, "  " becomes "", and
        // every row is listed.
        string text = this.searchTextBox.Text.Trim();

        try {

            // データ読込
            this.listView.BeginUpdate();
            // BeginUpdate is paired with EndUpdate in the finally block, so the list redraws again
            // even if reading a row throws.
            this.listView.Items.Clear();
            for (int ix = 0; ix < this.DetailTable().Rows.Count; ix++) {
                DataRow dr = this.DetailTable().Rows[ix];
                // Reading a column of a deleted row throws DeletedRowInaccessibleException, so
                // these rows are skipped first.
                if (dr.RowState == DataRowState.Deleted) {
                    continue;
                }
                // For a DBNull name, ToString gives "", so that row matches only an empty search.
                string name = dr[ColumnNames.NameColumn].ToString();
                // 大文字小文字を区別せずに部分一致で絞り込む
                if (0 < text.Length && name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) < 0) {
                    // For example, the search "ab" keeps "xABy" and drops "xay".
                    continue;
                }

                // リストビュー更新
                ListViewItem li = this.listView.AddItem(false, new string[] { name });
                // The row is kept in Tag, because CheckInput reads the key column, not the name shown.
                li.Tag = dr;
            }
            this.listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

        } finally {
            this.listView.EndUpdate();
        }
    }

    #endregion
    #region 選択処理メソッド

    /// <summary>
    /// 選択処理
    /// </summary>
    protected override bool CheckInput() {

        // 未選択ならば終了
        if (this.listView.SelectedItems.Count == 0) {
            ErrorReporter.ShowWarning("項目を選択してください。");
            // Returning false leaves selectedKey as it was.
            return false;
        }
        // When more than one item is selected, only the first one counts.
        ListViewItem li = this.listView.SelectedItems[0];
        DataRow dr = (DataRow)li.Tag;
        this.selectedKey = dr[ColumnNames.KeyColumn].ToString();
        return true;
    }

    #endregion
    #region イベントメソッド

    private void searchTextBox_TextChanged(object sender, EventArgs e) {
        try {
            this.RefreshList();
        } catch (Exception ex) {
            // The error is shown here instead of escaping from the TextChanged handler.
            ErrorReporter.ShowError(this, ex);
        }
    }

    #endregion
}

#endregion
