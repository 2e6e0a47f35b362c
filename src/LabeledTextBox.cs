using System.ComponentModel;
using System.Windows.Forms;

#region class LabeledTextBox

/// <summary>
/// ラベル付きテキストボックスクラス(1 行入力)。LabeledTextBox2 と同じ作りで、内側は単一行の
/// TextBox なので PasswordChar や MaxLength がそのまま効く。
/// </summary>
public sealed class LabeledTextBox : UserControl {

    #region コンポーネント変数

    private IContainer components = null; // コンポーネント変数

    #endregion
    #region 雑多な変数

    private TextBox textBoxValue;
    private Label labelName;
    private string labelText;
    private string valueText;

    #endregion
    #region コンストラクタ

    /// <summary>
    /// ラベル付きテキストボックスクラスのインスタンスを生成する。
    /// </summary>
    public LabeledTextBox() {

        // この呼び出しはデザイナーで必要です。
        this.InitializeComponent();

        // The label is docked to the top and the text box takes the row below it.
        this.labelName.Dock = DockStyle.Top;
        this.textBoxValue.Dock = DockStyle.Fill;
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
        this.textBoxValue = new System.Windows.Forms.TextBox();
        this.labelName = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // textBoxValue
        // 
        this.textBoxValue.Location = new System.Drawing.Point(0, 24);
        this.textBoxValue.Name = "textBoxValue";
        this.textBoxValue.Size = new System.Drawing.Size(204, 19);
        this.textBoxValue.TabIndex = 1;
        // 
        // labelName
        // 
        this.labelName.Location = new System.Drawing.Point(0, 0);
        this.labelName.Name = "labelName";
        this.labelName.Size = new System.Drawing.Size(204, 24);
        this.labelName.TabIndex = 0;
        this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // LabeledTextBox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.textBoxValue);
        this.Controls.Add(this.labelName);
        this.Name = "LabeledTextBox";
        this.Size = new System.Drawing.Size(204, 43);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
    #region labelTextプロパティ

    /// <summary>
    /// 項目名をセットする。
    /// </summary>
    /// <param name="value">項目名</param>
    public void SetLabel(string value) {
        this.labelText = value;
        this.labelName.Text = this.labelText;
    }

    /// <summary>
    /// 入力欄のテキストボックスを返す。
    /// </summary>
    public TextBox GetTextBox() {
        return this.textBoxValue;
    }

    #endregion
    #region valueTextプロパティ

    /// <summary>
    /// 項目値をゲットないしセットする。
    /// </summary>
    public override string Text {
        get {
            // Always read from the inner box, so user edits are returned.
            this.valueText = this.textBoxValue.Text;
            return this.valueText;
        }
        set {
            this.valueText = value;
            this.textBoxValue.Text = this.valueText;
        }
    }

    #endregion
}

#endregion
