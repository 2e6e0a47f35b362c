using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#region class ItemFilterDialog

/// <summary>
/// 項目絞込選択画面クラス
/// </summary>
public sealed class ItemFilterDialog : BaseListForm {

    #region 雑多な変数

    private string wordMovementOkS;
    private string wordNumberS;

    #endregion
    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数

    #endregion
    #region コンストラクタ

    /// <summary>
    /// 項目絞込選択画面クラスのインスタンスを生成する。
    /// </summary>
    public ItemFilterDialog() {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent();

        // 項目設定
        this.Text = StringTable.agv(-76210575);
        this.listView.HeaderStyle = ColumnHeaderStyle.None;
        this.listView.Columns.Add(string.Empty);
    }

    #endregion
    #region 絞込値メソッド

    /// <summary>
    /// 絞込値をゲットする。
    /// </summary>
    internal string GetFilterValue() {
        // This is the value passed to BuildCodeTable; it is null until SetFilterValue is called.
        return this.wordMovementOkS;
    }

    /// <summary>
    /// 絞込値をセットする。
    /// </summary>
    internal void SetFilterValue(string value) {
        // This must be set before RefreshList runs. Changing it afterwards does not reload the list
        // here.
        this.wordMovementOkS = value;
    }

    #endregion
    #region 選択された値ゲットメソッド

    /// <summary>
    /// 選択された値をゲットする。
    /// </summary>
    internal string GetResultValue() {
        return this.wordNumberS;
    }

    #endregion
    #region 選択画面更新メソッド

    /// <summary>
    /// The base load runs first. If SummaryTable() or LookupTable() is null, the method returns before clearing, so
    /// the list keeps its old items.
    /// </summary>
    protected override void RefreshList() {
        base.RefreshList();

        // 初期化
        if (this.SummaryTable() == null) {
            return;
        }
        if (this.LookupTable() == null) {
            return;
        }

        // データテーブル構築
        DataTable dataI = ReportBuilder.BuildCodeTable(this.SummaryTable(), this.LookupTable(), this.wordMovementOkS);

        try {

            // データ読込
            this.listView.BeginUpdate();
            // The list is cleared before filling, so repeated loads do not duplicate items.
            this.listView.Items.Clear();
            for (int ix = 0; ix < dataI.Rows.Count; ix++) {
                DataRow dr = dataI.Rows[ix];
                string musicS = dr[StringTable.agv(-76191172)].ToString();

                // リストビュー更新
                ListViewItem li = this.listView.AddItem(false, new string[] { musicS });
                // The row is kept in Tag, because CheckInput reads a different column from
                // the one displayed.
                li.Tag = dr;
            }
            this.listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

        } finally {
            // EndUpdate runs in finally, so the list redraws even if a row read throws.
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
            ErrorReporter.ShowWarning(StringTable.agv(-76202954));
            return false;
        }
        // Only the first selected item counts. When nothing is selected, GetResultValue keeps its
        // previous value.
        ListViewItem li = this.listView.SelectedItems[0];
        DataRow dr = (DataRow)li.Tag;
        // DBNull.ToString() gives an empty string, so a null cell yields "" rather than null.
        this.wordNumberS = dr[StringTable.agv(-76196252)].ToString();
        return true;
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
    /// このメソッドの内容をコード エディタで変更しないで下さい。
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Text = "ItemFilterDialog";
    }

    #endregion
}

#endregion
