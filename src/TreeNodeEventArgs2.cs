/*
 * Carries one TreeNode with an event; the constructor starts it as null, SetNode stores a node,
 * and GetNode returns the last one stored, or null if none was set.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// ツリーノードを渡すイベント引数
/// </summary>
internal sealed class TreeNodeEventArgs2 : EventArgs
{
    //------------------------------------------------
    //  フィールド
    //------------------------------------------------
    /// <summary>ノード</summary>
    private TreeNode treeNode;

    //------------------------------------------------
    //  CONSTRUCTOR
    //------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    internal TreeNodeEventArgs2()
    {
        this.treeNode = null;
    }

    internal TreeNode GetNode()
    {
        return this.treeNode;
    }

    /// <summary>
    /// Any value, null included, replaces the stored reference; the node itself is not copied.
    /// </summary>
    internal void SetNode( TreeNode treeNode )
    {
        this.treeNode = treeNode;
    }
}
