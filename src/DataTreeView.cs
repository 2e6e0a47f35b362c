/*
 * Extends TreeView for nodes whose Tag is a DataRow from a table that SetTable checks for key,
 * text and index columns. A left double-click or Return raises the activation handlers, and Delete
 * raises the delete handlers. A finished rename writes the new text into the row before the rename
 * handlers run. Handlers are added and removed through lock-free compare-and-swap loops. A mouse
 * down on a newly chosen node sets bCancel, so the label edit that follows is cancelled, and head
 * nodes given to SetNodes can never be renamed. MoveUp and MoveDown reorder siblings while bMenu
 * is raised.
 */
#pragma warning disable 1591

#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
#endregion

public sealed class DataTreeView : System.Windows.Forms.TreeView
{
    /// <summary>
    /// Invoked by NodeSelected; it changes only through AddItemActivated and RemoveItemActivated.
    /// </summary>
    private JoinEventHandler itemActivated;
    /// <summary>
    /// Invoked by NodeDeleted when Delete is pressed. This class does not remove the node itself on
    /// that key.
    /// </summary>
    private IndexEventHandler itemDeleted;
    /// <summary>
    /// Invoked after a rename with the text that was stored, which may have been shortened.
    /// </summary>
    private InputEventHandler labelChanged;
    private DataTable dataTable;
    /// <summary>
    /// Head nodes from SetNodes. Their labels cannot be edited, and GetSelectedRoot returns such a
    /// node as its own root.
    /// </summary>
    private TreeNode[] headNodes;
    /// <summary>
    /// True only inside the try blocks of MoveUp and MoveDown; IsMoving reads it.
    /// </summary>
    private bool bMenu;
    private string oldText;
    /// <summary>
    /// Raised by tv_MouseDown when a click changes the selection and cleared by the next
    /// tv_beforeLabelEdit, so that click cannot start a rename.
    /// </summary>
    private bool bCancel;
    private System.ComponentModel.IContainer components;

    public DataTreeView()
    {
        InitializeComponent();
        this.ShowLines = false;
        this.ShowRootLines = false;
        this.HideSelection = false;
        this.LabelEdit = true;
        this.FullRowSelect = true;
        this.MouseDoubleClick += new MouseEventHandler(tv_MouseDoubleClick);
        this.MouseDown += new MouseEventHandler(tv_MouseDown);
        this.KeyDown += new KeyEventHandler(tv_KeyDown);
        this.KeyPress += new KeyPressEventHandler(tv_KeyPress);
        this.BeforeLabelEdit +=
            new NodeLabelEditEventHandler(tv_beforeLabelEdit);
        this.AfterLabelEdit +=
            new NodeLabelEditEventHandler(tv_afterLabelEdit);
        this.bCancel = false;
        this.bMenu = false;
    }

    /// <summary>
    /// Column names that SetTable requires. GetSelectedKey and SelectByKey match on the key column,
    /// renames go into the text column, and IndexUpdate writes the index column.
    /// </summary>
    private static readonly string TagKeyFieldName = StringTable.agv(-76186502);
    private static readonly string TextFieldName = StringTable.agv(-76186477);
    private static readonly string IndexFieldName = StringTable.agv(-76186522);

    /// <summary>
    /// Lock-free add: Combine works on a snapshot, and CompareExchange stores the result only if
    /// the field still holds that snapshot. If another thread changed the field first, the loop
    /// retries with the newer value, so neither change is lost.
    /// </summary>
    internal void AddItemActivated(JoinEventHandler activatedEventHandler)
    {
        JoinEventHandler oldHandler = this.itemActivated;
        JoinEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            JoinEventHandler newHandler =
                (JoinEventHandler)
                Delegate.Combine(assumedHandler, activatedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.itemActivated, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }
    /// <summary>
    /// Same retry loop, using Delegate.Remove. Removing the only handler leaves null, and removing
    /// a handler that was never added leaves the list as it was.
    /// </summary>
    internal void RemoveItemActivated(JoinEventHandler activatedEventHandler)
    {
        JoinEventHandler oldHandler = this.itemActivated;
        JoinEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            JoinEventHandler newHandler =
                (JoinEventHandler)
                Delegate.Remove(assumedHandler, activatedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.itemActivated, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }

    /// <summary>
    /// Same compare-and-swap pattern as AddItemActivated, applied to the delete handlers.
    /// </summary>
    internal void AddItemDeleted(IndexEventHandler deletedEventHandler)
    {
        IndexEventHandler oldHandler = this.itemDeleted;
        IndexEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            IndexEventHandler newHandler =
                (IndexEventHandler)
                Delegate.Combine(assumedHandler, deletedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.itemDeleted, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }
    internal void RemoveItemDeleted(IndexEventHandler deletedEventHandler)
    {
        IndexEventHandler oldHandler = this.itemDeleted;
        IndexEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            IndexEventHandler newHandler =
                (IndexEventHandler)
                Delegate.Remove(assumedHandler, deletedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.itemDeleted, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }

    /// <summary>
    /// Same compare-and-swap pattern, applied to the rename handlers.
    /// </summary>
    internal void AddLabelChanged(InputEventHandler labelChangedEventHandler)
    {
        InputEventHandler oldHandler = this.labelChanged;
        InputEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            InputEventHandler newHandler =
                (InputEventHandler)
                Delegate.Combine(assumedHandler, labelChangedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.labelChanged, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }
    internal void RemoveLabelChanged(InputEventHandler labelChangedEventHandler)
    {
        InputEventHandler oldHandler = this.labelChanged;
        InputEventHandler assumedHandler;
        do
        {
            assumedHandler = oldHandler;
            InputEventHandler newHandler =
                (InputEventHandler)
                Delegate.Remove(assumedHandler, labelChangedEventHandler);
            oldHandler = System.Threading.Interlocked.CompareExchange(
                ref this.labelChanged, newHandler, assumedHandler);
        } while (oldHandler != assumedHandler);
    }

    /// <summary>
    /// Clears the default view's filter and sort before returning the table, so anyone reading
    /// DefaultView sees every row in stored order. SetTable must have run first.
    /// </summary>
    internal DataTable GetTable()
    {
        DataView dataView = this.dataTable.DefaultView;
        dataView.RowFilter = string.Empty;
        dataView.Sort = string.Empty;
        return this.dataTable;
    }
    /// <summary>
    /// Checks the columns in the order key, text, index. The first missing column raises an
    /// ApplicationException that names it.
    /// </summary>
    internal void SetTable(DataTable value)
    {
        this.dataTable = value;
        if (!this.dataTable.Columns.Contains(TagKeyFieldName))
        {
            throw new ApplicationException("\"" +
            TagKeyFieldName + "\" 列がDataTableに存在しません");
        }
        if (!this.dataTable.Columns.Contains(TextFieldName))
        {
            throw new ApplicationException("\"" +
            TextFieldName + "\" 列がDataTableに存在しません");
        }
        if (!this.dataTable.Columns.Contains(IndexFieldName))
        {
            throw new ApplicationException("\"" +
            IndexFieldName + "\" 列がDataTableに存在しません");
        }
    }
    internal TreeNode[] GetNodes()
    {
        return this.headNodes;
    }
    internal void SetNodes(TreeNode[] value)
    {
        this.headNodes = value;
    }
    internal bool IsMoving()
    {
        return this.bMenu;
    }
    /// <summary>
    /// Returns the key column of the selected node's DataRow as text. It returns an empty string
    /// when nothing is selected or the node has no Tag. The result is also kept in oldText.
    /// </summary>
    internal string GetSelectedKey()
    {
        this.oldText = string.Empty;
        if (null != SelectedNode)
        {
            TreeNode selectedNode = SelectedNode;
            if (null != selectedNode.Tag)
            {
                DataRow dataRow = ((DataRow)selectedNode.Tag);
                this.oldText = (dataRow[TagKeyFieldName]).ToString();
            }
        }
        return this.oldText;
    }
    internal void SetSelectedKey(string value)
    {
        this.oldText = value;
    }
    /// <summary>
    /// node must be the parent whose Nodes hold the selection, or null for the tree's top-level
    /// nodes. bMenu stays true during the remove
    /// and insert so IsMoving reports it while selection events fire; the finally resets it and
    /// ends the update even on failure.
    /// </summary>
    internal void MoveUp(TreeNode node)
    {
        TreeNode selectedNode = SelectedNode;
        if (null == selectedNode) return;
        TreeNodeCollection nodes = (null == node) ? this.Nodes : node.Nodes;
        // Index counts among the node's own siblings, so the node argument must be the parent that
        // holds the selection.
        int currentIndex = selectedNode.Index;
        // すでに先頭のノードの場合
        if (currentIndex == 0) return;
        // Example: a node at index 2 is removed and its siblings close up. Inserting it at 1 then
        // puts it just before its former predecessor.
        currentIndex--;
        try
        {
            this.bMenu = true;
            BeginUpdate();
            nodes.Remove(selectedNode);
            nodes.Insert(currentIndex, selectedNode);
            // Removing the node drops the selection, so the node is selected again and scrolled
            // into view.
            SelectedNode = selectedNode;
            selectedNode.EnsureVisible();
        }
        finally
        {
            this.bMenu = false;
            EndUpdate();
        }
    }

    /// <summary>
    /// Mirror of MoveUp(TreeNode): node is the parent holding the selection, or null for top-level
    /// nodes. bMenu is raised only while the move runs.
    /// </summary>
    internal void MoveDown(TreeNode node)
    {
        TreeNode selectedNode = SelectedNode;
        if (null == selectedNode) return;
        TreeNodeCollection nodes = (null == node) ? this.Nodes : node.Nodes;
        int currentIndex = selectedNode.Index;
        // すでに末尾のノードの場合
        if (nodes.Count - 1 == currentIndex) return;
        // Example: a node at index 1 is removed, leaving 3 siblings. Inserting it at 2 places it
        // right after the sibling that used to follow it.
        currentIndex++;
        try
        {
            this.bMenu = true;
            BeginUpdate();
            nodes.Remove(selectedNode);
            nodes.Insert(currentIndex, selectedNode);
            SelectedNode = selectedNode;
            selectedNode.EnsureVisible();
        }
        finally
        {
            this.bMenu = false;
            EndUpdate();
        }
    }
    /// <summary>
    /// Root-level twin of MoveUp(TreeNode): moves the selected node one place up among the
    /// tree's own top-level nodes.
    /// </summary>
    internal void MoveUp()
    {
        MoveUp(null);
    }

    /// <summary>
    /// Root-level twin of MoveDown(TreeNode): moves the selected node one place down among the
    /// tree's own top-level nodes.
    /// </summary>
    internal void MoveDown()
    {
        MoveDown(null);
    }
    /// <summary>
    /// With dialog true, the user confirms a message built from the node's text, and Cancel returns
    /// false with nothing changed. Otherwise the node leaves the tree. If its Tag is a DataRow
    /// still in a table, the row is removed from that table outright, and true is returned.
    /// </summary>
    internal bool DeleteNode(TreeNode node, bool dialog)
    {
        if (dialog)
        {
            string nodeText = node.Text;
            string msg = NumberFormats.DeleteNodeConfirm(nodeText);
            if (DialogResult.Cancel == ErrorReporter.ConfirmOkCancel(this, msg))
            {
                return false;
            }
        }
        // ツリーから削除 (Mono's root collection does not remove a child node, so the node removes itself)
        node.Remove();
        if (null != node.Tag)
        {
            // The exact type is compared, so a Tag whose type derives from DataRow keeps its row.
            if (node.Tag.GetType() == typeof(DataRow))
            {
                DataRow row = ((DataRow)node.Tag);
                if (null != row.Table)
                {
                    DataTable aTable = row.Table;
                    aTable.Rows.Remove(row);
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Goes up one level only. It returns the selection itself when that is a head node, otherwise
    /// the selection's direct Parent. It returns null when nothing is selected and needs SetNodes
    /// to have run.
    /// </summary>
    internal TreeNode GetSelectedRoot()
    {
        if (null == SelectedNode) return null;
        TreeNode selectedNode = SelectedNode;
        for (int i = 0; i < this.headNodes.Length; i++)
        {
            TreeNode head = this.headNodes[i];
            if (head == selectedNode)
            {
                return selectedNode;
            }
        }
        return selectedNode.Parent;
    }
    /// <summary>
    /// Searches GetAllNodes in order and selects the first node whose row key equals nodeText. No
    /// match clears the selection, while an empty key leaves the selection unchanged.
    /// </summary>
    internal void SelectByKey(string nodeText)
    {
        if (nodeText.Length == 0) return;

        TreeNode existNode = null;
        foreach (TreeNode node in GetAllNodes())
        {
            if (null != node.Tag)
            {
                // A Tag that is not exactly a DataRow ends the search at once and leaves the
                // selection unchanged.
                if (node.Tag.GetType() != typeof(DataRow)) return;
                DataRow aRow = ((DataRow)node.Tag);
                string existText = (aRow[TagKeyFieldName]).ToString();
                if (existText == nodeText)
                {
                    existNode = node;
                    break;
                }
            }
        }
        if (null != existNode)
        {
            SelectedNode = existNode;
            return;
        }
        SelectedNode = null;
    }
    /// <summary>
    /// A click on empty space does nothing. A click that selects a different node, or any node
    /// while none was selected, raises bCancel before selecting it. So only a click on the node
    /// already selected can lead to a rename.
    /// </summary>
    private void tv_MouseDown(object sender, MouseEventArgs e)
    {
        TreeNode selected = GetNodeAt(e.Location);
        if (null != selected)
        {
            if (null == SelectedNode)
            {
                this.bCancel = true;
            }
            else
            {
                if (SelectedNode != selected)
                {
                    this.bCancel = true;
                }
            }
            SelectedNode = selected;
        }
    }

    /// <summary>
    /// Only the left button activates. The wait cursor stays on while the handlers run, and any
    /// exception they throw is shown rather than passed on.
    /// </summary>
    private void tv_MouseDoubleClick(object sender,
         MouseEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            if (MouseButtons.Left == e.Button)
            {
                NodeSelected();
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// Does nothing without a selection. Delete only notifies the delete handlers, which can call
    /// DeleteNode. F2 starts a rename only while LabelEdit is on.
    /// </summary>
    private void tv_KeyDown(object sender, KeyEventArgs e)
    {
        if (null == SelectedNode) return;
        switch (e.KeyCode)
        {
            case Keys.Return:
                NodeSelected();
                break;
            case Keys.Delete:
                NodeDeleted();
                break;
            case Keys.F2:
                {
                    if (LabelEdit)
                    {
                        SelectedNode.BeginEdit();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Marks the Enter character as handled, since tv_KeyDown has already acted on the Return key.
    /// </summary>
    private void tv_KeyPress(object sender, KeyPressEventArgs e)
    {
        try
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// A null label means the edit ended without new text. Empty text is refused; longer text is
    /// cut to NumberFormats.TreeLabelMaxLength characters before it goes into the row. The node's Tag must be a
    /// DataRow; any failure is reported, not thrown.
    /// </summary>
    private void tv_afterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // With no new text, the row and the handlers are left untouched.
            if (null == e.Label) return;
            string value = e.Label;
            if (0 == e.Label.Length)
            {
                e.CancelEdit = true;
                return;
            }
            if (NumberFormats.TreeLabelMaxLength < value.Length)
            {
                value = value.Substring(0, NumberFormats.TreeLabelMaxLength);
                // The tree shows the name that is kept, not the longer text typed.
                e.CancelEdit = true;
                e.Node.Text = value;
            }
            // Also runs with the shortened text, so the row, the node and the handlers all see the
            // same value.
            TreeNode target = e.Node;
            DataRow aRow = (DataRow)target.Tag;
            aRow[TextFieldName] = value;
            if (null != this.labelChanged)
            {
                TextEventArgs2 args = new TextEventArgs2();
                args.SetText(value);
                this.labelChanged(this, args);
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// Cancels the edit when bCancel is pending or the node is a head node. The finally clears
    /// bCancel in both cases, so one click suppresses only one edit attempt.
    /// </summary>
    private void tv_beforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        try
        {
            // メニュー操作が発動したら編集をキャンセル
            if (this.bCancel)
            {
                e.CancelEdit = true;
            }
            // A tree whose host never called SetNodes has no head nodes.
            for (int i = 0; null != this.headNodes && i < this.headNodes.Length; i++)
            {
                if (e.Node == this.headNodes[i])
                {
                    e.CancelEdit = true;
                }
            }
        }
        finally
        {
            this.bCancel = false;
        }
    }

    /// <summary>
    /// Needs both a selection and at least one handler; the event args carry the selected node.
    /// </summary>
    private void NodeSelected()
    {
        if (null == SelectedNode) return;
        if (null == this.itemActivated) return;
        TreeNodeEventArgs2 args = new TreeNodeEventArgs2();
        args.SetNode(SelectedNode);
        this.itemActivated(this, args);
    }

    private void NodeDeleted()
    {
        if (null == SelectedNode) return;
        if (null == this.itemDeleted) return;
        NodeEventArgs args = new NodeEventArgs();
        args.SetNode(SelectedNode);
        this.itemDeleted(this, args);
    }
    /// <summary>
    /// Writes each top-level node's position into its row's index column, so an order of A, B, C
    /// stores 0, 1, 2. Child nodes are not touched, and every top-level Tag must be a DataRow.
    /// </summary>
    private void IndexUpdate()
    {
        foreach (TreeNode node in this.Nodes)
        {
            int index = node.Index;
            DataRow row = ((DataRow)node.Tag);
            row[IndexFieldName] = index;
        }
    }
    private void MoveToSelectedNode(TreeNode node)
    {
        SelectedNode = node;
        node.EnsureVisible();
    }

    /// <summary>
    /// Lists all top-level nodes first, then each one's subtree. Example: A with child B (whose
    /// child is C) and D with child E give A, D, B, C, E.
    /// </summary>
    internal TreeNode[] GetAllNodes()
    {
        ArrayList nodes = CollectNodes(this);
        return (TreeNode[])nodes.ToArray(typeof(TreeNode));
    }

    internal ArrayList CollectNodes(TreeView topNode)
    {
        ArrayList nodes = new ArrayList();
        TreeNodeCollection top = topNode.Nodes;
        nodes.AddRange(top);
        foreach (TreeNode node in top)
        {
            if (0 < node.Nodes.Count)
            {
                nodes.AddRange(CollectChildNodes(node));
            }
        }
        return nodes;

    }

    /// <summary>
    /// Recurses once per level and uses the same ordering inside each subtree. A leaf yields an
    /// empty list.
    /// </summary>
    internal ArrayList CollectChildNodes(TreeNode topNode)
    {
        ArrayList nodes = new ArrayList();
        TreeNodeCollection top = topNode.Nodes;
        nodes.AddRange(top);
        foreach (TreeNode node in top)
        {
            if (0 < node.Nodes.Count)
            {
                nodes.AddRange(CollectChildNodes(node));
            }
        }
        return nodes;

    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
    #endregion
}
