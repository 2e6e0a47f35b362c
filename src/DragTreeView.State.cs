/*
 * Declares the state and constructor of a TreeView that accepts drag and drop, plus the event
 * argument type that carries a dragged object and its node. The constructor turns on AllowDrop and
 * routes ItemDrag, DragOver and DragDrop to this class's handlers. It then puts the mode, action
 * and effect fields in their starting state. The drag fields hold the node and object in transit
 * between those handlers.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;

// ドラッグアンドドロップに対応した TreeView のコントロールクラス。
internal sealed partial class DragTreeView : TreeView
{
	private IContainer components = null;	// デザイナで使用

	private ItemEventHandler dropHandler;		// ドラッグアンドドロップの許容する種類
	private DragMode dragMode;	// ドラッグ中のアイテムがTreeVIewのどこにあるかを示す
	private DropAction dropAction;		// ドラッグの方向の状態
	private DragDropEffects dragEffects;		// ドラッグアンドドロップの種類

	private bool dragFromSelf;		// 自分自身からドラッグがあったか
	private System.Windows.Forms.TreeNode dragNode = null;	// ドラッグアンドドロップ時に使うTreeViewの選択アイテム
	private object dragData;	// ドラッグアンドドロップ時に使う、このクラスが持っているオブジェクト

	public DragTreeView()
		: base()
	{
		// The designer components must exist before the drop settings and handlers are attached.
		InitializeComponent();

		AllowDrop = true;		// ドラッグアンドドロップを受け付ける
		this.ItemDrag += new ItemDragEventHandler(HandleItemDrag);
		DragOver += new System.Windows.Forms.DragEventHandler(HandleDragOver);
		DragDrop += new System.Windows.Forms.DragEventHandler(HandleDragDrop);

		// Starting values: nothing is being dragged and no drop effect is allowed yet.
		dragMode = DragMode.WhereIsDragItem;
		dropAction = DropAction.NoSender;
		dragEffects = System.Windows.Forms.DragDropEffects.None;
	}

	// アプリケーションが使っているリソースを解放する。
	protected override void Dispose(bool disposing)
	{
		// コンポーネントのリソースを使用している場合に
		// リソースを解放する
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}
}

// TreeView でドラッグアンドドロップを行う時に使う、TreeNode のメンバイベント。
internal sealed class ItemEventArgs : EventArgs
{
	internal object Tag;			// ドラッグのイベントの際、このイベントに与えられるオブジェクト

	internal TreeNode Node;			// ドロップされたとき、どのノードかをわからせるため

	public ItemEventArgs()
	{
		// Both fields start null; a receiver must check them before use.
		Tag = null;
		Node = null;
	}
}
