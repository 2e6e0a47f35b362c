/*
 * Carries a list view item and a string to ListItemEventHandler subscribers. Both start null and
 * are set and read only through the get/set pairs.
 */
using System.Windows.Forms;
using System;

internal sealed class ListItemEventArgs2 : EventArgs
{
    /// <summary>
    /// Initializes a new instance of the ListItemEventArgs2 class.
    /// </summary>
    internal ListItemEventArgs2()
    {
    }

    private ListViewItem item;
    private string text;
    internal ListViewItem GetItem()
    {
        return item;
    }

    internal void SetItem(ListViewItem listViewItem)
    {
        item = listViewItem;
    }

    internal string GetText()
    {
        return text;
    }

    internal void SetText(string itemKeyValue)
    {
        text = itemKeyValue;
    }
}
