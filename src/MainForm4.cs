/*
 * Shows a lookup choice and a year choice in a header above six tabs of report views. OnLoad fills
 * the lookup from SummaryTable and DetailTable and restores the year mode from Confirmed(). After
 * that, a change in either header control rebuilds every report table through ReportBuilder and
 * hands each table to its panel. OnClosing passes the current year mode back to Confirmed.
 */
#pragma warning disable 1591

#region Using directives
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
#endregion

public sealed class MainForm4 : BaseForm3
{
    private System.ComponentModel.IContainer components;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private DataGridPanel printPanel;
    private TabPage tabPage2;
    private DataGridPanel dataTablePanel;
    private TabPage tabPage3;
    private DataGridPanel importPanel;
    private TabPage tabPage4;
    private DataGridPanel exportPanel;
    private TabPage tabPage5;
    private ReportListControl rankingPanel;
    private TabPage tabPage6;
    private TransactionListControl printGraphPanel;
    private TabPage tabPage7;
    private HeaderPanel headerPanel;
    private YearSelector yearSelector;
    private LookupBox lookupBox;
    /// <summary>
    /// Passed to rankingPanel on every rebuild. A change made through SetContext shows only at the
    /// next rebuild.
    /// </summary>
    private ViewMode viewMode;

    public MainForm4()
    {
        InitializeComponent();
        this.Text = "エクセルインポート";
        this.MinimumSize = new Size(700, 450);

        // Fill docking overrides the designer sizes, so each panel takes up its whole page.
        this.tabControl1.Dock = DockStyle.Fill;
        this.printPanel.Dock = DockStyle.Fill;
        this.dataTablePanel.Dock = DockStyle.Fill;
        this.importPanel.Dock = DockStyle.Fill;
        this.exportPanel.Dock = DockStyle.Fill;
        this.rankingPanel.Dock = DockStyle.Fill;
        this.printGraphPanel.Dock = DockStyle.Fill;

        this.printPanel.SetColumnTitle(StringTable.agv(-76192185));
        this.dataTablePanel.SetColumnTitle(StringTable.agv(-76191205));
        this.importPanel.SetColumnTitle(StringTable.agv(-76191216));
        this.exportPanel.SetColumnTitle(StringTable.agv(-76190745));

        this.printPanel.SetDisplayColumn(StringTable.agv(-76190726));
        this.dataTablePanel.SetDisplayColumn(StringTable.agv(-76190774));
        this.importPanel.SetDisplayColumn(StringTable.agv(-76190756));
        this.exportPanel.SetDisplayColumn(StringTable.agv(-76190801));

        this.headerPanel.SetTopColor(Color.White);
        this.headerPanel.SetBottomColor(Color.White);
        this.headerPanel.SetBorderColor(Color.LightSlateGray);
        this.headerPanel.SetFillColor(Color.FromArgb(234, 240, 242));

        // Both header changes lead to the same full rebuild in NodeUpdated.
        this.yearSelector.AddSelectionChanged(new EventHandler(yearSelector_SelectionChanged));
        this.lookupBox.AddSelectionChangedHandler(new EventHandler(lookupBox_Changed));

        // The designer adds seven pages; dropping the seventh here leaves six visible tabs.
        this.tabControl1.TabPages.Remove(this.tabPage7);
        // Replaces the designer's tab height of 24 with 28.
        this.tabControl1.ItemSize = new Size(59, 28);

        for (int i = 0; i < this.tabControl1.TabPages.Count; i++)
        {
            TabPage tp = this.tabControl1.TabPages[i];
            string tabName = tp.Text;
            tabName = tabName.Trim();
            // Trimming first keeps the padding at one space on each side, so "A" and " A " both
            // become " A ".
            tabName = " " + tabName + " ";
            tp.Text = tabName;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.tabControl1 = new TabControl();
        this.tabPage1 = new TabPage();
        this.printPanel = new DataGridPanel();
        this.tabPage2 = new TabPage();
        this.dataTablePanel = new DataGridPanel();
        this.tabPage3 = new TabPage();
        this.importPanel = new DataGridPanel();
        this.tabPage4 = new TabPage();
        this.exportPanel = new DataGridPanel();
        this.tabPage5 = new TabPage();
        this.rankingPanel = new ReportListControl();
        this.tabPage6 = new TabPage();
        this.printGraphPanel = new TransactionListControl();
        this.tabPage7 = new TabPage();
        this.headerPanel = new HeaderPanel();
        this.lookupBox = new LookupBox();
        this.yearSelector = new YearSelector();
        this.tabControl1.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.tabPage2.SuspendLayout();
        this.tabPage3.SuspendLayout();
        this.tabPage4.SuspendLayout();
        this.tabPage5.SuspendLayout();
        this.tabPage6.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Controls.Add(this.tabPage2);
        this.tabControl1.Controls.Add(this.tabPage3);
        this.tabControl1.Controls.Add(this.tabPage4);
        this.tabControl1.Controls.Add(this.tabPage5);
        this.tabControl1.Controls.Add(this.tabPage6);
        this.tabControl1.Controls.Add(this.tabPage7);
        this.tabControl1.ItemSize = new Size(59, 24);
        this.tabControl1.Location = new Point(4, 48);
        this.tabControl1.Name = StringTable.agv(-76190870);
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new Size(760, 424);
        this.tabControl1.TabIndex = 1;
        // 
        // tabPage1
        // 
        this.tabPage1.Controls.Add(this.printPanel);
        this.tabPage1.Location = new Point(4, 28);
        this.tabPage1.Name = StringTable.agv(-76190853);
        this.tabPage1.Size = new Size(752, 392);
        this.tabPage1.TabIndex = 7;
        this.tabPage1.Text = StringTable.agv(-76190908);
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // printPanel
        // 
        this.printPanel.Location = new Point(4, 4);
        this.printPanel.Name = StringTable.agv(-76190885);
        this.printPanel.Size = new Size(496, 212);
        this.printPanel.TabIndex = 0;
        // 
        // tabPage2
        // 
        this.tabPage2.Controls.Add(this.dataTablePanel);
        this.tabPage2.Location = new Point(4, 28);
        this.tabPage2.Name = StringTable.agv(-76190938);
        this.tabPage2.Size = new Size(752, 392);
        this.tabPage2.TabIndex = 0;
        this.tabPage2.Text = StringTable.agv(-76190923);
        this.tabPage2.UseVisualStyleBackColor = true;
        // 
        // dataTablePanel
        // 
        this.dataTablePanel.Location = new Point(4, 4);
        this.dataTablePanel.Name = StringTable.agv(-76190968);
        this.dataTablePanel.Size = new Size(496, 212);
        this.dataTablePanel.TabIndex = 0;
        // 
        // tabPage3
        // 
        this.tabPage3.Controls.Add(this.importPanel);
        this.tabPage3.Location = new Point(4, 28);
        this.tabPage3.Name = StringTable.agv(-76190951);
        this.tabPage3.Size = new Size(752, 392);
        this.tabPage3.TabIndex = 1;
        this.tabPage3.Text = StringTable.agv(-76190496);
        this.tabPage3.UseVisualStyleBackColor = true;
        // 
        // importPanel
        // 
        this.importPanel.Location = new Point(4, 4);
        this.importPanel.Name = StringTable.agv(-76190475);
        this.importPanel.Size = new Size(496, 212);
        this.importPanel.TabIndex = 1;
        // 
        // tabPage4
        // 
        this.tabPage4.Controls.Add(this.exportPanel);
        this.tabPage4.Location = new Point(4, 28);
        this.tabPage4.Name = StringTable.agv(-76190498);
        this.tabPage4.Size = new Size(752, 392);
        this.tabPage4.TabIndex = 2;
        this.tabPage4.Text = StringTable.agv(-76190550);
        this.tabPage4.UseVisualStyleBackColor = true;
        // 
        // exportPanel
        // 
        this.exportPanel.Location = new Point(4, 4);
        this.exportPanel.Name = StringTable.agv(-76190531);
        this.exportPanel.Size = new Size(496, 212);
        this.exportPanel.TabIndex = 2;
        // 
        // tabPage5
        // 
        this.tabPage5.Controls.Add(this.rankingPanel);
        this.tabPage5.Location = new Point(4, 28);
        this.tabPage5.Name = StringTable.agv(-76190604);
        this.tabPage5.Size = new Size(752, 392);
        this.tabPage5.TabIndex = 4;
        this.tabPage5.Text = StringTable.agv(-76190655);
        this.tabPage5.UseVisualStyleBackColor = true;
        // 
        // rankingPanel
        // 
        this.rankingPanel.Location = new Point(8, 8);
        this.rankingPanel.Name = StringTable.agv(-76190638);
        this.rankingPanel.Size = new Size(732, 372);
        this.rankingPanel.TabIndex = 1;
        // 
        // tabPage6
        // 
        this.tabPage6.Controls.Add(this.printGraphPanel);
        this.tabPage6.Location = new Point(4, 28);
        this.tabPage6.Name = StringTable.agv(-76190659);
        this.tabPage6.Size = new Size(752, 392);
        this.tabPage6.TabIndex = 5;
        this.tabPage6.Text = StringTable.agv(-76190711);
        this.tabPage6.UseVisualStyleBackColor = true;
        // 
        // printGraphPanel
        // 
        this.printGraphPanel.Location = new Point(8, 8);
        this.printGraphPanel.Name = StringTable.agv(-76190694);
        this.printGraphPanel.Size = new Size(732, 372);
        this.printGraphPanel.TabIndex = 0;
        // 
        // tabPage7
        // 
        this.tabPage7.Location = new Point(4, 28);
        this.tabPage7.Name = StringTable.agv(-76190236);
        this.tabPage7.Size = new Size(752, 392);
        this.tabPage7.TabIndex = 6;
        this.tabPage7.Text = StringTable.agv(-76190222);
        this.tabPage7.UseVisualStyleBackColor = true;
        // 
        // headerPanel
        // 
        this.headerPanel.Controls.Add(this.lookupBox);
        this.headerPanel.Controls.Add(this.yearSelector);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(0, 0);
        this.headerPanel.Name = StringTable.agv(-76190794);
        this.headerPanel.Size = new Size(792, 44);
        this.headerPanel.TabIndex = 0;
        // 
        // lookupBox
        // 
        this.lookupBox.SetSelectedKey(string.Empty);
        this.lookupBox.SetDataSource((DataTable)null);
        this.lookupBox.Location = new Point(8, 8);
        this.lookupBox.Name = StringTable.agv(-76189738);
        this.lookupBox.Size = new Size(440, 28);
        this.lookupBox.TabIndex = 0;
        // 
        // yearSelector
        // 
        this.yearSelector.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.yearSelector.BackColor = Color.Transparent;
        this.yearSelector.Cursor = Cursors.Default;
        this.yearSelector.Location = new Point(584, 12);
        this.yearSelector.Name = StringTable.agv(-76190842);
        this.yearSelector.Size = new Size(200, 20);
        this.yearSelector.TabIndex = 1;
        // 
        // MainForm4
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(792, 516);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.headerPanel);
        this.Name = StringTable.agv(-76202433);
        this.Text = StringTable.agv(-76202433);
        this.Controls.SetChildIndex(this.headerPanel, 0);
        this.Controls.SetChildIndex(this.tabControl1, 0);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage2.ResumeLayout(false);
        this.tabPage3.ResumeLayout(false);
        this.tabPage4.ResumeLayout(false);
        this.tabPage5.ResumeLayout(false);
        this.tabPage6.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Plain accessors for viewMode; setting it does not trigger a rebuild.
    /// </summary>
    internal ViewMode GetContext()
    {
        return this.viewMode;
    }
    internal void SetContext(ViewMode value)
    {
        this.viewMode = value;
    }
    /// <summary>
    /// The header controls are filled after base.OnLoad; the year choice comes from Confirmed(), the
    /// counterpart of what OnClosing passes to Confirmed.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        this.lookupBox.SetEditTable(SummaryTable());
        this.lookupBox.SetDataSource(DetailTable());
        this.yearSelector.SetSpecificYear(Confirmed());
    }

    /// <summary>
    /// Errors from the rebuild are shown to the user instead of escaping the event.
    /// </summary>
    private void yearSelector_SelectionChanged(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            NodeUpdated();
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
    /// Same wrapper as yearSelector_SelectionChanged, used for a new lookup choice.
    /// </summary>
    private void lookupBox_Changed(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            NodeUpdated();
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
    /// Nothing is built while SummaryTable() returns null. limit stays null unless a specific year is chosen.
    /// Every builder gets the same limit and lookup key, so all tabs agree.
    /// </summary>
    private void NodeUpdated()
    {
        if (null == SummaryTable()) return;

        Nullable<int> limit;
        // Null asks the builders for every year.
        limit = null;
        if (this.yearSelector.IsSpecificYear())
        {
            limit = this.yearSelector.GetSelectedYear();
        }

        string nodeText = this.lookupBox.GetSelectedKey();
        // Each of the four grid tabs gets one table, in tab order: monthly, day of month, weekday
        // and range band.
        DataTable fcTable = ReportBuilder.BuildMonthlyTable(SummaryTable(),
             limit, nodeText, string.Empty, string.Empty);
        DataTable jtTable = ReportBuilder.BuildDayOfMonthTable(SummaryTable(),
             limit, nodeText, string.Empty, string.Empty);
        DataTable thTable = ReportBuilder.BuildWeekdayTable(SummaryTable(),
             limit, nodeText, string.Empty, string.Empty);
        DataTable zbTable = ReportBuilder.BuildRangeBandTable(SummaryTable(),
             limit, nodeText, string.Empty, string.Empty);

        this.printPanel.SetDataTable(fcTable);
        this.dataTablePanel.SetDataTable(jtTable);
        this.importPanel.SetDataTable(thTable);
        this.exportPanel.SetDataTable(zbTable);

        // The ranking tab also needs the lookup table and receives two period tables at once.
        DataTable fcTableRecent = ReportBuilder.BuildTableForPeriod(SummaryTable(),
            LookupTable(), limit, nodeText);
        DataTable jtTableRecent = ReportBuilder.BuildPrimaryPeriodTable(SummaryTable(),
            LookupTable(), limit, nodeText);
        this.rankingPanel.PopulateList(this.viewMode, fcTableRecent, jtTableRecent);

        DataTable limitTable = ReportBuilder.BuildTotalsTable(SummaryTable(),
            limit, nodeText, string.Empty, string.Empty);
        this.printGraphPanel.LoadTransactions(limitTable);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // Saved before base.OnClosing raises Closing, so it is stored even when a Closing handler
        // cancels the close.
        Confirmed(this.yearSelector.IsSpecificYear());
        base.OnClosing(e);
    }
}
