/*
 * Fills a drop-down-only combo box with one entry for each whole point size from 4 to 28, with an
 * optional blank entry first that carries -1, and binds the built array as its data source.
 * Callers read and write the choice by size number rather than by index. Reading gives -1 when
 * nothing is selected or the blank entry is. Writing selects the first matching entry, or falls
 * back to the first entry. Changing the blank-entry flag rebuilds the whole list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class FontSizeComboBox : ComboBox {
    private IContainer components;
    private bool includeEmptyItem;
    private int selectedSize;

    public FontSizeComboBox() {
        InitializeComponent();

        this.DropDownStyle = ComboBoxStyle.DropDownList;
        this.includeEmptyItem = false;
        this.DisplayMember = StringTable.agv(-76188662);
        this.ValueMember = StringTable.agv(-76216386);
        this.MaxDropDownItems = 50;

        // includeEmptyItem is still false here, so the first build yields 25 entries, sizes 4
        // through 28.
        this.一覧更新();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        components = new Container();
    }

    #region DataSourceの初期化プロパティ

    /// <summary>
    /// One list entry that pairs the shown text with its size; ToString returns the text.
    /// </summary>
    public sealed class SizeItem {
        public string DisplayText;
        public int PointSize;

        internal SizeItem() {
            this.DisplayText = string.Empty;
        }
        internal SizeItem(string s, int ff ) {
            this.DisplayText = s;
            this.PointSize = ff;
        }

        public override string ToString() {
            return this.DisplayText;
        }
    }

    public bool GetIncludeEmptyItem() {
        return this.includeEmptyItem;
    }
    public void SetIncludeEmptyItem(bool value) {
        this.includeEmptyItem = value; this.一覧更新();
    }
    /// <summary>
    /// Also caches the size in selectedSize; a null selection and the blank entry both give -1.
    /// </summary>
    public int GetSelectedSize() {
        SizeItem item = (SizeItem)this.SelectedItem;
        if (item == null) {
            return -1;
        }
        this.selectedSize = item.PointSize;
        return this.selectedSize;
    }
    public void SetSelectedSize(int value) {
        this.selectedSize = value;
        bool bf_find = false;
        for (int i = 0; i < this.Items.Count; i++) { 
            SizeItem item = (SizeItem)this.Items[i];
            if (item.PointSize == this.selectedSize) {
                this.SelectedIndex = i;
                bf_find = true;
                break;
            }
        }
        // With no match the selection falls back to index 0. Without a blank entry,
        // SetSelectedSize(30) selects size 4; with one, it selects the blank entry.
        if (!bf_find && 0 < Items.Count) {
            this.SelectedIndex = 0;
        }
    }

    #endregion

    #region メソッド

    private void 一覧更新() {
        // Skipped in design mode, so the designer never gets a bound list.
        if (this.DesignMode) {
            return;
        }

        ArrayList items = new ArrayList();

        if (this.includeEmptyItem) {
            items.Add(new SizeItem( string.Empty, -1));
        }
        for (int size = 4; size <= 28; size++) {
            // The text is a looked-up prefix, then the size formatted with a looked-up format
            // string, then a looked-up suffix.
            items.Add(new SizeItem( StringTable.agv(-76190786) + size.ToString(StringTable.agv(-76190002)) + StringTable.agv(-76216395), size ));
        }

        SizeItem[] array = (SizeItem[])items.ToArray(typeof(SizeItem));
        this.DataSource = array;
    }

    #endregion
}
