using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// 画面表示部品(項目名+値)
/// </summary>
internal sealed class KeyValueRow : UserControl
{
    //--------------------------------------------------------------------
    //  フィールド
    //--------------------------------------------------------------------
    /// <summary>
    /// 縁の色
    /// </summary>
    private Color lineColor;

    /// <summary>
    /// 値文字
    /// </summary>
    private String stateText;

    /// <summary>
    /// ラベル文字
    /// </summary>
    private String labelText;

    /// <summary>
    /// 暗黙のコンポーネント オブジェクト
    /// </summary>
    private IContainer components = null;

    private Label LabelText;
    private Panel LineControl;
    private Label StateTextW;

    //--------------------------------------------------------------------
    //  CONSTRUCTOR
    //--------------------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public KeyValueRow()
    {
        this.SetStyle(ControlStyles.Selectable, false);

        InitializeComponent();

        LineControl.BackColor = Color.SteelBlue;
        LineControl.Height = 1;
        LineControl.SendToBack();   // 手前にあると、ラベルとフィールドに描かれるため背面へ移動
        LineControl.Dock = DockStyle.Bottom;

        LabelText.BringToFront();
        StateTextW.BringToFront();

        LabelText.Dock = DockStyle.Right;
        StateTextW.Dock = DockStyle.Fill;

        this.TabStop = false;
    }

    /// <summary>
    /// 縁の色を返します
    /// </summary>
    /// <returns></returns>
    public Color GetLineColor()
    {
        this.lineColor = LineControl.BackColor;
        return this.lineColor;
    }

    /// <summary>
    /// 縁の色を設定します
    /// </summary>
    /// <param name="lineColor"></param>
    public void SetLineColor(Color lineColor)
    {
        this.lineColor = lineColor;
        LineControl.BackColor = this.lineColor;
    }

    /// <summary>
    /// データ(状態)を返します
    /// </summary>
    /// <returns></returns>
    public String GetValueText()
    {
        this.stateText = StateTextW.Text;
        return this.stateText;
    }

    /// <summary>
    /// データ(状態)を設定します
    /// </summary>
    /// <param name="stateText"></param>
    public void SetValueText(String stateText)
    {
        this.stateText = stateText;
        StateTextW.Text = this.stateText;
    }

    /// <summary>
    /// タイトルを返します
    /// </summary>
    /// <returns></returns>
    public String GetCaptionText()
    {
        this.labelText = LabelText.Text;
        return this.labelText;
    }

    /// <summary>
    /// タイトルを設定します
    /// </summary>
    /// <param name="labelText"></param>
    public void SetCaptionText(String labelText)
    {
        this.labelText = labelText;
        LabelText.Text = this.labelText;
    }

    /// <summary>
    /// アプリケーションによって使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は false</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.LabelText = new System.Windows.Forms.Label();
        this.LineControl = new System.Windows.Forms.Panel();
        this.StateTextW = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // LABEL_TEXT
        this.LabelText.Location = new System.Drawing.Point(168, 4);
        this.LabelText.Name = "LABEL_TEXT";
        this.LabelText.Size = new System.Drawing.Size(88, 20);
        this.LabelText.TabIndex = 5;
        this.LabelText.Text = "CAPTION1";
        this.LabelText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // LINE_CONTROL
        this.LineControl.Location = new System.Drawing.Point(4, 28);
        this.LineControl.Name = "LINE_CONTROL";
        this.LineControl.Size = new System.Drawing.Size(200, 12);
        this.LineControl.TabIndex = 4;
        // STATE_TEXT
        this.StateTextW.Location = new System.Drawing.Point(4, 4);
        this.StateTextW.Name = "STATE_TEXT";
        this.StateTextW.Size = new System.Drawing.Size(164, 20);
        this.StateTextW.TabIndex = 3;
        this.StateTextW.Text = "STATE   ";
        this.StateTextW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // SIGN_EDIT_GUI_CONTROL
        this.Controls.Add(this.LabelText);
        this.Controls.Add(this.LineControl);
        this.Controls.Add(this.StateTextW);
        this.Name = "SIGN_EDIT_GUI_CONTROL";
        this.Size = new System.Drawing.Size(269, 46);
        this.ResumeLayout(false);

    }

}
