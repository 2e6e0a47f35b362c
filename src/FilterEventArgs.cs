using System;
using System.Windows.Forms;

/// <summary>
/// Carries the list item that was activated in an ItemListView (FilterEventHandler).
/// GetItem() returns null until SetItem stores an item.
/// </summary>
internal sealed class FilterEventArgs : EventArgs
{
    private ListViewItem item;

    internal FilterEventArgs()
    {
        this.item = null;
    }

    internal ListViewItem GetItem()
    {
        return this.item;
    }

    internal void SetItem(ListViewItem value)
    {
        this.item = value;
    }
}
