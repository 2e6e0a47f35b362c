/*
 * Shows the rows of a DataTable as a tree with two fixed group nodes: one for rows whose
 * GroupCodeColumn holds the primary code and one for the secondary code. Each entry node keeps its
 * DataRow in Tag, so edits touch the node and the row together. SetPageTable rebinds through
 * DataBindDefault and DataBind, which empty both groups, refill them in sort order and renumber
 * OrderColumn per group. Toolbar buttons and context-menu items share click handlers that wrap
 * AddPage, EditPage, OpenPage and the move methods in a wait cursor and an error report.
 * UpdateControls enables commands by selection state, and host code listens through three delegate
 * fields managed by Add/Remove pairs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

public sealed partial class PageTreePanel : UserControl
{
    /// <summary>
    /// Host callbacks. OpenPage raises dElementExported, treeView_AfterSelect raises dNodeSelected
    /// and OnChangedFile raises dFileChanged. Each is null-checked before it is invoked, so having
    /// no subscribers is allowed.
    /// </summary>
    private HeaderEventHandler dElementExported;
    private JobEventHandler    dNodeSelected;
    private EventHandler       dFileChanged;

    /// <summary>
    /// tbl_files is the source of every entry node, and entry Tags point at its rows. The other two
    /// tables are only stored and handed back by their accessors.
    /// </summary>
    private DataTable tbl_files;
    private DataTable tbl_file_types;
    private DataTable tbl_export_group;

    /// <summary>
    /// Set to true only while RemoveSelectedNode or MoveSelectedNode runs, and reset in their
    /// finally blocks. IsIgnoringNodeEvents reports it to callers.
    /// </summary>
    private bool      _syncedVoid;
    private string    _caption;
    private string    _library_node_tag;
    private bool      _toolstrip_export_visible;
    private bool      _toolstrip_open_folder_visible;
    private bool      _show_title_bar;
    /// <summary>
    /// Decides which group node BuildTree adds first. FirstNode puts the file group on top, and any
    /// other value puts the library group on top.
    /// </summary>
    private ViewMode  _caption_location;
    /// <summary>
    /// Both group nodes are created once and then reused. Identity comparisons in GetSelectedKind,
    /// UpdateControls, EditPage, OpenPage and AddPage depend on these fields keeping the same
    /// instances.
    /// </summary>
    private TreeNode  _file_group_node;
    private TreeNode  _library_group_node;
    private string    _search_text;
    private string    _search_caption;

    public PageTreePanel()
    {
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.UserPaint,                    true);
        this.SetStyle(ControlStyles.ResizeRedraw,                 true);
        this.SetStyle(ControlStyles.DoubleBuffer,                 true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint,         true);

        // The designer fields are null until this call, so every statement that follows must come
        // after it.
        InitializeComponent();

        this.toolStripContextMenu.Opening += toolStripContextMenu_Opening;

        // Overrides the designer's fixed location and size so the tree fills whatever space the
        // header and tool strip leave.
        treeView.Dock              = DockStyle.Fill;
        treeView.ImageList         = imageListToolIcons;
        treeView.FullRowSelect     = true;
        treeView.ContextMenuStrip  = toolStripContextMenu;
        treeView.AllowDrop         = true;
        // Activating an item opens the edit dialog for the selection. A deletion notification from
        // the tree runs OpenPage, the same path as the Delete commands.
        treeView.AddItemActivated( new JoinEventHandler( TreeView_ExportClicked));
        treeView.AddItemDeleted(   new IndexEventHandler( TreeView_RenameClicked));
        treeView.AddLabelChanged(  new InputEventHandler( TreeView_SortChanged));
        treeView.AfterSelect      += treeView_AfterSelect;

        // Each toolbar button and its context-menu counterpart share one handler, so both routes
        // run identical code. The Delete button is wired at the end of this block.
        toolStripMenuItemNew.Click        += toolStripFileNew_Click;
        toolStripContextMenuItemFileNew.Click += toolStripFileNew_Click;
        toolStripMenuItemRename.Click     += toolStripMenuItemFileRename_Click;
        toolStripMenuItemFileRename.Click += toolStripMenuItemFileRename_Click;
        toolStripContextMenuItemFileDelete.Click  += toolStripContextMenuItemFileDelete_Click;
        toolStripMenuItemMoveUp.Click     += toolStripMenuItemMoveUp_Click;
        toolStripMenuItemMoveDown.Click   += toolStripMenuItemMoveDown_Click;
        toolStripContextMenuItemFileMoveUp.Click     += toolStripMenuItemMoveUp_Click;
        toolStripContextMenuItemFileMoveDown.Click   += toolStripMenuItemMoveDown_Click;
        toolStripMenuItemDelete.Click     += toolStripContextMenuItemFileDelete_Click;

        _syncedVoid         = false;
        _caption            = "";

        sectionHeader.SetTitle( _caption);

        _library_node_tag   = "";

        // Default chrome: title bar hidden, left separator shown, right-aligned separator hidden.
        SetShowTitleBar( false);
        
        SetShowLeftSeparator( true);
        SetShowRightSeparator( false);

        // Images are looked up by key in imageListTreeIcons. UpdateMenuBar assigns these again
        // together with the context-menu images.
        toolStripMenuItemNew.Image        = imageListTreeIcons.Images[ "menu-new.png"];
        toolStripMenuItemRename.Image     = imageListTreeIcons.Images[ "menu-rename.png"];
        toolStripMenuItemDelete.Image     = imageListTreeIcons.Images[ "menu-delete.png"];
        toolStripMenuItemMoveUp.Image     = imageListTreeIcons.Images[ "menu-move_up.png"];
        toolStripMenuItemMoveDown.Image   = imageListTreeIcons.Images[ "menu-move_down.png"];

        // BuildTree creates the group nodes. It must run before SetNodes and before any DataBind
        // or ClearNodes, because those use the group nodes directly.
        _caption_location = ViewMode.FirstNode;
        BuildTree();

        treeView.SetNodes( new TreeNode[]{ _file_group_node, _library_group_node});

        // At this point no node is selected, so UpdateControls disables every command.
        UpdateMenuBar();
        UpdateControls();
    }

    /// <summary>
    /// The Add/Remove pairs only combine the passed delegate into the matching field or remove it
    /// from that field.
    /// </summary>
    internal void AddOpenRequestedHandler( HeaderEventHandler value)
    {
        dElementExported += value;
    }

    internal void RemoveOpenRequestedHandler( HeaderEventHandler value)
    {
        dElementExported -= value;
    }

    internal void AddSelectionChangedHandler( JobEventHandler value)
    {
        dNodeSelected += value;
    }

    internal void RemoveSelectionChangedHandler( JobEventHandler value)
    {
        dNodeSelected -= value;
    }

    internal void AddContentChangedHandler( EventHandler value)
    {
        dFileChanged += value;
    }

    internal void RemoveContentChangedHandler( EventHandler value)
    {
        dFileChanged -= value;
    }

    internal DataTable GetPageTable()
    {
        return tbl_files;
    }

    /// <summary>
    /// Rebinds at once with the default order. With a null table, DataBind clears both groups and
    /// stops there, so the tree shows only the two empty group nodes.
    /// </summary>
    internal void SetPageTable(DataTable value)
    {
        tbl_files = value;
        DataBindDefault();
        UpdateControls();            
    }

    internal DataTable GetContentTable()
    {
        return tbl_file_types;
    }

    /// <summary>
    /// Stored only; nothing in this class reads it back except the getter.
    /// </summary>
    internal void SetContentTable(DataTable value)
    {
        tbl_file_types = value;
    }

    internal DataTable GetHistoryTable()
    {
        return tbl_export_group;
    }

    internal void SetHistoryTable(DataTable value)
    {
        tbl_export_group = value;
    }

    internal DataTreeView GetNodeTree()
    {
        return treeView;
    }

    internal ToolStrip GetToolStrip()
    {
        return toolStripMenu;
    }

    internal ImageList GetToolbarImages()
    {
        return imageListTreeIcons;
    }

    /// <summary>
    /// Only the field is replaced. Items keep the images they were already given, and later key
    /// lookups such as those in UpdateMenuBar read from the new list.
    /// </summary>
    internal void SetToolbarImages(ImageList value)
    {
        imageListTreeIcons = value;
    }

    internal bool IsIgnoringNodeEvents()
    {
        return _syncedVoid;
    }

    /// <summary>
    /// The header is treated as the source of truth, so the cached _caption is refreshed from it on
    /// every read.
    /// </summary>
    public string GetTitle()
    {
        _caption = sectionHeader.GetTitle();
        return _caption;
    }

    public void SetTitle(string value)
    {
        _caption = value;
        sectionHeader.SetTitle( _caption);
    }

    internal string GetSubtitle()
    {
        return _library_node_tag;
    }

    /// <summary>
    /// Stored only; this class never displays the value.
    /// </summary>
    internal void SetSubtitle(string value)
    {
        _library_node_tag = value;
    }

    internal bool GetShowLeftSeparator()
    {
        return _toolstrip_export_visible;
    }

    /// <summary>
    /// Shows or hides toolStripMenuSeparatorExport, the first item on the tool strip.
    /// </summary>
    internal void SetShowLeftSeparator(bool value)
    {
        _toolstrip_export_visible = value;
        toolStripMenuSeparatorExport.Visible = _toolstrip_export_visible;
    }

    internal bool GetShowRightSeparator()
    {
        return _toolstrip_open_folder_visible;
    }

    /// <summary>
    /// Shows or hides toolStripMenuSeparatorNew, the right-aligned separator on the tool strip.
    /// </summary>
    internal void SetShowRightSeparator(bool value)
    {
        _toolstrip_open_folder_visible = value;
        toolStripMenuSeparatorNew.Visible = _toolstrip_open_folder_visible;
    }

    internal bool GetShowTitleBar()
    {
        return _show_title_bar;
    }

    internal void SetShowTitleBar(bool value)
    {
        _show_title_bar = value;
        sectionHeader.Visible = _show_title_bar;
    }

    internal ViewMode GetDisplayOrder()
    {
        return _caption_location;
    }

    /// <summary>
    /// Reorders the roots immediately. BuildTree detaches and re-adds the same group nodes, and
    /// those nodes carry their children with them, so the entries stay in place.
    /// </summary>
    internal void SetDisplayOrder(ViewMode value)
    {
        _caption_location = value;
        BuildTree();
    }

    internal TreeNode GetPagesRootNode()
    {
        return _file_group_node;
    }

    internal TreeNode GetArchiveRootNode()
    {
        return _library_group_node;
    }
    
    /// <summary>
    /// Delegates to the tree view and caches the result in _search_text.
    /// </summary>
    public string GetSelectedKey()
    {
        _search_text = treeView.GetSelectedKey();
        return _search_text;
    }
    
    /// <summary>
    /// Maps the root of the selection to a group code: primary for the file group, secondary for
    /// the library group. It returns an empty string when nothing is selected or the root is
    /// neither group node. EditPage passes the result to the dialog as its filter.
    /// </summary>
    public string GetSelectedKind()
    {
        string selected_group = string.Empty;
        
        if( treeView.SelectedNode != null)
        {
            TreeNode node;
            
            node = treeView.GetSelectedRoot();
            
            if( _file_group_node == node)
            {
                selected_group = ReportBuilder.CodeGroups.PrimaryCode;
            }
            
            if( _library_group_node == node)
            {
                selected_group = ReportBuilder.CodeGroups.SecondaryCode;
            }
        }
        
        return selected_group;
    }
    
    /// <summary>
    /// Same lookup as GetSelectedKey, but the result is cached in _search_caption.
    /// </summary>
    internal string GetSelectedPath()
    {
        _search_caption = treeView.GetSelectedKey();
        return _search_caption;
    }

    /// <summary>
    /// Selects the node with the given key and scrolls it into view. If no node ends up selected,
    /// the scroll step is skipped.
    /// </summary>
    internal void SetSelectedPath(string value)
    {
        _search_caption = value;
        treeView.SelectByKey( _search_caption);

        TreeNode node = treeView.SelectedNode;
        if( node != null)
        {
            node.EnsureVisible();
        }
    }

    /// <summary>
    /// ImageList lookup by key returns null for a missing key, so an absent image leaves the item
    /// without an icon and does not throw.
    /// </summary>
    private void UpdateMenuBar()
    {
        toolStripContextMenuItemFileNew.Image      = imageListTreeIcons.Images[ "menu-new.png"];
        toolStripMenuItemFileRename.Image          = imageListTreeIcons.Images[ "menu-rename.png"];
        toolStripContextMenuItemFileDelete.Image   = imageListTreeIcons.Images[ "menu-delete.png"];
        toolStripContextMenuItemFileMoveUp.Image   = imageListTreeIcons.Images[ "menu-move_up.png"];
        toolStripContextMenuItemFileMoveDown.Image = imageListTreeIcons.Images[ "menu-move_down.png"];
        toolStripMenuItemNew.Image        = imageListTreeIcons.Images[ "menu-new.png"];
        toolStripMenuItemRename.Image     = imageListTreeIcons.Images[ "menu-rename.png"];
        toolStripMenuItemDelete.Image     = imageListTreeIcons.Images[ "menu-delete.png"];
        toolStripMenuItemMoveUp.Image     = imageListTreeIcons.Images[ "menu-move_up.png"];
        toolStripMenuItemMoveDown.Image   = imageListTreeIcons.Images[ "menu-move_down.png"];
    }

    /// <summary>
    /// Creates the group nodes lazily on the first call. Every call detaches them and re-adds them
    /// in the order set by _caption_location. Their image keys refer to imageListToolIcons, which
    /// the constructor sets as the tree's ImageList.
    /// </summary>
    private void BuildTree()
    {
        if( _file_group_node == null)
        {
            _file_group_node = new TreeNode();
            _file_group_node.Text             = "Files";
            _file_group_node.ImageKey         = "postscript-circle.png";
            _file_group_node.SelectedImageKey = "postscript-circle.png";
        }
        
        if( _library_group_node == null)
        {
            _library_group_node = new TreeNode();
            _library_group_node.Text            = "Libraries";
            _library_group_node.ImageKey        = "postscript-line.png";
            _library_group_node.SelectedImageKey= "postscript-line.png";
        }

        // Each group node is detached first so the Add below never inserts the same node twice.
        if( treeView.Nodes.Contains( _file_group_node))
        {
            treeView.Nodes.Remove( _file_group_node);
        }
        
        if( treeView.Nodes.Contains( _library_group_node))
        {
            treeView.Nodes.Remove( _library_group_node);
        }

        if( _caption_location == ViewMode.FirstNode)
        {
            treeView.Nodes.Add( _file_group_node);
            treeView.Nodes.Add( _library_group_node);
            return;
        }

        treeView.Nodes.Add( _library_group_node);
        treeView.Nodes.Add( _file_group_node);
    }

    /// <summary>
    /// Used by SetPageTable. ReloadWithDirection bypasses it with a name-only sort.
    /// </summary>
    private void DataBindDefault()
    {
        string order_sql;

        // Default order is the OrderColumn, NameColumn and KeyColumn columns in that sequence. Position comes first, so
        // reordering done through SynchronizeFileNodeSort survives a rebind.
        order_sql = ColumnNames.OrderColumn + StringTable.agv(-76188716) + ColumnNames.NameColumn + StringTable.agv(-76188716) + ColumnNames.KeyColumn;

        DataBind( order_sql);
    }

    /// <summary>
    /// BeginUpdate is matched by EndUpdate in the finally block. Repainting therefore resumes even
    /// after the early return for a null table or after an exception.
    /// </summary>
    private void DataBind(string order_sql)
    {
        try
        {
            treeView.BeginUpdate();
            
            // Empties only the children. The group nodes stay in the tree.
            ClearNodes();
            
            if( tbl_files == null)
            {
                return;
            }

            string   file_group_filter_sql;
            string   file_group_library_sql;
            
            new ContentSession();
            
            // Builds one filter expression per group from the column name, the group code and
            // StringTable pieces. Both are passed to DataTable.Select together with order_sql as
            // the sort.
            file_group_filter_sql  = ColumnNames.GroupCodeColumn + StringTable.agv(-76191222) + ReportBuilder.CodeGroups.PrimaryCode   + StringTable.agv(-76191229);
            file_group_library_sql = ColumnNames.GroupCodeColumn + StringTable.agv(-76191222) + ReportBuilder.CodeGroups.SecondaryCode + StringTable.agv(-76191229);
            
            // Only rows whose GroupCodeColumn value equals the primary or secondary group code get a node. A
            // row with any other value stays in the table but never appears in the tree.
            DataRow[] file_group_rows    = tbl_files.Select( file_group_filter_sql, order_sql);
            DataRow[] library_group_rows = tbl_files.Select( file_group_library_sql, order_sql);
            
            int index = 0;
            for(int i=0; i < file_group_rows.Length; i++)
            {
                DataRow row = file_group_rows[ i];
                
                // The node text comes from NameColumn and the icon from KindColumn. The node Tag
                // holds the row itself so later edits can reach it.
                string node_text     = row[ ColumnNames.NameColumn].ToString();
                string group_text    = row[ ColumnNames.KindColumn].ToString();
                string file_ext_text = row[ ColumnNames.FlagColumn].ToString();
                
                TreeNode tree_node = _file_group_node.Nodes.Add( node_text);
                tree_node.Tag = row;

                SetNodeIcon( tree_node, group_text, file_ext_text);

                // Rewrites the OrderColumn column with the row's position inside its own group, so after
                // every bind positions run 0..n-1 per group. For example, stored values 2, 5 and 9
                // come back as 0, 1 and 2. Each group counts from zero independently.
                row[ ColumnNames.OrderColumn] = index;
                index++;
            }                

            // The library group gets the same treatment with its own counter, which also starts at
            // zero.
            int index2 = 0;
            for(int i=0; i < library_group_rows.Length; i++)
            {
                DataRow row = library_group_rows[ i];
                
                string node_text2     = row[ ColumnNames.NameColumn].ToString();
                string group_text2    = row[ ColumnNames.KindColumn].ToString();
                string file_ext_text2 = row[ ColumnNames.FlagColumn].ToString();
                
                TreeNode tree_node2 = _library_group_node.Nodes.Add( node_text2);
                tree_node2.Tag = row;

                SetNodeIcon( tree_node2, group_text2, file_ext_text2);

                row[ ColumnNames.OrderColumn] = index2;
                index2++;
            }                

            // Both groups are expanded and the selection is cleared. Any UpdateControls call that
            // follows therefore sees nothing selected.
            _file_group_node.Expand();
            _library_group_node.Expand();
            
            treeView.SelectedNode = null;
        }
        finally
        {
            treeView.EndUpdate();
        }
    }

    /// <summary>
    /// Entries with an empty group_text get the generic file icon. Otherwise the key is "exten_"
    /// followed by the text, so a KindColumn value of "A" gives the key "exten_A".
    /// </summary>
    private void SetNodeIcon( TreeNode node, string group_text, string file_ext_text)
    {
        string image_key = @"postscript-file.png";
        if( 0 < group_text.Length)
        {
            image_key = @"exten_" + group_text;
        }

        node.ImageKey         = image_key;
        node.SelectedImageKey = image_key;
    }
    private void SynchronizeFileNodeSort()
    {
        // Only the group returned by GetSelectedRoot is renumbered. Rows in the other group keep
        // their OrderColumn values.
        TreeNode groupNode = treeView.GetSelectedRoot();
        
        foreach( TreeNode fileNode in groupNode.Nodes)
        {
            int    indexInTree;
            DataRow row;
            
            indexInTree = fileNode.Index;
            row         = (DataRow)fileNode.Tag;
            // Writes each entry's current tree position back into its row, so the next DataBind,
            // which sorts by OrderColumn, reproduces the order seen on screen. This needs a selected node:
            // the group comes from GetSelectedRoot, and every child's Tag must be a DataRow.
            row[ ColumnNames.OrderColumn] = indexInTree;
        }
    }
    /// <summary>
    /// Assumes both group nodes exist; the constructor guarantees this by calling BuildTree.
    /// </summary>
    internal void ClearNodes()
    {
        _file_group_node.Nodes.Clear();
        _library_group_node.Nodes.Clear();
    }
    
    /// <summary>
    /// Adds a row and a node to the group of the current selection. It returns null when there is
    /// no selection root or the dialog is cancelled; otherwise it returns the new, selected node.
    /// </summary>
    internal TreeNode AddPage()
    {
        try
        {
            TreeNode targetNode = treeView.GetSelectedRoot();

            if( targetNode == null)
            {
                return null;
            }
            
            // The library group gets the secondary code. Any other root, in practice the file
            // group, gets the primary code.
            string filegroup = ReportBuilder.CodeGroups.PrimaryCode;
            if( targetNode == _library_group_node)
            {
                filegroup = ReportBuilder.CodeGroups.SecondaryCode;
            }

            treeView.BeginUpdate();

            string file_name  = string.Empty;
            string group_name = string.Empty;
            string type_name  = string.Empty;
            string file_ext   = string.Empty;
            string doc_text   = string.Empty;

            // The dialog is disposed in the finally block whether or not it was cancelled. Its
            // values are read before that happens.
            LookupEditDialog popupNew = new LookupEditDialog();

            try
            {
                popupNew.SetDataSource( tbl_files);
                popupNew.SetFilter( filegroup);

                if( System.Windows.Forms.DialogResult.Cancel == popupNew.ShowDialog( this))
                {
                    return null;
                }
                
                file_name  = popupNew.GetTitle();
                group_name = popupNew.GetLookup();
                type_name  = popupNew.GetMode();
                file_ext   = popupNew.GetEnabledFlag();
                doc_text   = popupNew.GetDescription();
            }
            finally
            {
                popupNew.Dispose();
            }

            // The new row's KeyColumn value comes from the table and column passed here. It is stored
            // unchanged below.
            string file_owner = ErrorReporter.NewKey( tbl_files, ColumnNames.KeyColumn);
            string sort_desc  = " DESC";
            int    iIndex = 0;
            
            // Finds the highest OrderColumn across the whole table, both groups together. The new row gets
            // that value plus one, so it sorts after every existing row. For example, a highest
            // value of 4 gives 5, and an empty table gives 1. If the stored value doesn't parse,
            // TryParse leaves iIndex at 0, so the row still gets 1.
            DataRow[] dr_bufs = tbl_files.Select( string.Empty, ColumnNames.OrderColumn + sort_desc);
            if (0 < dr_bufs.Length)
            {
                DataRow dr_buf = dr_bufs[0];
                string sIndex = dr_buf[ColumnNames.OrderColumn].ToString();
                int.TryParse(sIndex, out iIndex);
            }
            iIndex++;

            DataRow dr_new = tbl_files.NewRow();
            
            // The key and the group code are fixed at creation. EditPage never changes them, so
            // the entry stays in this group.
            dr_new[ ColumnNames.KeyColumn]  = file_owner;
            dr_new[ ColumnNames.NameColumn]  = file_name;
            dr_new[ ColumnNames.OrderColumn]  = iIndex;
            dr_new[ ColumnNames.GroupCodeColumn]  = filegroup;
            dr_new[ ColumnNames.GroupValueColumn]  = group_name;
            dr_new[ ColumnNames.KindColumn]  = type_name;
            dr_new[ ColumnNames.FlagColumn]  = file_ext;
            dr_new[ ColumnNames.DescriptionColumn]  = doc_text;

            // The row joins the table before its node is created, so the node's Tag always refers
            // to a row that belongs to tbl_files.
            tbl_files.Rows.Add( dr_new);

            TreeNode newPosNode = targetNode.Nodes.Add( file_name);
            // The new node is appended at the end of the group, which matches the OrderColumn value just
            // given to the row.
            newPosNode.Tag = dr_new;
            SetNodeIcon( newPosNode, type_name, file_ext);

            // Setting SelectedNode raises AfterSelect, which notifies dNodeSelected and refreshes
            // the enabled state of the commands.
            treeView.SelectedNode = newPosNode;
            newPosNode.EnsureVisible();

            return newPosNode;
        }
        finally
        {
            treeView.EndUpdate();
        }
    }

    /// <summary>
    /// Returns false when nothing is selected, when a group node is selected or when the dialog is
    /// cancelled. Otherwise it writes the five edited fields into both the node and the row, then
    /// raises the content-changed event. KeyColumn, OrderColumn and GroupCodeColumn are left
    /// untouched.
    /// </summary>
    internal bool EditPage()
    {
        
        try
        {
            //---- 選択されているノードがあるかチェックする ----//
            if( treeView.SelectedNode == null)
            {
                return false;
            }

            //---- 選択されているノードがグループノードかチェックする ----//
            TreeNode renameNode = treeView.SelectedNode;
            if( renameNode == _file_group_node || renameNode == _library_group_node)
            {
                return false;
            }

            treeView.BeginUpdate();

            DataRow      current_row;
            // The cast relies on every non-group node carrying a DataRow Tag, as set by DataBind
            // and AddPage.
            current_row = (DataRow)renameNode.Tag;

            string old_file_name  = current_row[ ColumnNames.NameColumn].ToString();
            string old_group_name = current_row[ ColumnNames.GroupValueColumn].ToString();
            string old_type_name  = current_row[ ColumnNames.KindColumn].ToString();
            string old_file_ext   = current_row[ ColumnNames.FlagColumn].ToString();
            string old_doc_text   = current_row[ ColumnNames.DescriptionColumn].ToString();

            string new_file_name  = string.Empty;
            string new_group_name = string.Empty;
            string new_type_name  = string.Empty;
            string new_file_ext   = string.Empty;
            string new_doc_text   = string.Empty;

            LookupEditDialog popupNew = new LookupEditDialog();

            try
            {
                popupNew.SetDataSource( tbl_files);
                // The filter is the code of the entry's own root, matching what AddPage passed
                // when the entry was created.
                popupNew.SetFilter( GetSelectedKind());
                popupNew.SetTitle(  old_file_name);
                popupNew.SetLookup(  old_group_name);
                popupNew.SetMode( old_type_name);
                popupNew.SetEnabledFlag( old_file_ext);
                popupNew.SetDescription( old_doc_text);

                if( System.Windows.Forms.DialogResult.Cancel == popupNew.ShowDialog( this))
                {
                    return false;
                }
                
                new_file_name  = popupNew.GetTitle();
                new_group_name = popupNew.GetLookup();
                new_type_name  = popupNew.GetMode();
                new_file_ext   = popupNew.GetEnabledFlag();
                new_doc_text   = popupNew.GetDescription();
            }
            finally
            {
                popupNew.Dispose();
            }

            //---- TreeViewの表示上のFileName更新 ----//
            renameNode.Text = new_file_name;
            SetNodeIcon( renameNode, new_type_name, new_file_ext);
            current_row[ ColumnNames.NameColumn] = new_file_name;
            current_row[ ColumnNames.GroupValueColumn] = new_group_name;
            current_row[ ColumnNames.KindColumn] = new_type_name;
            current_row[ ColumnNames.FlagColumn] = new_file_ext;
            current_row[ ColumnNames.DescriptionColumn] = new_doc_text;
            renameNode.EnsureVisible();

            OnChangedFile();
            return true;
        }
        finally
        {
            treeView.EndUpdate();
        }
    }

    /// <summary>
    /// Removes the selected entry through treeView.DeleteNode and, if that succeeds, hands its key
    /// to dElementExported inside a NameHolder. It returns without doing anything when nothing or a
    /// group node is selected.
    /// </summary>
    internal void OpenPage()
    {
        //---- 選択されているノードがあるかチェックする ----//
        if( treeView.SelectedNode == null)
        {
            return;
        }

        //---- 選択されているノードがグループノードかチェックする ----//
        TreeNode renameNode = treeView.SelectedNode;
        if( renameNode == _file_group_node || renameNode == _library_group_node)
        {
            return;
        }

        DataRow current_row = (DataRow)renameNode.Tag;

        // The KeyColumn value is read before DeleteNode, while the row is still at hand, and it is
        // passed to the host only if the deletion succeeded.
        string sPath = current_row[ColumnNames.KeyColumn].ToString();

        // A false result ends the method, and no host notification is raised.
        if ( ! treeView.DeleteNode( renameNode, true))
        {
            return;
        }
        
        if( dElementExported != null)
        {
            NameHolder _tsfea = new NameHolder();
            _tsfea.SetName( sPath);
            dElementExported( this, _tsfea);
        }
    }

    /// <summary>
    /// Moves the selection up inside its group through treeView.MoveUp, then stores the new
    /// positions in OrderColumn. UpdateControls enables this command only for entries, so a
    /// selection is normally present. The finally block resets _syncedVoid even when an exception
    /// escapes.
    /// </summary>
    internal void RemoveSelectedNode()
    {
        try
        {
            _syncedVoid = true;

            TreeNode groupNode = treeView.GetSelectedRoot();

            treeView.MoveUp( groupNode);
            SynchronizeFileNodeSort();
        }
        finally
        {
            _syncedVoid = false;
        }
    }

    /// <summary>
    /// Same as RemoveSelectedNode but uses treeView.MoveDown. The flag is held for the whole move
    /// and write-back.
    /// </summary>
    internal void MoveSelectedNode()
    {
        try
        {
            _syncedVoid = true;

            TreeNode groupNode = treeView.GetSelectedRoot();

            treeView.MoveDown( groupNode);
            SynchronizeFileNodeSort();
        }
        finally
        {
            _syncedVoid = false;
        }
    }

    internal void ReloadWithDirection( bool filegroup)
    {
        // Sorts by NameColumn, descending when the flag is true. DataBind then renumbers
        // OrderColumn so the new order becomes the stored one.
        string order_sql = ColumnNames.NameColumn;

        // With false the sort is ascending by NameColumn alone. With true, " DESC" is appended so
        // names run in reverse order.
        if( filegroup)
        {
            order_sql += " DESC";
        }

        DataBind( order_sql);

        // DataBind has just cleared the selection, so this call disables every command.
        UpdateControls();
    }
    /// <summary>
    /// Refreshes the enabled state right before the menu appears. Any exception is reported instead
    /// of propagating, and the cursor is restored in the finally block.
    /// </summary>
    private void toolStripContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            UpdateControls();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Every command handler follows the same pattern: set the wait cursor, run the operation,
    /// report any exception through ErrorReporter.ShowError, and restore the default cursor in
    /// finally. The node returned by AddPage is not used here.
    /// </summary>
    private void toolStripFileNew_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            AddPage();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }


    /// <summary>
    /// Runs EditPage for both the Rename button and the Rename context-menu item.
    /// </summary>
    private void toolStripMenuItemFileRename_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            EditPage();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Runs OpenPage for both the Delete button and the Delete context-menu item.
    /// </summary>
    private void toolStripContextMenuItemFileDelete_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            OpenPage();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Both Move Up items land here.
    /// </summary>
    private void toolStripMenuItemMoveUp_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            RemoveSelectedNode();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Both Move Down items land here.
    /// </summary>
    private void toolStripMenuItemMoveDown_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            MoveSelectedNode();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    
    /// <summary>
    /// Reloads the tree sorted ascending by NameColumn and stores that order in OrderColumn.
    /// </summary>
    private void toolStripMenuItemGroupByName_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ReloadWithDirection( false);
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    
    /// <summary>
    /// Reloads the tree sorted descending by NameColumn and stores that order in OrderColumn.
    /// </summary>
    private void toolStripMenuItemGroupByFileType_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ReloadWithDirection( true);
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void TreeView_SortChanged( object sender, TextEventArgs2 args)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Subscribed to the tree's item-deleted notification. It runs OpenPage, the same path as the
    /// Delete commands.
    /// </summary>
    private void TreeView_RenameClicked( object sender, NodeEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            OpenPage();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Subscribed to the tree's item-activated notification. It opens the edit dialog for the
    /// selected entry.
    /// </summary>
    private void TreeView_ExportClicked(object sender, TreeNodeEventArgs2 e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            EditPage();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Selections raised while the tree reports a move in progress are ignored, so reordering sends
    /// nothing to the host. Otherwise the host gets a NodeSelectionState carrying the node and a
    /// true flag, and then the commands are refreshed.
    /// </summary>
    private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
        if( treeView.IsMoving())
        {
            return;
        }

        try
        {
            this.Cursor = Cursors.WaitCursor;

            TreeNode eventNode = e.Node;

            //---- 外部イベント ----//
            if( dNodeSelected != null)
            {
                NodeSelectionState fargs;
                fargs      = new NodeSelectionState();
                fargs.SetNode( eventNode);
                fargs.SetFlag( true);

                dNodeSelected( this, fargs);
            }

            UpdateControls();
        }
        catch( Exception exc)
        {
            ErrorReporter.ShowError( this, exc);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Keeps the toolbar and the context menu in step across three states. With no selection, every
    /// command is disabled. With a group node selected, only New is enabled. With an entry
    /// selected, every command is enabled.
    /// </summary>
    private void UpdateControls()
    {
        if( treeView.SelectedNode == null)
        {
            toolStripContextMenuItemFileNew.Enabled = false;
            toolStripMenuItemFileRename.Enabled = false;
            toolStripContextMenuItemFileDelete.Enabled = false;
            toolStripContextMenuItemFileMoveUp.Enabled = false;
            toolStripContextMenuItemFileMoveDown.Enabled = false;
            
            toolStripMenuItemNew.Enabled = false;
            toolStripMenuItemRename.Enabled = false;
            toolStripMenuItemDelete.Enabled = false;
            toolStripMenuItemMoveUp.Enabled = false;
            toolStripMenuItemMoveDown.Enabled = false;

            return;
        }
        
        // New stays available on a group node because AddPage only needs the selection root, and a
        // group node is its own root.
        if( _file_group_node == treeView.SelectedNode)
        {
            toolStripContextMenuItemFileNew.Enabled       = true;
            toolStripMenuItemFileRename.Enabled           = false;
            toolStripContextMenuItemFileDelete.Enabled    = false;
            toolStripContextMenuItemFileMoveUp.Enabled    = false;
            toolStripContextMenuItemFileMoveDown.Enabled  = false;
            
            toolStripMenuItemNew.Enabled      = true;
            toolStripMenuItemRename.Enabled   = false;
            toolStripMenuItemDelete.Enabled   = false;
            toolStripMenuItemMoveUp.Enabled   = false;
            toolStripMenuItemMoveDown.Enabled = false;

            return;
        }
        
        if( _library_group_node == treeView.SelectedNode)
        {
            toolStripContextMenuItemFileNew.Enabled       = true;
            toolStripMenuItemFileRename.Enabled           = false;
            toolStripContextMenuItemFileDelete.Enabled    = false;
            toolStripContextMenuItemFileMoveUp.Enabled    = false;
            toolStripContextMenuItemFileMoveDown.Enabled  = false;
            
            toolStripMenuItemNew.Enabled      = true;
            toolStripMenuItemRename.Enabled   = false;
            toolStripMenuItemDelete.Enabled   = false;
            toolStripMenuItemMoveUp.Enabled   = false;
            toolStripMenuItemMoveDown.Enabled = false;
            
            return;
        }

        toolStripContextMenuItemFileNew.Enabled = true;
        toolStripMenuItemFileRename.Enabled = true;
        toolStripContextMenuItemFileDelete.Enabled = true;
        toolStripContextMenuItemFileMoveUp.Enabled = true;
        toolStripContextMenuItemFileMoveDown.Enabled = true;


        toolStripMenuItemNew.Enabled = true;
        toolStripMenuItemRename.Enabled = true;
        toolStripMenuItemDelete.Enabled = true;
        toolStripMenuItemMoveUp.Enabled = true;
        toolStripMenuItemMoveDown.Enabled = true;

    }
    
    /// <summary>
    /// EditPage is the caller in this class. A fresh EventArgs is passed on each call.
    /// </summary>
    private void OnChangedFile()
    {
        if( dFileChanged != null)
        {
            dFileChanged( this, new EventArgs());
        }
    }

    /// <summary>
    /// Removes the group nodes themselves, not just their children. The fields still reference
    /// them, so SetDisplayOrder, through BuildTree, can add them back.
    /// </summary>
    internal void ClearTree()
    {
        treeView.Nodes.Clear();
        UpdateControls();            
    }
}
