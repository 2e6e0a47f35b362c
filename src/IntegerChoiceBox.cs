/*
 * A drop-down-only combo box bound to an array of text/number items: ０1 to ０4 with values 1 to 4,
 * a ボタン entry with value 9, and optionally a leading empty entry with value -1. selectedValue
 * remembers the wanted number, so the selection survives when SetIncludeEmpty rebuilds the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// 数値選択コンボボックス
/// </summary>
internal sealed class IntegerChoiceBox : ComboBox
{
    #region フィールド
    /// <summary>
    /// デザイナ管理のコンポーザブル コンポーネント
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Decides whether BuildItems puts the empty entry first; it changes only through
    /// SetIncludeEmpty.
    /// </summary>
    private bool fillStage;
    /// <summary>
    /// The number to select, starting at 1. SetSelectedValue and every non-null GetSelectedValue
    /// update it.
    /// </summary>
    private int selectedValue;
    #endregion フィールド

    #region インスタンスメソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public IntegerChoiceBox()
    {
        // デザイナを介したコントロールの初期化
        InitializeComponent();
        // プルダウンの固定化
        DropDownStyle = ComboBoxStyle.DropDownList;
        // 定数をバインド
        this.DisplayMember = "Text";
        // Set before BuildItems assigns DataSource, so the first binding already uses these member
        // names.
        this.ValueMember = "Value";
        selectedValue = 1;
        fillStage = false;
        BuildItems();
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
    /// <summary>
    /// 初期化
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }
    /// <summary>
    /// 空項目を含むかどうかを取得
    /// </summary>
    /// <returns></returns>
    public bool GetIncludeEmpty()
    {
        return fillStage;
    }
    /// <summary>
    /// 空項目を含むかどうかを設定
    /// </summary>
    /// <param name="fillStage"></param>
    public void SetIncludeEmpty(bool fillStage)
    {
        this.fillStage = fillStage;
        BuildItems();
        // Assigning a new DataSource resets the selection, so the remembered number is applied
        // again. With the empty entry added, value 3 moves from index 2 to index 3.
        SetSelectedValue(selectedValue);
    }
    /// <summary>
    /// 選択されいている項目の値を取得
    /// </summary>
    /// <returns></returns>
    public int GetSelectedValue()
    {
        // No selection returns -1, the same number the empty entry carries, so the two cannot be
        // told apart by value.
        ChoiceItem item = (ChoiceItem)SelectedItem;
        if (item == null)
        {
            return -1;
        }
        selectedValue = item.Value;
        return selectedValue;
    }
    /// <summary>
    /// 指定値を持つ項目を選択状態にする
    /// </summary>
    /// <param name="selectedValue"></param>
    public void SetSelectedValue(int selectedValue)
    {
        // The number is stored even when no entry matches, and the first matching entry wins. An
        // unknown value such as 7 falls back to index 0 but stays stored for the next rebuild.
        this.selectedValue = selectedValue;
        bool r0 = false;
        for (int i = 0; i < Items.Count; i++)
        {
            ChoiceItem item = (ChoiceItem)Items[i];
            if (item.Value == this.selectedValue)
            {
                this.SelectedIndex = i;
                r0 = true;
                break;
            }
        }
        if (!r0 && 0 < Items.Count)
        {
            this.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// アイテムを初期化
    /// </summary>
    private void BuildItems()
    {
        // While DesignMode is true the list is left unbound.
        if (this.DesignMode)
        {
            return;
        }
        ArrayList array = new ArrayList();
        if (fillStage)
        {
            array.Add(new ChoiceItem(string.Empty, -1));
        }
        for (int i = 1; i <= 4; i++)
        {
            array.Add(new ChoiceItem("０" + i.ToString(), i));
        }
        array.Add(new ChoiceItem("ボタン", 9));
        // ArrayList.ToArray(Type) yields a typed ChoiceItem[] for binding.
        ChoiceItem[] items = (ChoiceItem[])array.ToArray(typeof(ChoiceItem));
        this.DataSource = items;
    }
    #endregion インスタンスメソッド
    /// <summary>
    /// 数値選択コンボボックス項目
    /// </summary>
    internal sealed class ChoiceItem
    {
        public string Text;
        public int Value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ChoiceItem()
        {
            Text = string.Empty;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        internal ChoiceItem(string text, int value)
        {
            this.Text = text;
            this.Value = value;
        }
        /// <summary>
        /// Returns Text, which gives the drop-down a label for each item.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
