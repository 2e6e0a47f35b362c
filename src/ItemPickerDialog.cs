using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#region class ItemPickerDialog

/// <summary>
/// 項目選択画面クラス
/// </summary>
public sealed class ItemPickerDialog : BaseListForm {

    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数

    #endregion
    #region 雑多な変数

    private string wordNumberS;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// 項目選択画面クラスのインスタンスを生成する。
    /// </summary>
    public ItemPickerDialog() {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent();

        // 項目設定
        this.Text = StringTable.agv(-76217852);
        // The header is hidden and there is a single unnamed column; AutoResizeColumns later fits
        // it to the content.
        this.listView.HeaderStyle = ColumnHeaderStyle.None;
        this.listView.Columns.Add(string.Empty);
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
        this.SuspendLayout();
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 244);
        this.separatorLabel.Visible = false;
        // 
        // ItemPickerDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Name = "ItemPickerDialog";
        this.Text = "ItemPickerDialog";
        this.ResumeLayout(false);

    }

    #endregion
    #region wordNumberSプロパティ

    /// <summary>
    /// 選択された値をゲットする。
    /// </summary>
    internal string GetSelectedValue() {
        // This is null until CheckInput succeeds, and it keeps the previous value when
        // nothing is selected.
        return this.wordNumberS;
    }

    #endregion
    #region 選択画面更新メソッド

    /// <summary>
    /// The base load runs first. If SummaryTable() or DetailTable() is null, the method returns before clearing, so
    /// the list keeps its old items.
    /// </summary>
    protected override void RefreshList() {
        base.RefreshList();

        // 初期化
        if (this.SummaryTable() == null) {
            return;
        }
        if (this.DetailTable() == null) {
            return;
        }

        // データテーブル構築
        DataTable dataI = ReportBuilder.BuildTopTable(this.SummaryTable(), this.DetailTable());

        try {

            // データ読込
            this.listView.BeginUpdate();
            // The list is cleared before filling, so repeated loads do not duplicate items.
            this.listView.Items.Clear();
            for (int ix = 0; ix < dataI.Rows.Count; ix++) {
                DataRow dr = dataI.Rows[ix];
                string musicS = dr[StringTable.agv(-76191138)].ToString();

                // リストビュー更新
                ListViewItem li = this.listView.AddItem(false, new string[] { musicS });
                // The whole DataRow is kept in Tag, because CheckInput reads a different
                // column from the one shown.
                li.Tag = dr;
            }
            this.listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

        } finally {
            // EndUpdate runs in finally, so the list redraws even if reading a row throws.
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
            ErrorReporter.ShowWarning(StringTable.agv(-76202936));
            return false;
        }
        // Only the first selected item is used, even when several are selected.
        ListViewItem li = this.listView.SelectedItems[0];
        DataRow dr = (DataRow)li.Tag;
        // DBNull.ToString() gives an empty string, so a null cell yields "" rather than null.
        this.wordNumberS = dr[StringTable.agv(-76196513)].ToString();
        return true;
    }

    #endregion
}

#endregion
