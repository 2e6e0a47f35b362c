partial class PageTreePanel
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageTreePanel));
        this.toolStripMenu = new System.Windows.Forms.ToolStrip();
        this.toolStripMenuSeparatorExport = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripButton();
        this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripButton();
        this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripButton();
        this.toolStripMenuSeparatorNew = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuSeparatorView = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItemMoveUp = new System.Windows.Forms.ToolStripButton();
        this.toolStripMenuItemMoveDown = new System.Windows.Forms.ToolStripButton();
        this.toolStripContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripContextMenuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemFileRename = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripContextMenuItemFileDelete = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripContextMenuSeparatorView = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripContextMenuItemFileMoveUp = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripContextMenuItemFileMoveDown = new System.Windows.Forms.ToolStripMenuItem();
        this.sectionHeader = new SectionHeader();
        this.treeView = new DataTreeView();
        this.imageListTreeIcons = new System.Windows.Forms.ImageList(this.components);
        this.imageListToolIcons = new System.Windows.Forms.ImageList(this.components);
        this.imageListExtraIcons = new System.Windows.Forms.ImageList(this.components);
        this.toolStripMenu.SuspendLayout();
        this.toolStripContextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStripMenu
        // 
        this.toolStripMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuSeparatorExport,
        this.toolStripMenuItemNew,
        this.toolStripMenuItemRename,
        this.toolStripMenuItemDelete,
        this.toolStripMenuSeparatorNew,
        this.toolStripMenuSeparatorView,
        this.toolStripMenuItemMoveUp,
        this.toolStripMenuItemMoveDown});
        this.toolStripMenu.Location = new System.Drawing.Point( 0, 24);
        this.toolStripMenu.Name = "toolStripMenu";
        this.toolStripMenu.Size = new System.Drawing.Size(217, 25);
        this.toolStripMenu.TabIndex = 1;
        this.toolStripMenu.Text = "toolStripMenu";
        // 
        // toolStripMenuSeparatorExport
        // 
        this.toolStripMenuSeparatorExport.Name = "toolStripMenuSeparatorExport";
        this.toolStripMenuSeparatorExport.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripMenuItemNew
        // 
        this.toolStripMenuItemNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripMenuItemNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemNew.Image")));
        this.toolStripMenuItemNew.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
        this.toolStripMenuItemNew.Size = new System.Drawing.Size(23, 22);
        this.toolStripMenuItemNew.Text = "修改(&M)";
        // 
        // toolStripMenuItemRename
        // 
        this.toolStripMenuItemRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemRename.Image")));
        this.toolStripMenuItemRename.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
        this.toolStripMenuItemRename.Size = new System.Drawing.Size(23, 22);
        this.toolStripMenuItemRename.Text = "重命名(&R)";
        // 
        // toolStripMenuItemDelete
        // 
        this.toolStripMenuItemDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDelete.Image")));
        this.toolStripMenuItemDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
        this.toolStripMenuItemDelete.Size = new System.Drawing.Size(23, 22);
        this.toolStripMenuItemDelete.Text = "删除(&D)";
        // 
        // toolStripMenuSeparatorNew
        // 
        this.toolStripMenuSeparatorNew.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripMenuSeparatorNew.Name = "toolStripMenuSeparatorNew";
        this.toolStripMenuSeparatorNew.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripMenuSeparatorView
        // 
        this.toolStripMenuSeparatorView.Name = "toolStripMenuSeparatorView";
        this.toolStripMenuSeparatorView.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripMenuItemMoveUp
        // 
        this.toolStripMenuItemMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripMenuItemMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemMoveUp.Image")));
        this.toolStripMenuItemMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripMenuItemMoveUp.Name = "toolStripMenuItemMoveUp";
        this.toolStripMenuItemMoveUp.Size = new System.Drawing.Size(23, 22);
        this.toolStripMenuItemMoveUp.Text = "上移(&U)";
        // 
        // toolStripMenuItemMoveDown
        // 
        this.toolStripMenuItemMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripMenuItemMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemMoveDown.Image")));
        this.toolStripMenuItemMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripMenuItemMoveDown.Name = "toolStripMenuItemMoveDown";
        this.toolStripMenuItemMoveDown.Size = new System.Drawing.Size(23, 22);
        this.toolStripMenuItemMoveDown.Text = "下移(&D)";
        // 
        // toolStripContextMenu
        // 
        this.toolStripContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripContextMenuItemFileNew,
        this.toolStripMenuItemFileRename,
        this.toolStripContextMenuItemFileDelete,
        this.toolStripContextMenuSeparatorView,
        this.toolStripContextMenuItemFileMoveUp,
        this.toolStripContextMenuItemFileMoveDown});
        this.toolStripContextMenu.Name = "contextMenuStrip1";
        this.toolStripContextMenu.Size = new System.Drawing.Size(192, 120);
        // 
        // toolStripContextMenuItemFileNew
        // 
        this.toolStripContextMenuItemFileNew.Name = "toolStripContextMenuItemFileNew";
        this.toolStripContextMenuItemFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
        this.toolStripContextMenuItemFileNew.Size = new System.Drawing.Size(191, 22);
        this.toolStripContextMenuItemFileNew.Text = "新建";
        // 
        // toolStripMenuItemFileRename
        // 
        this.toolStripMenuItemFileRename.Name = "toolStripMenuItemFileRename";
        this.toolStripMenuItemFileRename.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
        this.toolStripMenuItemFileRename.Size = new System.Drawing.Size(191, 22);
        this.toolStripMenuItemFileRename.Text = "重命名";
        // 
        // toolStripContextMenuItemFileDelete
        // 
        this.toolStripContextMenuItemFileDelete.Name = "toolStripContextMenuItemFileDelete";
        this.toolStripContextMenuItemFileDelete.ShortcutKeyDisplayString = "Ctrl+Shift+Space";
        this.toolStripContextMenuItemFileDelete.Size = new System.Drawing.Size(191, 22);
        this.toolStripContextMenuItemFileDelete.Text = "删除";
        // 
        // toolStripContextMenuSeparatorView
        // 
        this.toolStripContextMenuSeparatorView.Name = "toolStripContextMenuSeparatorView";
        this.toolStripContextMenuSeparatorView.Size = new System.Drawing.Size(188, 6);
        // 
        // toolStripContextMenuItemFileMoveUp
        // 
        this.toolStripContextMenuItemFileMoveUp.Name = "toolStripContextMenuItemFileMoveUp";
        this.toolStripContextMenuItemFileMoveUp.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)
                    | System.Windows.Forms.Keys.XButton2)));
        this.toolStripContextMenuItemFileMoveUp.Size = new System.Drawing.Size(191, 22);
        this.toolStripContextMenuItemFileMoveUp.Text = "向上移动";
        // 
        // toolStripContextMenuItemFileMoveDown
        // 
        this.toolStripContextMenuItemFileMoveDown.Name = "toolStripContextMenuItemFileMoveDown";
        this.toolStripContextMenuItemFileMoveDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back)
                    | System.Windows.Forms.Keys.Space)));
        this.toolStripContextMenuItemFileMoveDown.Size = new System.Drawing.Size(191, 22);
        this.toolStripContextMenuItemFileMoveDown.Text = "向下移动";
        // 
        // sectionHeader
        // 
        this.sectionHeader.BackColor = System.Drawing.Color.SlateGray;
        this.sectionHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.sectionHeader.ForeColor = System.Drawing.Color.White;
        this.sectionHeader.SetBackgroundImage(((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76202035)))));
        this.sectionHeader.Location = new System.Drawing.Point( 0, 0);
        this.sectionHeader.Name = "sectionHeader";
        this.sectionHeader.SetBottomLineVisible(true);
        this.sectionHeader.SetLeftBorderVisible(true);
        this.sectionHeader.SetRightBorderVisible(true);
        this.sectionHeader.Size = new System.Drawing.Size(217, 24);
        this.sectionHeader.TabIndex = 0;
        this.sectionHeader.TabStop = false;
        this.sectionHeader.SetTitle("title");
        // 
        // treeView
        // 
        this.treeView.FullRowSelect = true;
        this.treeView.HideSelection = false;
        this.treeView.LabelEdit = true;
        this.treeView.Location = new System.Drawing.Point(4, 52);
        this.treeView.Name = "treeView";
        this.treeView.ShowLines = false;
        this.treeView.ShowRootLines = false;
        this.treeView.Size = new System.Drawing.Size(160, 160);
        this.treeView.TabIndex = 2;
        // 
        // imageListTreeIcons
        // 
        this.imageListTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeIcons.ImageStream")));
        this.imageListTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListTreeIcons.Images.SetKeyName(0,  "menu-new.png");
        this.imageListTreeIcons.Images.SetKeyName(1,  "menu-rename.png");
        this.imageListTreeIcons.Images.SetKeyName(2,  "menu-delete.png");
        this.imageListTreeIcons.Images.SetKeyName(3,  "menu-move_up.png");
        this.imageListTreeIcons.Images.SetKeyName(4,  "menu-move_down.png");
        // 
        // imageListToolIcons
        // 
        this.imageListToolIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolIcons.ImageStream")));
        this.imageListToolIcons.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListToolIcons.Images.SetKeyName(0,  "postscript-file.png");
        this.imageListToolIcons.Images.SetKeyName(1,  "menu-delete.png");
        this.imageListToolIcons.Images.SetKeyName(2,  "menu-open_folder.png");
        this.imageListToolIcons.Images.SetKeyName(3,  "menu-rename.png");
        this.imageListToolIcons.Images.SetKeyName(4,  "menu-export.png");
        this.imageListToolIcons.Images.SetKeyName(5,  "menu-move_up.png");
        this.imageListToolIcons.Images.SetKeyName(6,  "postscript-circle.png");
        this.imageListToolIcons.Images.SetKeyName(7,  "postscript-line.png");
        // 
        // imageListExtraIcons
        // 
        this.imageListExtraIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76216590))));
        this.imageListExtraIcons.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListExtraIcons.Images.SetKeyName(0,  StringTable.agv(-76192843));
        this.imageListExtraIcons.Images.SetKeyName(1,  StringTable.agv(-76217376));
        // 
        // PageTreePanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add( this.treeView);
        this.Controls.Add( this.toolStripMenu);
        this.Controls.Add( this.sectionHeader);
        this.Name = "Explorer";
        this.Size = new System.Drawing.Size(217, 275);
        this.toolStripMenu.ResumeLayout(false);
        this.toolStripMenu.PerformLayout();
        this.toolStripContextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private SectionHeader sectionHeader;
    private System.Windows.Forms.ToolStrip toolStripMenu;
    private System.Windows.Forms.ToolStripButton toolStripMenuItemNew;
    private System.Windows.Forms.ToolStripButton toolStripMenuItemRename;
    private System.Windows.Forms.ToolStripButton toolStripMenuItemDelete;
    private System.Windows.Forms.ContextMenuStrip toolStripContextMenu;
    private System.Windows.Forms.ToolStripMenuItem toolStripContextMenuItemFileNew;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFileRename;
    private System.Windows.Forms.ToolStripMenuItem toolStripContextMenuItemFileDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorExport;
    private DataTreeView treeView;
    private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveUp;
    private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveDown;
    private System.Windows.Forms.ToolStripMenuItem toolStripContextMenuItemFileMoveUp;
    private System.Windows.Forms.ToolStripMenuItem toolStripContextMenuItemFileMoveDown;
    private System.Windows.Forms.ImageList imageListTreeIcons;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorView;
    private System.Windows.Forms.ImageList imageListToolIcons;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparatorNew;
    private System.Windows.Forms.ToolStripSeparator toolStripContextMenuSeparatorView;
    private System.Windows.Forms.ImageList imageListExtraIcons;
}
