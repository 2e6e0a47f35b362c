/*
 * Holds the state of one list row: a selected flag, the ListViewItem it is tied to and a text
 * value. It starts unselected with no item, and its text is null until it is set.
 */
using System.Windows.Forms;

internal sealed class ListRowState
{
    private bool selected;

    private ListViewItem listItem;

    private string text;

    internal ListRowState()
    {
        this.selected = false;
        this.listItem = null;
    }

    public bool GetSelected()
    {
        return this.selected;
    }

    public void SetSelected(bool value)
    {
        this.selected = value;
    }

    internal ListViewItem GetListItem()
    {
        return this.listItem;
    }

    internal void SetListItem(ListViewItem value)
    {
        this.listItem = value;
    }

    internal string GetText()
    {
        return this.text;
    }

    internal void SetText(string value)
    {
        this.text = value;
    }
}
