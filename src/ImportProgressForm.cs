/*
 * Copies every row of a caller-supplied import table into the form's lookup table while a progress
 * bar advances, then closes itself. The caller must call SetTable and SetFilterValue before
 * showing the form. Load checks both tables and sizes the bar. Shown then runs importRows under a
 * wait cursor. importRows continues the order numbering of the rows already in the same group and
 * adds one row per source row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#region class ImportProgressForm

/// <summary>
/// 取込進捗フォームクラス
/// </summary>
public sealed class ImportProgressForm : ProgressForm {

    #region 雑多な変数

    private DataTable importTableI;
    /// <summary>
    /// Group value written to the group code column of each new row and used to find the starting
    /// order number.
    /// </summary>
    private string groupValueS;

    #endregion
    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数

    #endregion
    #region コンストラクタ

    /// <summary>
    /// 取込進捗フォームクラスのインスタンスを生成する。
    /// </summary>
    public ImportProgressForm() {
        this.InitializeComponent();

        // イベントセット
        this.Load += new EventHandler(this.onLoad);
        // Load runs before Shown, so the null checks and bar setup finish before importRows
        // starts.
        this.Shown += new EventHandler(this.onShown);

        // 透明キー
        this.TransparencyKey = Color.Magenta;
    }

    #endregion
    #region プロパティ

    /// <summary>
    /// 取込データをゲットする。
    /// </summary>
    internal DataTable GetTable() {
        return this.importTableI;
    }

    /// <summary>
    /// 取込データをセットする。
    /// </summary>
    internal void SetTable(DataTable value) {
        this.importTableI = value;
    }

    /// <summary>
    /// 絞込値をゲットする。
    /// </summary>
    internal string GetFilterValue() {
        return this.groupValueS;
    }

    /// <summary>
    /// 絞込値をセットする。
    /// </summary>
    internal void SetFilterValue(string value) {
        this.groupValueS = value;
    }

    #endregion
    #region イベント

    #region 読込時

    /// <summary>
    /// 読込時
    /// </summary>
    private void onLoad(object sender, EventArgs e) {
        try {

            // 初期化
            if (this.LookupTable() == null) {
                // Without a lookup table there is nowhere to add rows, so the form closes before
                // any import.
                this.Close();
                return;
            }
            if (this.importTableI == null) {
                this.Close();
                return;
            }

            // 画面設定
            this.GetProgressBar().Maximum = this.importTableI.Rows.Count;
            this.GetProgressBar().Value = 0;
            this.GetStatusLabel().Font = new Font(
                this.GetStatusLabel().Font.Name, 12F);
            this.GetStatusLabel().TextAlign = ContentAlignment.MiddleCenter;
            string message = string.Empty;
            message += StringTable.agv(-76214600);
            message += "...";
            this.GetStatusLabel().Text = message;

        } catch(Exception ex) {
            ErrorReporter.ShowError(this, ex);
            this.Close();
        }
    }

    #endregion
    #region 表示時

    /// <summary>
    /// 表示時
    /// </summary>
    private void onShown(object sender, EventArgs e) {

        try {
            this.Cursor = Cursors.WaitCursor;

            // データ追加
            this.importRows();

        } catch (Exception ex) {
            // Rows added before the failure stay in LookupTable(); nothing is rolled back.
            ErrorReporter.ShowError(this, ex);
            this.Close();

        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    #endregion

    #endregion
    #region データ追加メソッド

    /// <summary>
    /// データ追加メソッド
    /// </summary>
    private void importRows() {

        // 連番
        int numberI = 0;

        // 1件以上ある場合
        if (0 < this.LookupTable().Rows.Count) {

            // データビュー構築
            DataView dataJ = new DataView(this.LookupTable());
            // Single quotes are doubled so the value stays inside the RowFilter string literal,
            // e.g. a'b becomes a''b. A null group value concatenates as empty, so the filter then
            // matches an empty group code.
            string filterS = (this.groupValueS == null) ? null : this.groupValueS.Replace("'", "''");
            dataJ.RowFilter = ColumnNames.GroupCodeColumn + " = '" + filterS + "'";
            // Only the first row of this sorted view is read, so the sort decides which existing
            // order value the numbering continues from.
            dataJ.Sort = StringTable.agv(-76214706);

            // 先頭の番号を取得する。
            if (0 < dataJ.Count) {
                string numberS = dataJ[0][ColumnNames.OrderColumn].ToString();
                // If the value is not an integer, TryParse leaves numberI at 0 and the increment
                // makes it 1. A value of 7 gives 8, so new rows get 8, 9, 10 and so on. With no
                // matching rows, numbering starts at 0.
                int.TryParse(numberS, out numberI);
                numberI++;
            }
        }
        
        // 取込データすべてをループする。
        for (int ix = 0; ix < this.importTableI.Rows.Count; ix++) {
            DataRow dr = this.importTableI.Rows[ix];

            // 変数に格納
            string nameS = dr[StringTable.agv(-76186477)].ToString();
            string valueS = dr[StringTable.agv(-76195679)].ToString();

            // データ行追加
            string idS = ErrorReporter.NewKey(this.LookupTable(), ColumnNames.KeyColumn);
            DataRow row = this.LookupTable().NewRow();
            row[ColumnNames.KeyColumn] = idS;
            row[ColumnNames.NameColumn] = nameS;
            row[ColumnNames.GroupValueColumn] = valueS;
            row[ColumnNames.KindColumn] = ColumnNames.ImportedKind.ToString();
            row[ColumnNames.FlagColumn] = string.Empty;
            row[ColumnNames.DescriptionColumn] = string.Empty;
            row[ColumnNames.GroupCodeColumn] = this.groupValueS;
            row[ColumnNames.OrderColumn] = numberI;
            this.LookupTable().Rows.Add(row);

            // プログレス情報更新
            if (this.GetProgressBar().Value < this.GetProgressBar().Maximum) {
                this.GetProgressBar().Value += 1;
                Application.DoEvents();
            }

            numberI++;
        }

        // 画面を閉じる
        this.Close();
    }

    #endregion
    #region 消去メソッド

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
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
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容
    /// をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportProgressForm));
        this.SuspendLayout();
        // 
        // statusLabel
        // 
        this.statusLabel.Size = new System.Drawing.Size(234, 96);
        // 
        // progressBar
        // 
        this.progressBar.Location = new System.Drawing.Point(8, 116);
        this.progressBar.Size = new System.Drawing.Size(234, 23);
        // 
        // ImportProgressForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Magenta;
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.ClientSize = new System.Drawing.Size(250, 150);
        this.Name = "ImportProgressForm";
        this.Text = "ImportProgressForm";
        this.ResumeLayout(false);

    }

    #endregion
}

#endregion
