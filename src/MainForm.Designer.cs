#pragma warning disable 1591

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// メイン画面
/// </summary>
public sealed class MainForm : BaseForm3
{
	private System.ComponentModel.IContainer components;

	private HeaderPanel panelSEARCH;
	private System.Windows.Forms.TabControl tabs;
	private System.Windows.Forms.TabPage tabpage1;
	private System.Windows.Forms.TabPage tabpage2;
	private System.Windows.Forms.TabPage tabpage3;
	private System.Windows.Forms.TabPage tabpage4;
	private System.Windows.Forms.TabPage tabpage6;
	private System.Windows.Forms.TabPage tabpage9;
	private YearSelector ctlYear;
	
	private DataGridPanel ctlPrimary;
	private DataGridPanel ctlSecondary;
	private DataGridPanel ctlTertiary;
	
	private System.Windows.Forms.TabPage tabpage10;

	private ResultsPanel resultsPanel;
	private ReportListControl reportList;
	private System.Windows.Forms.TabPage tabpage7;
	private DataGridPanel ctlSummary;
	private TransactionListControl transactionList;

	private ViewMode mViewMode;
	
	public MainForm()
	{
		// この呼び出しはデザイナで必要です。
		this.DesignerInitialize();
		
		this.Text = StringTable.Get(-76191577);

		this.MinimumSize = new Size(700, 450);
		this.tabs.Dock = DockStyle.Fill;
		
		this.ctlSummary.Dock = DockStyle.Fill;
		this.ctlPrimary.Dock = DockStyle.Fill;
		this.ctlSecondary.Dock = DockStyle.Fill;
		this.ctlTertiary.Dock = DockStyle.Fill;
		this.resultsPanel.Dock = DockStyle.Fill;
		this.reportList.Dock = DockStyle.Fill;
		this.transactionList.Dock = DockStyle.Fill;
		
		this.ctlSummary.SetColumnTitle(StringTable.Get(-76192185));
		this.ctlPrimary.SetColumnTitle(StringTable.Get(-76191205));
		this.ctlSecondary.SetColumnTitle(StringTable.Get(-76191216));
		this.ctlTertiary.SetColumnTitle(StringTable.Get(-76190745));
		
		this.ctlSummary.SetDisplayColumn(StringTable.Get(-76190726));
		this.ctlPrimary.SetDisplayColumn(StringTable.Get(-76190774));
		this.ctlSecondary.SetDisplayColumn(StringTable.Get(-76190756));
		this.ctlTertiary.SetDisplayColumn(StringTable.Get(-76190801));
		
		this.panelSEARCH.SetTopColor(System.Drawing.Color.White);
		this.panelSEARCH.SetBottomColor(System.Drawing.Color.White);
		this.panelSEARCH.SetBorderColor(System.Drawing.Color.LightSlateGray);
		this.panelSEARCH.SetFillColor(System.Drawing.Color.FromArgb(234, 240, 242));
		
		this.ctlYear.AddSelectionChanged(new EventHandler(this.ctlYear_SelectionChanged));
		
		this.tabs.TabPages.Remove(this.tabpage10);
		
		this.tabs.ItemSize = new System.Drawing.Size(59, 28); // 幅59 高さ28
		
		for (int i = 0; i < this.tabs.TabPages.Count; i++)
		{
			TabPage tp = this.tabs.TabPages[i];
			
			string t = tp.Text;
			
			// 前後のスペースを除去
			t = t.Trim();
			
			// 前後に余白文字を付加
			t = StringTable.Get(-76190786) + t + StringTable.Get(-76190786);
			
			tp.Text = t;
		}
	}
	
	/// <summary>
	/// クリーンアップ
	/// </summary>
	/// <param name="isDisposing">管理リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
	protected override void Dispose(bool isDisposing)
	{
		if (isDisposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(isDisposing);
	}
	
	/// <summary>
	/// 必要なデザイナ変数です
	/// </summary>
	private void DesignerInitialize()
	{
		this.panelSEARCH = new HeaderPanel();
		this.ctlYear = new YearSelector();
		this.tabs = new System.Windows.Forms.TabControl();
		this.tabpage7 = new System.Windows.Forms.TabPage();
		this.ctlSummary = new DataGridPanel();
		this.tabpage1 = new System.Windows.Forms.TabPage();
		this.ctlPrimary = new DataGridPanel();
		this.tabpage2 = new System.Windows.Forms.TabPage();
		this.ctlSecondary = new DataGridPanel();
		this.tabpage3 = new System.Windows.Forms.TabPage();
		this.ctlTertiary = new DataGridPanel();
		this.tabpage4 = new System.Windows.Forms.TabPage();
		this.resultsPanel = new ResultsPanel();
		this.tabpage6 = new System.Windows.Forms.TabPage();
		this.reportList = new ReportListControl();
		this.tabpage9 = new System.Windows.Forms.TabPage();
		this.transactionList = new TransactionListControl();
		this.tabpage10 = new System.Windows.Forms.TabPage();
		this.panelSEARCH.SuspendLayout();
		this.tabs.SuspendLayout();
		this.tabpage7.SuspendLayout();
		this.tabpage1.SuspendLayout();
		this.tabpage2.SuspendLayout();
		this.tabpage3.SuspendLayout();
		this.tabpage4.SuspendLayout();
		this.tabpage6.SuspendLayout();
		this.tabpage9.SuspendLayout();
		this.SuspendLayout();
		//
		// panelSEARCH
		//
		this.panelSEARCH.Controls.Add(this.ctlYear);
		this.panelSEARCH.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelSEARCH.Location = new System.Drawing.Point(0, 0);
		this.panelSEARCH.Name = StringTable.Get(-76190794);
		this.panelSEARCH.Size = new System.Drawing.Size(792, 44);
		this.panelSEARCH.TabIndex = 0;
		//
		// ctlYear
		//
		this.ctlYear.Anchor = ((System.Windows.Forms.AnchorStyles)((
			System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.ctlYear.BackColor = System.Drawing.Color.Transparent;
		this.ctlYear.Cursor = System.Windows.Forms.Cursors.Default;
		this.ctlYear.Location = new System.Drawing.Point(584, 12);
		this.ctlYear.Name = StringTable.Get(-76190842);
		this.ctlYear.Size = new System.Drawing.Size(200, 20);
		this.ctlYear.TabIndex = 0;
		//
		// tabs
		//
		this.tabs.Controls.Add(this.tabpage7);
		this.tabs.Controls.Add(this.tabpage1);
		this.tabs.Controls.Add(this.tabpage2);
		this.tabs.Controls.Add(this.tabpage3);
		this.tabs.Controls.Add(this.tabpage4);
		this.tabs.Controls.Add(this.tabpage6);
		this.tabs.Controls.Add(this.tabpage9);
		this.tabs.Controls.Add(this.tabpage10);
		this.tabs.ItemSize = new System.Drawing.Size(59, 24);
		this.tabs.Location = new System.Drawing.Point(4, 52);
		this.tabs.Name = StringTable.Get(-76190870);
		this.tabs.SelectedIndex = 0;
		this.tabs.Size = new System.Drawing.Size(760, 424);
		this.tabs.TabIndex = 1;
		//
		// tabpage7
		//
		this.tabpage7.Controls.Add(this.ctlSummary);
		this.tabpage7.Location = new System.Drawing.Point(4, 28);
		this.tabpage7.Name = StringTable.Get(-76190853);
		this.tabpage7.Size = new System.Drawing.Size(752, 392);
		this.tabpage7.TabIndex = 7;
		this.tabpage7.Text = StringTable.Get(-76190908);
		this.tabpage7.UseVisualStyleBackColor = true;
		//
		// ctlSummary
		//
		this.ctlSummary.Location = new System.Drawing.Point(4, 4);
		this.ctlSummary.Name = StringTable.Get(-76190885);
		this.ctlSummary.Size = new System.Drawing.Size(496, 212);
		this.ctlSummary.TabIndex = 0;
		//
		// tabpage1
		//
		this.tabpage1.Controls.Add(this.ctlPrimary);
		this.tabpage1.Location = new System.Drawing.Point(4, 28);
		this.tabpage1.Name = StringTable.Get(-76190938);
		this.tabpage1.Size = new System.Drawing.Size(752, 392);
		this.tabpage1.TabIndex = 0;
		this.tabpage1.Text = StringTable.Get(-76190923);
		this.tabpage1.UseVisualStyleBackColor = true;
		//
		// ctlPrimary
		//
		this.ctlPrimary.Location = new System.Drawing.Point(4, 4);
		this.ctlPrimary.Name = StringTable.Get(-76190968);
		this.ctlPrimary.Size = new System.Drawing.Size(496, 212);
		this.ctlPrimary.TabIndex = 0;
		//
		// tabpage2
		//
		this.tabpage2.Controls.Add(this.ctlSecondary);
		this.tabpage2.Location = new System.Drawing.Point(4, 28);
		this.tabpage2.Name = StringTable.Get(-76190951);
		this.tabpage2.Size = new System.Drawing.Size(752, 392);
		this.tabpage2.TabIndex = 1;
		this.tabpage2.Text = StringTable.Get(-76190496);
		this.tabpage2.UseVisualStyleBackColor = true;
		//
		// ctlSecondary
		//
		this.ctlSecondary.Location = new System.Drawing.Point(4, 4);
		this.ctlSecondary.Name = StringTable.Get(-76190475);
		this.ctlSecondary.Size = new System.Drawing.Size(496, 212);
		this.ctlSecondary.TabIndex = 1;
		//
		// tabpage3
		//
		this.tabpage3.Controls.Add(this.ctlTertiary);
		this.tabpage3.Location = new System.Drawing.Point(4, 28);
		this.tabpage3.Name = StringTable.Get(-76190498);
		this.tabpage3.Size = new System.Drawing.Size(752, 392);
		this.tabpage3.TabIndex = 2;
		this.tabpage3.Text = StringTable.Get(-76190550);
		this.tabpage3.UseVisualStyleBackColor = true;
		//
		// ctlTertiary
		//
		this.ctlTertiary.Location = new System.Drawing.Point(4, 4);
		this.ctlTertiary.Name = StringTable.Get(-76190531);
		this.ctlTertiary.Size = new System.Drawing.Size(496, 212);
		this.ctlTertiary.TabIndex = 2;
		//
		// tabpage4
		//
		this.tabpage4.Controls.Add(this.resultsPanel);
		this.tabpage4.Location = new System.Drawing.Point(4, 28);
		this.tabpage4.Name = StringTable.Get(-76190581);
		this.tabpage4.Size = new System.Drawing.Size(752, 392);
		this.tabpage4.TabIndex = 3;
		this.tabpage4.Text = StringTable.Get(-76190567);
		this.tabpage4.UseVisualStyleBackColor = true;
		//
		// resultsPanel
		//
		this.resultsPanel.Location = new System.Drawing.Point(8, 8);
		this.resultsPanel.Name = StringTable.Get(-76190616);
		this.resultsPanel.Size = new System.Drawing.Size(732, 372);
		this.resultsPanel.TabIndex = 0;
		//
		// tabpage6
		//
		this.tabpage6.Controls.Add(this.reportList);
		this.tabpage6.Location = new System.Drawing.Point(4, 28);
		this.tabpage6.Name = StringTable.Get(-76190604);
		this.tabpage6.Size = new System.Drawing.Size(752, 392);
		this.tabpage6.TabIndex = 4;
		this.tabpage6.Text = StringTable.Get(-76190655);
		this.tabpage6.UseVisualStyleBackColor = true;
		//
		// reportList
		//
		this.reportList.Location = new System.Drawing.Point(8, 8);
		this.reportList.Name = StringTable.Get(-76190638);
		this.reportList.Size = new System.Drawing.Size(732, 372);
		this.reportList.TabIndex = 1;
		//
		// tabpage9
		//
		this.tabpage9.Controls.Add(this.transactionList);
		this.tabpage9.Location = new System.Drawing.Point(4, 28);
		this.tabpage9.Name = StringTable.Get(-76190659);
		this.tabpage9.Size = new System.Drawing.Size(752, 392);
		this.tabpage9.TabIndex = 5;
		this.tabpage9.Text = StringTable.Get(-76190711);
		this.tabpage9.UseVisualStyleBackColor = true;
		//
		// transactionList
		//
		this.transactionList.Location = new System.Drawing.Point(8, 8);
		this.transactionList.Name = StringTable.Get(-76190694);
		this.transactionList.Size = new System.Drawing.Size(732, 372);
		this.transactionList.TabIndex = 0;
		//
		// tabpage10
		//
		this.tabpage10.Location = new System.Drawing.Point(4, 28);
		this.tabpage10.Name = StringTable.Get(-76190236);
		this.tabpage10.Size = new System.Drawing.Size(752, 392);
		this.tabpage10.TabIndex = 6;
		this.tabpage10.Text = StringTable.Get(-76190222);
		this.tabpage10.UseVisualStyleBackColor = true;
		//
		// MainForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(792, 516);
		this.Controls.Add(this.tabs);
		this.Controls.Add(this.panelSEARCH);
		this.Name = StringTable.Get(-76190267);
		this.Text = StringTable.Get(-76190267);
		this.Controls.SetChildIndex(this.panelSEARCH, 0);
		this.Controls.SetChildIndex(this.tabs, 0);
		this.panelSEARCH.ResumeLayout(false);
		this.tabs.ResumeLayout(false);
		this.tabpage7.ResumeLayout(false);
		this.tabpage1.ResumeLayout(false);
		this.tabpage2.ResumeLayout(false);
		this.tabpage3.ResumeLayout(false);
		this.tabpage4.ResumeLayout(false);
		this.tabpage6.ResumeLayout(false);
		this.tabpage9.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	/// <summary>
	/// 表示モードを取得
	/// </summary>
	internal ViewMode GetCurrentSource()
	{
		return this.mViewMode;
	}
	
	/// <summary>
	/// 表示モードを設定
	/// </summary>
	internal void SetCurrentSource(ViewMode mode)
	{
		this.mViewMode = mode;
	}
	
	/// <summary>
	/// Load
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		
		this.ctlYear.SetSpecificYear(this.Confirmed());
	}
	
	/// <summary>
	/// 年の選択変更
	/// </summary>
	private void ctlYear_SelectionChanged(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			this.RefreshData();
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
	/// 使用するデータをセット
	/// </summary>
	private void RefreshData()
	{
		if (this.SummaryTable() == null)
		{
			return;
		}
		
		int? year = null;
		if (this.ctlYear.IsSpecificYear())
		{
			year = this.ctlYear.GetSelectedYear();
		}
		
		DataTable dtSummary = ReportBuilder.BuildMonthlyTable(this.SummaryTable(), year, String.Empty, String.Empty, String.Empty);
		DataTable dtPrimary = ReportBuilder.BuildDayOfMonthTable(this.SummaryTable(), year, String.Empty, String.Empty, String.Empty);
		DataTable dtSecondary = ReportBuilder.BuildWeekdayTable(this.SummaryTable(), year, String.Empty, String.Empty, String.Empty);
		DataTable dtTertiary = ReportBuilder.BuildRangeBandTable(this.SummaryTable(), year, String.Empty, String.Empty, String.Empty);
		
		this.ctlSummary.SetDataTable(dtSummary);
		this.ctlPrimary.SetDataTable(dtPrimary);
		this.ctlSecondary.SetDataTable(dtSecondary);
		this.ctlTertiary.SetDataTable(dtTertiary);
		
		DataTable dtPeriod = ReportBuilder.BuildTableForPeriod(this.SummaryTable(), this.DetailTable(), year);
		DataTable dtPrimaryPeriod = ReportBuilder.BuildPrimaryPeriodTable(this.SummaryTable(), this.LookupTable(), year);
		DataTable dtSecondaryPeriod = ReportBuilder.BuildSecondaryPeriodTable(this.SummaryTable(), this.LookupTable(), year);
		
		this.resultsPanel.LoadRows(StringTable.Get(-76191138), dtPeriod);
		this.reportList.PopulateList(this.mViewMode, dtPrimaryPeriod, dtSecondaryPeriod);
		
		DataTable dtTotals = ReportBuilder.BuildTotalsTable(this.SummaryTable(), year, String.Empty, String.Empty, String.Empty);
		
		this.transactionList.LoadTransactions(dtTotals);
	}
	
	/// <summary>
	/// Closing
	/// </summary>
	protected override void OnClosing(CancelEventArgs e)
	{
		this.Confirmed(this.ctlYear.IsSpecificYear());
		base.OnClosing(e);
	}
}
