/*
 * Combines a tree navigator on the left with a detail area on the right: a header showing a name
 * and a link, with a summary view below it. Five DataTables come in through setters and are passed
 * on to the tree and the summary view. The lookup table also supplies the name and URL for the
 * tree's selected path. Tree notifications decide whether detailPanel or emptyHeaderPanel is
 * visible and refresh the details. Each change of the name label's text becomes the summary view's
 * filter text.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

public sealed class RecordBrowser : UserControl {
    private DataTable mainTable;
    private DataTable lookupTable;
    private DataTable filterTable;
    private DataTable itemTable;
    private DataTable historyTable;
    private int navigatorWidth;
    private int gridSelection;
    private string selectedKey;
    private IContainer components;
    private BorderPanel borderPanel;
    private HeaderPanel headerPanel;
    private Label linkCaptionLabel;
    private Label nameCaptionLabel;
    private Panel summaryPanel;
    private MonthlySummaryView summaryView;
    private Panel contentPanel;
    private Splitter splitter;
    private TreeBrowserControl treeBrowser;
    private ImageList imageList;
    private Label nameLabel;
    private LinkLabel linkLabel;
    private Panel detailPanel;
    private HeaderPanel emptyHeaderPanel;

    public RecordBrowser() {
        InitializeComponent();

        // Docking is set after InitializeComponent, so the fixed designer locations give way to
        // docked layout; contentPanel is moved to the front among borderPanel's children.
        this.borderPanel.Dock = DockStyle.Fill;
        this.contentPanel.BringToFront();
        this.contentPanel.Dock = DockStyle.Fill;
        this.detailPanel.Dock = DockStyle.Fill;
        this.headerPanel.Dock = DockStyle.Top;
        this.summaryPanel.Dock = DockStyle.Fill;
        this.summaryView.Dock = DockStyle.Fill;
        this.emptyHeaderPanel.Dock = DockStyle.Fill;

        nameCaptionLabel.BackColor = Color.Transparent;
        nameLabel.BackColor = Color.Transparent;
        linkCaptionLabel.BackColor = Color.Transparent;
        linkLabel.BackColor = Color.Transparent;

        // Both header panels get the same top, bottom, border and fill colors, so switching
        // between them keeps one look.
        headerPanel.SetTopColor(Color.White);
        headerPanel.SetBottomColor(Color.White);
        headerPanel.SetBorderColor(Color.LightSlateGray);
        headerPanel.SetFillColor(Color.FromArgb(234, 240, 242));

        emptyHeaderPanel.SetTopColor(Color.White);
        emptyHeaderPanel.SetBottomColor(Color.White);
        emptyHeaderPanel.SetBorderColor(Color.LightSlateGray);
        emptyHeaderPanel.SetFillColor(Color.FromArgb(234, 240, 242));

        this.treeBrowser.AddNodeSelected(new JobEventHandler(this.展開完了通知受け));
        this.treeBrowser.AddDataChanged(new EventHandler(this.選択行変更完了通知受け));
        this.treeBrowser.AddNodeActivated(new HeaderEventHandler(this.削除完了通知受け));

        linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
        nameLabel.TextChanged += new EventHandler(this.nameLabel_TextChanged);
    }

    #region プロパティ

    internal DataTable GetMainTable() { return this.mainTable; }
    /// <summary>
    /// The tables reach the children under differing names: mainTable goes to the tree's
    /// SetExtraTable, lookupTable to SetMainTable and SetSourceTable, and filterTable to
    /// SetOtherTable and SetLedgerTable. The item and history tables go only to the summary view.
    /// </summary>
    internal void SetMainTable(DataTable value) { this.mainTable = value; this.treeBrowser.SetExtraTable(this.mainTable); this.summaryView.SetDataTable(this.mainTable); }
    internal DataTable GetLookupTable() { return this.lookupTable; }
    /// <summary>
    /// Setting the lookup table also hides the detail panel and shows the empty header until a node
    /// is selected.
    /// </summary>
    internal void SetLookupTable(DataTable value) { this.lookupTable = value; this.treeBrowser.SetMainTable(this.lookupTable); this.summaryView.SetSourceTable(this.lookupTable); this.detailPanel.Visible = false; this.emptyHeaderPanel.Visible = true; }
    internal DataTable GetFilterTable() { return this.filterTable; }
    internal void SetFilterTable(DataTable value) { this.filterTable = value; this.treeBrowser.SetOtherTable(this.filterTable); this.summaryView.SetLedgerTable(this.filterTable); }
    internal DataTable GetItemTable() { return this.itemTable; }
    internal void SetItemTable(DataTable value) { this.itemTable = value; this.summaryView.SetPeriodTable(this.itemTable); }
    internal DataTable GetHistoryTable() { return this.historyTable; }
    internal void SetHistoryTable(DataTable value) { this.historyTable = value; this.summaryView.SetBalanceTable(this.historyTable); }

    /// <summary>
    /// These getters first refresh the cached field from the child control, so the field only
    /// mirrors the last read or write.
    /// </summary>
    internal int GetNavigatorWidth() { this.navigatorWidth = this.treeBrowser.Width; return this.navigatorWidth; }
    internal void SetNavigatorWidth(int value) { this.navigatorWidth = value; this.treeBrowser.Width = this.navigatorWidth; }
    internal int GetGridSelection() { this.gridSelection = this.summaryView.GetPanelWidth(); return this.gridSelection; }
    internal void SetGridSelection(int value) { this.gridSelection = value; this.summaryView.SetPanelWidth(this.gridSelection); }
    internal string GetSelectedKey() { this.selectedKey = treeBrowser.GetPendingPath(); return this.selectedKey; }
    internal void SetSelectedKey(string value) { this.selectedKey = value; this.treeBrowser.SetPendingPath(this.selectedKey); }

    #endregion


    #region メソッド

    internal void ShowSelectedDetails() {
        // If no row matches the selected path, the labels keep their previous text, but the
        // category filter is still applied with that path.
        string ff_id = this.treeBrowser.GetSelectedPath();
        DataRow r = ReportBuilder.FindFirstRowCopy(this.lookupTable, ff_id);
        if (r != null) {
            string ff_name = r[ColumnNames.NameColumn].ToString();
            string ff_hp_url = r[ColumnNames.UrlColumn].ToString();

            // Changing nameLabel's text also passes the new text to the summary view's filter
            // through nameLabel_TextChanged.
            this.nameLabel.Text = ff_name;
            this.linkLabel.Text = ff_hp_url;
        }

        this.summaryView.SetCategoryFilter(ff_id);
    }

    #endregion

    #region 派生クラスへのコールバック関数

    private void 展開完了通知受け(object s, NodeSelectionState e) {
        try {
            // The wait cursor is restored in finally, and any exception is reported through
            // ErrorReporter.ShowError instead of propagating.
            this.Cursor = Cursors.WaitCursor;

            TreeNode n = e.GetNode();

            // A node with no Tag shows the empty header instead of details.
            if (n.Tag == null) {
                this.detailPanel.Visible = false;
                this.emptyHeaderPanel.Visible = true;
                return;
            }

            this.detailPanel.Visible = true;
            this.emptyHeaderPanel.Visible = false;

            this.ShowSelectedDetails();
            return;
        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = Cursors.Default;
        }
    }
    private void 選択行変更完了通知受け(object s, EventArgs e) {
        try {
            this.Cursor = Cursors.WaitCursor;

            this.ShowSelectedDetails();

            return;
        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = Cursors.Default;
        }
    }
    private void 削除完了通知受け(object s, NameHolder e) {
        try {
            this.Cursor = Cursors.WaitCursor;

            // Only the case of no selected tree node changes the display; with a selection, the
            // view is left as it is.
            TreeNode n = this.treeBrowser.GetTreeView().SelectedNode;
            if (n == null) {
                this.detailPanel.Visible = false;
                this.emptyHeaderPanel.Visible = true;
                return;
            }

            return;
        } catch (Exception ex) {
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        try {
            // The displayed link text is handed to OpenWithShell; any exception from it is
            // discarded.
            ErrorReporter.OpenWithShell(this.linkLabel.Text);
        } catch { }
    }
    private void nameLabel_TextChanged(object sender, EventArgs e) {
        this.summaryView.SetFilterText(this.nameLabel.Text);
    }
    #endregion

    #region フォーム回りのプロパティ・メソッド

    internal void ResetLayout() {
        
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the hierarchy: borderPanel holds contentPanel, which holds the empty header, the
    /// detail panel, a splitter and the tree docked left at 160 pixels. The detail panel holds the
    /// header labels and the summary panel. Layout is suspended during setup and resumed at the
    /// end.
    /// </summary>
    private void InitializeComponent() {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordBrowser));
        this.imageList = new ImageList(this.components);
        this.borderPanel = new BorderPanel();
        this.contentPanel = new Panel();
        this.emptyHeaderPanel = new HeaderPanel();
        this.detailPanel = new Panel();
        this.summaryPanel = new Panel();
        this.summaryView = new MonthlySummaryView();
        this.headerPanel = new HeaderPanel();
        this.nameLabel = new Label();
        this.linkLabel = new LinkLabel();
        this.linkCaptionLabel = new Label();
        this.nameCaptionLabel = new Label();
        this.splitter = new Splitter();
        this.treeBrowser = new TreeBrowserControl();
        this.borderPanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.detailPanel.SuspendLayout();
        this.summaryPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();

        this.imageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.agv(-76192585));
        this.imageList.TransparentColor = Color.Transparent;
        this.imageList.Images.SetKeyName(0, StringTable.agv(-76186666));

        this.borderPanel.SetBorderColor(Color.LightSlateGray);
        this.borderPanel.Controls.Add(this.contentPanel);
        this.borderPanel.Location = new Point(4, 4);
        this.borderPanel.Name = StringTable.agv(-76192613);
        this.borderPanel.Size = new Size(736, 536);
        this.borderPanel.TabIndex = 0;

        this.contentPanel.Controls.Add(this.emptyHeaderPanel);
        this.contentPanel.Controls.Add(this.detailPanel);
        this.contentPanel.Controls.Add(this.splitter);
        this.contentPanel.Controls.Add(this.treeBrowser);
        this.contentPanel.Location = new Point(8, 8);
        this.contentPanel.Name = StringTable.agv(-76192497);
        this.contentPanel.Size = new Size(716, 516);
        this.contentPanel.TabIndex = 0;

        this.emptyHeaderPanel.Location = new Point(168, 448);
        this.emptyHeaderPanel.Name = StringTable.agv(-76216699);
        this.emptyHeaderPanel.Size = new Size(460, 32);
        this.emptyHeaderPanel.TabIndex = 3;

        this.detailPanel.Controls.Add(this.summaryPanel);
        this.detailPanel.Controls.Add(this.headerPanel);
        this.detailPanel.Location = new Point(168, 8);
        this.detailPanel.Name = StringTable.agv(-76216686);
        this.detailPanel.Size = new Size(460, 428);
        this.detailPanel.TabIndex = 2;

        this.summaryPanel.Controls.Add(this.summaryView);
        this.summaryPanel.Location = new Point(8, 72);
        this.summaryPanel.Name = StringTable.agv(-76216734);
        this.summaryPanel.Size = new Size(416, 328);
        this.summaryPanel.TabIndex = 1;

        this.summaryView.Location = new Point(4, 12);
        this.summaryView.Name = StringTable.agv(-76216754);
        this.summaryView.Size = new Size(404, 300);
        this.summaryView.TabIndex = 0;

        this.headerPanel.Controls.Add(this.nameLabel);
        this.headerPanel.Controls.Add(this.linkLabel);
        this.headerPanel.Controls.Add(this.linkCaptionLabel);
        this.headerPanel.Controls.Add(this.nameCaptionLabel);
        this.headerPanel.Location = new Point(8, 8);
        this.headerPanel.Name = StringTable.agv(-76191919);
        this.headerPanel.Size = new Size(420, 56);
        this.headerPanel.TabIndex = 0;

        this.nameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.nameLabel.BackColor = Color.Transparent;
        this.nameLabel.Font = new Font(StringTable.agv(-76193386), 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        this.nameLabel.Location = new Point(60, 4);
        this.nameLabel.Name = StringTable.agv(-76217701);
        this.nameLabel.Size = new Size(356, 23);
        this.nameLabel.TabIndex = 1;
        this.nameLabel.Text = StringTable.agv(-76190195);
        this.nameLabel.TextAlign = ContentAlignment.BottomLeft;

        this.linkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.linkLabel.BackColor = Color.Transparent;
        this.linkLabel.Location = new Point(60, 32);
        this.linkLabel.Name = StringTable.agv(-76216743);
        this.linkLabel.Size = new Size(356, 16);
        this.linkLabel.TabIndex = 3;
        this.linkLabel.TabStop = true;
        this.linkLabel.Text = StringTable.agv(-76216790);
        this.linkLabel.TextAlign = ContentAlignment.BottomLeft;

        this.linkCaptionLabel.BackColor = Color.Transparent;
        this.linkCaptionLabel.Location = new Point(4, 32);
        this.linkCaptionLabel.Name = StringTable.agv(-76216773);
        this.linkCaptionLabel.Size = new Size(56, 16);
        this.linkCaptionLabel.TabIndex = 2;
        this.linkCaptionLabel.Text = StringTable.agv(-76216823);
        this.linkCaptionLabel.TextAlign = ContentAlignment.BottomLeft;

        this.nameCaptionLabel.BackColor = Color.Transparent;
        this.nameCaptionLabel.Location = new Point(4, 8);
        this.nameCaptionLabel.Name = StringTable.agv(-76216804);
        this.nameCaptionLabel.Size = new Size(56, 19);
        this.nameCaptionLabel.TabIndex = 0;
        this.nameCaptionLabel.Text = StringTable.agv(-76216341);
        this.nameCaptionLabel.TextAlign = ContentAlignment.BottomLeft;

        this.splitter.Location = new Point(160, 0);
        this.splitter.Name = StringTable.agv(-76216328);
        this.splitter.Size = new Size(3, 516);
        this.splitter.TabIndex = 1;
        this.splitter.TabStop = false;

        this.treeBrowser.Dock = DockStyle.Left;
        this.treeBrowser.Location = new Point(0, 0);
        this.treeBrowser.Name = StringTable.agv(-76216381);
        this.treeBrowser.Size = new Size(160, 516);
        this.treeBrowser.TabIndex = 0;
        this.treeBrowser.SetHeaderText(StringTable.agv(-76197099));

        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.borderPanel);
        this.Name = StringTable.agv(-76216402);
        this.Size = new Size(756, 547);
        this.borderPanel.ResumeLayout(false);
        this.contentPanel.ResumeLayout(false);
        this.detailPanel.ResumeLayout(false);
        this.summaryPanel.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion




}
