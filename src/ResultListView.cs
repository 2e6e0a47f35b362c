using System;
using System.Windows.Forms;

/// <summary>
/// List view for result rows: adds rows from a checked flag and the column texts, keeps every
/// column at least as wide as the set minimum, and tells its subscribers which item the user
/// activated (double-click or Enter).
/// </summary>
internal sealed class ResultListView : ListView
{
    private ChangeEventHandler itemActivated;
    private int minimumColumnWidth;

    public ResultListView()
    {
        this.minimumColumnWidth = 0;
    }

    /// <summary>
    /// Adds a row whose first text is the item text and the rest its sub-items, checked or not as
    /// given, and returns it.
    /// </summary>
    internal ListViewItem AddItem(bool isChecked, params string[] texts)
    {
        ListViewItem item = new ListViewItem(texts);
        item.Checked = isChecked;
        this.Items.Add(item);
        return item;
    }

    /// <summary>
    /// Columns narrower than this, after a resize by the user or by AutoResizeColumns, are widened
    /// back to it.
    /// </summary>
    internal void SetMinimumColumnWidth(int value)
    {
        this.minimumColumnWidth = value;
    }

    /// <summary>項目が実行(ダブルクリック・Enter)されたときのイベントを登録する。</summary>
    internal void AddItemActivated(ChangeEventHandler handler)
    {
        this.itemActivated += handler;
    }

    protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
    {
        base.OnColumnWidthChanged(e);
        if (0 <= e.ColumnIndex && e.ColumnIndex < this.Columns.Count)
        {
            ColumnHeader column = this.Columns[e.ColumnIndex];
            if (column.Width < this.minimumColumnWidth)
            {
                column.Width = this.minimumColumnWidth;
            }
        }
    }

    /// <summary>
    /// Raised by the list view for a double-click or Enter on a row; the focused row, or else the
    /// first selected one, is handed on. Nothing is raised without a row or a subscriber.
    /// </summary>
    protected override void OnItemActivate(EventArgs e)
    {
        base.OnItemActivate(e);
        ListViewItem item = this.FocusedItem;
        if (null == item && 0 < this.SelectedItems.Count)
        {
            item = this.SelectedItems[0];
        }
        if (null == item || null == this.itemActivated)
        {
            return;
        }
        ItemSelectedEventArgs args = new ItemSelectedEventArgs();
        args.SelectedItem(item);
        this.itemActivated(this, args);
    }
}
