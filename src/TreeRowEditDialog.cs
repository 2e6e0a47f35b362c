/*
 * Generic base form with a fixed column of labelled fields, whose second field is any control type
 * given as TBox, named and sized by the subclass constructor. SetDataSource stores the row table
 * and fills the kind and extension combo boxes from it. The Get/Set pairs only read and write
 * control texts, so nothing here writes back to the table. FillChoices is protected so subclasses
 * can rebuild other lists, optionally limited to one group code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#region class TreeRowEditDialog

/// <summary>
/// 木の行の編集画面の基底クラス (ItemEditDialog、LookupEditDialog)
/// 名前(NameColumn)、2 行目の欄 (TBox)、種類(KindColumn)、拡張(FlagColumn)、説明(DescriptionColumn) を入力する。
/// 種類・拡張の候補は SetDataSource の表にある値から作る。
/// </summary>
public class TreeRowEditDialog<TBox> : BaseForm4 where TBox : Control, new() {

    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数
    private Label titleLabel;
    private TextBox titleTextBox;
    private Label secondLabel;
    /// <summary>2 行目の欄。名前は name + "TextBox" や name + "ComboBox" になる。</summary>
    protected TBox secondBox;
    private Label modeLabel;
    private ComboBox modeComboBox;
    private Label flagLabel;
    private ComboBox flagComboBox;
    private Label descriptionLabel;
    private TextBox descriptionTextBox;

    #endregion
    #region 雑多な変数

    /// <summary>行の表</summary>
    private DataTable dataSource;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// 2 行目の欄の名前の頭 (name)、見出し (text)、デザイナでの高さ (height) を受け取ってインスタンスを生成する。
    /// </summary>
    protected TreeRowEditDialog(string name, string text, int height) {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent(name, text, height);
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
    private void InitializeComponent(string name, string text, int height) {
        this.titleLabel = new System.Windows.Forms.Label();
        this.titleTextBox = new System.Windows.Forms.TextBox();
        this.secondLabel = new System.Windows.Forms.Label();
        this.secondBox = new TBox();
        this.modeLabel = new System.Windows.Forms.Label();
        this.modeComboBox = new System.Windows.Forms.ComboBox();
        this.flagLabel = new System.Windows.Forms.Label();
        this.flagComboBox = new System.Windows.Forms.ComboBox();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.descriptionTextBox = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        // 
        // titleLabel
        // 
        this.titleLabel.Location = new System.Drawing.Point(8, 8);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(72, 20);
        this.titleLabel.TabIndex = 3;
        this.titleLabel.Text = "名前(&N)";
        this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // titleTextBox
        // 
        this.titleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.titleTextBox.Location = new System.Drawing.Point(80, 8);
        this.titleTextBox.Name = "titleTextBox";
        this.titleTextBox.Size = new System.Drawing.Size(284, 19);
        this.titleTextBox.TabIndex = 4;
        // 
        // secondLabel
        // 
        this.secondLabel.Location = new System.Drawing.Point(8, 36);
        this.secondLabel.Name = name + "Label";
        this.secondLabel.Size = new System.Drawing.Size(72, 20);
        this.secondLabel.TabIndex = 5;
        this.secondLabel.Text = text;
        this.secondLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // secondBox
        // 
        this.secondBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.secondBox.Location = new System.Drawing.Point(80, 36);
        this.secondBox.Name = name + typeof(TBox).Name;
        this.secondBox.Size = new System.Drawing.Size(284, height);
        this.secondBox.TabIndex = 6;
        // 
        // modeLabel
        // 
        this.modeLabel.Location = new System.Drawing.Point(8, 64);
        this.modeLabel.Name = "modeLabel";
        this.modeLabel.Size = new System.Drawing.Size(72, 20);
        this.modeLabel.TabIndex = 7;
        this.modeLabel.Text = "種類(&T)";
        this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // modeComboBox
        // 
        this.modeComboBox.Location = new System.Drawing.Point(80, 64);
        this.modeComboBox.Name = "modeComboBox";
        this.modeComboBox.Size = new System.Drawing.Size(120, 20);
        this.modeComboBox.TabIndex = 8;
        // 
        // flagLabel
        // 
        this.flagLabel.Location = new System.Drawing.Point(8, 92);
        this.flagLabel.Name = "flagLabel";
        this.flagLabel.Size = new System.Drawing.Size(72, 20);
        this.flagLabel.TabIndex = 9;
        this.flagLabel.Text = "拡張(&E)";
        this.flagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // flagComboBox
        // 
        this.flagComboBox.Location = new System.Drawing.Point(80, 92);
        this.flagComboBox.Name = "flagComboBox";
        this.flagComboBox.Size = new System.Drawing.Size(120, 20);
        this.flagComboBox.TabIndex = 10;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(8, 120);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(72, 20);
        this.descriptionLabel.TabIndex = 11;
        this.descriptionLabel.Text = "説明(&D)";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // descriptionTextBox
        // 
        this.descriptionTextBox.AcceptsReturn = true;
        this.descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.descriptionTextBox.Location = new System.Drawing.Point(80, 120);
        this.descriptionTextBox.Multiline = true;
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.descriptionTextBox.Size = new System.Drawing.Size(284, 118);
        this.descriptionTextBox.TabIndex = 12;
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 248);
        this.separatorLabel.Size = new System.Drawing.Size(364, 2);
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 256);
        this.okButton.TabIndex = 13;
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(284, 256);
        this.cancelButton.TabIndex = 14;
        // 
        // TreeRowEditDialog (名前は継承先のクラス名)
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(372, 292);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.titleTextBox);
        this.Controls.Add(this.secondLabel);
        this.Controls.Add(this.secondBox);
        this.Controls.Add(this.modeLabel);
        this.Controls.Add(this.modeComboBox);
        this.Controls.Add(this.flagLabel);
        this.Controls.Add(this.flagComboBox);
        this.Controls.Add(this.descriptionLabel);
        this.Controls.Add(this.descriptionTextBox);
        this.Name = this.GetType().Name;
        this.Text = this.GetType().Name;
        this.ActiveControl = this.titleTextBox;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
    #region プロパティ

    /// <summary>
    /// 行の表をセットする。種類と拡張の候補はこの表の値から作る。
    /// </summary>
    internal virtual void SetDataSource(DataTable value) {
        // The table must be stored before the two FillChoices calls, since FillChoices reads it;
        // passing null leaves both lists empty, and a null group takes rows of every group.
        this.dataSource = value;
        FillChoices(this.modeComboBox, ColumnNames.KindColumn, null);
        FillChoices(this.flagComboBox, ColumnNames.FlagColumn, null);
    }

    internal string GetTitle() {
        return this.titleTextBox.Text;
    }

    internal void SetTitle(string value) {
        this.titleTextBox.Text = value;
    }

    internal string GetMode() {
        return this.modeComboBox.Text;
    }

    internal void SetMode(string value) {
        this.modeComboBox.Text = value;
    }

    internal string GetEnabledFlag() {
        return this.flagComboBox.Text;
    }

    internal void SetEnabledFlag(string value) {
        this.flagComboBox.Text = value;
    }

    internal string GetDescription() {
        return this.descriptionTextBox.Text;
    }

    internal void SetDescription(string value) {
        this.descriptionTextBox.Text = value;
    }

    #endregion
    #region 候補作成メソッド

    /// <summary>
    /// 表の column 列にある空でない値を重複なく並べて候補にする。group が null でなければ、
    /// GroupCodeColumn がその値の行だけを使う。入力中の文字はそのまま残す。
    /// </summary>
    protected void FillChoices(ComboBox combo, string column, string group) {
        // The typed text is saved first and restored in finally, so it survives clearing and
        // refilling the items, including the early return when no table is set.
        string text = combo.Text;
        combo.BeginUpdate();
        try {
            combo.Items.Clear();
            if (this.dataSource == null) {
                return;
            }
            ArrayList values = new ArrayList();
            foreach (DataRow row in this.dataSource.Rows) {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                if (row.RowState == DataRowState.Deleted) {
                    continue;
                }
                // The group match compares text forms, so a DBNull code becomes an empty string
                // and never matches a non-empty group.
                if (group != null && row[ColumnNames.GroupCodeColumn].ToString() != group) {
                    continue;
                }
                string value = row[column].ToString();
                // Empty values are dropped and repeats are found by a linear Contains scan; column
                // values "B", "", "A", "B" give the list A, B after the Sort below.
                if (0 < value.Length && !values.Contains(value)) {
                    values.Add(value);
                }
            }
            values.Sort();
            combo.Items.AddRange(values.ToArray());
        } finally {
            combo.EndUpdate();
            combo.Text = text;
        }
    }

    #endregion
}

#endregion
