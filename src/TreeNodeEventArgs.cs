/*
 * Event data carrying a tree node and a related tag; both start null and are set directly through
 * the internal fields.
 */
using System;
using System.Windows.Forms;

internal sealed class TreeNodeEventArgs : EventArgs
{
    internal object Tag;
    internal TreeNode Node;
    public TreeNodeEventArgs()
    {
        this.Tag = null;
        this.Node = null;
    }
    public object GetTag()
    {
        return this.Tag;
    }
    public TreeNode GetNode()
    {
        return this.Node;
    }
}
