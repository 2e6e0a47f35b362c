/*
 * A user control that pairs a caption label docked on top with a multiline text box filling the
 * rest. The caption and value calls forward to those two child controls, and each getter reads the
 * child back, so text typed by the user is what comes out.
 */
using System.ComponentModel;
using System.Windows.Forms;

#region class LabeledTextBox2

/// <summary>
/// ラベル付きテキストボックスクラス
/// </summary>
public sealed class LabeledTextBox2 : UserControl {

    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数

    #endregion
    #region 雑多な変数

    private MultilineTextBox ngTextBoxLabelT;
    private Label labelNameL;
    private string wordMoneyNameS;
    private string wordMoneyValueS;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// ラベル付きテキストボックスクラスのインスタンスを生成する。
    /// </summary>
    public LabeledTextBox2() {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent();
        
        this.labelNameL.Dock = DockStyle.Top;
        this.ngTextBoxLabelT.Dock = DockStyle.Fill;
        this.ngTextBoxLabelT.ScrollBars = ScrollBars.Vertical;
        // Placeholder text that stays until the Text setter replaces it.
        this.ngTextBoxLabelT.Text = "(english)";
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
        this.ngTextBoxLabelT = new MultilineTextBox();
        this.labelNameL = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // ngTextBoxLabelT
        // 
        this.ngTextBoxLabelT.AcceptsReturn = true;
        this.ngTextBoxLabelT.AcceptsTab = true;
        this.ngTextBoxLabelT.SetSaveEnabled(false);
        this.ngTextBoxLabelT.Location = new System.Drawing.Point(4, 28);
        this.ngTextBoxLabelT.Multiline = true;
        this.ngTextBoxLabelT.Name = "ngTextBoxLabelT";
        this.ngTextBoxLabelT.Size = new System.Drawing.Size(100, 32);
        this.ngTextBoxLabelT.StartUndoRedoText = null;
        this.ngTextBoxLabelT.TabIndex = 13;
        // 
        // labelNameL
        // 
        this.labelNameL.Location = new System.Drawing.Point(4, 4);
        this.labelNameL.Name = "labelNameL";
        this.labelNameL.Size = new System.Drawing.Size(100, 24);
        this.labelNameL.TabIndex = 12;
        this.labelNameL.Text = "(??)";
        this.labelNameL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // LabeledTextBox2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.ngTextBoxLabelT);
        this.Controls.Add(this.labelNameL);
        this.Name = "LabeledTextBox2";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
    #region wordMoneyNameSプロパティ

    /// <summary>
    /// 項目名をゲットする。
    /// </summary>
    public string GetCaption() {
        // The cached field is refreshed from the label, so it only reflects the latest read or
        // write.
        this.wordMoneyNameS = this.labelNameL.Text;
        return this.wordMoneyNameS;
    }

    /// <summary>
    /// 項目名をセットする。
    /// </summary>
    /// <param name="value">項目名</param>
    public void SetCaption(string value) {
        this.wordMoneyNameS = value;
        this.labelNameL.Text = this.wordMoneyNameS;
    }

    #endregion
    #region wordMoneyValueSプロパティ

    /// <summary>
    /// 項目値をゲットないしセットする。
    /// </summary>
    public override string Text {
        get {
            this.wordMoneyValueS = this.ngTextBoxLabelT.Text;
            return this.wordMoneyValueS;
        }
        set {
            this.wordMoneyValueS = value;
            this.ngTextBoxLabelT.Text = this.wordMoneyValueS;
            // Text here is this control's getter, which reads the text box back, so the undo
            // starting point is the value the box now holds.
            this.ngTextBoxLabelT.StartUndoRedoText = Text;
        }
    }

    #endregion
}

#endregion
