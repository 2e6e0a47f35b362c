using System;
using System.Windows.Forms;

/// <summary>
/// List view that adds rows from a checked flag and the column texts, rewrites the texts of a row
/// it holds, and tells its subscribers which item the user activated (double-click or Enter).
/// </summary>
public sealed class ItemListView : ListView
{
    private FilterEventHandler itemActivated;

    public ItemListView()
    {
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
    /// Writes the texts into an existing row: the first into the item text, the others into the
    /// sub-items by position, adding sub-items the row does not have yet.
    /// </summary>
    internal void SetRowTexts(ListViewItem item, string[] texts)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            if (i < item.SubItems.Count)
            {
                item.SubItems[i].Text = texts[i];
            }
            else
            {
                item.SubItems.Add(texts[i]);
            }
        }
    }

    /// <summary>項目が実行(ダブルクリック・Enter)されたときのイベントを登録する。</summary>
    internal void AddItemActivated(FilterEventHandler handler)
    {
        this.itemActivated += handler;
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
        FilterEventArgs args = new FilterEventArgs();
        args.SetItem(item);
        this.itemActivated(this, args);
    }
}
