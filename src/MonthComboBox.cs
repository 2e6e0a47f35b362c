/*
 * Presents the months 1 to 12 as a drop-down-only list, optionally preceded by a blank entry whose
 * value is -1. initializeItems rebuilds the whole list as MonthItem objects in DataSource. It runs
 * from the constructor and again whenever SetShowEmpty changes the flag. SelectValue picks an
 * entry by month number and GetSelectedValue reads one back, both going through the showMonth
 * field.
 */
using System;
using System.Media;
using System.Collections;
using System.Windows.Forms;

/// <summary>月表示・選択コンボボックス。</summary>
internal sealed class MonthComboBox:System.Windows.Forms.ComboBox {
    /// <summary>空の項目を表示するかどうか。True: 表示する, False: 表示しない</summary>
    private bool isVisibleEmpty;
    /// <summary>選択する月の値。</summary>
    private int showMonth;

    /// <summary>デザイナで使用。</summary>
    private System.ComponentModel.IContainer components;

    /// <summary>コンストラクタ。</summary>
    public MonthComboBox() {
        InitializeComponent();

        // DropDownList allows no free text, so a selection can only be one of the entries built by
        // initializeItems.
        DropDownStyle = ComboBoxStyle.DropDownList;
        isVisibleEmpty = false;

        this.DisplayMember = StringTable.agv(-76188662);
        this.ValueMember = StringTable.agv(-76188653);

        // Thirteen rows fit the twelve months plus the optional blank entry, so the whole list
        // shows at once.
        MaxDropDownItems = 13;

        initializeItems();
    }

    /// <summary>空の項目を表示するかどうかを返す。</summary>
    /// <returns>True: 表示する, False: 表示しない</returns>
    public bool GetShowEmpty() {return isVisibleEmpty;}

    /// <summary>空の項目を表示するかどうかを設定する。</summary>
    /// <param name="isVisibleEmpty">空の項目を表示するか。True: 表示する, False: 表示しない</param>
    public void SetShowEmpty(bool isVisibleEmpty) {
        this.isVisibleEmpty = isVisibleEmpty;
        // Rebuilding the list does not reapply the earlier month, so call SelectValue afterwards
        // if it must stay selected.
        initializeItems();
    }

    /// <summary>選択されている月を返す。</summary>
    /// <returns>選択されている月の項目の値を返す。未選択なら-1を返す。</returns>
    public int GetSelectedValue() {
        // The cast relies on the items being the MonthItem entries from initializeItems. The blank
        // entry also has value -1, so a result of -1 does not tell "nothing selected" apart from
        // "blank chosen".
        MonthItem item = (MonthItem)SelectedItem;
        if (item == null) {
            return -1;
        }

        this.showMonth = item.Value;

        return this.showMonth;
    }

    /// <summary>選択する月を設定する。</summary>
    /// <param name="showMonth">設定する月。該当がなければ先頭の項目を選択する。</param>
    public void SelectValue(int showMonth) {
        this.showMonth = showMonth;

        bool need = false;

        for (int i = 0; i < Items.Count; i++) {
            MonthItem item = (MonthItem)Items[i];
            if (item.Value == this.showMonth) {
                SelectedIndex = i;
                need = true;
                break;
            }
        }

        // Falls back to the first entry when no value matches. For example, SelectValue(13)
        // selects the blank entry (value -1) when it is shown and month 1 otherwise; an empty list
        // is left untouched.
        if (!need && 0 < Items.Count) {
            SelectedIndex = 0;
        }
    }

    /// <summary>項目を初期化する。</summary>
    private void initializeItems() {
        // Builds no items while the control is hosted in the designer.
        if (this.DesignMode) {
            return;
        }

        ArrayList items = new ArrayList();

        if (this.isVisibleEmpty) {
            items.Add(new MonthItem(string.Empty, -1));
        }

        // Each month's text is its number placed between two StringTable strings, and its value is
        // the plain number 1 to 12.
        for (int i = 1; i <= 12; i++) {
            items.Add(new MonthItem(StringTable.agv(-76190786) + i.ToString() + StringTable.agv(-76157027), i));
        }

        MonthItem[] itemArray = (MonthItem[])items.ToArray(typeof(MonthItem));

        this.DataSource = itemArray;
    }

    /// <summary>使用リソースを解放する。</summary>
    /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>デザイナサポートに必要な設定を行う。</summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
    }

    /// <summary>月の項目クラス。</summary>
    public sealed class MonthItem {
        /// <summary>表示月の項目。</summary>
        public string Text;
        /// <summary>表示月の値。</summary>
        public int Value;

        /// <summary>コンストラクタ。</summary>
        internal MonthItem() {
            Text = string.Empty;
        }

        /// <summary>コンストラクタ。</summary>
        /// <param name="name">項目の名称。</param>
        /// <param name="value">項目の値。</param>
        internal MonthItem(string name, int value) {
            this.Text = name;
            this.Value = value;
        }

        /// <summary>名称により項目を表現する。</summary>
        /// <returns>項目の名称を返す。</returns>
        public override string ToString() {
            return this.Text;
        }
    }
}
