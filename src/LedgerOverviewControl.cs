/*
 * Shows a ledger overview. A user control lays out period, month, detail and summary lists beside
 * a tile list of report entries, and all of them are filled from DataTables that the owner hands
 * in. RefreshLists reads dataTable with detailTable and summaryTable through ReportBuilder and
 * rebuilds the lists, while SetViewMode rebuilds only the summary list. Activating a report tile,
 * or choosing its menu item, runs OpenReport. OpenReport picks a dialog by the tile's image key,
 * passes it the tables and stored state, and copies that state back afterwards. Two of these
 * dialogs return change tables that are merged into detailTable or summaryTable, and the matching
 * change event is then raised.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
/// <summary>
/// A user control made of docked panels, one per list, separated by splitters that the user can
/// drag. The Get/Set pairs let the owner persist pane sizes and per-dialog settings between
/// sessions.
/// </summary>
public sealed class LedgerOverviewControl : UserControl {
    private System.ComponentModel.IContainer components;
    private BorderPanel borderPanel;
    private System.Windows.Forms.Panel summaryPanel;
    private System.Windows.Forms.Panel detailPanel;
    private SectionHeader summaryHeader;
    private SectionHeader detailHeader;
    private ItemListView summaryList;
    private System.Windows.Forms.ColumnHeader summaryNameColumn;
    private System.Windows.Forms.ColumnHeader summaryAmountColumn;
    private ItemListView detailList;
    private System.Windows.Forms.ColumnHeader detailNameColumn;
    private System.Windows.Forms.ColumnHeader detailAmountColumn;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Panel navPanel;
    private System.Windows.Forms.Panel listsPanel;
    private System.Windows.Forms.Splitter navSplitter;
    private System.Windows.Forms.Splitter detailSplitter;
    private System.Windows.Forms.Panel reportsPanel;
    private SectionHeader reportsHeader;
    private System.Windows.Forms.Splitter reportsSplitter;
    private ListViewToolStrip summaryToolStrip;
    private ListViewToolStrip detailToolStrip;
    private System.Windows.Forms.ImageList amountImages;
    private ListViewContextMenu periodMenu;
    private ListViewContextMenu detailMenu;
    private ListViewContextMenu summaryMenu;
    private System.Windows.Forms.Panel periodPanel;
    private ItemListView periodList;
    private System.Windows.Forms.ColumnHeader periodNameColumn;
    private System.Windows.Forms.ColumnHeader periodAmountColumn;
    private ListViewToolStrip periodToolStrip;
    private SectionHeader periodHeader;
    private System.Windows.Forms.Panel monthPanel;
    private ItemListView monthList;
    private System.Windows.Forms.ColumnHeader monthNameColumn;
    private System.Windows.Forms.ColumnHeader monthAmountColumn;
    private ListViewToolStrip monthToolStrip;
    private System.Windows.Forms.Splitter monthSplitter;
    private ListViewContextMenu monthMenu;
    private SectionHeader monthHeader;
    private ItemListView reportList;
    private System.Windows.Forms.ImageList reportImages;
    private System.Windows.Forms.ColumnHeader reportTitleColumn;
    private System.Windows.Forms.ColumnHeader reportDescriptionColumn;
    private System.Windows.Forms.ColumnHeader reportExtraColumn;
    private AppToolTip toolTip;
    private System.Windows.Forms.ContextMenuStrip reportMenu;
    private System.Windows.Forms.ToolStripMenuItem openReportMenuItem;
    private System.Windows.Forms.ImageList menuImages;
    /// <summary>
    /// Multicast delegates raised after a dialog's changes are merged into detailTable or
    /// summaryTable. They are changed only through the Add/Remove methods below.
    /// </summary>
    private EventHandler detailChanged;
    private EventHandler summaryChanged;
    /// <summary>
    /// Source tables supplied by the owner. While dataTable is null, RefreshLists does nothing.
    /// OpenReport passes dataTable, detailTable and summaryTable to every dialog, and passes
    /// settingsTable only to ReportForm.
    /// </summary>
    private DataTable dataTable;
    private DataTable detailTable;
    private DataTable summaryTable;
    private DataTable settingsTable;
    /// <summary>
    /// Decides which summary group is listed first. It is also passed to most report dialogs.
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// Pane sizes. Their getters re-read the live panel size, so a width or height set by dragging
    /// a splitter is returned, not the last value that was set.
    /// </summary>
    private int navWidth;
    private int topPaneHeight;
    private int detailWidth;
    private int summaryWidth;
    /// <summary>
    /// Each flag is handed to one report dialog and replaced by that dialog's Confirmed() value
    /// when it closes, so the choice persists between openings.
    /// </summary>
    private bool categoryDialogFlag;
    private bool dateDialogFlag;
    private bool ledgerDialogFlag;
    /// <summary>
    /// filterText is round-tripped through FilterDialog, and noteText through ReportForm, as their
    /// selected columns and keys.
    /// </summary>
    private string filterText;
    private string noteText;
    /// <summary>
    /// These six values are handed to TreeSelectionForm and read back when it closes, whatever the
    /// dialog result. Their names do not match the dialog's setters they feed.
    /// </summary>
    private int selectedYear;
    private string reportName;
    private string reportPrefix;
    private string reportSuffix;
    private string reportFooter;
    private string reportHeader;
    private string reportNote;
    /// <summary>
    /// Passed to BucketReportForm as its mode and six thresholds, and read back when it closes,
    /// including after a cancel.
    /// </summary>
    private int monthFilter;
    private string accountFilter;
    private string groupFilter;
    private string rangeStart;
    private string rangeEnd;
    private string sortField;
    private string sortDirection;
    /// <summary>
    /// Runs InitializeComponent first, because every step after it uses controls created there. It
    /// then overrides the designer layout: the reports and month panels and all five lists fill
    /// their parents, so the designer's fixed locations and sizes stop mattering. This also makes
    /// reportsPanel take whatever width the left-docked panels leave.
    /// </summary>
    public LedgerOverviewControl() {
        InitializeComponent();
        topPanel.Visible = false;
        borderPanel.Dock = DockStyle.Fill;
        contentPanel.BringToFront();
        contentPanel.Dock = DockStyle.Fill;
        listsPanel.Dock = DockStyle.Fill;
        reportsPanel.Dock = DockStyle.Fill;
        monthPanel.Dock = DockStyle.Fill;
        periodList.Dock = DockStyle.Fill;
        monthList.Dock = DockStyle.Fill;
        detailList.Dock = DockStyle.Fill;
        summaryList.Dock = DockStyle.Fill;
        reportList.Dock = DockStyle.Fill;
        // The designer enables label editing on every list. Turning it off here keeps the computed
        // names and totals from being renamed in place.
        periodList.LabelEdit = false;
        monthList.LabelEdit = false;
        detailList.LabelEdit = false;
        summaryList.LabelEdit = false;
        reportList.LabelEdit = false;
        periodList.FullRowSelect = true;
        monthList.FullRowSelect = true;
        detailList.FullRowSelect = true;
        summaryList.FullRowSelect = true;
        reportList.FullRowSelect = true;
        // The designer left the tool strips and menus attached to null, so the real lists are
        // bound here. Each strip and menu gets the list beside it.
        periodToolStrip.SetListView(periodList);
        monthToolStrip.SetListView(monthList);
        detailToolStrip.SetListView(detailList);
        summaryToolStrip.SetListView(summaryList);
        periodMenu.SetListView(periodList);
        monthMenu.SetListView(monthList);
        detailMenu.SetListView(detailList);
        summaryMenu.SetListView(summaryList);
        periodList.ContextMenuStrip = periodMenu;
        monthList.ContextMenuStrip = monthMenu;
        detailList.ContextMenuStrip = detailMenu;
        summaryList.ContextMenuStrip = summaryMenu;
        periodList.SmallImageList = amountImages;
        monthList.SmallImageList = amountImages;
        detailList.SmallImageList = amountImages;
        summaryList.SmallImageList = amountImages;
        // Activating a report tile and choosing the context menu item both end in OpenReport.
        reportList.AddItemActivated(new FilterEventHandler(ReportList_ItemSelected));
        toolTip.SetToolTip(reportsHeader.GetTitleLabel(), StringTable.agv(-76193214));
        toolTip.SetToolTip(reportList, StringTable.agv(-76193214));
        reportMenu.Opening += new System.ComponentModel.CancelEventHandler(ReportMenu_Opening);
        openReportMenuItem.Click += new EventHandler(OpenReportMenuItem_Click);
        reportList.ContextMenuStrip = reportMenu;
        openReportMenuItem.Image = menuImages.Images[StringTable.agv(-76193251)];
    }
    /// <summary>
    /// These keys equal the keys given to amountImages slots 3 and 4. They mark the bold total row
    /// that AddGroup puts at the head of each summary group.
    /// </summary>
    private static readonly string PrimaryGroupImageKey = StringTable.agv(-76193264);
    private static readonly string SecondaryGroupImageKey = StringTable.agv(-76192797);
    /// <summary>
    /// components owns the three image lists and reportMenu, which were created with it. Child
    /// controls are disposed by base.Dispose through the Controls collection.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the control tree with layout suspended, then resumes it once at the end. Within
    /// listsPanel, the order of Controls.Add calls sets the dock order: navPanel, added last, is
    /// docked first at the left edge. After it come navSplitter, detailPanel, detailSplitter,
    /// summaryPanel and reportsSplitter, which matches the x positions 0, 200, 203, 363, 366 and
    /// 526. In navPanel the same rule puts periodPanel on top, then monthSplitter, then monthPanel.
    /// The image keys set on amountImages and reportImages are the keys that the fill methods and
    /// OpenReport compare against.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedgerOverviewControl));
        amountImages = new System.Windows.Forms.ImageList(components);
        reportImages = new System.Windows.Forms.ImageList(components);
        reportMenu = new System.Windows.Forms.ContextMenuStrip(components);
        openReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        menuImages = new System.Windows.Forms.ImageList(components);
        borderPanel = new BorderPanel();
        contentPanel = new System.Windows.Forms.Panel();
        listsPanel = new System.Windows.Forms.Panel();
        reportsPanel = new System.Windows.Forms.Panel();
        reportList = new ItemListView();
        reportTitleColumn = new System.Windows.Forms.ColumnHeader();
        reportDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        reportExtraColumn = new System.Windows.Forms.ColumnHeader();
        reportsHeader = new SectionHeader();
        reportsSplitter = new System.Windows.Forms.Splitter();
        summaryPanel = new System.Windows.Forms.Panel();
        summaryList = new ItemListView();
        summaryNameColumn = new System.Windows.Forms.ColumnHeader();
        summaryAmountColumn = new System.Windows.Forms.ColumnHeader();
        summaryToolStrip = new ListViewToolStrip();
        summaryHeader = new SectionHeader();
        detailSplitter = new System.Windows.Forms.Splitter();
        detailPanel = new System.Windows.Forms.Panel();
        detailList = new ItemListView();
        detailNameColumn = new System.Windows.Forms.ColumnHeader();
        detailAmountColumn = new System.Windows.Forms.ColumnHeader();
        detailToolStrip = new ListViewToolStrip();
        detailHeader = new SectionHeader();
        navSplitter = new System.Windows.Forms.Splitter();
        navPanel = new System.Windows.Forms.Panel();
        monthPanel = new System.Windows.Forms.Panel();
        monthList = new ItemListView();
        monthNameColumn = new System.Windows.Forms.ColumnHeader();
        monthAmountColumn = new System.Windows.Forms.ColumnHeader();
        monthToolStrip = new ListViewToolStrip();
        monthHeader = new SectionHeader();
        monthSplitter = new System.Windows.Forms.Splitter();
        periodPanel = new System.Windows.Forms.Panel();
        periodList = new ItemListView();
        periodNameColumn = new System.Windows.Forms.ColumnHeader();
        periodAmountColumn = new System.Windows.Forms.ColumnHeader();
        periodToolStrip = new ListViewToolStrip();
        periodHeader = new SectionHeader();
        topPanel = new System.Windows.Forms.Panel();
        periodMenu = new ListViewContextMenu();
        detailMenu = new ListViewContextMenu();
        summaryMenu = new ListViewContextMenu();
        monthMenu = new ListViewContextMenu();
        toolTip = new AppToolTip();
        reportMenu.SuspendLayout();
        borderPanel.SuspendLayout();
        contentPanel.SuspendLayout();
        listsPanel.SuspendLayout();
        reportsPanel.SuspendLayout();
        summaryPanel.SuspendLayout();
        detailPanel.SuspendLayout();
        navPanel.SuspendLayout();
        monthPanel.SuspendLayout();
        periodPanel.SuspendLayout();
        SuspendLayout();
        amountImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.agv(-76192778));
        amountImages.TransparentColor = System.Drawing.Color.Transparent;
        amountImages.Images.SetKeyName(0, StringTable.agv(-76192810));
        amountImages.Images.SetKeyName(1, StringTable.agv(-76192851));
        amountImages.Images.SetKeyName(2, StringTable.agv(-76192863));
        amountImages.Images.SetKeyName(3, StringTable.agv(-76193264));
        amountImages.Images.SetKeyName(4, StringTable.agv(-76192797));
        amountImages.Images.SetKeyName(5, StringTable.agv(-76192843));
        reportImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.agv(-76192887));
        reportImages.TransparentColor = System.Drawing.Color.Transparent;
        reportImages.Images.SetKeyName(0, StringTable.agv(-76192843));
        reportImages.Images.SetKeyName(1, StringTable.agv(-76192919));
        reportImages.Images.SetKeyName(2, StringTable.agv(-76192899));
        reportImages.Images.SetKeyName(3, StringTable.agv(-76192945));
        reportImages.Images.SetKeyName(4, StringTable.agv(-76192959));
        reportImages.Images.SetKeyName(5, StringTable.agv(-76192977));
        reportImages.Images.SetKeyName(6, StringTable.agv(-76192990));
        reportImages.Images.SetKeyName(7, StringTable.agv(-76192974));
        reportImages.Images.SetKeyName(8, StringTable.agv(-76193023));
        reportImages.Images.SetKeyName(9, StringTable.agv(-76192535));
        reportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { openReportMenuItem });
        reportMenu.Name = StringTable.agv(-76192524);
        reportMenu.Size = new System.Drawing.Size(132, 26);
        openReportMenuItem.Name = StringTable.agv(-76192545);
        openReportMenuItem.Size = new System.Drawing.Size(131, 22);
        openReportMenuItem.Text = StringTable.agv(-76192594);
        menuImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.agv(-76192585));
        menuImages.TransparentColor = System.Drawing.Color.Transparent;
        menuImages.Images.SetKeyName(0, StringTable.agv(-76193251));
        borderPanel.SetBorderColor(System.Drawing.Color.LightSlateGray);
        borderPanel.Controls.Add(contentPanel);
        borderPanel.Location = new System.Drawing.Point(4, 8);
        borderPanel.Name = StringTable.agv(-76192613);
        borderPanel.Size = new System.Drawing.Size(816, 456);
        borderPanel.TabIndex = 0;
        contentPanel.Controls.Add(listsPanel);
        contentPanel.Controls.Add(topPanel);
        contentPanel.Location = new System.Drawing.Point(4, 4);
        contentPanel.Name = StringTable.agv(-76192664);
        contentPanel.Size = new System.Drawing.Size(764, 428);
        contentPanel.TabIndex = 0;
        listsPanel.Controls.Add(reportsPanel);
        listsPanel.Controls.Add(reportsSplitter);
        listsPanel.Controls.Add(summaryPanel);
        listsPanel.Controls.Add(detailSplitter);
        listsPanel.Controls.Add(detailPanel);
        listsPanel.Controls.Add(navSplitter);
        listsPanel.Controls.Add(navPanel);
        listsPanel.Location = new System.Drawing.Point(4, 56);
        listsPanel.Name = StringTable.agv(-76192649);
        listsPanel.Size = new System.Drawing.Size(748, 336);
        listsPanel.TabIndex = 0;
        reportsPanel.Controls.Add(reportList);
        reportsPanel.Controls.Add(reportsHeader);
        reportsPanel.Dock = DockStyle.Left;
        reportsPanel.Location = new System.Drawing.Point(529, 0);
        reportsPanel.Name = StringTable.agv(-76192697);
        reportsPanel.Size = new System.Drawing.Size(162, 336);
        reportsPanel.TabIndex = 3;
        reportList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { reportTitleColumn, reportDescriptionColumn, reportExtraColumn });
        reportList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        reportList.HideSelection = false;
        reportList.LabelEdit = true;
        reportList.LargeImageList = reportImages;
        reportList.Location = new System.Drawing.Point(4, 28);
        reportList.MultiSelect = false;
        reportList.Name = StringTable.agv(-76192681);
        reportList.Size = new System.Drawing.Size(148, 284);
        reportList.TabIndex = 1;
        reportList.UseCompatibleStateImageBehavior = false;
        reportList.View = System.Windows.Forms.View.Tile;
        reportsHeader.BackColor = System.Drawing.Color.SlateGray;
        reportsHeader.Dock = DockStyle.Top;
        reportsHeader.ForeColor = System.Drawing.Color.White;
        reportsHeader.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.agv(-76192727)));
        reportsHeader.Location = new System.Drawing.Point(0, 0);
        reportsHeader.Name = StringTable.agv(-76192762);
        reportsHeader.SetBottomLineVisible(true);
        reportsHeader.SetLeftBorderVisible(true);
        reportsHeader.SetRightBorderVisible(true);
        reportsHeader.Size = new System.Drawing.Size(162, 24);
        reportsHeader.TabIndex = 0;
        reportsHeader.TabStop = false;
        reportsHeader.SetTitle(StringTable.agv(-76192749));
        reportsSplitter.Location = new System.Drawing.Point(526, 0);
        reportsSplitter.Name = StringTable.agv(-76192258);
        reportsSplitter.Size = new System.Drawing.Size(3, 336);
        reportsSplitter.TabIndex = 16;
        reportsSplitter.TabStop = false;
        summaryPanel.Controls.Add(summaryList);
        summaryPanel.Controls.Add(summaryToolStrip);
        summaryPanel.Controls.Add(summaryHeader);
        summaryPanel.Dock = DockStyle.Left;
        summaryPanel.Location = new System.Drawing.Point(366, 0);
        summaryPanel.Name = StringTable.agv(-76192306);
        summaryPanel.Size = new System.Drawing.Size(160, 336);
        summaryPanel.TabIndex = 2;
        summaryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { summaryNameColumn, summaryAmountColumn });
        summaryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        summaryList.HideSelection = false;
        summaryList.LabelEdit = true;
        summaryList.Location = new System.Drawing.Point(8, 52);
        summaryList.MultiSelect = false;
        summaryList.Name = StringTable.agv(-76192291);
        summaryList.Size = new System.Drawing.Size(144, 208);
        summaryList.TabIndex = 2;
        summaryList.UseCompatibleStateImageBehavior = false;
        summaryList.View = System.Windows.Forms.View.Details;
        summaryNameColumn.Text = StringTable.agv(-76192342);
        summaryAmountColumn.Text = StringTable.agv(-76192351);
        summaryAmountColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        summaryToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        summaryToolStrip.SetListView(null);
        summaryToolStrip.Location = new System.Drawing.Point(0, 24);
        summaryToolStrip.Name = StringTable.agv(-76192336);
        summaryToolStrip.Size = new System.Drawing.Size(160, 25);
        summaryToolStrip.TabIndex = 1;
        summaryToolStrip.Text = StringTable.agv(-76192364);
        summaryHeader.BackColor = System.Drawing.Color.SlateGray;
        summaryHeader.Dock = DockStyle.Top;
        summaryHeader.ForeColor = System.Drawing.Color.White;
        summaryHeader.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.agv(-76192386)));
        summaryHeader.Location = new System.Drawing.Point(0, 0);
        summaryHeader.Name = StringTable.agv(-76192448);
        summaryHeader.SetBottomLineVisible(true);
        summaryHeader.SetLeftBorderVisible(true);
        summaryHeader.SetRightBorderVisible(true);
        summaryHeader.Size = new System.Drawing.Size(160, 24);
        summaryHeader.TabIndex = 0;
        summaryHeader.TabStop = false;
        summaryHeader.SetTitle(StringTable.agv(-76192466));
        detailSplitter.Location = new System.Drawing.Point(363, 0);
        detailSplitter.Name = StringTable.agv(-76192449);
        detailSplitter.Size = new System.Drawing.Size(3, 336);
        detailSplitter.TabIndex = 9;
        detailSplitter.TabStop = false;
        detailPanel.Controls.Add(detailList);
        detailPanel.Controls.Add(detailToolStrip);
        detailPanel.Controls.Add(detailHeader);
        detailPanel.Dock = DockStyle.Left;
        detailPanel.Location = new System.Drawing.Point(203, 0);
        detailPanel.Name = StringTable.agv(-76192497);
        detailPanel.Size = new System.Drawing.Size(160, 336);
        detailPanel.TabIndex = 1;
        detailList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { detailNameColumn, detailAmountColumn });
        detailList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        detailList.HideSelection = false;
        detailList.LabelEdit = true;
        detailList.Location = new System.Drawing.Point(8, 52);
        detailList.MultiSelect = false;
        detailList.Name = StringTable.agv(-76192481);
        detailList.Size = new System.Drawing.Size(144, 204);
        detailList.TabIndex = 2;
        detailList.UseCompatibleStateImageBehavior = false;
        detailList.View = System.Windows.Forms.View.Details;
        detailNameColumn.Text = StringTable.agv(-76192342);
        detailAmountColumn.Text = StringTable.agv(-76192351);
        detailAmountColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        detailToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        detailToolStrip.SetListView(null);
        detailToolStrip.Location = new System.Drawing.Point(0, 24);
        detailToolStrip.Name = StringTable.agv(-76192495);
        detailToolStrip.Size = new System.Drawing.Size(160, 25);
        detailToolStrip.TabIndex = 1;
        detailToolStrip.Text = StringTable.agv(-76192364);
        detailHeader.BackColor = System.Drawing.Color.SlateGray;
        detailHeader.Dock = DockStyle.Top;
        detailHeader.ForeColor = System.Drawing.Color.White;
        detailHeader.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.agv(-76192010)));
        detailHeader.Location = new System.Drawing.Point(0, 0);
        detailHeader.Name = StringTable.agv(-76192040);
        detailHeader.SetBottomLineVisible(true);
        detailHeader.SetLeftBorderVisible(true);
        detailHeader.SetRightBorderVisible(true);
        detailHeader.Size = new System.Drawing.Size(160, 24);
        detailHeader.TabIndex = 0;
        detailHeader.TabStop = false;
        detailHeader.SetTitle(StringTable.agv(-76192090));
        navSplitter.Location = new System.Drawing.Point(200, 0);
        navSplitter.Name = StringTable.agv(-76192075);
        navSplitter.Size = new System.Drawing.Size(3, 336);
        navSplitter.TabIndex = 8;
        navSplitter.TabStop = false;
        navPanel.Controls.Add(monthPanel);
        navPanel.Controls.Add(monthSplitter);
        navPanel.Controls.Add(periodPanel);
        navPanel.Dock = DockStyle.Left;
        navPanel.Location = new System.Drawing.Point(0, 0);
        navPanel.Name = StringTable.agv(-76192123);
        navPanel.Size = new System.Drawing.Size(200, 336);
        navPanel.TabIndex = 0;
        monthPanel.Controls.Add(monthList);
        monthPanel.Controls.Add(monthToolStrip);
        monthPanel.Controls.Add(monthHeader);
        monthPanel.Location = new System.Drawing.Point(4, 164);
        monthPanel.Name = StringTable.agv(-76192112);
        monthPanel.Size = new System.Drawing.Size(192, 156);
        monthPanel.TabIndex = 1;
        monthList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { monthNameColumn, monthAmountColumn });
        monthList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        monthList.HideSelection = false;
        monthList.LabelEdit = true;
        monthList.Location = new System.Drawing.Point(4, 56);
        monthList.MultiSelect = false;
        monthList.Name = StringTable.agv(-76192138);
        monthList.Size = new System.Drawing.Size(180, 92);
        monthList.TabIndex = 2;
        monthList.UseCompatibleStateImageBehavior = false;
        monthList.View = System.Windows.Forms.View.Details;
        monthNameColumn.Text = StringTable.agv(-76192185);
        monthAmountColumn.Text = StringTable.agv(-76192351);
        monthAmountColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        monthToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        monthToolStrip.SetListView(null);
        monthToolStrip.Location = new System.Drawing.Point(0, 24);
        monthToolStrip.Name = StringTable.agv(-76192164);
        monthToolStrip.Size = new System.Drawing.Size(192, 25);
        monthToolStrip.TabIndex = 1;
        monthToolStrip.Text = StringTable.agv(-76192364);
        monthHeader.BackColor = System.Drawing.Color.SlateGray;
        monthHeader.Dock = DockStyle.Top;
        monthHeader.ForeColor = System.Drawing.Color.White;
        monthHeader.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.agv(-76192224)));
        monthHeader.Location = new System.Drawing.Point(0, 0);
        monthHeader.Name = StringTable.agv(-76192228);
        monthHeader.SetBottomLineVisible(true);
        monthHeader.SetLeftBorderVisible(true);
        monthHeader.SetRightBorderVisible(true);
        monthHeader.Size = new System.Drawing.Size(192, 24);
        monthHeader.TabIndex = 0;
        monthHeader.TabStop = false;
        monthHeader.SetTitle(StringTable.agv(-76191772));
        monthSplitter.Dock = DockStyle.Top;
        monthSplitter.Location = new System.Drawing.Point(0, 156);
        monthSplitter.Name = StringTable.agv(-76191757);
        monthSplitter.Size = new System.Drawing.Size(200, 3);
        monthSplitter.TabIndex = 16;
        monthSplitter.TabStop = false;
        periodPanel.Controls.Add(periodList);
        periodPanel.Controls.Add(periodToolStrip);
        periodPanel.Controls.Add(periodHeader);
        periodPanel.Dock = DockStyle.Top;
        periodPanel.Location = new System.Drawing.Point(0, 0);
        periodPanel.Name = StringTable.agv(-76191805);
        periodPanel.Size = new System.Drawing.Size(200, 156);
        periodPanel.TabIndex = 0;
        periodList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { periodNameColumn, periodAmountColumn });
        periodList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        periodList.HideSelection = false;
        periodList.LabelEdit = true;
        periodList.Location = new System.Drawing.Point(4, 52);
        periodList.MultiSelect = false;
        periodList.Name = StringTable.agv(-76191830);
        periodList.Size = new System.Drawing.Size(180, 92);
        periodList.TabIndex = 2;
        periodList.UseCompatibleStateImageBehavior = false;
        periodList.View = System.Windows.Forms.View.Details;
        periodNameColumn.Text = StringTable.agv(-76191813);
        periodAmountColumn.Text = StringTable.agv(-76192351);
        periodAmountColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        periodToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        periodToolStrip.SetListView(null);
        periodToolStrip.Location = new System.Drawing.Point(0, 24);
        periodToolStrip.Name = StringTable.agv(-76191862);
        periodToolStrip.Size = new System.Drawing.Size(200, 25);
        periodToolStrip.TabIndex = 1;
        periodToolStrip.Text = StringTable.agv(-76192364);
        periodHeader.BackColor = System.Drawing.Color.SlateGray;
        periodHeader.Dock = DockStyle.Top;
        periodHeader.ForeColor = System.Drawing.Color.White;
        periodHeader.SetBackgroundImage((System.Drawing.Image)resources.GetObject(StringTable.agv(-76191890)));
        periodHeader.Location = new System.Drawing.Point(0, 0);
        periodHeader.Name = StringTable.agv(-76191888);
        periodHeader.SetBottomLineVisible(true);
        periodHeader.SetLeftBorderVisible(true);
        periodHeader.SetRightBorderVisible(true);
        periodHeader.Size = new System.Drawing.Size(200, 24);
        periodHeader.TabIndex = 0;
        periodHeader.TabStop = false;
        periodHeader.SetTitle(StringTable.agv(-76191906));
        topPanel.Dock = DockStyle.Top;
        topPanel.Location = new System.Drawing.Point(0, 0);
        topPanel.Name = StringTable.agv(-76191919);
        topPanel.Size = new System.Drawing.Size(764, 24);
        topPanel.TabIndex = 1;
        periodMenu.SetListView(null);
        periodMenu.Name = StringTable.agv(-76192524);
        periodMenu.Size = new System.Drawing.Size(179, 48);
        detailMenu.SetListView(null);
        detailMenu.Name = StringTable.agv(-76192524);
        detailMenu.Size = new System.Drawing.Size(179, 48);
        summaryMenu.SetListView(null);
        summaryMenu.Name = StringTable.agv(-76192524);
        summaryMenu.Size = new System.Drawing.Size(179, 48);
        monthMenu.SetListView(null);
        monthMenu.Name = StringTable.agv(-76192524);
        monthMenu.Size = new System.Drawing.Size(179, 48);
        toolTip.AutoPopDelay = 5000;
        toolTip.InitialDelay = 500;
        toolTip.ReshowDelay = 100;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(borderPanel);
        Name = StringTable.agv(-76191937);
        Size = new System.Drawing.Size(844, 477);
        reportMenu.ResumeLayout(false);
        borderPanel.ResumeLayout(false);
        contentPanel.ResumeLayout(false);
        listsPanel.ResumeLayout(false);
        reportsPanel.ResumeLayout(false);
        summaryPanel.ResumeLayout(false);
        summaryPanel.PerformLayout();
        detailPanel.ResumeLayout(false);
        detailPanel.PerformLayout();
        navPanel.ResumeLayout(false);
        monthPanel.ResumeLayout(false);
        monthPanel.PerformLayout();
        periodPanel.ResumeLayout(false);
        periodPanel.PerformLayout();
        ResumeLayout(false);
    }
    /// <summary>
    /// Adds a handler without a lock. It builds the combined delegate and stores it only if the
    /// field still holds the value that was read. If another thread swapped the field in between,
    /// the loop re-reads and retries, so no concurrent add or remove is lost.
    /// </summary>
    internal void AddDetailChanged(EventHandler handler) {
        EventHandler current = detailChanged;
        EventHandler previous;
        do {
            previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref detailChanged, combined, previous);
        } while ((object)current != (object)previous);
    }
    /// <summary>
    /// Same compare-and-swap loop as the add method, using Delegate.Remove. Removing a handler that
    /// was never added leaves the delegate as it was.
    /// </summary>
    internal void RemoveDetailChanged(EventHandler handler) {
        EventHandler current = detailChanged;
        EventHandler previous;
        do {
            previous = current;
            EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref detailChanged, remaining, previous);
        } while ((object)current != (object)previous);
    }
    /// <summary>
    /// Compare-and-swap add for summaryChanged, retried until the field still holds the value that
    /// was read.
    /// </summary>
    internal void AddSummaryChanged(EventHandler handler) {
        EventHandler current = summaryChanged;
        EventHandler previous;
        do {
            previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref summaryChanged, combined, previous);
        } while ((object)current != (object)previous);
    }
    /// <summary>
    /// Compare-and-swap remove for summaryChanged. It retries the same way as the add.
    /// </summary>
    internal void RemoveSummaryChanged(EventHandler handler) {
        EventHandler current = summaryChanged;
        EventHandler previous;
        do {
            previous = current;
            EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref summaryChanged, remaining, previous);
        } while ((object)current != (object)previous);
    }

    internal DataTable GetDataTable() {
        return dataTable;
    }
    internal void SetDataTable(DataTable value) {
        dataTable = value;
    }
    internal DataTable GetDetailTable() {
        return detailTable;
    }
    internal void SetDetailTable(DataTable value) {
        detailTable = value;
    }
    internal DataTable GetSummaryTable() {
        return summaryTable;
    }
    internal void SetSummaryTable(DataTable value) {
        summaryTable = value;
    }
    internal DataTable GetSettingsTable() {
        return settingsTable;
    }
    internal void SetSettingsTable(DataTable value) {
        settingsTable = value;
    }
    /// <summary>
    /// Changing the mode rebuilds only the summary list. The period, month and detail lists do not
    /// depend on it.
    /// </summary>
    internal ViewMode GetViewMode() {
        return viewMode;
    }
    internal void SetViewMode(ViewMode value) {
        viewMode = value;
        RefreshLists(true);
    }
    /// <summary>
    /// The stored field is refreshed from the panel each time, so this returns the width after any
    /// splitter drag.
    /// </summary>
    internal int GetNavWidth() {
        navWidth = navPanel.Width;
        return navWidth;
    }
    internal void SetNavWidth(int value) {
        navWidth = value;
        navPanel.Width = navWidth;
    }
    /// <summary>
    /// Reads periodPanel's height, which monthSplitter changes when dragged.
    /// </summary>
    internal int GetTopPaneHeight() {
        topPaneHeight = periodPanel.Height;
        return topPaneHeight;
    }
    internal void SetTopPaneHeight(int value) {
        topPaneHeight = value;
        periodPanel.Height = topPaneHeight;
    }
    internal int GetDetailWidth() {
        detailWidth = detailPanel.Width;
        return detailWidth;
    }
    internal void SetDetailWidth(int value) {
        detailWidth = value;
        detailPanel.Width = detailWidth;
    }
    internal int GetSummaryWidth() {
        summaryWidth = summaryPanel.Width;
        return summaryWidth;
    }
    internal void SetSummaryWidth(int value) {
        summaryWidth = value;
        summaryPanel.Width = summaryWidth;
    }
    internal bool GetCategoryDialogFlag() {
        return categoryDialogFlag;
    }
    internal void SetCategoryDialogFlag(bool value) {
        categoryDialogFlag = value;
    }
    internal bool GetDateDialogFlag() {
        return dateDialogFlag;
    }
    internal void SetDateDialogFlag(bool value) {
        dateDialogFlag = value;
    }
    internal bool GetLedgerDialogFlag() {
        return ledgerDialogFlag;
    }
    internal void SetLedgerDialogFlag(bool value) {
        ledgerDialogFlag = value;
    }
    internal string GetFilterText() {
        return filterText;
    }
    internal void SetFilterText(string value) {
        filterText = value;
    }
    internal string GetNoteText() {
        return noteText;
    }
    internal void SetNoteText(string value) {
        noteText = value;
    }
    internal int GetSelectedYear() {
        return selectedYear;
    }
    internal void SetSelectedYear(int value) {
        selectedYear = value;
    }
    internal string GetReportName() {
        return reportName;
    }
    internal void SetReportName(string value) {
        reportName = value;
    }
    internal string GetReportPrefix() {
        return reportPrefix;
    }
    internal void SetReportPrefix(string value) {
        reportPrefix = value;
    }
    internal string GetReportSuffix() {
        return reportSuffix;
    }
    internal void SetReportSuffix(string value) {
        reportSuffix = value;
    }
    internal string GetReportFooter() {
        return reportFooter;
    }
    internal void SetReportFooter(string value) {
        reportFooter = value;
    }
    internal string GetReportHeader() {
        return reportHeader;
    }
    internal void SetReportHeader(string value) {
        reportHeader = value;
    }
    internal string GetReportNote() {
        return reportNote;
    }
    internal void SetReportNote(string value) {
        reportNote = value;
    }
    internal int GetMonthFilter() {
        return monthFilter;
    }
    internal void SetMonthFilter(int value) {
        monthFilter = value;
    }
    internal string GetAccountFilter() {
        return accountFilter;
    }
    internal void SetAccountFilter(string value) {
        accountFilter = value;
    }
    internal string GetGroupFilter() {
        return groupFilter;
    }
    internal void SetGroupFilter(string value) {
        groupFilter = value;
    }
    internal string GetRangeStart() {
        return rangeStart;
    }
    internal void SetRangeStart(string value) {
        rangeStart = value;
    }
    internal string GetRangeEnd() {
        return rangeEnd;
    }
    internal void SetRangeEnd(string value) {
        rangeEnd = value;
    }
    internal string GetSortField() {
        return sortField;
    }
    internal void SetSortField(string value) {
        sortField = value;
    }
    internal string GetSortDirection() {
        return sortDirection;
    }
    internal void SetSortDirection(string value) {
        sortDirection = value;
    }
    /// <summary>
    /// Hides Control.Refresh with new, so this rebuild runs only when the call is made through a
    /// LedgerOverviewControl reference. A call made through a Control reference still runs the base
    /// repaint.
    /// </summary>
    internal new void Refresh() {
        RefreshAll();
    }
    /// <summary>
    /// The report tiles are built once the control loads, after the constructor has wired the
    /// list's events.
    /// </summary>
    protected override void OnLoad(System.EventArgs e) {
        base.OnLoad(e);
        BuildReportList();
    }
    /// <summary>
    /// Adds four groups and eight tiles: three in the first group, two in the second, one in the
    /// third and two in the last. Each tile's ImageKey is one of the reportImages keys, and
    /// OpenReport uses that same key to decide which dialog to open. Changing a key here without
    /// changing it there leaves the tile doing nothing when activated.
    /// </summary>
    private void BuildReportList() {
        ListViewGroup overviewGroup = reportList.Groups.Add(StringTable.agv(-76191990), StringTable.agv(-76191971));
        ListViewGroup filterGroup = reportList.Groups.Add(StringTable.agv(-76191984), StringTable.agv(-76191513));
        ListViewGroup chartGroup = reportList.Groups.Add(StringTable.agv(-76191494), StringTable.agv(-76191541));
        ListViewGroup breakdownGroup = reportList.Groups.Add(StringTable.agv(-76191522), StringTable.agv(-76191534));
        ListViewItem categoryItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191577), StringTable.agv(-76191562) });
        categoryItem.ImageKey = StringTable.agv(-76192945);
        categoryItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        ListViewItem dateItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191591), StringTable.agv(-76191642) });
        dateItem.ImageKey = StringTable.agv(-76192977);
        dateItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        ListViewItem yearlyItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191673), StringTable.agv(-76191658) });
        yearlyItem.ImageKey = StringTable.agv(-76192899);
        yearlyItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        categoryItem.Group = overviewGroup;
        dateItem.Group = overviewGroup;
        yearlyItem.Group = overviewGroup;
        ListViewItem filterItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191687), StringTable.agv(-76191736) });
        filterItem.ImageKey = StringTable.agv(-76192959);
        filterItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        filterItem.Group = filterGroup;
        ListViewItem reportItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191253), StringTable.agv(-76191238) });
        reportItem.ImageKey = StringTable.agv(-76192535);
        reportItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        reportItem.Group = filterGroup;
        ListViewItem chartItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191267), StringTable.agv(-76191316) });
        chartItem.ImageKey = StringTable.agv(-76193023);
        chartItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        chartItem.Group = chartGroup;
        ListViewItem treeItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191345), StringTable.agv(-76191342) });
        treeItem.ImageKey = StringTable.agv(-76192990);
        treeItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        ListViewItem bucketItem = reportList.AddItem(false, new string[] { StringTable.agv(-76191413), StringTable.agv(-76191408) });
        bucketItem.ImageKey = StringTable.agv(-76192974);
        bucketItem.SubItems[1].ForeColor = System.Drawing.Color.DimGray;
        treeItem.Group = breakdownGroup;
        bucketItem.Group = breakdownGroup;
    }
    private void RefreshAll() {
        RefreshLists(false);
    }
    /// <summary>
    /// With summaryOnly false, the method rebuilds the period, month and detail lists, then the
    /// summary list. With true, only the summary list is rebuilt. BeginUpdate suspends repainting
    /// while items are cleared and added, and the finally block ends each update even if a
    /// ReportBuilder call throws.
    /// </summary>
    private void RefreshLists(bool summaryOnly) {
        if (null == dataTable)  return;
        try {
            DataTable periodTable;
            if (false == summaryOnly) {
                // The null third argument builds the detail table without a year restriction.
                periodTable = ReportBuilder.BuildTableForPeriod(dataTable, detailTable, default(int?));
                periodList.BeginUpdate();
                monthList.BeginUpdate();
                detailList.BeginUpdate();
                periodList.Items.Clear();
                monthList.Items.Clear();
                detailList.Items.Clear();
                FillPeriodLists();
                FillDetailList(periodTable);
                ErrorReporter.AdjustColumnWidths(periodList);
                ErrorReporter.AdjustColumnWidths(monthList);
                ErrorReporter.AdjustColumnWidths(detailList);
            }
            DataTable primaryTable = ReportBuilder.BuildPrimaryPeriodTable(dataTable, summaryTable, default(int?));
            DataTable secondaryTable = ReportBuilder.BuildSecondaryPeriodTable(dataTable, summaryTable, default(int?));
            summaryList.BeginUpdate();
            summaryList.Items.Clear();
            // The view mode only changes which group comes first. In Primary mode the primary
            // group is listed above the secondary group, otherwise the order is reversed, and both
            // groups are always shown.
            if (viewMode == ViewMode.Primary) {
                AddGroup(primaryTable, ReportBuilder.CodeGroups.PrimaryName, PrimaryGroupImageKey);
                AddGroup(secondaryTable, ReportBuilder.CodeGroups.SecondaryName, SecondaryGroupImageKey);
            } else {
                AddGroup(secondaryTable, ReportBuilder.CodeGroups.SecondaryName, SecondaryGroupImageKey);
                AddGroup(primaryTable, ReportBuilder.CodeGroups.PrimaryName, PrimaryGroupImageKey);
            }
            ErrorReporter.AdjustColumnWidths(summaryList);
        } finally {
            periodList.EndUpdate();
            monthList.EndUpdate();
            detailList.EndUpdate();
            summaryList.EndUpdate();
        }
    }
    /// <summary>
    /// Fills periodList with five rolling totals for today, then fills monthList with one row per
    /// month of the current calendar year. Each total comes with an out flag saying whether any
    /// entries matched, and AddAmountItem turns that flag into the row's icon.
    /// </summary>
    private void FillPeriodLists() {
        DateTime today = System.DateTime.Today;
        monthHeader.SetTitle(StringTable.agv(-76191036));
        string dayLabel = StringTable.agv(-76191023);
        string weekLabel = StringTable.agv(-76191042);
        string monthLabel = StringTable.agv(-76191089);
        string yearLabel = StringTable.agv(-76191076);
        string otherYearLabel = StringTable.agv(-76191123);
        bool hasDayEntries = false;
        bool hasWeekEntries = false;
        bool hasMonthEntries = false;
        bool hasYearEntries = false;
        bool hasOtherYearEntries = false;
        decimal daySum = ReportBuilder.SumForDay(dataTable, today, out hasDayEntries);
        decimal weekSum = ReportBuilder.SumForWeek(dataTable, today, out hasWeekEntries);
        decimal monthSum = ReportBuilder.SumForMonth(dataTable, today, out hasMonthEntries);
        decimal yearSum = ReportBuilder.SumForYear(dataTable, today, out hasYearEntries);
        decimal otherYearSum = ReportBuilder.SumForYearAlt(dataTable, today, out hasOtherYearEntries);
        monthNameColumn.Text = StringTable.agv(-76192185);
        AddAmountItem(periodList, dayLabel, daySum, hasDayEntries);
        AddAmountItem(periodList, weekLabel, weekSum, hasWeekEntries);
        AddAmountItem(periodList, monthLabel, monthSum, hasMonthEntries);
        AddAmountItem(periodList, yearLabel, yearSum, hasYearEntries);
        AddAmountItem(periodList, otherYearLabel, otherYearSum, hasOtherYearEntries);
        // Always adds twelve rows, January through December of today's year. Each row is keyed by
        // the first day of its month and labelled with that date formatted by a table format
        // string.
        for (int month = 1; month <= 12; month++) {
            DateTime firstDay = new System.DateTime(today.Year, month, 1);
            string monthName = firstDay.ToString(StringTable.agv(-76191112));
            bool hasEntries = false;
            decimal monthTotal = ReportBuilder.SumForMonth(dataTable, firstDay, out hasEntries);
            AddAmountItem(monthList, monthName, monthTotal, hasEntries);
        }
    }
    /// <summary>
    /// Adds one name and amount row and chooses its icon by amountImages slot. It starts at slot 5
    /// and moves to slot 1 if the period has entries. A positive amount overrides that with slot 0,
    /// and a negative amount with slot 2. For example, 0 with entries shows slot 1, 0 without
    /// entries stays at slot 5, and -3 shows slot 2 either way.
    /// </summary>
    private ListViewItem AddAmountItem(ItemListView list, string text, decimal amount, bool hasEntries) {
        string amountText = amount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
        ListViewItem item = list.AddItem(false, new string[] { text, amountText });
        string imageKey = StringTable.agv(-76192843);
        if (hasEntries) {
            imageKey = StringTable.agv(-76192851);
        }
        if (0m < amount) {
            imageKey = StringTable.agv(-76192810);
        } else if (amount < 0m) {
            imageKey = StringTable.agv(-76192863);
        }
        item.ImageKey = imageKey;
        return item;
    }
    /// <summary>
    /// Lists every row of the period table with its formatted amount. Icons follow the same sign
    /// rule as AddAmountItem, except the base is slot 1, because every row here is an actual entry.
    /// </summary>
    private void FillDetailList(DataTable table) {
        for (int i = 0; i < table.Rows.Count; i++) {
            DataRow row = table.Rows[i];
            string name = row[StringTable.agv(-76191138)].ToString();
            decimal amount = Convert.ToDecimal(row[StringTable.agv(-76191151)]);
            string amountText = amount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
            ListViewItem item = detailList.AddItem(false, new string[] { name, amountText });
            string imageKey = StringTable.agv(-76192851);
            if (0m < amount) {
                imageKey = StringTable.agv(-76192810);
            } else if (amount < 0m) {
                imageKey = StringTable.agv(-76192863);
            }
            item.ImageKey = imageKey;
        }
    }
    /// <summary>
    /// Adds a header row with an empty amount first, so it sits above its rows. After the loop has
    /// summed the rows, the header's text is rewritten with the total. For example, rows of 10 and
    /// -4 give a header total of 6. The total gets the number format but not the suffix that the
    /// rows carry.
    /// </summary>
    private void AddGroup(DataTable table, string title, string imageKey) {
        ListViewItem totalItem = summaryList.AddItem(false, new string[] { title, string.Empty });
        decimal total = 0m;
        for (int i = 0; i < table.Rows.Count; i++) {
            DataRow row = table.Rows[i];
            string name = row[StringTable.agv(-76191172)].ToString();
            decimal amount = Convert.ToDecimal(row[StringTable.agv(-76191151)]);
            string amountText = amount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
            ListViewItem item = summaryList.AddItem(false, new string[] { name, amountText });
            string itemImageKey = StringTable.agv(-76192851);
            if (0m < amount) {
                itemImageKey = StringTable.agv(-76192810);
            } else if (amount < 0m) {
                itemImageKey = StringTable.agv(-76192863);
            }
            item.ImageKey = itemImageKey;
            total += amount;
        }
        string totalText = total.ToString(NumberFormats.DefaultNumberFormat);
        summaryList.SetRowTexts(totalItem, new string[] { title, totalText });
        totalItem.ImageKey = imageKey;
        // Builds a bold copy of the row's current font so the group total stands apart from its
        // rows.
        System.Drawing.Font font = totalItem.Font;
        font = new System.Drawing.Font(font.Name, font.Size, font.Style | System.Drawing.FontStyle.Bold);
        totalItem.Font = font;
        totalItem.ForeColor = System.Drawing.Color.FromArgb(32, 32, 64);
    }
    /// <summary>
    /// When no tile is selected, the context menu is cancelled so it does not open at all, and the
    /// item is disabled as well.
    /// </summary>
    private void ReportMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
        bool cancel = false;
        if (0 == reportList.SelectedItems.Count) {
            openReportMenuItem.Enabled = false;
            cancel = true;
        } else {
            openReportMenuItem.Enabled = true;
        }
        e.Cancel = cancel;
    }
    private void OpenReportMenuItem_Click(object sender, System.EventArgs e) {
        // Exceptions from the dialog are reported through ErrorReporter.ShowError instead of escaping
        // the click handler.
        if (0 == reportList.SelectedItems.Count)  return;
        // MultiSelect is off on reportList, so the first selected item is the only one.
        try {
            ListViewItem item = reportList.SelectedItems[0];
            OpenReport(item);
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Raised when a tile is activated. Like the menu path, it reports failures through
    /// ErrorReporter instead of letting them leave the handler.
    /// </summary>
    private void ReportList_ItemSelected(object sender, FilterEventArgs e) {
        try {
            ListViewItem item = e.GetItem();
            OpenReport(item);
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Selects a dialog by matching the tile's ImageKey against the keys set in BuildReportList,
    /// and ignores any other key. Every dialog receives the three main tables and is shown modally
    /// with this control as its owner. Each dialog's state is read back after it closes, whatever
    /// button closed it. Only the tree and bucket dialogs can change data, and only when they
    /// return OK.
    /// </summary>
    private void OpenReport(ListViewItem item) {
        string imageKey = item.ImageKey;
        if (imageKey == StringTable.agv(-76192945)) {
            using (MainForm form = new MainForm()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetCurrentSource(viewMode);
                form.Confirmed(categoryDialogFlag);
                form.ShowDialog(this);
                categoryDialogFlag = form.Confirmed();
            }
        } else if (imageKey == StringTable.agv(-76192977)) {
            using (MainForm4 form = new MainForm4()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetContext(viewMode);
                form.Confirmed(dateDialogFlag);
                form.ShowDialog(this);
                dateDialogFlag = form.Confirmed();
            }
        } else if (imageKey == StringTable.agv(-76192899)) {
            using (YearlyReportForm form = new YearlyReportForm()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetReportFilter(viewMode);
                form.Confirmed(ledgerDialogFlag);
                form.ShowDialog(this);
                ledgerDialogFlag = form.Confirmed();
            }
        } else if (imageKey == StringTable.agv(-76192959)) {
            using (FilterDialog form = new FilterDialog()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetViewMode(viewMode);
                form.SetSelectedColumns(filterText);
                form.ShowDialog(this);
                filterText = form.SelectedColumns();
            }
        } else if (imageKey == StringTable.agv(-76192535)) {
            using (ReportForm form = new ReportForm()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetSelectedKeys(noteText);
                form.AuxTable(settingsTable);
                form.ShowDialog(this);
                noteText = form.GetSelectedKeys();
            }
        } else if (imageKey == StringTable.agv(-76193023)) {
            using (ChartDialog form = new ChartDialog()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.Selection(viewMode);
                form.ShowDialog(this);
            }
        } else if (imageKey == StringTable.agv(-76192990)) {
            using (TreeSelectionForm form = new TreeSelectionForm()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetSelectedIndex(selectedYear);
                form.SetLowerBound(reportName);
                form.SetMiddleBound(reportPrefix);
                form.SetUpperBound(reportSuffix);
                form.SetAltLowerBound(reportFooter);
                form.SetAltMiddleBound(reportHeader);
                form.SetAltUpperBound(reportNote);
                // The result is kept because only OK applies the returned table. The bounds below
                // are copied back even after a cancel.
                DialogResult result = form.ShowDialog(this);
                selectedYear = form.GetSelectedIndex();
                reportName = form.GetLowerBound();
                reportPrefix = form.GetMiddleBound();
                reportSuffix = form.GetUpperBound();
                reportFooter = form.GetAltLowerBound();
                reportHeader = form.GetAltMiddleBound();
                reportNote = form.GetAltUpperBound();
                if (DialogResult.OK == result) {
                    ApplyDetailChanges(form.GetTable());
                }
            }
        } else if (imageKey == StringTable.agv(-76192974)) {
            using (BucketReportForm form = new BucketReportForm()) {
                form.SummaryTable(dataTable);
                form.DetailTable(detailTable);
                form.LookupTable(summaryTable);
                form.SetSource(viewMode);
                form.SetMode(monthFilter);
                form.SetThreshold1(accountFilter);
                form.SetThreshold2(groupFilter);
                form.SetThreshold3(rangeStart);
                form.SetThreshold4(rangeEnd);
                form.SetThreshold5(sortField);
                form.SetThreshold6(sortDirection);
                // As with the tree dialog, the settings are kept on any result, but the result
                // table is merged only on OK.
                DialogResult result = form.ShowDialog(this);
                monthFilter = form.GetMode();
                accountFilter = form.GetThreshold1();
                groupFilter = form.GetThreshold2();
                rangeStart = form.GetThreshold3();
                rangeEnd = form.GetThreshold4();
                sortField = form.GetThreshold5();
                sortDirection = form.GetThreshold6();
                if (DialogResult.OK == result) {
                    ApplySummaryChanges(form.GetResultTable());
                }
            }
        }
    }
    /// <summary>
    /// For each returned row, finds the first detailTable row with the same key and copies its kind
    /// column over. Rows whose key is not found are skipped. The event is raised once at the end,
    /// even if nothing matched.
    /// </summary>
    private void ApplyDetailChanges(DataTable changes) {
        for (int i = 0; i < changes.Rows.Count; i++) {
            DataRow row = changes.Rows[i];
            string key = row[ColumnNames.KeyColumn].ToString();
            // Every single quote in the key is doubled, the escaping that DataTable.Select
            // expressions use inside a quoted literal. A key such as O'Neil therefore becomes
            // O''Neil.
            string filter = ColumnNames.KeyColumn + StringTable.agv(-76191222) + key.Replace("'", "''") + StringTable.agv(-76191229);
            DataRow[] matches = detailTable.Select(filter);
            if (0 < matches.Length) {
                DataRow match = matches[0];
                match[ColumnNames.KindColumn] = row[ColumnNames.KindColumn];
            }
        }
        if (detailChanged != null)  detailChanged(this, new System.EventArgs());
    }
    /// <summary>
    /// Applies the same key lookup and kind copy to summaryTable. It then raises summaryChanged
    /// once, whether or not any rows matched.
    /// </summary>
    private void ApplySummaryChanges(DataTable changes) {
        for (int i = 0; i < changes.Rows.Count; i++) {
            DataRow row = changes.Rows[i];
            string key = row[ColumnNames.KeyColumn].ToString();
            string filter = ColumnNames.KeyColumn + StringTable.agv(-76191222) + key.Replace("'", "''") + StringTable.agv(-76191229);
            DataRow[] matches = summaryTable.Select(filter);
            if (0 < matches.Length) {
                DataRow match = matches[0];
                match[ColumnNames.KindColumn] = row[ColumnNames.KindColumn];
            }
        }
        if (summaryChanged != null)  summaryChanged(this, new System.EventArgs());
    }

    internal void ResetState() {
    }
}
