/*
 * Wraps an image combo box in a user control and exchanges its selection as a numeric code string.
 * SetMode fills the list, so it must run before SetSelectedValue can select anything. The last
 * entry maps to ColumnNames.OtherCode and every other entry maps to its own index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// 種類選択コントロール
/// </summary>
internal sealed class ChoicePanel : UserControl
{
    #region フィールド
    private DisplayMode styleType;
    /// <summary>
    /// Holds the last code string that was set or read; GetSelectedValue recomputes it from the
    /// combo box each time.
    /// </summary>
    private string selectValue;
    #endregion フィールド

    #region インスタンスフィールド
    private System.ComponentModel.IContainer components;
    private ImageComboBox comboBox;
    private System.Windows.Forms.ImageList imageList;
    #endregion インスタンスフィールド

    #region インスタンスメソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ChoicePanel()
    {
        // コンポーネントの初期化
        InitializeComponent();
        FixHeight();
        // 幅固定
        comboBox.Location = new System.Drawing.Point(0, 0);
        // The designer anchors the combo box on all four sides, so from here on it follows the
        // control's width.
        comboBox.Width = this.Width;
        comboBox.SetImageList(imageList);
        comboBox.ItemHeight = 20;
    }

    internal DisplayMode GetMode()
    {
        return styleType;
    }
    internal void SetMode(DisplayMode styleType)
    {
        this.styleType = styleType;
        FillItems();
    }
    /// <summary>
    /// With six items, index 5 yields OtherCode and index 2 yields "2". An empty list gives
    /// SelectedIndex -1, which equals Count - 1, so OtherCode is returned in that case too.
    /// </summary>
    internal string GetSelectedValue()
    {
        int index = comboBox.SelectedIndex;
        if (index == (comboBox.Items.Count - 1))
        {
            index = ColumnNames.OtherCode;
        }
        selectValue = System.Convert.ToString(index);
        return selectValue;
    }
    /// <summary>
    /// When the list has no items, only the string is stored.
    /// </summary>
    internal void SetSelectedValue(string selectValue)
    {
        this.selectValue = selectValue;
        if (0 < comboBox.Items.Count)
        {
            try
            {
                // A non-numeric string throws here, and an out-of-range index throws when it is
                // assigned. Both land in the catch, which selects the first entry.
                int code = System.Convert.ToInt32(selectValue);
                int index = 0;
                if (ColumnNames.OtherCode == code)
                {
                    index = comboBox.Items.Count - 1;
                }
                else
                {
                    index = code;
                }
                comboBox.SelectedIndex = index;
            }
            catch
            {
                comboBox.SelectedIndex = 0;
            }
        }
    }
    /// <summary>
    /// サイズ変更発生時の処理
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(System.EventArgs e)
    {
        // Any height set from outside is replaced by the combo box height, so only the width can
        // change.
        base.OnResize(e);
        // 高さ固定
        FixHeight();
    }
    /// <summary>
    /// Clears and reloads the items, then selects the first one, so a selection made before SetMode
    /// is lost.
    /// </summary>
    private void FillItems()
    {
        // アイテムを初期化
        comboBox.Items.Clear();
        // 状態に応じてアイテムを追加
        switch (styleType)
        {
            // Both modes load the same six items. Their display texts match imageList key names 0
            // to 5, and the last item is the one reported as OtherCode.
            case DisplayMode.AbortOil16m:
                ComboItem comboBoxItem10 = new ComboItem(string.Empty, "未使用");
                ComboItem comboBoxItem11 = new ComboItem("００油", "レギュラー");
                ComboItem comboBoxItem12 = new ComboItem("０２油", "灯油１");
                ComboItem comboBoxItem13 = new ComboItem("００灯油", "灯油２");
                ComboItem comboBoxItem14 = new ComboItem("HIOCTANE", "ハイオク");
                ComboItem comboBoxItem15 = new ComboItem("BOTAN", "ボタン");
                comboBox.Items.Add(comboBoxItem10);
                comboBox.Items.Add(comboBoxItem11);
                comboBox.Items.Add(comboBoxItem12);
                comboBox.Items.Add(comboBoxItem13);
                comboBox.Items.Add(comboBoxItem14);
                comboBox.Items.Add(comboBoxItem15);
                break;
            case DisplayMode.AbortOil24m:
                ComboItem comboBoxItem20 = new ComboItem(string.Empty, "未使用");
                ComboItem comboBoxItem21 = new ComboItem("００油", "レギュラー");
                ComboItem comboBoxItem22 = new ComboItem("０２油", "灯油１");
                ComboItem comboBoxItem23 = new ComboItem("００灯油", "灯油２");
                ComboItem comboBoxItem24 = new ComboItem("HIOCTANE", "ハイオク");
                ComboItem comboBoxItem25 = new ComboItem("BOTAN", "ボタン");
                comboBox.Items.Add(comboBoxItem20);
                comboBox.Items.Add(comboBoxItem21);
                comboBox.Items.Add(comboBoxItem22);
                comboBox.Items.Add(comboBoxItem23);
                comboBox.Items.Add(comboBoxItem24);
                comboBox.Items.Add(comboBoxItem25);
                break;
        }
        // 先頭のアイテムを選択
        comboBox.SelectedIndex = 0;
    }
    private void FixHeight()
    {
        this.Height = comboBox.Height;
    }
    /// <summary>
    /// リソースの解放
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // components holds imageList; comboBox is disposed with the child controls by the base
        // call.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoicePanel));
        this.comboBox = new ImageComboBox();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.SuspendLayout();
        // 
        // comboBox
        // 
        this.comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox.FormattingEnabled = true;
        this.comboBox.Location = new System.Drawing.Point(4, 4);
        this.comboBox.Name = "comboBox";
        this.comboBox.Size = new System.Drawing.Size(121, 20);
        this.comboBox.TabIndex = 0;
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, "未使用");
        this.imageList.Images.SetKeyName(1, "レギュラー");
        this.imageList.Images.SetKeyName(2, "灯油１");
        this.imageList.Images.SetKeyName(3, "灯油２");
        this.imageList.Images.SetKeyName(4, "ハイオク");
        this.imageList.Images.SetKeyName(5, "ボタン");
        // 
        // ChoicePanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.comboBox);
        this.Name = "JPGiveOilTypeControl";
        this.ResumeLayout(false);
    }
    #endregion Windows フォーム デザイナで生成されたコード
    #endregion インスタンスメソッド
}
