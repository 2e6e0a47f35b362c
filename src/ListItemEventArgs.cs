/*
 * Event data holding one ListViewItem. It is null until SetItem supplies one, and GetItem returns
 * whatever was set last.
 */
using System;
using System.Windows.Forms;

internal sealed class ListItemEventArgs : EventArgs
{
    /// <summary>
    /// 項目
    /// </summary>
    private ListViewItem item;
    internal ListItemEventArgs()
    {
        this.item = null;
    }
    internal ListViewItem GetItem()
    {
        return item;
    }
    internal void SetItem(ListViewItem item)
    {
        this.item = item;
    }
}
