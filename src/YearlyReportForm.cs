/*
 * Presents yearly aggregations of a summary table on several tabs, filtered by a year selector and
 * a source selector. Changing either selector calls RefreshReport, which rebuilds every tab from
 * SummaryTable() with the same year and source filter. OnLoad hands the tables and viewMode to the
 * source selector and restores the year mode from Confirmed(). OnClosing passes the current year
 * mode back to Confirmed(bool). SetReportFilter must therefore be called before the form loads to
 * take effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#pragma warning disable 1591

/// <summary>
/// 年次集計画面
/// </summary>
public sealed class YearlyReportForm : BaseForm3
{
    #region デザイナ
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageByCompany;
    private DataGridPanel dgvByCompany;
    private System.Windows.Forms.TabPage tabPageByFactory;
    private DataGridPanel dgvByFactory;
    private System.Windows.Forms.TabPage tabPageByDepartment;
    private DataGridPanel dgvByDepartment;
    private System.Windows.Forms.TabPage tabPageByEmployee;
    private DataGridPanel dgvByEmployee;
    private System.Windows.Forms.TabPage tabPageChart;
    private ResultsPanel dgvSoojiki;
    private System.Windows.Forms.TabPage tabPageSougou;
    private TransactionListControl fooSougou;
    private System.Windows.Forms.TabPage tabPageReserve;
    private HeaderPanel hedSearch;
    private YearSelector ndpGenyoku;
    private SourceSelectorControl selSource;
    #endregion

    /// <summary>
    /// Read only in OnLoad; a later SetReportFilter call does not update the source selector.
    /// </summary>
    private ViewMode viewMode;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public YearlyReportForm()
    {
        this.InitializeComponent();
        this.Text = StringTable.Get(-76191673);
        this.MinimumSize = new System.Drawing.Size(700, 450);

        // Fill docking replaces the fixed designer sizes so the tabs and grids follow the form's
        // size.
        this.tabControl.Dock = DockStyle.Fill;
        this.dgvByCompany.Dock = DockStyle.Fill;
        this.dgvByFactory.Dock = DockStyle.Fill;
        this.dgvByDepartment.Dock = DockStyle.Fill;
        this.dgvByEmployee.Dock = DockStyle.Fill;
        this.dgvSoojiki.Dock = DockStyle.Fill;
        this.fooSougou.Dock = DockStyle.Fill;

        // Sets, for each grid, the title of its key column and the column that supplies its text.
        this.dgvByCompany.SetColumnTitle("月");
        this.dgvByFactory.SetColumnTitle(StringTable.Get(-76191205));
        this.dgvByDepartment.SetColumnTitle(StringTable.Get(-76191216));
        this.dgvByEmployee.SetColumnTitle(StringTable.Get(-76190745));
        this.dgvByCompany.SetDisplayColumn("month");
        this.dgvByFactory.SetDisplayColumn(StringTable.Get(-76190774));
        this.dgvByDepartment.SetDisplayColumn(StringTable.Get(-76190756));
        this.dgvByEmployee.SetDisplayColumn(StringTable.Get(-76190801));

        this.hedSearch.SetTopColor(Color.White);
        this.hedSearch.SetBottomColor(Color.White);
        this.hedSearch.SetBorderColor(Color.LightSlateGray);
        this.hedSearch.SetFillColor(Color.FromArgb(234, 240, 242));

        // Attached after InitializeComponent, so designer setup cannot trigger RefreshReport.
        this.ndpGenyoku.AddSelectionChanged(new EventHandler(ndpGenyoku_SelectionChanged));
        this.selSource.AddSelectionChanged(new EventHandler(selSource_SelectionChanged));

        // The designer adds this tab, but it is removed before display. The tab height is raised
        // from the designer's 24 to 28.
        this.tabControl.TabPages.Remove(this.tabPageReserve);
        this.tabControl.ItemSize = new System.Drawing.Size(59, 28);
        // Runs after the removal, so only visible tabs get their trimmed text wrapped in the same
        // string on both sides.
        for(int i = 0; i < this.tabControl.TabPages.Count; i++)
        {
            TabPage page = this.tabControl.TabPages[i];
            string text = page.Text;
            text = text.Trim();
            text = StringTable.Get(-76190786) + text + StringTable.Get(-76190786);
            page.Text = text;
        }
    }

    private void InitializeComponent() {
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageByCompany = new System.Windows.Forms.TabPage();
        this.dgvByCompany = new DataGridPanel();
        this.tabPageByFactory = new System.Windows.Forms.TabPage();
        this.dgvByFactory = new DataGridPanel();
        this.tabPageByDepartment = new System.Windows.Forms.TabPage();
        this.dgvByDepartment = new DataGridPanel();
        this.tabPageByEmployee = new System.Windows.Forms.TabPage();
        this.dgvByEmployee = new DataGridPanel();
        this.tabPageChart = new System.Windows.Forms.TabPage();
        this.dgvSoojiki = new ResultsPanel();
        this.tabPageSougou = new System.Windows.Forms.TabPage();
        this.fooSougou = new TransactionListControl();
        this.tabPageReserve = new System.Windows.Forms.TabPage();
        this.hedSearch = new HeaderPanel();
        this.selSource = new SourceSelectorControl();
        this.ndpGenyoku = new YearSelector();
        this.tabControl.SuspendLayout();
        this.tabPageByCompany.SuspendLayout();
        this.tabPageByFactory.SuspendLayout();
        this.tabPageByDepartment.SuspendLayout();
        this.tabPageByEmployee.SuspendLayout();
        this.tabPageChart.SuspendLayout();
        this.tabPageSougou.SuspendLayout();
        this.hedSearch.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageByCompany);
        this.tabControl.Controls.Add(this.tabPageByFactory);
        this.tabControl.Controls.Add(this.tabPageByDepartment);
        this.tabControl.Controls.Add(this.tabPageByEmployee);
        this.tabControl.Controls.Add(this.tabPageChart);
        this.tabControl.Controls.Add(this.tabPageSougou);
        this.tabControl.Controls.Add(this.tabPageReserve);
        this.tabControl.ItemSize = new System.Drawing.Size(59, 24);
        this.tabControl.Location = new System.Drawing.Point(4, 52);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(760, 424);
        this.tabControl.TabIndex = 1;
        // 
        // tabPageByCompany
        // 
        this.tabPageByCompany.Controls.Add(this.dgvByCompany);
        this.tabPageByCompany.Location = new System.Drawing.Point(4, 28);
        this.tabPageByCompany.Name = "tabPageByCompany";
        this.tabPageByCompany.Size = new System.Drawing.Size(752, 392);
        this.tabPageByCompany.TabIndex = 7;
        this.tabPageByCompany.Text = "全社計";
        this.tabPageByCompany.UseVisualStyleBackColor = true;
        // 
        // dgvByCompany
        // 
        this.dgvByCompany.Location = new System.Drawing.Point(4, 4);
        this.dgvByCompany.Name = "dgvByCompany";
        this.dgvByCompany.Size = new System.Drawing.Size(496, 212);
        this.dgvByCompany.TabIndex = 0;
        // 
        // tabPageByFactory
        // 
        this.tabPageByFactory.Controls.Add(this.dgvByFactory);
        this.tabPageByFactory.Location = new System.Drawing.Point(4, 28);
        this.tabPageByFactory.Name = "tabPageByFactory";
        this.tabPageByFactory.Size = new System.Drawing.Size(752, 392);
        this.tabPageByFactory.TabIndex = 0;
        this.tabPageByFactory.Text = "対象工場";
        this.tabPageByFactory.UseVisualStyleBackColor = true;
        // 
        // dgvByFactory
        // 
        this.dgvByFactory.Location = new System.Drawing.Point(4, 4);
        this.dgvByFactory.Name = "dgvByFactory";
        this.dgvByFactory.Size = new System.Drawing.Size(496, 212);
        this.dgvByFactory.TabIndex = 0;
        // 
        // tabPageByDepartment
        // 
        this.tabPageByDepartment.Controls.Add(this.dgvByDepartment);
        this.tabPageByDepartment.Location = new System.Drawing.Point(4, 28);
        this.tabPageByDepartment.Name = "tabPageByDepartment";
        this.tabPageByDepartment.Size = new System.Drawing.Size(752, 392);
        this.tabPageByDepartment.TabIndex = 1;
        this.tabPageByDepartment.Text = "工場計";
        this.tabPageByDepartment.UseVisualStyleBackColor = true;
        // 
        // dgvByDepartment
        // 
        this.dgvByDepartment.Location = new System.Drawing.Point(4, 4);
        this.dgvByDepartment.Name = "dgvByDepartment";
        this.dgvByDepartment.Size = new System.Drawing.Size(496, 212);
        this.dgvByDepartment.TabIndex = 1;
        // 
        // tabPageByEmployee
        // 
        this.tabPageByEmployee.Controls.Add(this.dgvByEmployee);
        this.tabPageByEmployee.Location = new System.Drawing.Point(4, 28);
        this.tabPageByEmployee.Name = "tabPageByEmployee";
        this.tabPageByEmployee.Size = new System.Drawing.Size(752, 392);
        this.tabPageByEmployee.TabIndex = 2;
        this.tabPageByEmployee.Text = "職種計";
        this.tabPageByEmployee.UseVisualStyleBackColor = true;
        // 
        // dgvByEmployee
        // 
        this.dgvByEmployee.Location = new System.Drawing.Point(4, 4);
        this.dgvByEmployee.Name = "dgvByEmployee";
        this.dgvByEmployee.Size = new System.Drawing.Size(496, 212);
        this.dgvByEmployee.TabIndex = 2;
        // 
        // tabPageChart
        // 
        this.tabPageChart.Controls.Add(this.dgvSoojiki);
        this.tabPageChart.Location = new System.Drawing.Point(4, 28);
        this.tabPageChart.Name = "tabPageChart";
        this.tabPageChart.Size = new System.Drawing.Size(752, 392);
        this.tabPageChart.TabIndex = 3;
        this.tabPageChart.Text = "総合勤務区分";
        this.tabPageChart.UseVisualStyleBackColor = true;
        // 
        // dgvSoojiki
        // 
        this.dgvSoojiki.Location = new System.Drawing.Point(8, 8);
        this.dgvSoojiki.Name = "dgvSoojiki";
        this.dgvSoojiki.Size = new System.Drawing.Size(732, 372);
        this.dgvSoojiki.TabIndex = 0;
        // 
        // tabPageSougou
        // 
        this.tabPageSougou.Controls.Add(this.fooSougou);
        this.tabPageSougou.Location = new System.Drawing.Point(4, 28);
        this.tabPageSougou.Name = "tabPageSougou";
        this.tabPageSougou.Size = new System.Drawing.Size(752, 392);
        this.tabPageSougou.TabIndex = 5;
        this.tabPageSougou.Text = "基礎データ";
        this.tabPageSougou.UseVisualStyleBackColor = true;
        // 
        // fooSougou
        // 
        this.fooSougou.Location = new System.Drawing.Point(8, 8);
        this.fooSougou.Name = "fooSougou";
        this.fooSougou.Size = new System.Drawing.Size(732, 372);
        this.fooSougou.TabIndex = 0;
        // 
        // tabPageReserve
        // 
        this.tabPageReserve.Location = new System.Drawing.Point(4, 28);
        this.tabPageReserve.Name = StringTable.Get(-76190236);
        this.tabPageReserve.Size = new System.Drawing.Size(752, 392);
        this.tabPageReserve.TabIndex = 6;
        this.tabPageReserve.Text = StringTable.Get(-76190222);
        this.tabPageReserve.UseVisualStyleBackColor = true;
        // 
        // hedSearch
        // 
        this.hedSearch.Controls.Add(this.selSource);
        this.hedSearch.Controls.Add(this.ndpGenyoku);
        this.hedSearch.Dock = System.Windows.Forms.DockStyle.Top;
        this.hedSearch.Location = new System.Drawing.Point(0, 0);
        this.hedSearch.Name = "hedSearch";
        this.hedSearch.Size = new System.Drawing.Size(792, 44);
        this.hedSearch.TabIndex = 0;
        // 
        // selSource
        // 
        this.selSource.Location = new System.Drawing.Point(8, 8);
        this.selSource.Name = StringTable.Get(-76189707);
        this.selSource.Size = new System.Drawing.Size(440, 28);
        this.selSource.TabIndex = 0;
        // 
        // ndpGenyoku
        // 
        this.ndpGenyoku.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.ndpGenyoku.BackColor = System.Drawing.Color.Transparent;
        this.ndpGenyoku.Cursor = System.Windows.Forms.Cursors.Default;
        this.ndpGenyoku.Location = new System.Drawing.Point(584, 12);
        this.ndpGenyoku.Name = "ndpGenyoku";
        this.ndpGenyoku.Size = new System.Drawing.Size(200, 20);
        this.ndpGenyoku.TabIndex = 1;
        // 
        // YearlyReportForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 516);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.hedSearch);
        this.Name = "YearlyReportForm";
        this.Text = "YearlyReportForm";
        this.Controls.SetChildIndex(this.hedSearch, 0);
        this.Controls.SetChildIndex(this.tabControl, 0);
        this.tabControl.ResumeLayout(false);
        this.tabPageByCompany.ResumeLayout(false);
        this.tabPageByFactory.ResumeLayout(false);
        this.tabPageByDepartment.ResumeLayout(false);
        this.tabPageByEmployee.ResumeLayout(false);
        this.tabPageChart.ResumeLayout(false);
        this.tabPageSougou.ResumeLayout(false);
        this.hedSearch.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }/// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region public 実装
    internal ViewMode GetReportFilter()
    {
        return this.viewMode;
    }

    /// <summary>
    /// Only stores the mode; see OnLoad for when it is applied.
    /// </summary>
    internal void SetReportFilter(ViewMode value)
    {
        this.viewMode = value;
    }
    #endregion

    #region protected 実装
    /// <summary>
    /// ロード イベント
    /// </summary>
    /// <param name="e">e</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // The selector receives both tables before its data side is set.
        this.selSource.SetComparisonTable(this.SummaryTable());
        this.selSource.SetSourceTable(this.LookupTable());
        this.selSource.SetDataSide(this.viewMode);
        // Confirmed() supplies whether the year selector starts in specific-year mode.
        this.ndpGenyoku.SetSpecificYear(this.Confirmed());
    }
    /// <summary>
    /// 終了処理
    /// </summary>
    /// <param name="e">e</param>
    protected override void OnClosing(CancelEventArgs e) {
        // Saves the year mode before base closing handling runs.
        this.Confirmed(this.ndpGenyoku.IsSpecificYear());
        base.OnClosing(e);
    }
    #endregion

    #region private イベント
    private void ndpGenyoku_SelectionChanged(object sender, EventArgs e)
    {
        try
        {
            try
            {
                // The inner catch shows any refresh error, and the outer finally restores the
                // cursor even if showing the error throws.
                this.Cursor = Cursors.WaitCursor;
                this.RefreshReport();
            }
            catch(Exception ex)
            {
                ErrorReporter.Show(this, ex);
            }
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void selSource_SelectionChanged(object sender, EventArgs e)
    {
        try
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Same flow as the year handler, so either selector refreshes all tabs.
                this.RefreshReport();
            }
            catch(Exception ex)
            {
                ErrorReporter.Show(this, ex);
            }
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    #endregion

    /// <summary>
    /// 各タブの集計を再表示する
    /// </summary>
    private void RefreshReport()
    {
        // With no summary table the grids keep their previous contents.
        if(this.SummaryTable() == null) return;

        // Null means all years; otherwise only the selected year is aggregated.
        int? nendo = null;
        if(this.ndpGenyoku.IsSpecificYear())
        {
            nendo = new int?(this.ndpGenyoku.GetSelectedYear());
        }
        string option = this.selSource.GetSelectedOption();
        string value = this.selSource.GetSelectedValue();

        // The four tables share one filter and pass an empty string as the third argument; each is
        // bound to its own grid.
        DataTable byCompany = ReportBuilder.BuildMonthlyTable(this.SummaryTable(), nendo, string.Empty, option, value);
        DataTable byFactory = ReportBuilder.BuildDayOfMonthTable(this.SummaryTable(), nendo, string.Empty, option, value);
        DataTable byDepartment = ReportBuilder.BuildWeekdayTable(this.SummaryTable(), nendo, string.Empty, option, value);
        DataTable byEmployee = ReportBuilder.BuildRangeBandTable(this.SummaryTable(), nendo, string.Empty, option, value);
        this.dgvByCompany.SetDataTable(byCompany);
        this.dgvByFactory.SetDataTable(byFactory);
        this.dgvByDepartment.SetDataTable(byDepartment);
        this.dgvByEmployee.SetDataTable(byEmployee);

        // This tab alone also draws on DetailTable().
        DataTable period = ReportBuilder.BuildTableForPeriod(this.SummaryTable(), this.DetailTable(), nendo, option, value);
        this.dgvSoojiki.LoadRows(StringTable.Get(-76191138), period);

        DataTable totals = ReportBuilder.BuildTotalsTable(this.SummaryTable(), nendo, string.Empty, option, value);
        this.fooSougou.LoadTransactions(totals);
    }
}
#pragma warning restore 1591
