/*
 * Shows three editable decimal boxes, each mirrored into a read-only box beside it, together with
 * a state indicator driven by SetMode. Each setter writes both boxes of its pair, and each
 * Validated handler copies the edited value across to the mirror. Each getter reads only the
 * editable box and caches the result in a field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// 数値入力パネル
/// </summary>
public sealed class DecimalRangePanel : UserControl
{
    #region フィールド
    private DisplayMode styleType;
    private Nullable<decimal> abortOilAmt;
    private Nullable<decimal> waitOilAmt;
    private Nullable<decimal> needOilAmt;
    #endregion フィールド

    #region インスタンスフィールド
    private System.ComponentModel.IContainer components;
    private StatusIndicator jpStyleType;
    private DecimalBox waitOil;
    private DecimalBox abortOil;
    private System.Windows.Forms.Label labelAbortOil;
    private System.Windows.Forms.Label label2;
    private DecimalBox needOil;
    private System.Windows.Forms.Label labelWaitOil;
    private DecimalBox giveOil;
    private System.Windows.Forms.Label labelGiveOil;
    private DecimalBox waitQtWt;
    private System.Windows.Forms.Label labelWaitQtWt;
    private System.Windows.Forms.Label labelGiveQtWt;
    private DecimalBox giveQtWt;
    #endregion インスタンスフィールド

    #region インスタンスメソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DecimalRangePanel()
    {
        InitializeComponent();
        // These are hooked after InitializeComponent. The handlers cover user edits, while the
        // setters update the mirrors themselves.
        abortOil.Validated += abortOil_Validated;
        waitOil.Validated += waitOil_Validated;
        waitQtWt.Validated += waitQtWt_Validated;
    }
    internal DisplayMode GetMode()
    {
        return styleType;
    }
    internal void SetMode(DisplayMode styleType)
    {
        this.styleType = styleType;
        // The indicator shows the mode; SetMode enables or disables none of the boxes.
        jpStyleType.SetState(this.styleType);
    }
    internal Nullable<decimal> GetFirstValue()
    {
        // Reads from abortOil, never from its read-only copy needOil.
        abortOilAmt = abortOil.GetValue();
        return abortOilAmt;
    }
    internal void SetFirstValue(Nullable<decimal> abortOilAmt)
    {
        this.abortOilAmt = abortOilAmt;
        // Both boxes are written here so the pair agrees without waiting for abortOil_Validated.
        abortOil.SetValue(abortOilAmt);
        needOil.SetValue(abortOilAmt);
    }
    internal Nullable<decimal> GetSecondValue()
    {
        waitOilAmt = waitOil.GetValue();
        return waitOilAmt;
    }
    internal void SetSecondValue(Nullable<decimal> waitOilAmt)
    {
        this.waitOilAmt = waitOilAmt;
        waitOil.SetValue(waitOilAmt);
        giveOil.SetValue(waitOilAmt);
    }
    internal Nullable<decimal> GetThirdValue()
    {
        needOilAmt = waitQtWt.GetValue();
        return needOilAmt;
    }
    internal void SetThirdValue(Nullable<decimal> needOilAmt)
    {
        this.needOilAmt = needOilAmt;
        waitQtWt.SetValue(needOilAmt);
        giveQtWt.SetValue(needOilAmt);
    }
    /// <summary>
    /// 1番目の値の変更時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void abortOil_Validated(object sender, System.EventArgs e)
    {
        // Validated fires when focus leaves abortOil and validation passes, so needOil lags behind
        // while the user is typing.
        needOil.SetValue(abortOil.GetValue());
    }
    /// <summary>
    /// 2番目の値の変更時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void waitOil_Validated(object sender, System.EventArgs e)
    {
        giveOil.SetValue(waitOil.GetValue());
    }
    /// <summary>
    /// 3番目の値の変更時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void waitQtWt_Validated(object sender, System.EventArgs e)
    {
        giveQtWt.SetValue(waitQtWt.GetValue());
    }
    /// <summary>
    /// リソースの解放
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード
    /// <summary>
    /// Each decimal(int[]) holds lo, mid, hi and flags. Flags -2147483648 sets the sign bit, which
    /// gives every box a range of -999,999,999 to 999,999,999. The mirror boxes are ReadOnly with
    /// TabStop off, so Tab visits only abortOil, waitOil and waitQtWt.
    /// </summary>
    private void InitializeComponent()
    {
        // コンポーネントを作成
        this.jpStyleType = new StatusIndicator();
        this.waitOil = new DecimalBox();
        this.abortOil = new DecimalBox();
        this.labelAbortOil = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.needOil = new DecimalBox();
        this.labelWaitOil = new System.Windows.Forms.Label();
        this.giveOil = new DecimalBox();
        this.labelGiveOil = new System.Windows.Forms.Label();
        this.waitQtWt = new DecimalBox();
        this.labelWaitQtWt = new System.Windows.Forms.Label();
        this.labelGiveQtWt = new System.Windows.Forms.Label();
        this.giveQtWt = new DecimalBox();
        this.SuspendLayout();
        // 
        // jpStyleType
        // 
        this.jpStyleType.Location = new System.Drawing.Point(0, 0);
        this.jpStyleType.Name = "jpStyleType";
        this.jpStyleType.Size = new System.Drawing.Size(96, 120);
        this.jpStyleType.TabIndex = 0;
        this.jpStyleType.TabStop = false;
        // 
        // waitOil
        // 
        this.waitOil.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.waitOil.Location = new System.Drawing.Point(96, 34);
        this.waitOil.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.waitOil.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.waitOil.Name = "waitOil";
        this.waitOil.Size = new System.Drawing.Size(76, 19);
        this.waitOil.TabIndex = 3;
        this.waitOil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.waitOil.SetEnabled(true);
        this.waitOil.SetFillZero(true);
        // 
        // abortOil
        // 
        this.abortOil.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.abortOil.Location = new System.Drawing.Point(96, 2);
        this.abortOil.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.abortOil.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.abortOil.Name = "abortOil";
        this.abortOil.Size = new System.Drawing.Size(76, 19);
        this.abortOil.TabIndex = 1;
        this.abortOil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.abortOil.SetEnabled(true);
        this.abortOil.SetFillZero(true);
        // 
        // labelAbortOil
        // 
        this.labelAbortOil.Location = new System.Drawing.Point(176, 0);
        this.labelAbortOil.Name = "labelAbortOil";
        this.labelAbortOil.Size = new System.Drawing.Size(52, 24);
        this.labelAbortOil.TabIndex = 2;
        this.labelAbortOil.Text = "廃油";
        this.labelAbortOil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(308, 32);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(52, 24);
        this.label2.TabIndex = 6;
        this.label2.Text = "給油";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // needOil
        // 
        this.needOil.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.needOil.Location = new System.Drawing.Point(228, 34);
        this.needOil.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.needOil.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.needOil.Name = "needOil";
        this.needOil.ReadOnly = true;
        this.needOil.Size = new System.Drawing.Size(76, 19);
        this.needOil.TabIndex = 5;
        this.needOil.TabStop = false;
        this.needOil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.needOil.SetEnabled(true);
        this.needOil.SetFillZero(true);
        // 
        // labelWaitOil
        // 
        this.labelWaitOil.Location = new System.Drawing.Point(176, 32);
        this.labelWaitOil.Name = "labelWaitOil";
        this.labelWaitOil.Size = new System.Drawing.Size(52, 24);
        this.labelWaitOil.TabIndex = 4;
        this.labelWaitOil.Text = "廃油";
        this.labelWaitOil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // giveOil
        // 
        this.giveOil.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.giveOil.Location = new System.Drawing.Point(228, 66);
        this.giveOil.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.giveOil.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.giveOil.Name = "giveOil";
        this.giveOil.ReadOnly = true;
        this.giveOil.Size = new System.Drawing.Size(76, 19);
        this.giveOil.TabIndex = 9;
        this.giveOil.TabStop = false;
        this.giveOil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.giveOil.SetEnabled(true);
        this.giveOil.SetFillZero(true);
        // 
        // labelGiveOil
        // 
        this.labelGiveOil.Location = new System.Drawing.Point(176, 64);
        this.labelGiveOil.Name = "labelGiveOil";
        this.labelGiveOil.Size = new System.Drawing.Size(52, 24);
        this.labelGiveOil.TabIndex = 8;
        this.labelGiveOil.Text = "廃油";
        this.labelGiveOil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // waitQtWt
        // 
        this.waitQtWt.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.waitQtWt.Location = new System.Drawing.Point(96, 66);
        this.waitQtWt.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.waitQtWt.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.waitQtWt.Name = "waitQtWt";
        this.waitQtWt.Size = new System.Drawing.Size(76, 19);
        this.waitQtWt.TabIndex = 7;
        this.waitQtWt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.waitQtWt.SetEnabled(true);
        this.waitQtWt.SetFillZero(true);
        // 
        // labelWaitQtWt
        // 
        this.labelWaitQtWt.Location = new System.Drawing.Point(308, 64);
        this.labelWaitQtWt.Name = "labelWaitQtWt";
        this.labelWaitQtWt.Size = new System.Drawing.Size(52, 24);
        this.labelWaitQtWt.TabIndex = 10;
        this.labelWaitQtWt.Text = "給油";
        this.labelWaitQtWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelGiveQtWt
        // 
        this.labelGiveQtWt.Location = new System.Drawing.Point(308, 96);
        this.labelGiveQtWt.Name = "labelGiveQtWt";
        this.labelGiveQtWt.Size = new System.Drawing.Size(52, 24);
        this.labelGiveQtWt.TabIndex = 12;
        this.labelGiveQtWt.Text = "給油";
        this.labelGiveQtWt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // giveQtWt
        // 
        this.giveQtWt.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.giveQtWt.Location = new System.Drawing.Point(228, 98);
        this.giveQtWt.SetMaximum(new decimal(new int[] {
        999999999,
        0,
        0,
        0}));
        this.giveQtWt.SetMinimum(new decimal(new int[] {
        999999999,
        0,
        0,
        -2147483648}));
        this.giveQtWt.Name = "giveQtWt";
        this.giveQtWt.ReadOnly = true;
        this.giveQtWt.Size = new System.Drawing.Size(76, 19);
        this.giveQtWt.TabIndex = 11;
        this.giveQtWt.TabStop = false;
        this.giveQtWt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.giveQtWt.SetEnabled(true);
        this.giveQtWt.SetFillZero(true);
        // 
        // DecimalRangePanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.labelGiveQtWt);
        this.Controls.Add(this.giveQtWt);
        this.Controls.Add(this.giveOil);
        this.Controls.Add(this.labelGiveOil);
        this.Controls.Add(this.waitQtWt);
        this.Controls.Add(this.labelWaitQtWt);
        this.Controls.Add(this.labelAbortOil);
        this.Controls.Add(this.needOil);
        this.Controls.Add(this.labelWaitOil);
        this.Controls.Add(this.waitOil);
        this.Controls.Add(this.abortOil);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.jpStyleType);
        this.Name = "JPWaitControl";
        this.Size = new System.Drawing.Size(364, 124);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion Windows フォーム デザイナで生成されたコード
    #endregion インスタンスメソッド
}
