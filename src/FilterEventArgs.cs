using System;
using System.Windows.Forms;

/// <summary>
/// Carries the list item that was activated in an ItemListView (FilterEventHandler).
/// cav() returns null until the one-argument overload stores an item.
/// </summary>
internal sealed class FilterEventArgs : EventArgs
{
    private ListViewItem item;

    internal FilterEventArgs()
    {
        this.item = null;
    }

    internal ListViewItem cav()
    {
        return this.item;
    }

    internal void cav(ListViewItem value)
    {
        this.item = value;
    }
}
