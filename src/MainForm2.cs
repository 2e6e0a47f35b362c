/*
 * Main application window for a multi-view document editor. It hosts six tab pages (ledger,
 * record, category, date grid, overview, text output), all fed from one document DataSet. The
 * constructor shows a splash, builds the controls and wires handlers. Load then reads the config
 * DataSet, restores window and pane layout through ApplyConfig, and opens a document: the startup
 * path, the last file, or a new one. New, open, save and close all pass through ConfirmDiscard,
 * which compares documentDataSet with the savedDataSet snapshot. On close, layout is copied back
 * into the config row and written to disk.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Media;
using System.Security.Permissions;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing;
using System.Data.OleDb;

/// <summary>
/// Holds both the configuration DataSet and the current document DataSet. The child views get
/// DataTable references that BindTables takes from documentDataSet, so every view works on tables
/// from the same DataSet instance.
/// </summary>
internal sealed class MainForm2 : BaseForm2
{
    /// <summary>
    /// Created and shown first in the constructor. CloseSplash may run several times (ApplyConfig,
    /// the OnFormLoad catch and its finally); the IsDisposed check means later calls do nothing
    /// once the splash is closed.
    /// </summary>
    private SplashForm splashForm;
    /// <summary>
    /// Assigned only by the one-argument constructor, after the parameterless constructor has
    /// finished. ApplyConfig reads it during Load, and a non-null value takes priority over the
    /// last file recorded in the config.
    /// </summary>
    private string startupFilePath;
    /// <summary>
    /// Not assigned anywhere in this class, so it keeps its default of false. When true, OnFormLoad
    /// skips hiding the bars and the error message, and OnFormClosing returns before the save
    /// prompt and the config write.
    /// </summary>
    private bool silentMode;

    /// <summary>
    /// Fills the client area while no document is displayed. ShowDocument and ClearDocument switch
    /// visibility between it and mainPanel.
    /// </summary>
    private System.Windows.Forms.Panel emptyPanel;

    /// <summary>
    /// Read from the config by ApplyConfig during Load, but applied only in OnFormShown, once the
    /// tab control is on screen.
    /// </summary>
    private int lastTabIndex = 0;

    /// <summary>
    /// Set only in OnFormShown. While it is false, OnFormClosing returns at once, so a window
    /// closed before it ever appeared skips the save prompt, the recent-file update and the config
    /// write.
    /// </summary>
    private bool isShown;

    #region ファイルの実データ

    /// <summary>
    /// Built once in InitializeForm by DataSetSeeder.
    /// </summary>
    private System.Data.DataSet defaultDataSet;

    /// <summary>
    /// Settings read from and written to the config file. Row 0 of windowTable holds window bounds
    /// and pane sizes; row 0 of optionTable holds options such as the view mode and the
    /// skip-confirm flag for reopening the last file.
    /// </summary>
    private System.Data.DataSet configDataSet;
    private System.Data.DataTable windowTable;
    private System.Data.DataTable optionTable;
    /// <summary>
    /// Loaded lazily by LoadRecentFiles. RememberCurrentFile adds the current path and writes the
    /// list back, and the recent-files dialog can hand back an edited table.
    /// </summary>
    private System.Data.DataTable recentFilesTable;

    /// <summary>
    /// An empty string marks an untitled document, which makes SaveFile ask for a location. It is
    /// set by OpenFile and SaveFile and cleared by ClearDocument; currentFileName is the display
    /// name shown in the save prompt.
    /// </summary>
    private string currentFilePath;
    private string currentFileName;

    /// <summary>
    /// The working copy that the views edit. It is null after ClearDocument until CreateNewDocument
    /// or OpenFile replaces it.
    /// </summary>
    private System.Data.DataSet documentDataSet;

    /// <summary>
    /// These fields point at tables inside documentDataSet. BindTables rebinds them every time a
    /// document is created or opened, and StoreDocumentProperties also replaces outputTable and
    /// outputStyleTable with the text view's current tables.
    /// </summary>
    private System.Data.DataTable entryTable;
    private System.Data.DataTable itemTable;
    private System.Data.DataTable tagTable;
    private System.Data.DataTable outputTable;
    private System.Data.DataTable outputStyleTable;
    private System.Data.DataTable noteTable;
    private System.Data.DataTable historyTable;
    private System.Data.DataTable activeTable;
    private System.Data.DataTable propertyTable;

    /// <summary>
    /// Snapshot taken by BindTables and after each successful save. ConfirmDiscard compares it with
    /// documentDataSet to decide whether there are unsaved changes; null means there is nothing to
    /// compare.
    /// </summary>
    private System.Data.DataSet savedDataSet;

    #endregion

    /// <summary>
    /// Created on demand in OnViewOptionsClick, then disposed and set back to null in that
    /// handler's finally, so each use builds a fresh dialog.
    /// </summary>
    private ViewOptionsDialog viewOptionsDialog;

    /// <summary>
    /// WinForms timer, so ticks run on the UI thread. It is created stopped with a 500 ms interval
    /// and enabled in OnFormLoad.
    /// </summary>
    private System.Windows.Forms.Timer clockTimer;

    /// <summary>
    /// Compared with DateTime.Today on each tick to detect that the date has rolled over.
    /// </summary>
    private DateTime lastDate = DateTime.Today;

    #region デザイナのコード

    /// <summary>
    ///  必要なデザイナ変数。
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.MenuStrip menuStripMain;
    private MainStatusBar statusBar;
    private System.Windows.Forms.ToolStripMenuItem fileMenu;
    private System.Windows.Forms.ToolStripMenuItem fileNewMenuItem;
    private System.Windows.Forms.ToolStripMenuItem fileOpenMenuItem;
    private System.Windows.Forms.ToolStripSeparator fileSeparator1;
    private System.Windows.Forms.ToolStripMenuItem fileSaveMenuItem;
    private System.Windows.Forms.ToolStripMenuItem fileSaveAsMenuItem;
    private System.Windows.Forms.ToolStripSeparator fileSeparator2;
    private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpMenu;
    private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
    private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
    private System.Windows.Forms.ImageList menuImageList;
    private System.Windows.Forms.ToolStripMenuItem toolsMenu;
    private System.Windows.Forms.ToolStrip toolStripMain;
    private System.Windows.Forms.ToolStripButton newToolButton;
    private System.Windows.Forms.ToolStripButton openToolButton;
    private System.Windows.Forms.ToolStripSeparator toolSeparator2;
    private System.Windows.Forms.ToolStripButton saveToolButton;
    private System.Windows.Forms.ToolStripSeparator toolSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolSeparator1;
    private System.Windows.Forms.ToolStripMenuItem viewMenu;
    private System.Windows.Forms.ToolStripMenuItem recentFilesMenuItem;
    private System.Windows.Forms.ToolStripSeparator fileSeparator3;
    private System.Windows.Forms.ToolStripSeparator viewSeparator;
    private System.Windows.Forms.ToolStripMenuItem viewOptionsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hiddenHelpMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowMenu;
    private System.Windows.Forms.ToolStripMenuItem windowLeftMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowRightMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowTopMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowBottomMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowFullMenuItem;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.TabControl mainTabControl;
    private System.Windows.Forms.TabPage ledgerTabPage;
    private System.Windows.Forms.TabPage recordTabPage;
    private System.Windows.Forms.TabPage categoryTabPage;
    private System.Windows.Forms.TabPage overviewTabPage;
    private System.Windows.Forms.TabPage textTabPage;
    private RecordBrowser recordBrowser;
    private System.Windows.Forms.ToolStripMenuItem webLinkMenuItem;
    private CategoryBrowser categoryBrowser;
    private LedgerView ledgerView;
    private TextOutputView textOutputView;
    private System.Windows.Forms.ToolStripMenuItem webHelpMenuItem;
    private LedgerOverviewControl overviewControl;
    private System.Windows.Forms.ImageList tabImageList;
    private System.Windows.Forms.ToolStripButton webLinkToolButton;
    private System.Windows.Forms.ToolStripMenuItem listsMenu;
    private System.Windows.Forms.ToolStripMenuItem dateRangeListMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recordListMenuItem;
    private System.Windows.Forms.ToolStripMenuItem checkedItemsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem importMenu;
    private System.Windows.Forms.ToolStripMenuItem csvImportMenuItem;
    private System.Windows.Forms.TabPage gridTabPage;
    private DateFilteredGrid dateGrid;

    #region コンポーネントの後始末をする

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
        // components owns the two image lists that InitializeComponent created with it, so
        // disposing it releases them along with the form.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Control names, captions and image keys come from StringTable lookups. Most
    /// of the fixed positions and sizes set here are later replaced by Fill docking in
    /// InitializeForm.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
        this.menuStripMain = new System.Windows.Forms.MenuStrip();
        this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.fileNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.fileSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.recentFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.webLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.listsMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.dateRangeListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.recordListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.checkedItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.csvImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.viewOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.windowLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hiddenHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.webHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.statusBar = new MainStatusBar();
        this.menuImageList = new System.Windows.Forms.ImageList(this.components);
        this.toolStripMain = new System.Windows.Forms.ToolStrip();
        this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.newToolButton = new System.Windows.Forms.ToolStripButton();
        this.openToolButton = new System.Windows.Forms.ToolStripButton();
        this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.saveToolButton = new System.Windows.Forms.ToolStripButton();
        this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.webLinkToolButton = new System.Windows.Forms.ToolStripButton();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.mainTabControl = new System.Windows.Forms.TabControl();
        this.ledgerTabPage = new System.Windows.Forms.TabPage();
        this.ledgerView = new LedgerView();
        this.recordTabPage = new System.Windows.Forms.TabPage();
        this.recordBrowser = new RecordBrowser();
        this.categoryTabPage = new System.Windows.Forms.TabPage();
        this.categoryBrowser = new CategoryBrowser();
        this.gridTabPage = new System.Windows.Forms.TabPage();
        this.dateGrid = new DateFilteredGrid();
        this.overviewTabPage = new System.Windows.Forms.TabPage();
        this.overviewControl = new LedgerOverviewControl();
        this.textTabPage = new System.Windows.Forms.TabPage();
        this.textOutputView = new TextOutputView();
        this.tabImageList = new System.Windows.Forms.ImageList(this.components);
        this.menuStripMain.SuspendLayout();
        this.toolStripMain.SuspendLayout();
        this.mainPanel.SuspendLayout();
        this.mainTabControl.SuspendLayout();
        this.ledgerTabPage.SuspendLayout();
        this.recordTabPage.SuspendLayout();
        this.categoryTabPage.SuspendLayout();
        this.gridTabPage.SuspendLayout();
        this.overviewTabPage.SuspendLayout();
        this.textTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // menuStripMain
        // 
        this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileMenu,
        this.toolsMenu,
        this.viewMenu,
        this.windowMenu,
        this.helpMenu});
        this.menuStripMain.Location = new System.Drawing.Point(0, 0);
        this.menuStripMain.Name = StringTable.agv(-76161229);
        this.menuStripMain.Size = new System.Drawing.Size(792, 26);
        this.menuStripMain.TabIndex = 0;
        this.menuStripMain.Text = StringTable.agv(-76161277);
        // 
        // fileMenu
        // 
        this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileNewMenuItem,
        this.fileOpenMenuItem,
        this.fileSeparator1,
        this.fileSaveMenuItem,
        this.fileSaveAsMenuItem,
        this.fileSeparator2,
        this.recentFilesMenuItem,
        this.fileSeparator3,
        this.exitMenuItem});
        this.fileMenu.Name = StringTable.agv(-76161264);
        this.fileMenu.Size = new System.Drawing.Size(85, 22);
        this.fileMenu.Text = StringTable.agv(-76177181);
        // 
        // fileNewMenuItem
        // 
        this.fileNewMenuItem.Name = StringTable.agv(-76177206);
        this.fileNewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
        this.fileNewMenuItem.Size = new System.Drawing.Size(310, 22);
        this.fileNewMenuItem.Text = StringTable.agv(-76177188);
        // 
        // fileOpenMenuItem
        // 
        this.fileOpenMenuItem.Name = StringTable.agv(-76192545);
        this.fileOpenMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
        this.fileOpenMenuItem.Size = new System.Drawing.Size(310, 22);
        this.fileOpenMenuItem.Text = StringTable.agv(-76192594);
        // 
        // fileSeparator1
        // 
        this.fileSeparator1.Name = StringTable.agv(-76177241);
        this.fileSeparator1.Size = new System.Drawing.Size(307, 6);
        // 
        // fileSaveMenuItem
        // 
        this.fileSaveMenuItem.Name = StringTable.agv(-76201095);
        this.fileSaveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
        this.fileSaveMenuItem.Size = new System.Drawing.Size(310, 22);
        this.fileSaveMenuItem.Text = StringTable.agv(-76177271);
        // 
        // fileSaveAsMenuItem
        // 
        this.fileSaveAsMenuItem.Name = StringTable.agv(-76177260);
        this.fileSaveAsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift
                    | System.Windows.Forms.Keys.S;
        this.fileSaveAsMenuItem.Size = new System.Drawing.Size(310, 22);
        this.fileSaveAsMenuItem.Text = StringTable.agv(-76177307);
        // 
        // fileSeparator2
        // 
        this.fileSeparator2.Name = StringTable.agv(-76177314);
        this.fileSeparator2.Size = new System.Drawing.Size(307, 6);
        // 
        // recentFilesMenuItem
        // 
        this.recentFilesMenuItem.Name = StringTable.agv(-76177376);
        this.recentFilesMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift
                    | System.Windows.Forms.Keys.B;
        this.recentFilesMenuItem.Size = new System.Drawing.Size(310, 22);
        this.recentFilesMenuItem.Text = StringTable.agv(-76177395);
        // 
        // fileSeparator3
        // 
        this.fileSeparator3.Name = StringTable.agv(-76176926);
        this.fileSeparator3.Size = new System.Drawing.Size(307, 6);
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = StringTable.agv(-76176949);
        this.exitMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
        this.exitMenuItem.Size = new System.Drawing.Size(310, 22);
        this.exitMenuItem.Text = StringTable.agv(-76176934);
        // 
        // toolsMenu
        // 
        this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.webLinkMenuItem});
        this.toolsMenu.Name = StringTable.agv(-76176983);
        this.toolsMenu.Size = new System.Drawing.Size(62, 22);
        this.toolsMenu.Text = StringTable.agv(-76176968);
        // 
        // webLinkMenuItem
        // 
        this.webLinkMenuItem.Name = StringTable.agv(-76177017);
        this.webLinkMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U;
        this.webLinkMenuItem.Size = new System.Drawing.Size(239, 22);
        this.webLinkMenuItem.Text = StringTable.agv(-76177003);
        // 
        // viewMenu
        // 
        this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.listsMenu,
        this.importMenu,
        this.viewSeparator,
        this.viewOptionsMenuItem});
        this.viewMenu.Name = StringTable.agv(-76177040);
        this.viewMenu.Size = new System.Drawing.Size(74, 22);
        this.viewMenu.Text = StringTable.agv(-76177085);
        // 
        // listsMenu
        // 
        this.listsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.dateRangeListMenuItem,
        this.recordListMenuItem,
        this.checkedItemsMenuItem});
        this.listsMenu.Name = StringTable.agv(-76177108);
        this.listsMenu.Size = new System.Drawing.Size(167, 22);
        this.listsMenu.Text = StringTable.agv(-76177091);
        // 
        // dateRangeListMenuItem
        // 
        this.dateRangeListMenuItem.Name = StringTable.agv(-76177150);
        this.dateRangeListMenuItem.Size = new System.Drawing.Size(203, 22);
        this.dateRangeListMenuItem.Text = StringTable.agv(-76176662);
        // 
        // recordListMenuItem
        // 
        this.recordListMenuItem.Name = StringTable.agv(-76176695);
        this.recordListMenuItem.Size = new System.Drawing.Size(203, 22);
        this.recordListMenuItem.Text = StringTable.agv(-76176686);
        // 
        // checkedItemsMenuItem
        // 
        this.checkedItemsMenuItem.Name = StringTable.agv(-76176753);
        this.checkedItemsMenuItem.Size = new System.Drawing.Size(203, 22);
        this.checkedItemsMenuItem.Text = StringTable.agv(-76176745);
        // 
        // importMenu
        // 
        this.importMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.csvImportMenuItem});
        this.importMenu.Name = StringTable.agv(-76176782);
        this.importMenu.Size = new System.Drawing.Size(167, 22);
        this.importMenu.Text = StringTable.agv(-76176830);
        // 
        // csvImportMenuItem
        // 
        this.csvImportMenuItem.Name = StringTable.agv(-76176853);
        this.csvImportMenuItem.Size = new System.Drawing.Size(192, 22);
        this.csvImportMenuItem.Text = StringTable.agv(-76176846);
        // 
        // viewSeparator
        // 
        this.viewSeparator.Name = StringTable.agv(-76176879);
        this.viewSeparator.Size = new System.Drawing.Size(164, 6);
        // 
        // viewOptionsMenuItem
        // 
        this.viewOptionsMenuItem.Name = StringTable.agv(-76176394);
        this.viewOptionsMenuItem.Size = new System.Drawing.Size(167, 22);
        this.viewOptionsMenuItem.Text = StringTable.agv(-76176441);
        // 
        // windowMenu
        // 
        this.windowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.windowLeftMenuItem,
        this.windowRightMenuItem,
        this.windowTopMenuItem,
        this.windowBottomMenuItem,
        this.windowFullMenuItem});
        this.windowMenu.Name = StringTable.agv(-76176474);
        this.windowMenu.Size = new System.Drawing.Size(102, 22);
        this.windowMenu.Text = StringTable.agv(-76176457);
        // 
        // windowLeftMenuItem
        // 
        this.windowLeftMenuItem.Name = StringTable.agv(-76176484);
        this.windowLeftMenuItem.Size = new System.Drawing.Size(177, 22);
        this.windowLeftMenuItem.Text = StringTable.agv(-76176535);
        // 
        // windowRightMenuItem
        // 
        this.windowRightMenuItem.Name = StringTable.agv(-76176564);
        this.windowRightMenuItem.Size = new System.Drawing.Size(177, 22);
        this.windowRightMenuItem.Text = StringTable.agv(-76176554);
        // 
        // windowTopMenuItem
        // 
        this.windowTopMenuItem.Name = StringTable.agv(-76176579);
        this.windowTopMenuItem.Size = new System.Drawing.Size(177, 22);
        this.windowTopMenuItem.Text = StringTable.agv(-76176631);
        // 
        // windowBottomMenuItem
        // 
        this.windowBottomMenuItem.Name = StringTable.agv(-76176148);
        this.windowBottomMenuItem.Size = new System.Drawing.Size(177, 22);
        this.windowBottomMenuItem.Text = StringTable.agv(-76176137);
        // 
        // windowFullMenuItem
        // 
        this.windowFullMenuItem.Name = StringTable.agv(-76176166);
        this.windowFullMenuItem.Size = new System.Drawing.Size(177, 22);
        this.windowFullMenuItem.Text = StringTable.agv(-76176217);
        // 
        // helpMenu
        // 
        this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.aboutMenuItem,
        this.hiddenHelpMenuItem,
        this.webHelpMenuItem,
        this.licenseMenuItem});
        this.helpMenu.Name = StringTable.agv(-76176248);
        this.helpMenu.Size = new System.Drawing.Size(75, 22);
        this.helpMenu.Text = StringTable.agv(-76176229);
        // 
        // aboutMenuItem
        // 
        this.aboutMenuItem.Name = StringTable.agv(-76176284);
        this.aboutMenuItem.Size = new System.Drawing.Size(203, 22);
        this.aboutMenuItem.Text = StringTable.agv(-76176269);
        // 
        // hiddenHelpMenuItem
        // 
        this.hiddenHelpMenuItem.Name = StringTable.agv(-76176342);
        this.hiddenHelpMenuItem.Size = new System.Drawing.Size(203, 22);
        this.hiddenHelpMenuItem.Text = StringTable.agv(-76176328);
        // 
        // webHelpMenuItem
        // 
        this.webHelpMenuItem.Name = StringTable.agv(-76176361);
        this.webHelpMenuItem.Size = new System.Drawing.Size(203, 22);
        this.webHelpMenuItem.Text = StringTable.agv(-76175900);
        // 
        // licenseMenuItem
        // 
        this.licenseMenuItem.Name = StringTable.agv(-76175931);
        this.licenseMenuItem.Size = new System.Drawing.Size(203, 22);
        this.licenseMenuItem.Text = StringTable.agv(-76175920);
        // 
        // statusBar
        // 
        this.statusBar.Location = new System.Drawing.Point(0, 543);
        this.statusBar.Name = StringTable.agv(-76175985);
        this.statusBar.Size = new System.Drawing.Size(792, 23);
        this.statusBar.TabIndex = 2;
        // 
        // menuImageList
        // 
        this.menuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.menuImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.menuImageList.Images.SetKeyName(0, StringTable.agv(-76161324));
        this.menuImageList.Images.SetKeyName(1, StringTable.agv(-76201039));
        this.menuImageList.Images.SetKeyName(2, StringTable.agv(-76161366));
        this.menuImageList.Images.SetKeyName(3, StringTable.agv(-76161487));
        this.menuImageList.Images.SetKeyName(4, StringTable.agv(-76161511));
        this.menuImageList.Images.SetKeyName(5, StringTable.agv(-76161045));
        this.menuImageList.Images.SetKeyName(6, StringTable.agv(-76161467));
        this.menuImageList.Images.SetKeyName(7, StringTable.agv(-76161451));
        this.menuImageList.Images.SetKeyName(8, StringTable.agv(-76161504));
        this.menuImageList.Images.SetKeyName(9, StringTable.agv(-76161434));
        this.menuImageList.Images.SetKeyName(10, StringTable.agv(-76161417));
        this.menuImageList.Images.SetKeyName(11, StringTable.agv(-76193251));
        this.menuImageList.Images.SetKeyName(12, StringTable.agv(-76161534));
        this.menuImageList.Images.SetKeyName(13, StringTable.agv(-76161345));
        this.menuImageList.Images.SetKeyName(14, StringTable.agv(-76186666));
        this.menuImageList.Images.SetKeyName(15, StringTable.agv(-76161358));
        this.menuImageList.Images.SetKeyName(16, StringTable.agv(-76192899));
        this.menuImageList.Images.SetKeyName(17, StringTable.agv(-76192945));
        this.menuImageList.Images.SetKeyName(18, StringTable.agv(-76192977));
        this.menuImageList.Images.SetKeyName(19, StringTable.agv(-76161381));
        this.menuImageList.Images.SetKeyName(20, StringTable.agv(-76161401));
        // 
        // toolStripMain
        // 
        this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolSeparator1,
        this.newToolButton,
        this.openToolButton,
        this.toolSeparator2,
        this.saveToolButton,
        this.toolSeparator3,
        this.webLinkToolButton});
        this.toolStripMain.Location = new System.Drawing.Point(0, 26);
        this.toolStripMain.Name = StringTable.agv(-76175979);
        this.toolStripMain.Size = new System.Drawing.Size(792, 25);
        this.toolStripMain.TabIndex = 3;
        this.toolStripMain.Text = StringTable.agv(-76200451);
        // 
        // toolSeparator1
        // 
        this.toolSeparator1.Name = StringTable.agv(-76202870);
        this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // newToolButton
        // 
        this.newToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.newToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76176031))));
        this.newToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.newToolButton.Name = StringTable.agv(-76176051);
        this.newToolButton.Size = new System.Drawing.Size(23, 22);
        this.newToolButton.Text = StringTable.agv(-76176033);
        // 
        // openToolButton
        // 
        this.openToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.openToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76211966))));
        this.openToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.openToolButton.Name = StringTable.agv(-76211473);
        this.openToolButton.Size = new System.Drawing.Size(23, 22);
        this.openToolButton.Text = StringTable.agv(-76211458);
        // 
        // toolSeparator2
        // 
        this.toolSeparator2.Name = StringTable.agv(-76202773);
        this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // saveToolButton
        // 
        this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.saveToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76153827))));
        this.saveToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.saveToolButton.Name = StringTable.agv(-76210737);
        this.saveToolButton.Size = new System.Drawing.Size(23, 22);
        this.saveToolButton.Text = StringTable.agv(-76176046);
        // 
        // toolSeparator3
        // 
        this.toolSeparator3.Name = StringTable.agv(-76203656);
        this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
        // 
        // webLinkToolButton
        // 
        this.webLinkToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.webLinkToolButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76176087))));
        this.webLinkToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.webLinkToolButton.Name = StringTable.agv(-76176079);
        this.webLinkToolButton.Size = new System.Drawing.Size(23, 22);
        this.webLinkToolButton.Text = StringTable.agv(-76176097);
        // 
        // mainPanel
        // 
        this.mainPanel.Controls.Add(this.mainTabControl);
        this.mainPanel.Location = new System.Drawing.Point(4, 56);
        this.mainPanel.Name = StringTable.agv(-76175642);
        this.mainPanel.Size = new System.Drawing.Size(780, 480);
        this.mainPanel.TabIndex = 4;
        // 
        // mainTabControl
        // 
        this.mainTabControl.Controls.Add(this.ledgerTabPage);
        this.mainTabControl.Controls.Add(this.recordTabPage);
        this.mainTabControl.Controls.Add(this.categoryTabPage);
        this.mainTabControl.Controls.Add(this.gridTabPage);
        this.mainTabControl.Controls.Add(this.overviewTabPage);
        this.mainTabControl.Controls.Add(this.textTabPage);
        this.mainTabControl.ItemSize = new System.Drawing.Size(59, 24);
        this.mainTabControl.Location = new System.Drawing.Point(0, 0);
        this.mainTabControl.Name = StringTable.agv(-76175624);
        this.mainTabControl.SelectedIndex = 0;
        this.mainTabControl.Size = new System.Drawing.Size(772, 476);
        this.mainTabControl.TabIndex = 0;
        // 
        // ledgerTabPage
        // 
        this.ledgerTabPage.Controls.Add(this.ledgerView);
        this.ledgerTabPage.Location = new System.Drawing.Point(4, 28);
        this.ledgerTabPage.Name = StringTable.agv(-76175670);
        this.ledgerTabPage.Padding = new System.Windows.Forms.Padding(3);
        this.ledgerTabPage.Size = new System.Drawing.Size(764, 444);
        this.ledgerTabPage.TabIndex = 1;
        this.ledgerTabPage.Text = StringTable.agv(-76175657);
        this.ledgerTabPage.UseVisualStyleBackColor = true;
        // 
        // ledgerView
        // 
        this.ledgerView.Location = new System.Drawing.Point(4, 4);
        this.ledgerView.Name = StringTable.agv(-76190885);
        this.ledgerView.Size = new System.Drawing.Size(748, 424);
        this.ledgerView.TabIndex = 1;
        // 
        // recordTabPage
        // 
        this.recordTabPage.Controls.Add(this.recordBrowser);
        this.recordTabPage.Location = new System.Drawing.Point(4, 28);
        this.recordTabPage.Name = StringTable.agv(-76190581);
        this.recordTabPage.Size = new System.Drawing.Size(764, 444);
        this.recordTabPage.TabIndex = 3;
        this.recordTabPage.Text = StringTable.agv(-76175706);
        this.recordTabPage.UseVisualStyleBackColor = true;
        // 
        // recordBrowser
        // 
        this.recordBrowser.Location = new System.Drawing.Point(4, 4);
        this.recordBrowser.Name = StringTable.agv(-76175687);
        this.recordBrowser.Size = new System.Drawing.Size(748, 433);
        this.recordBrowser.TabIndex = 0;
        // 
        // categoryTabPage
        // 
        this.categoryTabPage.Controls.Add(this.categoryBrowser);
        this.categoryTabPage.Location = new System.Drawing.Point(4, 28);
        this.categoryTabPage.Name = StringTable.agv(-76190604);
        this.categoryTabPage.Size = new System.Drawing.Size(764, 444);
        this.categoryTabPage.TabIndex = 4;
        this.categoryTabPage.Text = StringTable.agv(-76175735);
        this.categoryTabPage.UseVisualStyleBackColor = true;
        // 
        // categoryBrowser
        // 
        this.categoryBrowser.Location = new System.Drawing.Point(4, 4);
        this.categoryBrowser.Name = StringTable.agv(-76175720);
        this.categoryBrowser.Size = new System.Drawing.Size(740, 420);
        this.categoryBrowser.TabIndex = 0;
        // 
        // gridTabPage
        // 
        this.gridTabPage.Controls.Add(this.dateGrid);
        this.gridTabPage.Location = new System.Drawing.Point(4, 28);
        this.gridTabPage.Name = StringTable.agv(-76175769);
        this.gridTabPage.Size = new System.Drawing.Size(764, 444);
        this.gridTabPage.TabIndex = 7;
        this.gridTabPage.Text = StringTable.agv(-76175759);
        this.gridTabPage.UseVisualStyleBackColor = true;
        // 
        // dateGrid
        // 
        this.dateGrid.Location = new System.Drawing.Point(4, 8);
        this.dateGrid.Name = StringTable.agv(-76175808);
        this.dateGrid.Size = new System.Drawing.Size(668, 380);
        this.dateGrid.TabIndex = 0;
        // 
        // overviewTabPage
        // 
        this.overviewTabPage.Controls.Add(this.overviewControl);
        this.overviewTabPage.Location = new System.Drawing.Point(4, 28);
        this.overviewTabPage.Name = StringTable.agv(-76175828);
        this.overviewTabPage.Size = new System.Drawing.Size(764, 444);
        this.overviewTabPage.TabIndex = 5;
        this.overviewTabPage.Text = StringTable.agv(-76175815);
        this.overviewTabPage.UseVisualStyleBackColor = true;
        // 
        // overviewControl
        // 
        this.overviewControl.Location = new System.Drawing.Point(4, 4);
        this.overviewControl.Name = StringTable.agv(-76175864);
        this.overviewControl.Size = new System.Drawing.Size(728, 412);
        this.overviewControl.TabIndex = 0;
        // 
        // textTabPage
        // 
        this.textTabPage.Controls.Add(this.textOutputView);
        this.textTabPage.Location = new System.Drawing.Point(4, 28);
        this.textTabPage.Name = StringTable.agv(-76175849);
        this.textTabPage.Size = new System.Drawing.Size(764, 444);
        this.textTabPage.TabIndex = 6;
        this.textTabPage.Text = StringTable.agv(-76175387);
        this.textTabPage.UseVisualStyleBackColor = true;
        // 
        // textOutputView
        // 
        this.textOutputView.Location = new System.Drawing.Point(8, 12);
        this.textOutputView.Name = StringTable.agv(-76175372);
        this.textOutputView.Size = new System.Drawing.Size(632, 312);
        this.textOutputView.TabIndex = 0;
        // 
        // tabImageList
        // 
        this.tabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76175420))));
        this.tabImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.tabImageList.Images.SetKeyName(0, StringTable.agv(-76192945));
        this.tabImageList.Images.SetKeyName(1, StringTable.agv(-76192977));
        this.tabImageList.Images.SetKeyName(2, StringTable.agv(-76192899));
        this.tabImageList.Images.SetKeyName(3, StringTable.agv(-76161511));
        this.tabImageList.Images.SetKeyName(4, StringTable.agv(-76161045));
        this.tabImageList.Images.SetKeyName(5, StringTable.agv(-76161026));
        this.tabImageList.Images.SetKeyName(6, StringTable.agv(-76175449));
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 566);
        this.Controls.Add(this.mainPanel);
        this.Controls.Add(this.statusBar);
        this.Controls.Add(this.toolStripMain);
        this.Controls.Add(this.menuStripMain);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.agv(-76199250))));
        this.MainMenuStrip = this.menuStripMain;
        this.Name = StringTable.agv(-76175432);
        this.Text = StringTable.agv(-76212051);
        this.menuStripMain.ResumeLayout(false);
        this.menuStripMain.PerformLayout();
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.mainPanel.ResumeLayout(false);
        this.mainTabControl.ResumeLayout(false);
        this.ledgerTabPage.ResumeLayout(false);
        this.recordTabPage.ResumeLayout(false);
        this.categoryTabPage.ResumeLayout(false);
        this.gridTabPage.ResumeLayout(false);
        this.overviewTabPage.ResumeLayout(false);
        this.textTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #endregion

    #region 大局

    /// <summary>
    /// The splash is shown and painted before InitializeComponent. Refresh, DoEvents and the 100 ms
    /// sleep let it appear while the heavier control construction runs.
    /// </summary>
    public MainForm2()
    {
        this.splashForm = new SplashForm();

        this.splashForm.Show();
        this.splashForm.Refresh();
        Application.DoEvents();
        System.Threading.Thread.Sleep(100);
        // Must come before InitializeForm, which docks, wires and restyles the controls created
        // here.
        InitializeComponent();

        // ConfirmDiscard treats null document and snapshot sets as "no document loaded", so both
        // start out null.
        configDataSet = null;
        documentDataSet = null;
        savedDataSet = null;

        // InitializeForm assigns a new panel to this field and adds only that one to Controls.
        this.emptyPanel = new System.Windows.Forms.Panel();
        this.emptyPanel.BringToFront();

        // The timer starts stopped; OnFormLoad enables it, so status updates begin only once
        // loading starts.
        this.clockTimer = new System.Windows.Forms.Timer();
        this.clockTimer.Tick += new EventHandler(OnClockTick);
        this.clockTimer.Interval = 500;
        this.clockTimer.Stop();

        // InitializeForm is skipped when DesignMode reports true, which leaves only the designer
        // layout.
        if (!this.DesignMode)
        {
            InitializeForm();
        }

        // Load fires after the constructor returns, so startupFilePath from the one-argument
        // constructor is already set when OnFormLoad and ApplyConfig run.
        this.Load += new EventHandler(OnFormLoad);
        this.Shown += new EventHandler(OnFormShown);
        this.FormClosing += new FormClosingEventHandler(OnFormClosing);
        this.FormClosed += new FormClosedEventHandler(OnFormClosed);
    }

    /// <summary>
    /// this() runs completely first, including InitializeForm and the event wiring. The path is
    /// stored afterwards, but still before Load.
    /// </summary>
    public MainForm2(string fileName) : this()
    {
        this.startupFilePath = fileName;
    }
    #endregion

    #region 初期化と終了
    /// <summary>
    /// Every 500 ms the status bar is refreshed. The ledger's today image is redrawn only when the
    /// date changes. For example, a tick at 23:59:59.8 leaves lastDate on day D; the next tick at
    /// 00:00:00.3 sees D+1, stores it and refreshes once.
    /// </summary>
    private void OnClockTick(object sender, EventArgs e)
    {
        if (this.DesignMode)
        {
            return;
        }

        this.statusBar.UpdateStatus();

        if (this.lastDate != DateTime.Today)
        {
            this.lastDate = DateTime.Today;

            this.ledgerView.RefreshTodayImage();
        }
    }
    /// <summary>
    /// Turns the designer layout into docked views, sets images, wires every menu and toolbar
    /// handler, and decorates the tab captions. It runs once, from the constructor.
    /// </summary>
    private void InitializeForm()
    {
        // Also limits ArrangeWindow: a half-screen size smaller than 800 by 600 is raised to this
        // minimum.
        this.MinimumSize = new System.Drawing.Size(800, 600);

        // ToolStripManager.Renderer is static, so this colour table applies to every tool strip in
        // the process that uses the manager's renderer.
        ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new MenuColorTable());

        // Shown in the workspace colour until ShowDocument hides it in favour of mainPanel.
        this.emptyPanel = new System.Windows.Forms.Panel();
        this.emptyPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
        this.emptyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Controls.Add(this.emptyPanel);

        this.Text = NumberFormats.ProgramTitle;

        // mainPanel stays hidden until ShowDocument has filled the views. Fill docking replaces
        // the designer's fixed sizes on every nested view.
        this.mainPanel.Dock = DockStyle.Fill;
        this.mainPanel.Visible = false;
        this.mainTabControl.Dock = DockStyle.Fill;
        this.ledgerView.Dock = DockStyle.Fill;
        this.recordBrowser.Dock = DockStyle.Fill;
        this.categoryBrowser.Dock = DockStyle.Fill;
        this.dateGrid.Dock = DockStyle.Fill;
        this.overviewControl.Dock = DockStyle.Fill;
        this.textOutputView.Dock = DockStyle.Fill;

        // Depends on the image lists that InitializeComponent filled.
        SetMenuImages();
        this.defaultDataSet = DataSetSeeder.CreateDataSet();

        // If the caption contains a {0} placeholder, it receives the program title; a caption
        // without a placeholder is left as it was.
        this.aboutMenuItem.Text = string.Format(this.aboutMenuItem.Text, NumberFormats.ProgramTitle);

        // Save commands stay disabled until a document has been shown.
        EnableSaveCommands(false);

        // The item is removed from the Help menu and disabled, so its (empty) click handler cannot
        // be reached through the menu.
        this.helpMenu.DropDownItems.Remove(this.hiddenHelpMenuItem);
        this.hiddenHelpMenuItem.Enabled = false;
        this.hiddenHelpMenuItem.Visible = false;

        #region メニュー押下時の処理
        // New, open, save and web-link each share one handler between the menu item and the
        // toolbar button, so both routes behave the same.
        this.fileNewMenuItem.Click += new EventHandler(this.OnNewClick);
        this.fileOpenMenuItem.Click += new EventHandler(this.OnOpenClick);
        this.fileSaveMenuItem.Click += new EventHandler(this.OnSaveClick);
        this.fileSaveAsMenuItem.Click += new EventHandler(this.OnSaveAsClick);
        this.recentFilesMenuItem.Click += new EventHandler(this.OnRecentFilesClick);
        this.exitMenuItem.Click += new EventHandler(this.OnExitClick);
        this.webLinkMenuItem.Click += new EventHandler(this.OnWebLinkClick);
        this.dateRangeListMenuItem.Click += new EventHandler(this.OnDateRangeListClick);
        this.recordListMenuItem.Click += new EventHandler(this.OnRecordListClick);
        this.checkedItemsMenuItem.Click += new EventHandler(this.OnCheckedItemsClick);
        this.csvImportMenuItem.Click += new EventHandler(this.OnCsvImportClick);
        this.viewOptionsMenuItem.Click += new EventHandler(this.OnViewOptionsClick);
        this.windowLeftMenuItem.Click += new EventHandler(this.OnWindowLeftClick);
        this.windowRightMenuItem.Click += new EventHandler(this.OnWindowRightClick);
        this.windowTopMenuItem.Click += new EventHandler(this.OnWindowTopClick);
        this.windowBottomMenuItem.Click += new EventHandler(this.OnWindowBottomClick);
        this.windowFullMenuItem.Click += new EventHandler(this.OnWindowFullClick);
        this.aboutMenuItem.Click += new EventHandler(this.OnAboutClick);
        this.licenseMenuItem.Click += new EventHandler(this.OnLicenseClick);
        this.hiddenHelpMenuItem.Click += new EventHandler(this.OnHiddenHelpClick);
        this.webHelpMenuItem.Click += new EventHandler(this.OnWebHelpClick);
        this.newToolButton.Click += new EventHandler(this.OnNewClick);
        this.openToolButton.Click += new EventHandler(this.OnOpenClick);
        this.saveToolButton.Click += new EventHandler(this.OnSaveClick);
        this.webLinkToolButton.Click += new EventHandler(this.OnWebLinkClick);

        // When the page changes, only the newly selected view refreshes; see OnTabChanged.
        this.mainTabControl.SelectedIndexChanged += new EventHandler(this.OnTabChanged);

        #endregion

        // Raises the tab height from the designer's 24 to 28 pixels.
        this.mainTabControl.ItemSize = new System.Drawing.Size(59, 28);

        // Each tab caption is trimmed and then gets a fixed StringTable suffix. This runs once per
        // form, so the suffix is not doubled.
        for (int i = 0; i < this.mainTabControl.TabPages.Count; i++)
        {
            System.Windows.Forms.TabPage tabPage = this.mainTabControl.TabPages[i];
            string nt = tabPage.Text;
            nt = nt.Trim();
            nt += StringTable.agv(-76190786);
            tabPage.Text = nt;
        }

        // Changes made in the overview control are passed on to the record and category browsers;
        // see OnDetailChanged and OnSummaryChanged.
        this.overviewControl.AddDetailChanged(new EventHandler(this.OnDetailChanged));
        this.overviewControl.AddSummaryChanged(new EventHandler(this.OnSummaryChanged));
    }
    /// <summary>
    /// The order matters. Clear the screen, load the config (ApplyConfig inside it also opens a
    /// document), run first-start setup, then add shortcuts. Any exception hides the menu, toolbar
    /// and status bar, shows one error, and disables saving.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }

        try
        {
            this.statusBar.UpdateStatus();

            // タイマーを可動
            this.clockTimer.Enabled = true;

            // Shows emptyPanel, so nothing stale is visible before the config decides which
            // document to open.
            ClearDocument(true);

            bool configExists = false;
            // configExists is false only when no config file exists, which is treated as a first
            // start.
            LoadConfig(out configExists);

            string configFilePath = GetConfigFilePath();
            // On first start, the user picks a view mode and the default config is written at
            // once, so the next start finds a file. An access-denied write is ignored, and the
            // program still runs for this session.
            if (!configExists)
            {
                ChooseViewMode();
                try
                {
                    ErrorReporter.WriteDataSet(configFilePath, this.configDataSet);
                }
                catch (UnauthorizedAccessException ex)
                {
                    ex.Message.ToString();
                }
            }

            // Runs after the config is loaded, so shortcut separators and items are appended after
            // the existing View menu and toolbar entries.
            BuildShortcutItems();
        }
        catch (System.Exception ex)
        {
            // The splash is closed before the error box so the box is not hidden behind it. If the
            // form was already disposed, there is nothing left to show.
            CloseSplash();
            if (IsDisposed)
            {
                return;
            }

            if (!this.silentMode)
            {
                ex.Message.ToString();
                this.menuStripMain.Visible = false;
                this.toolStripMain.Visible = false;
                this.statusBar.Visible = false;

                ErrorReporter.ShowError(this, NumberFormats.ProgramTitle + StringTable.agv(-76161291));

                EnableSaveCommands(false);
            }
        }
        finally
        {
            // Runs on success and on failure: the progress bar is hidden and the splash is closed
            // even if no exception occurred.
            if (!silentMode)
            {
                this.statusBar.GetProgressBar().Visible = false;
            }
            CloseSplash();
        }
    }
    /// <summary>
    /// Restores the saved tab only now that the form is visible. If the index differs from the
    /// current one, SelectedIndexChanged fires and OnTabChanged refreshes that page.
    /// </summary>
    private void OnFormShown(object sender, EventArgs e)
    {
        this.isShown = true;
        this.mainTabControl.SelectedIndex = this.lastTabIndex;
    }

    /// <summary>
    /// Images are looked up by key in menuImageList. A key that is not in the list returns null, so
    /// the item simply shows no image. The tab pages use keys from tabImageList, which is attached
    /// below.
    /// </summary>
    private void SetMenuImages()
    {
        #region メニューとボタンの画像
        this.fileNewMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161324)];
        this.fileOpenMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76193251)];
        this.fileSaveMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76201039)];
        this.fileSaveAsMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161366)];
        this.exitMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161345)];
        this.webLinkMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76186666)];
        this.listsMenu.Image = this.menuImageList.Images[StringTable.agv(-76161358)];
        this.dateRangeListMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76192945)];
        this.recordListMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76192977)];
        this.checkedItemsMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76192899)];
        this.importMenu.Image = this.menuImageList.Images[StringTable.agv(-76161401)];
        this.csvImportMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161381)];
        this.windowLeftMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161434)];
        this.windowRightMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161417)];
        this.windowTopMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161467)];
        this.windowBottomMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161451)];
        this.windowFullMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161504)];
        this.viewOptionsMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161487)];
        this.aboutMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76161534)];
        this.hiddenHelpMenuItem.Image = this.menuImageList.Images[StringTable.agv(-76201230)];
        this.newToolButton.Image = this.menuImageList.Images[StringTable.agv(-76161324)];
        this.openToolButton.Image = this.menuImageList.Images[StringTable.agv(-76193251)];
        this.saveToolButton.Image = this.menuImageList.Images[StringTable.agv(-76201039)];
        this.webLinkToolButton.Image = this.menuImageList.Images[StringTable.agv(-76186666)];

        // Must be attached before the ImageKey assignments below can resolve.
        this.mainTabControl.ImageList = this.tabImageList;

        this.ledgerTabPage.ImageKey = StringTable.agv(-76192945);
        this.recordTabPage.ImageKey = StringTable.agv(-76192977);
        this.categoryTabPage.ImageKey = StringTable.agv(-76192899);
        this.overviewTabPage.ImageKey = StringTable.agv(-76161511);
        this.textTabPage.ImageKey = StringTable.agv(-76161045);
        this.gridTabPage.ImageKey = StringTable.agv(-76161026);

        #endregion
    }
    /// <summary>
    /// Enables or disables both save commands and the save toolbar button together. It is turned on
    /// whenever a document is shown and off on startup failure or a failed new/open.
    /// </summary>
    private void EnableSaveCommands(bool fEnable)
    {
        this.fileSaveMenuItem.Enabled = fEnable;
        this.fileSaveAsMenuItem.Enabled = fEnable;
        this.saveToolButton.Enabled = fEnable;
    }
    /// <summary>
    /// Any exception from closing the splash is swallowed, so callers on error paths never fail
    /// here.
    /// </summary>
    private void CloseSplash()
    {
        try
        {
            if (this.splashForm != null && !this.splashForm.IsDisposed)
            {
                // スプラッシュ スクリーンを閉じる
                this.splashForm.Close();
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Flow: ask whether to keep changes, save if the user said Yes, record the current file in the
    /// recent list, and write the config. Cancel in the prompt, or a save that does not complete,
    /// sets e.Cancel so the window stays open.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (!this.isShown)
        {
            return;
        }

        if (this.silentMode)
        {
            return;
        }

        try
        {
            // The finally block restores the default cursor on every exit path, including the
            // early returns.
            this.Cursor = Cursors.WaitCursor;

            bool needSave = false;
            if (!ConfirmDiscard(out needSave))
            {
                e.Cancel = true;
                return;
            }

            if (needSave)
            {
                if (!SaveFile())
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Reached only when closing was not cancelled. Both the recent-file list and the
            // config are written on this path.
            RememberCurrentFile();
            SaveConfig();
        }
        catch (System.Exception ex)
        {
            // The error is shown but e.Cancel is not set, so the form still closes after an
            // exception here.
            if (!isShown)
            {
                return;
            }
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        var a = this.isShown;
    }

    /// <summary>
    /// 設定ファイルを読み込む
    /// </summary>
    /// <param name="configExists"></param>
    /// <returns></returns>
    private bool LoadConfig(out bool configExists)
    {
        configExists = false;

        string configFilePath = GetConfigFilePath();
        if (!System.IO.File.Exists(configFilePath))
        {
            this.configDataSet = DataSetDefaults.CreateSchema();
        }
        else
        {
            configExists = true;
            try
            {
                System.Data.DataSet ds = ErrorReporter.ReadDataSet(configFilePath);
                if (DataSetDefaults.IsDataSetValid(ds))
                {
                    this.configDataSet = ds;
                }
                else
                {
                    this.configDataSet = DataSetDefaults.MergeDefaults(ds);
                }
            }
            catch
            {
                this.configDataSet = DataSetDefaults.CreateSchema();
            }
        }

        // ApplyConfig and SaveConfig index Rows[0] of windowTable, and ApplyViewMode reads the
        // first row of the current table, so these tables need at least one row.
        this.windowTable = this.configDataSet.Tables[NumberFormats.GXMLD_SETTING_BASE];
        this.optionTable = this.configDataSet.Tables[NumberFormats.GXMLD_SETTING_IMAGE];

        // The option table is handed to the base class's CurrentTable setter before ApplyConfig
        // runs, because ApplyConfig calls ApplyViewMode, which reads back through CurrentTable().
        CurrentTable(this.optionTable);

        // ApplyConfig also decides which document to open, so loading the config opens the
        // document too.
        ApplyConfig();

        return true;
    }

    /// <summary>
    /// Copies window bounds, the selected tab, the last file and every view's layout and state into
    /// row 0 of windowTable, then writes the whole config DataSet. It always returns true.
    /// </summary>
    private bool SaveConfig()
    {
        System.Data.DataRow dr = this.windowTable.Rows[0];

        // ウィンドウ位置
        if (System.Windows.Forms.FormWindowState.Minimized == this.WindowState)
        {
            // A minimized window is recorded as Normal. The state is then forced to Normal, so
            // Top, Left, Width and Height below are the restored bounds. Example: a maximized
            // window stores state 2 (Maximized), then its normal-size bounds.
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }
        dr[StringTable.agv(-76165717)] = (int)this.WindowState;
        this.WindowState = System.Windows.Forms.FormWindowState.Normal;

        // 上下左右
        dr[StringTable.agv(-76165684)] = this.Top;
        dr[StringTable.agv(-76165639)] = this.Left;
        dr[StringTable.agv(-76165694)] = this.Width;
        dr[StringTable.agv(-76165674)] = this.Height;

        // 最後に選ばれていたページ
        dr[StringTable.agv(-76165703)] = this.mainTabControl.SelectedIndex;

        // 最後に開いたファイル
        if (this.currentFilePath != string.Empty)
        {
            dr[StringTable.agv(-76165760)] = this.currentFilePath;
            dr[StringTable.agv(-76165777)] = this.currentFileName;
        }

        // Each key written here is read back under the same key in ApplyConfig. A new setting
        // needs both sides, plus a column in the config schema.
        dr[StringTable.agv(-76165765)] = this.ledgerView.GetCalendarWidth();
        dr[StringTable.agv(-76165817)] = this.ledgerView.GetCalendarHeight();
        dr[StringTable.agv(-76165808)] = this.ledgerView.GetTopPanelHeight();

        dr[StringTable.agv(-76165826)] = this.recordBrowser.GetNavigatorWidth();
        dr[StringTable.agv(-76165878)] = this.recordBrowser.GetGridSelection();

        dr[StringTable.agv(-76165867)] = this.categoryBrowser.GetTreeWidth();
        dr[StringTable.agv(-76165380)] = this.categoryBrowser.GetPageSize();

        dr[StringTable.agv(-76165438)] = this.dateGrid.GetColumnWidths();

        dr[StringTable.agv(-76165468)] = this.overviewControl.GetNavWidth();
        dr[StringTable.agv(-76165494)] = this.overviewControl.GetTopPaneHeight();
        dr[StringTable.agv(-76165487)] = this.overviewControl.GetDetailWidth();
        dr[StringTable.agv(-76165512)] = this.overviewControl.GetSummaryWidth();

        dr[StringTable.agv(-76165538)] = this.textOutputView.GetFirstWidth();
        dr[StringTable.agv(-76165594)] = this.textOutputView.GetPrintTitle();
        dr[StringTable.agv(-76165578)] = this.textOutputView.GetSecondHeight();
        dr[StringTable.agv(-76165626)] = this.textOutputView.GetFileFilter();

        dr[StringTable.agv(-76165610)] = this.overviewControl.GetCategoryDialogFlag();
        dr[StringTable.agv(-76165150)] = this.overviewControl.GetDateDialogFlag();
        dr[StringTable.agv(-76165133)] = this.overviewControl.GetLedgerDialogFlag();
        dr[StringTable.agv(-76165153)] = this.overviewControl.GetFilterText();
        dr[StringTable.agv(-76165212)] = this.overviewControl.GetNoteText();
        dr[StringTable.agv(-76165238)] = this.overviewControl.GetSelectedYear();
        dr[StringTable.agv(-76165225)] = this.overviewControl.GetReportName();
        dr[StringTable.agv(-76165249)] = this.overviewControl.GetReportPrefix();
        dr[StringTable.agv(-76165305)] = this.overviewControl.GetReportSuffix();
        dr[StringTable.agv(-76165329)] = this.overviewControl.GetReportFooter();
        dr[StringTable.agv(-76165321)] = this.overviewControl.GetReportHeader();
        dr[StringTable.agv(-76165345)] = this.overviewControl.GetReportNote();
        dr[StringTable.agv(-76164889)] = this.overviewControl.GetMonthFilter();
        dr[StringTable.agv(-76164913)] = this.overviewControl.GetAccountFilter();
        dr[StringTable.agv(-76164910)] = this.overviewControl.GetGroupFilter();
        dr[StringTable.agv(-76164935)] = this.overviewControl.GetRangeStart();
        dr[StringTable.agv(-76164964)] = this.overviewControl.GetRangeEnd();
        dr[StringTable.agv(-76165021)] = this.overviewControl.GetSortField();
        dr[StringTable.agv(-76165050)] = this.overviewControl.GetSortDirection();

        // Only UnauthorizedAccessException is swallowed. Other write failures propagate to
        // OnFormClosing, which reports them and still lets the form close.
        string configFilePath = GetConfigFilePath();
        try
        {
            ErrorReporter.WriteDataSet(configFilePath, this.configDataSet);

        }
        catch (UnauthorizedAccessException ex)
        {
            ex.Message.ToString();
        }

        return true;
    }

    /// <summary>
    /// アプリの設定ファイルのフルパスを返す
    /// </summary>
    /// <returns></returns>
    private string GetConfigFilePath()
    {
        String appDataDir = ErrorReporter.gaz();
        String configFilePath = appDataDir + NumberFormats.ConfigFolderName + NumberFormats.ConfigFileName;

        return configFilePath;
    }

    /// <summary>
    /// 設定ファイルから全オプションを初期化
    /// </summary>
    /// <returns></returns>
    private bool ApplyConfig()
    {
        System.Data.DataRow dr = this.windowTable.Rows[0];

        int top = System.Convert.ToInt32(dr[StringTable.agv(-76165684)]);
        int left = System.Convert.ToInt32(dr[StringTable.agv(-76165639)]);
        int width = System.Convert.ToInt32(dr[StringTable.agv(-76165694)]);
        int height = System.Convert.ToInt32(dr[StringTable.agv(-76165674)]);
        int windowState = System.Convert.ToInt32(dr[StringTable.agv(-76165717)]);

        this.lastTabIndex = System.Convert.ToInt32(dr[StringTable.agv(-76165703)]);
        string files1 = dr[StringTable.agv(-76165760)].ToString();
        string files2 = dr[StringTable.agv(-76165777)].ToString();

        int calendarWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165765)]);
        int calendarHeight = System.Convert.ToInt32(dr[StringTable.agv(-76165817)]);
        int topPanelHeight = System.Convert.ToInt32(dr[StringTable.agv(-76165808)]);

        int navigatorWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165826)]);
        int gridSelection = System.Convert.ToInt32(dr[StringTable.agv(-76165878)]);

        int treeWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165867)]);
        int pageSize = System.Convert.ToInt32(dr[StringTable.agv(-76165380)]);

        string columnWidths = dr[StringTable.agv(-76165438)].ToString();

        int navWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165468)]);
        int topPaneHeight = System.Convert.ToInt32(dr[StringTable.agv(-76165494)]);
        int detailWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165487)]);
        int summaryWidth = System.Convert.ToInt32(dr[StringTable.agv(-76165512)]);

        int textValue1 = System.Convert.ToInt32(dr[StringTable.agv(-76165538)]);
        string textValue2 = System.Convert.ToString(dr[StringTable.agv(-76165594)]);
        int textValue3 = System.Convert.ToInt32(dr[StringTable.agv(-76165578)]);
        string textValue4 = System.Convert.ToString(dr[StringTable.agv(-76165626)]);

        bool categoryDialogFlag = System.Convert.ToBoolean(dr[StringTable.agv(-76165610)]);
        bool dateDialogFlag = System.Convert.ToBoolean(dr[StringTable.agv(-76165150)]);
        bool ledgerDialogFlag = System.Convert.ToBoolean(dr[StringTable.agv(-76165133)]);
        string filterText = System.Convert.ToString(dr[StringTable.agv(-76165153)]);
        string noteText = System.Convert.ToString(dr[StringTable.agv(-76165212)]);
        int selectedYear = System.Convert.ToInt32(dr[StringTable.agv(-76165238)]);
        string reportName = System.Convert.ToString(dr[StringTable.agv(-76165225)]);
        string reportPrefix = System.Convert.ToString(dr[StringTable.agv(-76165249)]);
        string reportSuffix = System.Convert.ToString(dr[StringTable.agv(-76165305)]);
        string reportFooter = System.Convert.ToString(dr[StringTable.agv(-76165329)]);
        string reportHeader = System.Convert.ToString(dr[StringTable.agv(-76165321)]);
        string reportNote = System.Convert.ToString(dr[StringTable.agv(-76165345)]);
        int monthFilter = System.Convert.ToInt32(dr[StringTable.agv(-76164889)]);
        string accountFilter = System.Convert.ToString(dr[StringTable.agv(-76164913)]);
        string groupFilter = System.Convert.ToString(dr[StringTable.agv(-76164910)]);
        string rangeStart = System.Convert.ToString(dr[StringTable.agv(-76164935)]);
        string rangeEnd = System.Convert.ToString(dr[StringTable.agv(-76164964)]);
        string sortField = System.Convert.ToString(dr[StringTable.agv(-76165021)]);
        string sortDirection = System.Convert.ToString(dr[StringTable.agv(-76165050)]);

        // The bounds are set before WindowState, so a window saved as maximized keeps the saved
        // normal-size bounds for when it is restored.
        this.Top = top;
        this.Left = left;
        this.Width = width;
        this.Height = height;
        this.WindowState = (FormWindowState)windowState;

        this.ledgerView.SetCalendarWidth(calendarWidth);
        this.ledgerView.SetCalendarHeight(calendarHeight);
        this.ledgerView.SetTopPanelHeight(topPanelHeight);

        this.recordBrowser.SetNavigatorWidth(navigatorWidth);
        this.recordBrowser.SetGridSelection(gridSelection);

        this.categoryBrowser.SetTreeWidth(treeWidth);
        this.categoryBrowser.SetPageSize(pageSize);

        this.dateGrid.SetColumnWidths(columnWidths);

        this.overviewControl.SetNavWidth(navWidth);
        this.overviewControl.SetTopPaneHeight(topPaneHeight);
        this.overviewControl.SetDetailWidth(detailWidth);
        this.overviewControl.SetSummaryWidth(summaryWidth);
        this.overviewControl.SetCategoryDialogFlag(categoryDialogFlag);
        this.overviewControl.SetDateDialogFlag(dateDialogFlag);
        this.overviewControl.SetLedgerDialogFlag(ledgerDialogFlag);
        this.overviewControl.SetFilterText(filterText);
        this.overviewControl.SetNoteText(noteText);
        this.overviewControl.SetSelectedYear(selectedYear);
        this.overviewControl.SetReportName(reportName);
        this.overviewControl.SetReportPrefix(reportPrefix);
        this.overviewControl.SetReportSuffix(reportSuffix);
        this.overviewControl.SetReportFooter(reportFooter);
        this.overviewControl.SetReportHeader(reportHeader);
        this.overviewControl.SetReportNote(reportNote);
        this.overviewControl.SetMonthFilter(monthFilter);
        this.overviewControl.SetAccountFilter(accountFilter);
        this.overviewControl.SetGroupFilter(groupFilter);
        this.overviewControl.SetRangeStart(rangeStart);
        this.overviewControl.SetRangeEnd(rangeEnd);
        this.overviewControl.SetSortField(sortField);
        this.overviewControl.SetSortDirection(sortDirection);

        this.textOutputView.SetFirstWidth(textValue1);
        this.textOutputView.SetPrintTitle(textValue2);
        this.textOutputView.SetSecondHeight(textValue3);
        this.textOutputView.SetFileFilter(textValue4);

        // Kept hidden until one of the branches below calls ShowDocument.
        this.mainPanel.Visible = false;

        // The view mode is pushed to the views before any document is bound.
        ApplyViewMode();

        // The splash is closed before any of the prompts or messages below can appear.
        CloseSplash();
        // Priority: the startup argument, then the last file in the config, then a new untitled
        // document. A startup path that does not exist quietly becomes a new document; a missing
        // last file gets an information message first.
        if (this.startupFilePath != null)
        {
            // 起動時にファイルの場所が与えられている。
            if (System.IO.File.Exists(this.startupFilePath))
            {
                OpenFile(this.startupFilePath);

                ShowDocument();
                EnableSaveCommands(true);
            }
            else
            {
                CreateNewDocument();

                ShowDocument();
                EnableSaveCommands(true);
            }
        }
        else if (files1 != string.Empty)
        {
            // 設定ファイルに記録されている最後のファイルを開く。
            if (System.IO.File.Exists(files1))
            {
                // Row 0 of optionTable holds the skip-confirm flag. When it is false, the dialog
                // asks; OK opens the file and saves the checkbox state. Any other result creates a
                // new document and leaves the flag unchanged.
                System.Data.DataRow d2 = this.optionTable.Rows[0];
                bool skipConfirm = System.Convert.ToBoolean(d2[StringTable.agv(-76166141)]);
                bool askOpen = !skipConfirm;
                bool opened2 = false;
                if (askOpen)
                {
                    string s0 = string.Empty;
                    // The message is built from StringTable fragments around the stored display
                    // name, followed by the full path.
                    s0 = s0 + StringTable.agv(-76161039) + files2 + StringTable.agv(-76161068);
                    s0 += StringTable.agv(-76161101);
                    s0 += files1;

                    OpenLastFileDialog d0 = new OpenLastFileDialog();
                    d0.SetMessage(s0);
                    d0.SetSkipChecked(skipConfirm);

                    if (DialogResult.OK == d0.ShowDialog(this))
                    {
                        opened2 = true;
                        skipConfirm = d0.IsSkipChecked();
                        d2[StringTable.agv(-76166141)] = skipConfirm;
                    }
                }
                else
                {
                    opened2 = true;
                }

                if (opened2)
                {
                    // Passes the stored display name, so OpenFile does not derive a new one from
                    // the path.
                    OpenFile(files1, files2);

                    ShowDocument();
                    EnableSaveCommands(true);
                }
                else
                {
                    CreateNewDocument();

                    ShowDocument();
                    EnableSaveCommands(true);
                }
            }
            else
            {
                string s0 = string.Empty;
                // Same layout as the prompt above, but with a different middle fragment for the
                // missing-file case.
                s0 = s0 + StringTable.agv(-76161039) + files2 + StringTable.agv(-76161132);
                s0 += StringTable.agv(-76161101);
                s0 += files1;

                ErrorReporter.ShowInformation(this, s0);

                CreateNewDocument();

                ShowDocument();
                EnableSaveCommands(true);
            }
        }
        else
        {
            CreateNewDocument();

            ShowDocument();
            EnableSaveCommands(true);
        }

        return true;
    }

    /// <summary>
    /// 保存されている最近使用したファイルの一覧を読み込む
    /// </summary>
    /// <returns></returns>
    private bool LoadRecentFiles()
    {
        string path = FileListHelper.ReadSavedList();
        this.recentFilesTable = FileListHelper.ParseList(path);

        return true;
    }
    #endregion

    #region 最近使用したファイルの一覧を更新

    /// <summary>
    /// Loads the list on first use, adds the current path if it is missing, and writes the list
    /// back. It runs at the start of OpenFile and SaveFile and on close, so the file being left is
    /// recorded before the switch.
    /// </summary>
    private bool RememberCurrentFile()
    {
        if (this.recentFilesTable == null)
        {
            LoadRecentFiles();
        }

        this.recentFilesTable = FileListHelper.AddItemIfMissing(this.recentFilesTable, this.currentFilePath);

        this.recentFilesTable = FileListHelper.SaveList(this.recentFilesTable);

        return true;
    }
    #endregion

    #region ファイルの読み書き
    /// <summary>
    /// ファイルを開く
    /// </summary>
    /// <returns></returns>
    private bool OpenFile()
    {
        return OpenFile(string.Empty, string.Empty);
    }

    private bool OpenFile(string fileName)
    {
        return OpenFile(fileName, string.Empty);
    }

    /// <summary>
    /// The outgoing file is recorded first. A cancelled dialog returns false and leaves the current
    /// document and fields untouched. When no display name is given, it is derived from the path
    /// with ErrorReporter.GetFileName. Callers have already run ConfirmDiscard.
    /// </summary>
    private bool OpenFile(string fileName, string fileName2)
    {
        RememberCurrentFile();
        string fileName0 = fileName;
        string fileName02 = fileName2;

        if (fileName == string.Empty)
        {
            // 開くファイルを訊く
            System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();
            d.Filter = NumberFormats.DataFileFilter;
            d.Title = NumberFormats.OpenTitle;

            if (System.Windows.Forms.DialogResult.Cancel == d.ShowDialog(this))
            {
                return false;
            }

            fileName0 = d.FileName;
            fileName02 = d.SafeFileName;
        }

        if (fileName02 == string.Empty && fileName0 != string.Empty)
        {
            fileName02 = ErrorReporter.GetFileName(fileName0);
        }

        try
        {
            // A file that reads but fails the format check is converted. One that cannot be read
            // at all is replaced by an empty, untitled document without a message.
            System.Data.DataSet ds = ErrorReporter.ReadDataSet(fileName0);
            // Validation and conversion use the document-schema helpers in ColumnNames, not the
            // config helpers in DataSetDefaults.
            if (ColumnNames.IsDataSetValid(ds))
            {
                this.documentDataSet = ds;
            }
            else
            {
                this.documentDataSet = ColumnNames.MergeDefaults(ds); // ファイル形式が古いので改変する
            }
        }
        catch
        {
            // 読めなかったなら新規ファイルを作る
            this.documentDataSet = ColumnNames.CreateSchema();
            // Clearing the path makes the next save ask for a location instead of writing over the
            // file that failed to read.
            fileName0 = string.Empty;
            fileName02 = string.Empty;
        }

        // BindTables takes a fresh snapshot, so a document converted from an older format counts
        // as unchanged until it is edited. The method returns true even when the read failed.
        BindTables();
        this.currentFilePath = fileName0;
        this.currentFileName = fileName02;

        return true;
    }

    private bool SaveFile()
    {
        return SaveFile(false);
    }

    /// <summary>
    /// The outgoing file is recorded first. The user is asked for a location when the document is
    /// untitled or saveas is true, and cancelling returns false. Only UnauthorizedAccessException
    /// is reported here; other write errors propagate to the caller's catch.
    /// </summary>
    private bool SaveFile(bool saveas)
    {
        RememberCurrentFile();

        string path = string.Empty;
        string name = string.Empty;
        if (string.Empty == this.currentFilePath || saveas)
        {
            // どこに保存するか訊く
            System.Windows.Forms.SaveFileDialog d = new System.Windows.Forms.SaveFileDialog();
            d.Filter = NumberFormats.DataFileFilter;
            d.Title = NumberFormats.SaveTitle;
            try
            {
                // An untitled document has an empty path, which leaves InitialDirectory at the
                // dialog's default. Errors reading the folder are ignored.
                if (0 < this.currentFilePath.Length)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(this.currentFilePath);
                    string folder = fi.DirectoryName;
                    d.InitialDirectory = folder;
                }
            }
            catch
            {
            }

            if (System.Windows.Forms.DialogResult.Cancel == d.ShowDialog(this))
            {
                return false;
            }

            path = d.FileName;
            name = ErrorReporter.GetFileName(path);
        }
        else
        {
            path = this.currentFilePath;
            name = this.currentFileName;
        }

        try
        {
            ErrorReporter.WriteDataSet(path, this.documentDataSet);
        }
        catch (UnauthorizedAccessException ex)
        {
            string s0 = ex.Message;
            ErrorReporter.ShowError(this, s0);
            return false;
        }

        // The new snapshot makes ConfirmDiscard see no changes until the next edit.
        this.savedDataSet = null;
        this.savedDataSet = this.documentDataSet.Copy();
        this.currentFilePath = path;
        this.currentFileName = name;

        this.statusBar.GetMessageLabel().Text = this.currentFilePath;

        return true;
    }

    /// <summary>
    /// Looks up each table by the name in NumberFormats; a name that is not in the DataSet leaves
    /// that field null. It then resets the change-detection snapshot and passes the DataSet to the
    /// base class.
    /// </summary>
    private void BindTables()
    {
        this.propertyTable = this.documentDataSet.Tables[NumberFormats.PropertyTable];
        this.entryTable = this.documentDataSet.Tables[NumberFormats.EntryTable];
        this.itemTable = this.documentDataSet.Tables[NumberFormats.ItemTable];
        this.tagTable = this.documentDataSet.Tables[NumberFormats.TagTable];
        this.outputTable = this.documentDataSet.Tables[NumberFormats.OutputTable];
        this.outputStyleTable = this.documentDataSet.Tables[NumberFormats.OutputStyleTable];
        this.noteTable = this.documentDataSet.Tables[NumberFormats.NoteTable];
        this.historyTable = this.documentDataSet.Tables[NumberFormats.HistoryTable];
        this.activeTable = this.documentDataSet.Tables[NumberFormats.ActiveTable];

        this.savedDataSet = this.documentDataSet.Copy(); // 変更を検知するための控え
        CurrentDataSet(this.documentDataSet);
    }
    #endregion

    #region 画面とファイルの間の反映

    // 画面の内容をプロパティ表に書き戻す
    private bool StoreDocumentProperties()
    {
        try
        {
            this.statusBar.GetProgressBar().Value = 0;
            this.statusBar.GetProgressBar().Maximum = 8;
            this.statusBar.GetProgressBar().Visible = true;

            // Each step checks the value against Maximum first, because setting Value above
            // Maximum throws ArgumentOutOfRangeException.
            if (this.statusBar.GetProgressBar().Value < this.statusBar.GetProgressBar().Maximum) { this.statusBar.GetProgressBar().Value += 1; }
            // The fields are replaced with whatever tables the text view currently holds.
            this.outputTable = this.textOutputView.GetFirstTable();
            this.outputStyleTable = this.textOutputView.GetSecondTable();

            System.Data.DataRow dr = this.propertyTable.Rows[0];

            string selectedKey = this.recordBrowser.GetSelectedKey();
            string filterText = this.categoryBrowser.GetFilterText();
            string link = this.textOutputView.GetFirstTitle();
            string css = this.textOutputView.GetSecondTitle();
            bool linkFlag = this.textOutputView.IsFirstTitleShown();
            bool cssFlag = this.textOutputView.IsSecondTitleShown();

            // The flags are stored as booleans. ShowDocument reads them back with ToString and
            // bool.TryParse, so "True" and "False" round-trip, and anything unparsable, such as
            // DBNull, becomes false.
            dr[StringTable.agv(-76162903)] = selectedKey;
            dr[StringTable.agv(-76162885)] = filterText;
            dr[StringTable.agv(-76162936)] = link;
            dr[StringTable.agv(-76162918)] = css;
            dr[StringTable.agv(-76162964)] = linkFlag;
            dr[StringTable.agv(-76162951)] = cssFlag;

            if (this.statusBar.GetProgressBar().Value < this.statusBar.GetProgressBar().Maximum) { this.statusBar.GetProgressBar().Value += 1; }
            if (this.statusBar.GetProgressBar().Value < this.statusBar.GetProgressBar().Maximum) { this.statusBar.GetProgressBar().Value += 1; }

            return true;
        } finally
        {
            this.statusBar.GetProgressBar().Visible = false;
            this.statusBar.GetProgressBar().Value = 0;
        }
    }

    // ファイルの内容を画面に表示する
    private bool ShowDocument()
    {
        this.ledgerView.EmptyHook();
        this.recordBrowser.ResetLayout();
        this.categoryBrowser.ResetLayout();
        this.overviewControl.ResetState();
        this.textOutputView.ClearContent();

        ToolStripProgressBar tspb = this.statusBar.GetProgressBar();
        try
        {
            this.statusBar.UpdateStatus();
            tspb.Value = 0;
            tspb.Maximum = 9;
            tspb.Visible = true;

            this.statusBar.GetMessageLabel().Text = this.currentFilePath;

            tspb.Value += 1;

            // The ledger, record, category and overview views all receive the same entryTable,
            // itemTable and tagTable instances, so an edit in one view changes the rows that the
            // others read.
            this.ledgerView.SetEntryTable(this.entryTable);
            this.ledgerView.SetItemTable(this.itemTable);
            this.ledgerView.SetTagTable(this.tagTable);
            this.ledgerView.RefreshAll();
            tspb.Value += 1;

            this.recordBrowser.SetMainTable(this.entryTable);
            this.recordBrowser.SetLookupTable(this.itemTable);
            this.recordBrowser.SetFilterTable(this.tagTable);
            this.recordBrowser.ShowSelectedDetails();
            this.recordBrowser.SetItemTable(this.noteTable);
            this.recordBrowser.SetHistoryTable(this.historyTable);
            tspb.Value += 1;

            this.categoryBrowser.SetCategories(this.entryTable);
            this.categoryBrowser.SetItems(this.itemTable);
            this.categoryBrowser.SetDetails(this.tagTable);
            this.categoryBrowser.RefreshDetail();
            tspb.Value += 1;

            this.dateGrid.SetArchiveTable(this.itemTable);
            this.dateGrid.SetActiveTable(this.activeTable);
            this.dateGrid.ApplySearch();
            tspb.Value += 1;

            this.overviewControl.SetDataTable(this.entryTable);
            this.overviewControl.SetDetailTable(this.itemTable);
            this.overviewControl.SetSummaryTable(this.tagTable);
            this.overviewControl.SetSettingsTable(this.activeTable);
            this.overviewControl.Refresh();
            tspb.Value += 1;

            this.textOutputView.SetFirstTable(this.outputTable);
            this.textOutputView.SetSecondTable(this.outputStyleTable);
            tspb.Value += 1;

            // SuspendLayout and ResumeLayout let the panel swap happen in a single layout pass.
            try
            {
                this.SuspendLayout();
                this.mainPanel.Visible = true;
                this.emptyPanel.Visible = false;
            }
            finally
            {
                this.ResumeLayout();
            }

            tspb.Value += 1;

            // プロパティ
            System.Data.DataRow row = this.propertyTable.Rows[0];
            string t0 = row[StringTable.agv(-76162903)].ToString();
            string t1 = row[StringTable.agv(-76162885)].ToString();
            string t2 = row[StringTable.agv(-76162936)].ToString();
            string t3 = row[StringTable.agv(-76162918)].ToString();
            string t4 = row[StringTable.agv(-76162964)].ToString();
            string t5 = row[StringTable.agv(-76162951)].ToString();

            bool b1 = false;
            bool b2 = false;

            bool.TryParse(t4, out b1);
            bool.TryParse(t5, out b2);

            this.recordBrowser.SetSelectedKey(t0);
            this.categoryBrowser.SetFilterText(t1);

            this.textOutputView.SetFirstTitle(t2);
            this.textOutputView.SetSecondTitle(t3);

            this.textOutputView.SetFirstTitleShown(b1);
            this.textOutputView.SetSecondTitleShown(b2);
            tspb.Value += 1;

            // DoEvents lets pending paint messages run before control returns to the caller.
            System.Windows.Forms.Application.DoEvents();
        }
        catch
        {
            try
            {
                this.SuspendLayout();
                this.mainPanel.Visible = false;
                this.emptyPanel.Visible = true;
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        finally
        {
            tspb.Visible = false;
        }

        return true;
    }

    /// <summary>
    /// 画面を初期状態にする。
    /// </summary>
    private void ClearDocument(bool showNoFileEdit)
    {
        if (showNoFileEdit)
        {
            this.mainPanel.Visible = false;
            this.emptyPanel.Visible = true;
        }

        this.documentDataSet = null;
        this.savedDataSet = null;
        this.currentFilePath = string.Empty;
        this.currentFileName = string.Empty;

        this.statusBar.GetMessageLabel().Text = string.Empty;

        this.ledgerView.EmptyHook();
        this.recordBrowser.ResetLayout();
        this.categoryBrowser.ResetLayout();
        this.overviewControl.ResetState();
        this.textOutputView.ClearContent();
    }

    /// <summary>
    /// BindTables takes its own snapshot after this one, so a new document starts with no pending
    /// changes.
    /// </summary>
    private void CreateNewDocument()
    {
        ClearDocument(false);
        this.documentDataSet = ColumnNames.CreateSchema();
        this.savedDataSet = documentDataSet.Copy();
        BindTables();
    }

    /// <summary>
    /// Returns false only when the user picks Cancel; needSave is true only for Yes; No returns
    /// true with needSave false. Example: an edited untitled document with No gives true and false,
    /// so the caller discards it. With neither a document nor a visible mainPanel, it returns true
    /// without asking.
    /// </summary>
    private bool ConfirmDiscard(out bool needSave)
    {
        // 変更が保存されていなければ、保存するかどうか訊く。
        needSave = false;

        string t;
        if (this.documentDataSet != null && this.savedDataSet != null)
        {
            // The view state is stored before comparing, so a changed filter or selection alone
            // also counts as a change.
            StoreDocumentProperties();

            if (ErrorReporter.IsChanged(this.savedDataSet, this.documentDataSet))
            {
                string v = this.currentFileName;
                if (v.Trim().Length == 0)
                {
                    // An untitled document is shown in the prompt as a StringTable format filled
                    // with the program title.
                    v = string.Format(StringTable.agv(-76161163), NumberFormats.ProgramTitle);
                }

                t = v;
                System.Windows.Forms.DialogResult d = ErrorReporter.AskSaveChanges(this, t);
                if (System.Windows.Forms.DialogResult.Cancel == d)
                {
                    return false;
                }
                else if (System.Windows.Forms.DialogResult.Yes == d)
                {
                    needSave = true;
                    return true;
                }
            }
        }
        else if (this.mainPanel.Visible)
        {
            string v = string.Format(StringTable.agv(-76161163), NumberFormats.ProgramTitle);
            t = v;
            System.Windows.Forms.DialogResult d = ErrorReporter.AskSaveChanges(this, v);
            if (System.Windows.Forms.DialogResult.Cancel == d)
            {
                return false;
            }
            else if (System.Windows.Forms.DialogResult.Yes == d)
            {
                needSave = true;
                return true;
            }
        }

        return true;
    }

    // タブ切り替え
    private void OnTabChanged(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            System.Windows.Forms.TabPage page = this.mainTabControl.SelectedTab;
            if (page == this.ledgerTabPage)
            {
                this.ledgerView.RefreshAll();
            }
            if (page == this.recordTabPage)
            {
                this.recordBrowser.ShowSelectedDetails();
            }
            if (page == this.categoryTabPage)
            {
                this.categoryBrowser.RefreshDetail();
            }
            if (page == this.gridTabPage)
            {
                this.dateGrid.ApplyFilter(false);
            }
            if (page == this.overviewTabPage)
            {
                this.overviewControl.Refresh();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion

    #region メニューからの読み書き、ウィンドウ操作

    // ファイル/新規作成
    private void OnNewClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            bool needSave = false;
            if (!ConfirmDiscard(out needSave))
            {
                return;
            }

            if (needSave)
            {
                if (!SaveFile(false))
                {
                    return;
                }
            }

            CreateNewDocument();

            ShowDocument();
            EnableSaveCommands(true);
        }
        catch (System.Exception ex)
        {
            EnableSaveCommands(false);
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ファイル/開く
    private void OnOpenClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            bool needSave = false;
            if (!ConfirmDiscard(out needSave))
            {
                return;
            }

            if (needSave)
            {
                if (!SaveFile(false))
                {
                    return;
                }
            }

            if (!OpenFile())
            {
                return;
            }

            ShowDocument();
            EnableSaveCommands(true);
        }
        catch (System.Exception ex)
        {
            EnableSaveCommands(false);
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ファイル/上書き保存
    private void OnSaveClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            StoreDocumentProperties();
            SaveFile();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ファイル/名前を付けて保存
    private void OnSaveAsClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            StoreDocumentProperties();
            SaveFile(true);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ファイル/最近使用したファイル
    private void OnRecentFilesClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            LoadRecentFiles();

            RecentFilesDialog d = new RecentFilesDialog();
            d.SetFileTable(this.recentFilesTable);
            System.Windows.Forms.DialogResult dr = d.ShowDialog(this);
            this.recentFilesTable = d.GetFileTable();
            if (System.Windows.Forms.DialogResult.Cancel == dr)
            {
                return;
            }

            string s = d.GetSelectedPath();

            bool needSave = false;
            if (!ConfirmDiscard(out needSave))
            {
                return;
            }

            if (needSave)
            {
                if (!SaveFile(false))
                {
                    return;
                }
            }

            if (!OpenFile(s))
            {
                return;
            }

            ShowDocument();
            EnableSaveCommands(true);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ファイル/終了
    private void OnExitClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            Close();

        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ツール/アドレスを開く
    private void OnWebLinkClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            string exec = GetString(DataSetDefaults.TextColumnName, string.Empty);
            if (exec.Length == 0)
            {
                using (UrlInputForm form = new UrlInputForm())
                {
                    if (DialogResult.Cancel == form.ShowDialog(this))
                    {
                        return;
                    }
                    exec = form.GetUrl();
                    SetValue(DataSetDefaults.TextColumnName, exec);
                }
            }
            if (0 < exec.Length)
            {
                ErrorReporter.OpenWithShell(exec);
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }


    // 表示/一覧/期間
    private void OnDateRangeListClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            DateRangeListForm bf = new DateRangeListForm();
            try
            {
                bf.SummaryTable(this.entryTable);
                bf.DetailTable(this.itemTable);
                bf.LookupTable(this.tagTable);
                bf.ShowDialog(this);
            }
            finally
            {
                bf.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 表示/一覧/記録
    private void OnRecordListClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            RecordListForm bf = new RecordListForm();
            try
            {
                bf.SummaryTable(this.entryTable);
                bf.DetailTable(this.itemTable);
                bf.LookupTable(this.tagTable);
                bf.ShowDialog(this);
            }
            finally
            {
                bf.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 表示/一覧/チェック項目
    private void OnCheckedItemsClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            CheckedItemsForm bf = new CheckedItemsForm();
            try
            {
                bf.SummaryTable(this.entryTable);
                bf.DetailTable(this.itemTable);
                bf.LookupTable(this.tagTable);
                bf.ShowDialog(this);
            }
            finally
            {
                bf.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 表示/取り込み/CSV
    private void OnCsvImportClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            using (System.Windows.Forms.OpenFileDialog dopen = new System.Windows.Forms.OpenFileDialog())
            {
                dopen.Filter = NumberFormats.CsvFileFilter;
                if (System.Windows.Forms.DialogResult.Cancel == dopen.ShowDialog(this))
                {
                    return;
                }
                int filterIndex = dopen.FilterIndex;

                string delimiter = StringTable.agv(-76186604);
                if (1 < filterIndex)
                {
                    delimiter = StringTable.agv(-76188716);
                }

                string csvFilePath = dopen.FileName;

                // The import form receives the overview control's current view mode, the tag
                // table, the chosen path and the delimiter before it is shown.
                CsvImportForm window = new CsvImportForm();
                try
                {
                    window.SetMode(this.overviewControl.GetViewMode());
                    window.LookupTable(this.tagTable);
                    window.SetFilePath(csvFilePath);
                    window.SetDelimiter(delimiter);

                    if (System.Windows.Forms.DialogResult.Cancel == window.ShowDialog(this))
                    {
                        return;
                    }

                    // Only a non-empty selection goes on to the progress dialog; an empty one ends
                    // the import silently.
                    System.Data.DataTable dt = window.GetSelectedTable();
                    // 取り込む行がなければ何もしない
                    if (0 < dt.Rows.Count)
                    {
                        string filterToken = window.GetFilterToken();
                        ShowImportProgress(dt, filterToken);
                    }

                }
                finally
                {
                    window.Dispose();
                }
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 取り込みの実行
    private void ShowImportProgress(System.Data.DataTable dt, string filterToken)
    {
        ImportProgressForm window = new ImportProgressForm();
        try
        {
            window.LookupTable(this.tagTable);
            window.SetTable(dt);
            window.SetFilterValue(filterToken);
            window.ShowDialog(this);
        }
        finally
        {
            window.Dispose();
        }
        this.categoryBrowser.SetDetails(this.tagTable);
    }

    // 表示/表示項目
    private void OnViewOptionsClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            if (this.viewOptionsDialog == null)
            {
                this.viewOptionsDialog = new ViewOptionsDialog();
            }
            this.viewOptionsDialog.CurrentTable(this.optionTable);

            if (System.Windows.Forms.DialogResult.Cancel == this.viewOptionsDialog.ShowDialog(this))
            {
                return;
            }

            ApplyViewMode();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            if (this.viewOptionsDialog != null)
            {
                try
                {
                    this.viewOptionsDialog.Dispose();
                }
                catch
                {
                }
                this.viewOptionsDialog = null;
            }
            this.Cursor = Cursors.Default;
        }
    }

    // ウィンドウ/左半分
    private void OnWindowLeftClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // The four half-screen handlers and the full-screen handler differ only in the
            // WindowLayout value passed to ArrangeWindow.
            ArrangeWindow(WindowLayout.LeftHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ウィンドウ/右半分
    private void OnWindowRightClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ArrangeWindow(WindowLayout.RightHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ウィンドウ/上半分
    private void OnWindowTopClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ArrangeWindow(WindowLayout.TopHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ウィンドウ/下半分
    private void OnWindowBottomClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ArrangeWindow(WindowLayout.BottomHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ウィンドウ/全体
    private void OnWindowFullClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            ArrangeWindow(WindowLayout.FullScreen);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ヘルプ/バージョン情報
    private void OnAboutClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // ShowHelp comes from the base class.
            ShowHelp();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void OnHiddenHelpClick(object sender, EventArgs e)
    {
    }

    // ヘルプ/Web上の情報
    private void OnWebHelpClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // Opens a fixed StringTable target through the shell; failures are reported as an
            // error.
            ErrorReporter.OpenWithShell(StringTable.agv(-76212063));
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ヘルプ/利用規約
    private void OnLicenseClick(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // Shown modally, with this form as the owner.
            AboutForm form = new AboutForm();
            form.ShowDialog(this);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion

    #region エディタ間の反映

    /// <summary>
    /// Raised by the overview control when its detail data changes; the record browser is given
    /// itemTable again as its lookup.
    /// </summary>
    private void OnDetailChanged(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.recordBrowser.SetLookupTable(this.itemTable);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Raised by the overview control when its summary data changes; the category browser is given
    /// tagTable again.
    /// </summary>
    private void OnSummaryChanged(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.categoryBrowser.SetDetails(this.tagTable);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    #endregion

    /// <summary>
    /// 画面の作業領域に合わせてウィンドウを配置する
    /// </summary>
    private void ArrangeWindow(WindowLayout layout)
    {
        System.Drawing.Rectangle area = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
        int width = area.Width;
        int height = area.Height;
        int halfWidth = width / 2;
        int halfHeight = height / 2;
        System.Drawing.Point location = new System.Drawing.Point(0, 0);
        System.Drawing.Size size = new System.Drawing.Size(width, height);
        switch (layout)
        {
            case WindowLayout.LeftHalf:
                size = new System.Drawing.Size(halfWidth, height);
                break;
            case WindowLayout.RightHalf:
                location = new System.Drawing.Point(halfWidth, 0);
                size = new System.Drawing.Size(halfWidth, height);
                break;
            case WindowLayout.TopHalf:
                size = new System.Drawing.Size(width, halfHeight);
                break;
            case WindowLayout.BottomHalf:
                location = new System.Drawing.Point(0, halfHeight);
                size = new System.Drawing.Size(width, halfHeight);
                break;
            case WindowLayout.FullScreen:
                break;
        }
        this.Location = location;
        // Form.MinimumSize clamps this. On a 1280-wide area, the left half asks for 640 pixels but
        // gets 800.
        this.Size = size;
    }

    /// <summary>
    /// 設定の表示モードを各画面に反映する
    /// </summary>
    private void ApplyViewMode()
    {
        System.Data.DataRow dr = CurrentTable().Rows[0];
        System.Convert.ToBoolean(dr[DataSetDefaults.FlagColumnName]);
        int mode = System.Convert.ToInt32(dr[DataSetDefaults.ValueColumnName]);
        ViewMode viewMode = (ViewMode)mode;
        this.ledgerView.SetRangeFilter(viewMode);
        this.categoryBrowser.SetViewMode(viewMode);
        this.overviewControl.SetViewMode(viewMode);
    }

    #region ショートカット一覧

    /// <summary>
    /// ショートカットのメニューとボタンを作る
    /// </summary>
    private void BuildShortcutItems()
    {
        bool ssFileTabExisted = false;
        ToolShortcutList shortcutList = new ToolShortcutList();
        foreach (ToolShortcutList.ToolShortcut ssFile in shortcutList.GetShortcuts())
        {
            string caption = ssFile.fileName;
            string fname = ssFile.title;
            string fpath = ssFile.fullPath;

            if (System.IO.File.Exists(fpath))
            {
                System.Drawing.Icon ico = null;
                try
                {
                    ico = IconLoader.GetAssociatedIcon(fpath);
                }
                catch
                {
                }

                if (!ssFileTabExisted)
                {
                    System.Windows.Forms.ToolStripSeparator ft = new System.Windows.Forms.ToolStripSeparator();
                    this.viewMenu.DropDownItems.Add(ft);

                    System.Windows.Forms.ToolStripSeparator fb = new System.Windows.Forms.ToolStripSeparator();
                    this.toolStripMain.Items.Add(fb);
                }
                ssFileTabExisted = true;
                // メニュー
                System.Windows.Forms.ToolStripMenuItem t = new System.Windows.Forms.ToolStripMenuItem(fname);
                if (ico != null)
                {
                    t.Image = ico.ToBitmap();
                }
                // The full path in Tag is what the click handlers open.
                t.Tag = fpath;
                t.Click += new EventHandler(this.OnShortcutMenuClick);
                this.viewMenu.DropDownItems.Add(t);

                // ボタン
                System.Windows.Forms.ToolStripButton b = new System.Windows.Forms.ToolStripButton(fname);
                if (ico != null)
                {
                    b.Image = ico.ToBitmap();
                }
                b.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                b.Tag = fpath;
                b.Click += new EventHandler(this.OnShortcutButtonClick);
                this.toolStripMain.Items.Add(b);
            }
        }
    }

    // ショートカット(メニュー)
    private void OnShortcutMenuClick(object sender, EventArgs e)
    {
        System.Windows.Forms.ToolStripMenuItem t = (System.Windows.Forms.ToolStripMenuItem)sender;
        string caption = t.Text;

        try
        {
            if (t.Tag != null)
            {
                string fpath = t.Tag.ToString();
                ErrorReporter.OpenWithShell(fpath);
            }
        }
        catch
        {
            string s0 = caption + StringTable.agv(-76161198);
            ErrorReporter.ShowWarning(this, s0);
        }
    }

    /// <summary>
    /// ショートカット(ボタン)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnShortcutButtonClick(object sender, EventArgs e)
    {
        System.Windows.Forms.ToolStripButton t = (System.Windows.Forms.ToolStripButton)sender;
        string caption = t.Text;

        try
        {
            if (t.Tag != null)
            {
                string fpath = t.Tag.ToString();
                ErrorReporter.OpenWithShell(fpath);
            }
        }
        catch
        {
            string s0 = caption + StringTable.agv(-76161198);
            ErrorReporter.ShowWarning(this, s0);
        }
    }

    #endregion

    /// <summary>
    /// 表示モードを選ばせて設定ファイルへ記録する
    /// </summary>
    private void ChooseViewMode()
    {
        ImageChoiceForm imageDialogDlg = new ImageChoiceForm();
        try
        {
            imageDialogDlg.ShowDialog(this);
            ViewMode m1 = imageDialogDlg.GetSelectedOption();
            int m1d = (int)m1;
            // 設定ファイルへ記録
            System.Data.DataRow dr = CurrentTable().Rows[0];
            dr[DataSetDefaults.ValueColumnName] = m1d.ToString();
            ApplyViewMode();
        }
        finally
        {
            imageDialogDlg.Dispose();
        }
    }
}
