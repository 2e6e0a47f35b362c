/*
 * Moves nodes of this tree by drag and drop within the same tree. An item drag stores the node and
 * its Tag in shared fields for as long as DoDragDrop runs. DragOver picks the effect from those
 * fields, and DragDrop reparents the node and reports the old Tag and the new parent to the drop
 * handler. The fields are cleared once DoDragDrop returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// DragTreeView の残り半分（DragTreeView.State.cs が前半）。デザイナ部分とドラッグアンドドロップのハンドラ。
internal sealed partial class DragTreeView
{
	#region コンポーネント デザイナで生成されたコード

	// デザイナ サポートに必要なメソッドです。
	// このメソッドの内容をコード エディタで変更しないでください。
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}

	#endregion

	// ノードのドラッグが始まったとき、そのノードを移動としてドラッグする。
	private void HandleItemDrag(object sender, ItemDragEventArgs e)
	{
		TreeNode node = e.Item as TreeNode;
		if (node == null) return;		// ノード以外はドラッグしない

		dragNode = node;
		dragData = node.Tag;
		dragFromSelf = true;
		try
		{
			// DoDragDrop はドロップが終わるまで戻らない
			DoDragDrop(node, DragDropEffects.Move);
		}
		finally
		{
			// ドラッグが終わったら初期状態に戻す
			dragFromSelf = false;
			dragNode = null;
			dragData = null;
			dragEffects = DragDropEffects.None;
		}
	}

	// ドラッグ中のアイテムが TreeView の上にあるとき、ドロップできるかを決める。
	private void HandleDragOver(object sender, DragEventArgs e)
	{
		// The effect is reset on every move, so a Move over a valid target does not carry over to
		// an invalid one. HandleDragDrop checks this field again before acting.
		dragEffects = DragDropEffects.None;

		// このツリーからドラッグされたノードだけを受け付ける
		if (dragFromSelf && dragNode != null && e.Data.GetDataPresent(typeof(TreeNode)))
		{
			TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
			// A null target, meaning empty space, passes this check, and the drop then moves the
			// node to the top level.
			if (!IsSelfOrDescendant(target))
			{
				dragEffects = DragDropEffects.Move;
			}
		}

		e.Effect = dragEffects;
	}

	// ドロップされたとき、ドラッグ中のノードをドロップ先のノードの子に移す。
	// ノードのない所にドロップされたときは最上位に移す。
	private void HandleDragDrop(object sender, DragEventArgs e)
	{
		if (dragEffects != DragDropEffects.Move || dragNode == null) return;

		TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
		if (IsSelfOrDescendant(target)) return;		// 自分自身と自分の子孫には移せない

		TreeNode node = dragNode;
		// The node is removed first because a TreeNode that still has a parent cannot be added to
		// another collection.
		node.Remove();
		if (target == null)
		{
			Nodes.Add(node);
		}
		else
		{
			target.Nodes.Add(node);
			target.Expand();
		}
		SelectedNode = node;

		// ドロップを知らせる
		if (dropHandler != null)
		{
			ItemEventArgs args = new ItemEventArgs();
			args.Tag = dragData;
			// Node is the new parent, or null when the node went to the top level.
			args.Node = target;
			dropHandler(this, args);
		}
	}

	// ノードがドラッグ中のノード自身か、その子孫かを調べる。
	private bool IsSelfOrDescendant(TreeNode node)
	{
		// The walk goes up from the target through its parents. Without this check, dropping a
		// node onto its own child would make the node its own ancestor.
		for (TreeNode n = node; n != null; n = n.Parent)
		{
			if (n == dragNode) return true;
		}
		return false;
	}
}
