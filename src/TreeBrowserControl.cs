/*
 * Shows the rows of a DataTable as a flat list of root nodes in a DataTreeView and lets the user
 * add, edit, activate and reorder them through a toolbar, a context menu and tree events.
 * SetMainTable stores the table and rebuilds the nodes in sorted order, and each node's Tag holds
 * its DataRow. The edit, activate, selection and order-saving code casts that Tag back and writes
 * to the row. Toolbar buttons and menu items share click handlers, and each handler shows a wait
 * cursor and reports exceptions through ErrorReporter. Host code subscribes through the Add/Remove
 * methods to hear about activation, selection and edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class TreeBrowserControl : UserControl
{
    // Events
    private HeaderEventHandler NodeActivatedEvent;
    /// <summary>
    /// Raised from snippetsView_AfterSelect with a NodeSelectionState that carries the selected
    /// node.
    /// </summary>
    private JobEventHandler NodeSelectedEvent;
    /// <summary>
    /// Raised only through OnDataChanged, which EditSelected calls after a dialog edit is accepted.
    /// </summary>
    private EventHandler DataChangedEvent;
    /// <summary>
    /// The main table behind the tree. It may be null, and a reload then leaves the tree empty.
    /// </summary>
    private DataTable data;
    /// <summary>
    /// Only stored and returned. Note the crossing of names: this field is exposed through
    /// GetOtherTable and SetOtherTable.
    /// </summary>
    private DataTable language;
    /// <summary>
    /// Only stored and returned, through GetExtraTable and SetExtraTable.
    /// </summary>
    private DataTable category;

    // Fields
    private bool internalChange;
    /// <summary>
    /// Cached header title. GetHeaderText overwrites it from the header, so it follows any title
    /// set on sectionHeader directly.
    /// </summary>
    private string text;
    private string defaultHeader;
    private bool showLeftSeparator;
    private bool showRightSeparator;
    private bool showHeaderBar;
    /// <summary>
    /// Overwritten on each GetSelectedPath call, so it holds the key as of the last read rather
    /// than a tracked value.
    /// </summary>
    private string selectedPath;
    /// <summary>
    /// Written by SetPendingPath and also overwritten by GetPendingPath from the current selection,
    /// so a later selection change replaces the value that was set.
    /// </summary>
    private string pendingPath;

    // Controls
    private System.ComponentModel.IContainer components;
    private ToolStrip snippetsViewToolBar;
    private ToolStripButton toolBarButtonNew;
    private ToolStripButton toolBarButtonOpen;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem menuItemNew;
    private ToolStripMenuItem menuItemOpen;
    private ImageList imageListSnippets;
    private ToolStripButton toolBarButtonRename;
    private ToolStripMenuItem menuItemRename;
    private ToolStripSeparator toolBarSeparatorLeft;
    private ToolStripSeparator toolBarSeparatorRight;
    private SectionHeader sectionHeader;
    private DataTreeView snippetsView;
    private ToolStripSeparator toolBarSeparatorSort;
    private ToolStripButton toolBarButtonSortUp;
    private ToolStripButton toolBarButtonSortDown;
    private ToolStripSeparator menuItemSortSeparator;
    private ToolStripMenuItem menuItemSortUp;
    private ToolStripMenuItem menuItemSortDown;
    private ImageList imageListSnippetsView;
    private ImageList imageListState;

    /// <summary>
    /// The styles request double-buffered user painting with full redraw on resize.
    /// InitializeComponent must run before the wiring below, because every control field is null
    /// until it does.
    /// </summary>
    public TreeBrowserControl()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.DoubleBuffer, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        InitializeComponent();

        // The menu recomputes which items are enabled each time it opens, so it reflects the
        // selection at that moment.
        contextMenu.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e){contextMenu_Opening(sender, e);};
        snippetsView.Dock = System.Windows.Forms.DockStyle.Fill;
        snippetsView.ImageList = imageListSnippetsView;
        snippetsView.FullRowSelect = true;
        snippetsView.ContextMenuStrip = contextMenu;
        snippetsView.AllowDrop = true;
        // The three tree notifications are bound to overloads of snippetsView_ItemEvent. The
        // delegate type of each registration decides which overload the compiler picks.
        snippetsView.AddItemActivated(new JoinEventHandler(snippetsView_ItemEvent));
        snippetsView.AddItemDeleted(new IndexEventHandler(snippetsView_ItemEvent));
        snippetsView.AddLabelChanged(new InputEventHandler(snippetsView_ItemEvent));
        snippetsView.AfterSelect += delegate(object sender, TreeViewEventArgs e){snippetsView_AfterSelect(sender, e);};
        menuItemNew.Click += delegate(object sender, EventArgs e){menuItemNew_Click(sender, e);};
        menuItemRename.Click += delegate(object sender, EventArgs e){menuItemRename_Click(sender, e);};
        menuItemOpen.Click += delegate(object sender, EventArgs e){menuItemOpen_Click(sender, e);};
        menuItemSortUp.Click += delegate(object sender, EventArgs e){menuItemSortUp_Click(sender, e);};
        menuItemSortDown.Click += delegate(object sender, EventArgs e){menuItemSortDown_Click(sender, e);};
        // Toolbar buttons reuse the menu handlers, so a toolbar button and its menu item always do
        // the same thing.
        toolBarButtonNew.Click += delegate(object sender, EventArgs e){menuItemNew_Click(sender, e);};
        toolBarButtonRename.Click += delegate(object sender, EventArgs e){menuItemRename_Click(sender, e);};
        toolBarButtonOpen.Click += delegate(object sender, EventArgs e){menuItemOpen_Click(sender, e);};
        toolBarButtonSortUp.Click += delegate(object sender, EventArgs e){menuItemSortUp_Click(sender, e);};
        toolBarButtonSortDown.Click += delegate(object sender, EventArgs e){menuItemSortDown_Click(sender, e);};

        internalChange = false;
        // This runs after InitializeComponent, so it replaces the title set there. text and
        // defaultHeader start from the same string entry.
        this.text = StringTable.agv(-76197099);
        sectionHeader.SetTitle(this.text);
        this.defaultHeader = StringTable.agv(-76197099);
        // The header bar starts hidden, the left separator visible and the right separator hidden.
        // The setters update both the flag and the control.
        SetShowHeaderBar(false);
        SetShowLeftSeparator(true);
        SetShowRightSeparator(false);

        // These images are looked up by the key names that InitializeComponent gave to
        // imageListSnippets with SetKeyName.
        toolBarButtonNew.Image = imageListSnippets.Images[ StringTable.agv(-76186203) ];
        toolBarButtonRename.Image = imageListSnippets.Images[ StringTable.agv(-76186181) ];
        toolBarButtonOpen.Image = imageListSnippets.Images[ StringTable.agv(-76188379) ];
        toolBarButtonSortUp.Image = imageListSnippets.Images[ StringTable.agv(-76186230) ];
        toolBarButtonSortDown.Image = imageListSnippets.Images[ StringTable.agv(-76186237) ];

        // SetMenuImages assigns the toolbar images again along with the menu images. The closing
        // call disables the selection-dependent commands, because the tree is still empty.
        SetMenuImages();
        snippetsView_SetMenu();
    }

    #region events

    /// <summary>
    /// Adds a handler with a lock-free compare-and-swap loop. If another thread replaced the field
    /// between the read and the exchange, CompareExchange returns the newer value and the loop
    /// retries with it. The five methods below use the same pattern.
    /// </summary>
    internal void AddNodeActivated(HeaderEventHandler value)
    {
        HeaderEventHandler NodeActivated;
        HeaderEventHandler compareExchange = NodeActivatedEvent;
        do
        {
            NodeActivated = compareExchange;
            HeaderEventHandler value2 = (HeaderEventHandler)Delegate.Combine(NodeActivated, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref NodeActivatedEvent, value2, NodeActivated);
        }
        while (compareExchange != NodeActivated);
    }

    /// <summary>
    /// Delegate.Remove yields null once the last handler is gone, which is why every raise site
    /// checks for null first.
    /// </summary>
    internal void RemoveNodeActivated(HeaderEventHandler value)
    {
        HeaderEventHandler NodeActivated;
        HeaderEventHandler compareExchange = NodeActivatedEvent;
        do
        {
            NodeActivated = compareExchange;
            HeaderEventHandler value2 = (HeaderEventHandler)Delegate.Remove(NodeActivated, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref NodeActivatedEvent, value2, NodeActivated);
        }
        while (compareExchange != NodeActivated);
    }

    internal void AddNodeSelected(JobEventHandler value)
    {
        JobEventHandler NodeSelected;
        JobEventHandler compareExchange = NodeSelectedEvent;
        do
        {
            NodeSelected = compareExchange;
            JobEventHandler value2 = (JobEventHandler)Delegate.Combine(NodeSelected, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref NodeSelectedEvent, value2, NodeSelected);
        }
        while (compareExchange != NodeSelected);
    }

    internal void RemoveNodeSelected(JobEventHandler value)
    {
        JobEventHandler NodeSelected;
        JobEventHandler compareExchange = NodeSelectedEvent;
        do
        {
            NodeSelected = compareExchange;
            JobEventHandler value2 = (JobEventHandler)Delegate.Remove(NodeSelected, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref NodeSelectedEvent, value2, NodeSelected);
        }
        while (compareExchange != NodeSelected);
    }

    internal void AddDataChanged(EventHandler value)
    {
        EventHandler DataChanged;
        EventHandler compareExchange = DataChangedEvent;
        do
        {
            DataChanged = compareExchange;
            EventHandler value2 = (EventHandler)Delegate.Combine(DataChanged, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref DataChangedEvent, value2, DataChanged);
        }
        while (compareExchange != DataChanged);
    }

    internal void RemoveDataChanged(EventHandler value)
    {
        EventHandler DataChanged;
        EventHandler compareExchange = DataChangedEvent;
        do
        {
            DataChanged = compareExchange;
            EventHandler value2 = (EventHandler)Delegate.Remove(DataChanged, value);
            compareExchange = System.Threading.Interlocked.CompareExchange(ref DataChangedEvent, value2, DataChanged);
        }
        while (compareExchange != DataChanged);
    }

    #endregion events

    internal System.Data.DataTable GetMainTable()
    {
        return this.data;
    }

    /// <summary>
    /// Reloading rebuilds all nodes and clears the selection. The SetMenu call that follows
    /// therefore disables rename, open and sort. Passing null empties the tree.
    /// </summary>
    internal void SetMainTable(System.Data.DataTable value)
    {
        this.data = value;
        snippetsView_Reload();
        snippetsView_SetMenu();
    }

    internal System.Data.DataTable GetExtraTable()
    {
        return this.category;
    }

    internal void SetExtraTable(System.Data.DataTable value)
    {
        this.category = value;
    }

    internal System.Data.DataTable GetOtherTable()
    {
        return this.language;
    }

    internal void SetOtherTable(System.Data.DataTable value)
    {
        this.language = value;
    }

    internal DataTreeView GetTreeView()
    {
        return this.snippetsView;
    }

    internal System.Windows.Forms.ToolStrip GetMainToolStrip()
    {
        return this.snippetsViewToolBar;
    }

    internal System.Windows.Forms.ImageList GetIconList()
    {
        return this.imageListSnippets;
    }

    /// <summary>
    /// Only replaces the field. Images already placed on buttons and menu items stay as they were,
    /// because SetMenuImages runs only from the constructor.
    /// </summary>
    internal void SetIconList(System.Windows.Forms.ImageList value)
    {
        this.imageListSnippets = value;
    }

    /// <summary>
    /// Returns true only while ExpandAllNodes or CollapseAllNodes is moving a node and saving the
    /// order. Code reacting to tree changes can use it to skip those moves.
    /// </summary>
    internal bool GetIsRefreshing()
    {
        return this.internalChange;
    }

    /// <summary>
    /// Reads the title back from sectionHeader rather than trusting the cached field.
    /// </summary>
    public string GetHeaderText()
    {
        this.text = sectionHeader.GetTitle();
        return this.text;
    }

    public void SetHeaderText(string value)
    {
        this.text = value;
        sectionHeader.SetTitle(this.text);
    }

    internal string GetDefaultHeader()
    {
        return this.defaultHeader;
    }

    internal void SetDefaultHeader(string value)
    {
        this.defaultHeader = value;
    }

    internal bool GetShowLeftSeparator()
    {
        return this.showLeftSeparator;
    }

    internal void SetShowLeftSeparator(bool value)
    {
        this.showLeftSeparator = value;
        toolBarSeparatorLeft.Visible = this.showLeftSeparator;
    }

    internal bool GetShowRightSeparator()
    {
        return this.showRightSeparator;
    }

    internal void SetShowRightSeparator(bool value)
    {
        this.showRightSeparator = value;
        toolBarSeparatorRight.Visible = this.showRightSeparator;
    }

    internal bool GetShowHeaderBar()
    {
        return this.showHeaderBar;
    }

    internal void SetShowHeaderBar(bool value)
    {
        this.showHeaderBar = value;
        sectionHeader.Visible = this.showHeaderBar;
    }

    /// <summary>
    /// Delegates to DataTreeView.GetSelectedKey each time. GetPendingPath below returns the same
    /// value.
    /// </summary>
    public string GetSelectedPath()
    {
        this.selectedPath = snippetsView.GetSelectedKey();
        return this.selectedPath;
    }

    internal string GetPendingPath()
    {
        this.pendingPath = snippetsView.GetSelectedKey();
        return this.pendingPath;
    }

    /// <summary>
    /// After SelectByKey runs, any resulting selection is scrolled into view. If nothing is selected, no
    /// scrolling happens.
    /// </summary>
    internal void SetPendingPath(string value)
    {
        // The field is set before selecting, so it holds the requested key even if SelectByKey
        // finds no match.
        this.pendingPath = value;
        snippetsView.SelectByKey(this.pendingPath);
        TreeNode node = snippetsView.SelectedNode;
        if (node != null)
        {
            node.EnsureVisible();
        }
    }

    /// <summary>
    /// Each menu item and toolbar button takes the image whose key matches its command. The key
    /// names must match the SetKeyName calls for imageListSnippets in InitializeComponent, or the
    /// lookup returns no image.
    /// </summary>
    private void SetMenuImages()
    {
        menuItemNew.Image = imageListSnippets.Images[ StringTable.agv(-76186203) ];
        menuItemRename.Image = imageListSnippets.Images[ StringTable.agv(-76186181) ];
        menuItemOpen.Image = imageListSnippets.Images[ StringTable.agv(-76188379) ];
        menuItemSortUp.Image = imageListSnippets.Images[ StringTable.agv(-76186230) ];
        menuItemSortDown.Image = imageListSnippets.Images[ StringTable.agv(-76186237) ];
        toolBarButtonNew.Image = imageListSnippets.Images[ StringTable.agv(-76186203) ];
        toolBarButtonRename.Image = imageListSnippets.Images[ StringTable.agv(-76186181) ];
        toolBarButtonOpen.Image = imageListSnippets.Images[ StringTable.agv(-76188379) ];
        toolBarButtonSortUp.Image = imageListSnippets.Images[ StringTable.agv(-76186230) ];
        toolBarButtonSortDown.Image = imageListSnippets.Images[ StringTable.agv(-76186237) ];
    }

    /**
	 * 数据重表
	 */
    private void snippetsView_Reload()
    {
        // The default order sorts on OrderColumn, then NameColumn, then KeyColumn. The later columns break ties in the
        // stored order.
        string sort = ColumnNames.OrderColumn + StringTable.agv(-76188716) + ColumnNames.NameColumn + StringTable.agv(-76188716) + ColumnNames.KeyColumn;
        // SortOrderSave is not called here, because the reload itself renumbers OrderColumn.
        snippetsView_Reload(sort);
    }

    /**
	 * 数据重表
	 */
    private void snippetsView_Reload(string sort)
    {
        try
        {
            // BeginUpdate suspends repainting while nodes are rebuilt. The finally block ends the
            // update even on the early return for a null table or on an exception.
            snippetsView.BeginUpdate();

            // The nodes are cleared before the null check, so a null table leaves an empty tree
            // rather than stale nodes.
            ClearNodes();

            if (this.data == null)
            {
                return;
            }

            new ContentSession();
            // An empty filter selects every row, and the sort expression orders them. With a null
            // or empty sort the rows come back in table order.
            DataRow[] rows = this.data.Select(string.Empty, sort);
            int index = 0;
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                string snippets_nm = row[ColumnNames.NameColumn].ToString();
                string mode = row[ColumnNames.KindColumn].ToString();
                string flag = row[ColumnNames.FlagColumn].ToString();
                // Every node is added at root level, which is what SortOrderSave and the
                // node.Index positions rely on.
                TreeNode node = snippetsView.Nodes.Add(snippets_nm);
                // The DataRow is kept in Tag. Editing, activation, selection and order saving all
                // cast Tag back to a DataRow, so every node in this tree must carry one.
                node.Tag = row;
                snippetsView_SetIndex(node, mode, flag);
                // Renumbers the OrderColumn column to 0..n-1 in the order just shown, so gaps and
                // duplicates in the stored order disappear on every reload. For example, stored
                // values 3, 3, 7 become 0, 1, 2, with the tie broken by NameColumn and then KeyColumn from the
                // sort expression.
                row[ColumnNames.OrderColumn] = index;
                index++;
            }

            // Reload leaves nothing selected. Callers that need a selection restored must set it
            // afterwards, for example through SetPendingPath.
            snippetsView.SelectedNode = null;
        }
        finally
        {
            snippetsView.EndUpdate();
        }
    }

    /**
	 * snippetsView set ImageKey
	 */
    private void snippetsView_SetIndex(TreeNode node, string mode, string flag)
    {
        // An empty KindColumn value gets the default image key, and any other value gets a fixed
        // prefix followed by the kind. The resulting key must be one of the names registered on
        // imageListSnippetsView.
        string key = StringTable.agv(-76217141);
        if (0 < mode.Length)
        {
            key = StringTable.agv(-76191522) + mode;
        }

        // Both keys are set, so the icon does not change when the node is selected.
        node.ImageKey = key;
        node.SelectedImageKey = key;
    }

    /**
	 * 保存排序顺序
	 */
    private void snippetsView_SortOrderSave()
    {
        // Only root nodes are visited; every node this control adds is a root node. Each row's OrderColumn
        // takes its node's current position. For example, nodes shown as B, A, C store 0, 1, 2.
        foreach (TreeNode node in snippetsView.Nodes)
        {
            // node.Index is the position among the root nodes after any move, so this writes the
            // visible order back into the table.
            int index = node.Index;
            // Throws InvalidCastException if a node's Tag is not a DataRow.
            DataRow row = (DataRow)node.Tag;
            row[ColumnNames.OrderColumn] = index;
        }
    }

    internal void ClearNodes()
    {
        snippetsView.Nodes.Clear();
    }

    /**
	 * 增加主要内容
	 */
    internal TreeNode AddNewItem()
    {
        // EndUpdate in the finally block also runs when the dialog is cancelled and the method
        // returns null.
        try
        {
            snippetsView.BeginUpdate();

            string title = string.Empty;
            string path = string.Empty;
            string mode = string.Empty;
            string enabledFlag = string.Empty;
            string description = string.Empty;

            // The dialog is disposed in the inner finally block, so its values are copied into
            // locals before the data row is built.
            ItemEditDialog dialog = new ItemEditDialog();
            try
            {
                dialog.SetDataSource(this.data);
                // Any result other than Cancel is taken as acceptance.
                if (DialogResult.Cancel == dialog.ShowDialog(this))
                {
                    return null;
                }

                title = dialog.GetTitle();
                path = dialog.GetPath();
                mode = dialog.GetMode();
                enabledFlag = dialog.GetEnabledFlag();
                description = dialog.GetDescription();
            }
            finally
            {
                ((IDisposable)dialog).Dispose();
            }

            // this.data must be set here, because NewKey and Select both use it.
            string newNo = ErrorReporter.NewKey(this.data, ColumnNames.KeyColumn);
            string descending = StringTable.agv(-76186290);
            // Sorting on OrderColumn descending puts the highest order value in rows[0].
            DataRow[] rows = this.data.Select(string.Empty, ColumnNames.OrderColumn + descending);
            // The new entry goes after the current highest OrderColumn value. For example, rows with 0, 1,
            // 2 give 3, and an empty table gives 1. If the top value does not parse, TryParse
            // leaves 0, so the entry gets 1.
            int sortNo = 0;
            if (0 < rows.Length)
            {
                string lastNo = rows[0][ColumnNames.OrderColumn].ToString();
                int.TryParse(lastNo, out sortNo);
            }
            sortNo++;

            DataRow row = this.data.NewRow();
            row[ColumnNames.KeyColumn] = newNo;
            row[ColumnNames.NameColumn] = title;
            row[ColumnNames.OrderColumn] = sortNo;
            row[ColumnNames.UrlColumn] = path;
            row[ColumnNames.KindColumn] = mode;
            row[ColumnNames.FlagColumn] = enabledFlag;
            row[ColumnNames.DescriptionColumn] = description;
            // The node is appended at the end of the tree to match its highest order value. The
            // stored value can still differ from its position: with an empty table it gets order 1
            // at index 0, until the next reload or order save rewrites it.
            this.data.Rows.Add(row);

            TreeNode node = snippetsView.Nodes.Add(title);
            node.Tag = row;
            snippetsView_SetIndex(node, mode, enabledFlag);
            // Selecting the new node raises AfterSelect, which tells the host and refreshes the
            // menu state.
            snippetsView.SelectedNode = node;
            node.EnsureVisible();
            return node;
        }
        finally
        {
            snippetsView.EndUpdate();
        }
    }

    /**
	 * 编辑
	 */
    internal bool EditSelected()
    {
        // Returns true only when the dialog was accepted and the row and node were updated. A
        // missing selection or a cancel returns false.
        try
        {
            if (snippetsView.SelectedNode == null)
            {
                return false;
            }

            snippetsView.BeginUpdate();

            TreeNode node = snippetsView.SelectedNode;
            // The row's current values prefill the dialog, so an accepted dialog with no changes
            // writes the same values back.
            DataRow row = (DataRow)node.Tag;
            string title = row[ColumnNames.NameColumn].ToString();
            string path = row[ColumnNames.UrlColumn].ToString();
            string mode = row[ColumnNames.KindColumn].ToString();
            string enabledFlag = row[ColumnNames.FlagColumn].ToString();
            string description = row[ColumnNames.DescriptionColumn].ToString();

            ItemEditDialog dialog = new ItemEditDialog();
            try
            {
                dialog.SetDataSource(this.data);
                dialog.SetTitle(title);
                dialog.SetPath(path);
                dialog.SetMode(mode);
                dialog.SetEnabledFlag(enabledFlag);
                dialog.SetDescription(description);
                if (DialogResult.Cancel == dialog.ShowDialog(this))
                {
                    return false;
                }

                title = dialog.GetTitle();
                path = dialog.GetPath();
                mode = dialog.GetMode();
                enabledFlag = dialog.GetEnabledFlag();
                description = dialog.GetDescription();
            }
            finally
            {
                ((IDisposable)dialog).Dispose();
            }

            // The node's text and icon are updated along with the row, because the tree is not
            // reloaded after an edit.
            node.Text = title;
            snippetsView_SetIndex(node, mode, enabledFlag);
            row[ColumnNames.NameColumn] = title;
            row[ColumnNames.UrlColumn] = path;
            row[ColumnNames.KindColumn] = mode;
            row[ColumnNames.FlagColumn] = enabledFlag;
            row[ColumnNames.DescriptionColumn] = description;
            node.EnsureVisible();
            // Raised after the row is updated, so handlers see the new values.
            OnDataChanged();
            return true;
        }
        finally
        {
            snippetsView.EndUpdate();
        }
    }

    /// <summary>
    /// Does nothing when no node is selected.
    /// </summary>
    internal void ActivateSelected()
    {
        if (snippetsView.SelectedNode == null)
        {
            return;
        }

        TreeNode node = snippetsView.SelectedNode;
        DataRow row = (DataRow)node.Tag;
        // The key is read from the row before DeleteNode runs.
        string id = row[ColumnNames.KeyColumn].ToString();
        // The host is told only when DeleteNode returns true. The id passed is the row's KeyColumn value.
        if (!snippetsView.DeleteNode(node, true))
        {
            return;
        }

        if (this.NodeActivatedEvent != null)
        {
            // The host receives the activated row's key through NameHolder.SetName.
            NameHolder holder = new NameHolder();
            holder.SetName(id);
            this.NodeActivatedEvent(this, holder);
        }
    }

    /// <summary>
    /// The flag is raised for the duration of the move and the order save. The finally block resets
    /// it even if MoveUp or the save throws.
    /// </summary>
    internal void ExpandAllNodes()
    {
        try
        {
            this.internalChange = true;
            snippetsView.MoveUp();
            // After the move, every row's OrderColumn is rewritten from node positions. For
            // example, moving the third of three nodes up leaves the rows at 0, 2, 1 in their old
            // order.
            snippetsView_SortOrderSave();
        }
        finally
        {
            this.internalChange = false;
        }
    }

    /// <summary>
    /// Same pattern as ExpandAllNodes, using MoveDown.
    /// </summary>
    internal void CollapseAllNodes()
    {
        try
        {
            this.internalChange = true;
            snippetsView.MoveDown();
            snippetsView_SortOrderSave();
        }
        finally
        {
            this.internalChange = false;
        }
    }

    /// <summary>
    /// Re-sorts on NameColumn alone and appends a suffix to the sort expression when descending is
    /// true. KeyColumn is not used as a tiebreaker here.
    /// </summary>
    internal void ReloadTree(bool descending)
    {
        string sort = ColumnNames.NameColumn;
        if (descending)
        {
            sort += StringTable.agv(-76186290);
        }

        snippetsView_Reload(sort);
        // The reload has already numbered the rows in this order. The save writes the same node
        // positions into OrderColumn.
        snippetsView_SortOrderSave();
        // The reload cleared the selection, so this disables the selection-dependent commands.
        snippetsView_SetMenu();
    }

    #region Events methods
    /// <summary>
    /// Exceptions are shown through ErrorReporter instead of escaping into the menu's event
    /// dispatch. The cursor is restored in the finally block.
    /// </summary>
    private void contextMenu_Opening(object source, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            snippetsView_SetMenu();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Shared by the menu item and the toolbar button. The node that AddNewItem returns is not used
    /// here.
    /// </summary>
    private void menuItemNew_Click(object source, EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.AddNewItem();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void menuItemRename_Click(object source, EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.EditSelected();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void menuItemOpen_Click(object source, EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.ActivateSelected();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void menuItemSortUp_Click( object source, EventArgs e )
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.ExpandAllNodes();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void menuItemSortDown_Click( object source, EventArgs e )
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.CollapseAllNodes();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void snippetsView_ItemEvent(object source, TextEventArgs2 e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Runs ActivateSelected on the current selection, not on the node carried in the event
    /// arguments.
    /// </summary>
    private void snippetsView_ItemEvent(object source, NodeEventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.ActivateSelected();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Opens the edit dialog for the current selection, and returns quietly when nothing is
    /// selected.
    /// </summary>
    private void snippetsView_ItemEvent(object source, TreeNodeEventArgs2 e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            this.EditSelected();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void snippetsView_AfterSelect(object source, TreeViewEventArgs e)
    {
        // When IsMoving reports true, the host is not told and the menu keeps its previous state.
        if (snippetsView.IsMoving())
        {
            return;
        }

        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            TreeNode node = e.Node;
            // Throws if Tag is not a DataRow. The catch below reports that through ErrorReporter.
            DataRow row = (DataRow)node.Tag;
            row[ColumnNames.KeyColumn].ToString();
            // The event's flag is always set to true here.
            if (this.NodeSelectedEvent != null)
            {
                NodeSelectionState state = new NodeSelectionState();
                state.SetNode(node);
                state.SetFlag(true);
                this.NodeSelectedEvent(this, state);
            }

            // The menu is refreshed after the host has been told, so a handler that changes the
            // selection is reflected too.
            snippetsView_SetMenu();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
    #endregion Events methods

    /// <summary>
    /// The four selection-dependent commands, in both menu and toolbar, are enabled only when a
    /// node is selected. New stays enabled in every state.
    /// </summary>
    private void snippetsView_SetMenu()
    {
        if (snippetsView.SelectedNode == null)
        {
            menuItemRename.Enabled = false;
            menuItemOpen.Enabled = false;
            toolBarButtonRename.Enabled = false;
            toolBarButtonOpen.Enabled = false;
            menuItemSortUp.Enabled = false;
            menuItemSortDown.Enabled = false;
            toolBarButtonSortUp.Enabled = false;
            toolBarButtonSortDown.Enabled = false;
            return;
        }

        menuItemRename.Enabled = true;
        menuItemOpen.Enabled = true;
        toolBarButtonRename.Enabled = true;
        toolBarButtonOpen.Enabled = true;
        menuItemSortUp.Enabled = true;
        menuItemSortDown.Enabled = true;
        toolBarButtonSortUp.Enabled = true;
        toolBarButtonSortDown.Enabled = true;
    }

    private void OnDataChanged()
    {
        // Nothing is raised if no handler is attached.
        if (this.DataChangedEvent != null)
        {
            this.DataChangedEvent(this, new EventArgs());
        }
    }

    /// <summary>
    /// Only the nodes are removed. The DataTable and its rows are left as they are.
    /// </summary>
    internal void ClearAll()
    {
        snippetsView.Nodes.Clear();
        snippetsView_SetMenu();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The controls are added in the order tree view, toolbar, then header. WinForms docks the
    /// last-added control first, so the header takes the top edge, the toolbar sits below it, and
    /// the fill-docked tree takes the rest. The five imageListSnippets keys set here are the names
    /// the constructor and SetMenuImages look up.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeBrowserControl));
        this.snippetsViewToolBar = new System.Windows.Forms.ToolStrip();
        this.toolBarSeparatorLeft = new System.Windows.Forms.ToolStripSeparator();
        this.toolBarButtonNew = new System.Windows.Forms.ToolStripButton();
        this.toolBarButtonRename = new System.Windows.Forms.ToolStripButton();
        this.toolBarButtonOpen = new System.Windows.Forms.ToolStripButton();
        this.toolBarSeparatorRight = new System.Windows.Forms.ToolStripSeparator();
        this.toolBarSeparatorSort = new System.Windows.Forms.ToolStripSeparator();
        this.toolBarButtonSortUp = new System.Windows.Forms.ToolStripButton();
        this.toolBarButtonSortDown = new System.Windows.Forms.ToolStripButton();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemRename = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemSortSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.menuItemSortUp = new System.Windows.Forms.ToolStripMenuItem();
        this.menuItemSortDown = new System.Windows.Forms.ToolStripMenuItem();
        this.imageListSnippets = new System.Windows.Forms.ImageList(this.components);
        this.imageListSnippetsView = new System.Windows.Forms.ImageList(this.components);
        this.imageListState = new System.Windows.Forms.ImageList(this.components);
        this.snippetsView = new DataTreeView();
        this.sectionHeader = new SectionHeader();
        this.snippetsViewToolBar.SuspendLayout();
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // snippetsViewToolBar
        // 
        this.snippetsViewToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.snippetsViewToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarSeparatorLeft,
            this.toolBarButtonNew,
            this.toolBarButtonRename,
            this.toolBarButtonOpen,
            this.toolBarSeparatorRight,
            this.toolBarSeparatorSort,
            this.toolBarButtonSortUp,
            this.toolBarButtonSortDown});
        this.snippetsViewToolBar.Location = new System.Drawing.Point(0, 24);
        this.snippetsViewToolBar.Name = StringTable.agv(-76186285);
        this.snippetsViewToolBar.Size = new System.Drawing.Size(217, 25);
        this.snippetsViewToolBar.TabIndex = 1;
        this.snippetsViewToolBar.Text = StringTable.agv(-76186285);
        // 
        // toolBarSeparatorLeft
        // 
        this.toolBarSeparatorLeft.Name = StringTable.agv(-76186333);
        this.toolBarSeparatorLeft.Size = new System.Drawing.Size(6, 25);
        // 
        // toolBarButtonNew
        // 
        this.toolBarButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolBarButtonNew.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76186364))));
        this.toolBarButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolBarButtonNew.Name = StringTable.agv(-76186352);
        this.toolBarButtonNew.Size = new System.Drawing.Size(23, 22);
        this.toolBarButtonNew.Text = StringTable.agv(-76186704);
        // 
        // toolBarButtonRename
        // 
        this.toolBarButtonRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolBarButtonRename.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76185886))));
        this.toolBarButtonRename.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolBarButtonRename.Name = StringTable.agv(-76185909);
        this.toolBarButtonRename.Size = new System.Drawing.Size(23, 22);
        this.toolBarButtonRename.Text = StringTable.agv(-76185898);
        // 
        // toolBarButtonOpen
        // 
        this.toolBarButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolBarButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76185939))));
        this.toolBarButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolBarButtonOpen.Name = StringTable.agv(-76185932);
        this.toolBarButtonOpen.Size = new System.Drawing.Size(23, 22);
        this.toolBarButtonOpen.Text = StringTable.agv(-76188264);
        // 
        // toolBarSeparatorRight
        // 
        this.toolBarSeparatorRight.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolBarSeparatorRight.Name = StringTable.agv(-76185703);
        this.toolBarSeparatorRight.Size = new System.Drawing.Size(6, 25);
        // 
        // toolBarSeparatorSort
        // 
        this.toolBarSeparatorSort.Name = StringTable.agv(-76185979);
        this.toolBarSeparatorSort.Size = new System.Drawing.Size(6, 25);
        // 
        // toolBarButtonSortUp
        // 
        this.toolBarButtonSortUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolBarButtonSortUp.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76186005))));
        this.toolBarButtonSortUp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolBarButtonSortUp.Name = StringTable.agv(-76185994);
        this.toolBarButtonSortUp.Size = new System.Drawing.Size(23, 22);
        this.toolBarButtonSortUp.Text = StringTable.agv(-76186037);
        // 
        // toolBarButtonSortDown
        // 
        this.toolBarButtonSortDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolBarButtonSortDown.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76186022))));
        this.toolBarButtonSortDown.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolBarButtonSortDown.Name = StringTable.agv(-76186073);
        this.toolBarButtonSortDown.Size = new System.Drawing.Size(23, 22);
        this.toolBarButtonSortDown.Text = StringTable.agv(-76186058);
        // 
        // contextMenu
        // 
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNew,
            this.menuItemRename,
            this.menuItemOpen,
            this.menuItemSortSeparator,
            this.menuItemSortUp,
            this.menuItemSortDown});
        this.contextMenu.Name = StringTable.agv(-76185733);
        this.contextMenu.Size = new System.Drawing.Size(192, 120);
        // 
        // menuItemNew
        // 
        this.menuItemNew.Name = StringTable.agv(-76185762);
        this.menuItemNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
        this.menuItemNew.Size = new System.Drawing.Size(191, 22);
        this.menuItemNew.Text = StringTable.agv(-76217054);
        // 
        // menuItemRename
        // 
        this.menuItemRename.Name = StringTable.agv(-76185793);
        this.menuItemRename.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
        this.menuItemRename.Size = new System.Drawing.Size(191, 22);
        this.menuItemRename.Text = StringTable.agv(-76185846);
        // 
        // menuItemOpen
        // 
        this.menuItemOpen.Name = StringTable.agv(-76188004);
        this.menuItemOpen.ShortcutKeyDisplayString = StringTable.agv(-76185837);
        this.menuItemOpen.Size = new System.Drawing.Size(191, 22);
        this.menuItemOpen.Text = StringTable.agv(-76201751);
        // 
        // menuItemSortSeparator
        // 
        this.menuItemSortSeparator.Name = StringTable.agv(-76186103);
        this.menuItemSortSeparator.Size = new System.Drawing.Size(188, 6);
        // 
        // menuItemSortUp
        // 
        this.menuItemSortUp.Name = StringTable.agv(-76201767);
        this.menuItemSortUp.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up;
        this.menuItemSortUp.Size = new System.Drawing.Size(191, 22);
        this.menuItemSortUp.Text = StringTable.agv(-76201814);
        // 
        // menuItemSortDown
        // 
        this.menuItemSortDown.Name = StringTable.agv(-76201803);
        this.menuItemSortDown.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down;
        this.menuItemSortDown.Size = new System.Drawing.Size(191, 22);
        this.menuItemSortDown.Text = StringTable.agv(-76217077);
        // 
        // imageListSnippets
        // 
        this.imageListSnippets.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.imageListSnippets.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListSnippets.Images.SetKeyName(0, StringTable.agv(-76186203));
        this.imageListSnippets.Images.SetKeyName(1, StringTable.agv(-76186181));
        this.imageListSnippets.Images.SetKeyName(2, StringTable.agv(-76188379));
        this.imageListSnippets.Images.SetKeyName(3, StringTable.agv(-76186230));
        this.imageListSnippets.Images.SetKeyName(4, StringTable.agv(-76186237));
        // 
        // imageListSnippetsView
        // 
        this.imageListSnippetsView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76217070))));
        this.imageListSnippetsView.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListSnippetsView.Images.SetKeyName(0, StringTable.agv(-76217141));
        this.imageListSnippetsView.Images.SetKeyName(1, StringTable.agv(-76216945));
        this.imageListSnippetsView.Images.SetKeyName(2, StringTable.agv(-76216960));
        this.imageListSnippetsView.Images.SetKeyName(3, StringTable.agv(-76216939));
        this.imageListSnippetsView.Images.SetKeyName(4, StringTable.agv(-76216986));
        this.imageListSnippetsView.Images.SetKeyName(5, StringTable.agv(-76216965));
        // 
        // imageListState
        // 
        this.imageListState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76216590))));
        this.imageListState.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListState.Images.SetKeyName(0, StringTable.agv(-76192843));
        this.imageListState.Images.SetKeyName(1, StringTable.agv(-76217376));
        // 
        // snippetsView
        // 
        this.snippetsView.FullRowSelect = true;
        this.snippetsView.HideSelection = false;
        this.snippetsView.LabelEdit = true;
        this.snippetsView.Location = new System.Drawing.Point(4, 52);
        this.snippetsView.Name = StringTable.agv(-76216621);
        this.snippetsView.ShowLines = false;
        this.snippetsView.ShowRootLines = false;
        this.snippetsView.Size = new System.Drawing.Size(160, 160);
        this.snippetsView.TabIndex = 2;
        // 
        // sectionHeader
        // 
        this.sectionHeader.BackColor = System.Drawing.Color.SlateGray;
        this.sectionHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.sectionHeader.ForeColor = System.Drawing.Color.White;
        this.sectionHeader.SetBackgroundImage((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76202035))));
        this.sectionHeader.Location = new System.Drawing.Point(0, 0);
        this.sectionHeader.Name = StringTable.agv(-76201977);
        this.sectionHeader.SetBottomLineVisible(true);
        this.sectionHeader.SetLeftBorderVisible(true);
        this.sectionHeader.SetRightBorderVisible(true);
        this.sectionHeader.Size = new System.Drawing.Size(217, 24);
        this.sectionHeader.TabIndex = 0;
        this.sectionHeader.TabStop = false;
        this.sectionHeader.SetTitle(StringTable.agv(-76187128));
        // 
        // TreeBrowserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.snippetsView);
        this.Controls.Add(this.snippetsViewToolBar);
        this.Controls.Add(this.sectionHeader);
        this.Name = StringTable.agv(-76216646);
        this.Size = new System.Drawing.Size(217, 275);
        this.snippetsViewToolBar.ResumeLayout(false);
        this.snippetsViewToolBar.PerformLayout();
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
