/// <summary>
/// Shows one year of a category's monthly balances as a twelve-row list, a trend chart and footer
/// totals, all computed from the table set through SetDataTable. Changing the year in the combo box
/// or calling SetCategoryFilter runs RefreshView, which calls LoadYear to rebuild the list, build a
/// per-month table and pass it to UpdateChart and UpdateTotals. The other setters only store
/// values, so the data table must be set before the filter or year changes for anything to show.
/// OnLoad moves the combo to the current year, and the footer button opens a SettingsDialog filled
/// from periodTable, categoryFilter and filterText.
/// </summary>
public sealed class MonthlySummaryView : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel leftPanel;
    private ResultListView monthListView;
    private System.Windows.Forms.Splitter splitter;
    private SectionHeader sectionHeader;
    private System.Windows.Forms.ColumnHeader monthColumn;
    private System.Windows.Forms.ColumnHeader balanceColumn;
    private YearComboBox yearComboBox;
    private HeaderPanel footerPanel;
    private System.Windows.Forms.Button detailButton;
    private ListViewToolStrip listViewToolStrip;
    private ListViewContextMenu listViewContextMenu;
    private KeyValueRow totalAllRow;
    private KeyValueRow totalYearRow;
    private System.Windows.Forms.ImageList imageList;
    private TrendChart trendChart;
    private System.Data.DataTable sourceTable;
    /// <summary>
    /// Source of every figure shown: LoadYear and UpdateTotals pass it to ReportBuilder, and both
    /// return early while it is null.
    /// </summary>
    private System.Data.DataTable dataTable;
    private System.Data.DataTable ledgerTable;
    /// <summary>
    /// Handed to the SettingsDialog as its entry table when the footer button is clicked.
    /// </summary>
    private System.Data.DataTable periodTable;
    private System.Data.DataTable balanceTable;
    /// <summary>
    /// Category passed to every ReportBuilder call and to the dialog as its owner key; setting it
    /// through SetCategoryFilter redraws the view.
    /// </summary>
    private string categoryFilter;
    private string filterText;
    /// <summary>
    /// Cache of the left panel width; the live panel width is the real value and is re-read on
    /// every GetPanelWidth call.
    /// </summary>
    private int panelWidth;
    /// <summary>
    /// The toolstrip and context menu were given a null list view in InitializeComponent and are
    /// bound to monthListView here, and the year handler is attached only now, so the
    /// SelectYear(1992) in InitializeComponent never reaches RefreshView.
    /// </summary>
    public MonthlySummaryView()
    {
        InitializeComponent();
        this.monthListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.trendChart.Dock = System.Windows.Forms.DockStyle.Fill;
        this.sectionHeader.SetTitle(StringTable.agv(-76190379));
        this.sectionHeader.SetBottomLineVisible(false);
        this.footerPanel.SetTopColor(System.Drawing.Color.White);
        this.footerPanel.SetBottomColor(System.Drawing.Color.White);
        this.footerPanel.SetBorderColor(System.Drawing.Color.LightSlateGray);
        this.footerPanel.SetFillColor(System.Drawing.Color.FromArgb(234, 240, 242));
        this.listViewToolStrip.SetListView(this.monthListView);
        this.listViewContextMenu.SetListView(this.monthListView);
        this.monthListView.ContextMenuStrip = this.listViewContextMenu;
        this.monthListView.SmallImageList = this.imageList;
        this.yearComboBox.SelectedValueChanged += new System.EventHandler(this.yearComboBox_SelectedValueChanged);
        this.detailButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        // Looks up the image by the key InitializeComponent gave the fifth image in imageList, so
        // the two keys must stay the same.
        this.detailButton.Image = this.imageList.Images[StringTable.agv(-76202483)];
        this.detailButton.Text = StringTable.agv(-76202495);
        this.detailButton.Click += new System.EventHandler(this.detailButton_Click);
    }
    protected override void Dispose(bool disposing)
    {
        if ((disposing && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthlySummaryView));
        this.leftPanel = new System.Windows.Forms.Panel();
        this.monthListView = new ResultListView();
        this.monthColumn = new System.Windows.Forms.ColumnHeader();
        this.balanceColumn = new System.Windows.Forms.ColumnHeader();
        this.listViewToolStrip = new ListViewToolStrip();
        this.splitter = new System.Windows.Forms.Splitter();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.trendChart = new TrendChart();
        this.yearComboBox = new YearComboBox();
        this.sectionHeader = new SectionHeader();
        this.footerPanel = new HeaderPanel();
        this.totalAllRow = new KeyValueRow();
        this.totalYearRow = new KeyValueRow();
        this.detailButton = new System.Windows.Forms.Button();
        this.listViewContextMenu = new ListViewContextMenu();
        this.leftPanel.SuspendLayout();
        this.footerPanel.SuspendLayout();
        this.SuspendLayout();
        this.leftPanel.Controls.Add(this.monthListView);
        this.leftPanel.Controls.Add(this.listViewToolStrip);
        this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.leftPanel.Location = new System.Drawing.Point(0, 24);
        this.leftPanel.Name = StringTable.agv(-76192649);
        this.leftPanel.Size = new System.Drawing.Size(160, 296);
        this.leftPanel.TabIndex = 2;
        this.monthListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.monthColumn,
                    this.balanceColumn});
        this.monthListView.FullRowSelect = true;
        this.monthListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.monthListView.HideSelection = false;
        this.monthListView.Location = new System.Drawing.Point(4, 32);
        this.monthListView.SetMinimumColumnWidth(70);
        this.monthListView.MultiSelect = false;
        this.monthListView.Name = StringTable.agv(-76188797);
        this.monthListView.Size = new System.Drawing.Size(116, 156);
        this.monthListView.TabIndex = 1;
        this.monthListView.UseCompatibleStateImageBehavior = false;
        this.monthListView.View = System.Windows.Forms.View.Details;
        this.monthColumn.Text = StringTable.agv(-76192185);
        this.balanceColumn.Text = StringTable.agv(-76192351);
        this.balanceColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.listViewToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.listViewToolStrip.SetListView(null);
        this.listViewToolStrip.Location = new System.Drawing.Point(0, 0);
        this.listViewToolStrip.Name = StringTable.agv(-76189068);
        this.listViewToolStrip.Size = new System.Drawing.Size(160, 25);
        this.listViewToolStrip.TabIndex = 0;
        this.listViewToolStrip.Text = StringTable.agv(-76192364);
        this.splitter.Location = new System.Drawing.Point(160, 24);
        this.splitter.Name = StringTable.agv(-76192075);
        this.splitter.Size = new System.Drawing.Size(3, 296);
        this.splitter.TabIndex = 3;
        this.splitter.TabStop = false;
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, StringTable.agv(-76192851));
        this.imageList.Images.SetKeyName(1, StringTable.agv(-76192863));
        this.imageList.Images.SetKeyName(2, StringTable.agv(-76192810));
        this.imageList.Images.SetKeyName(3, StringTable.agv(-76192843));
        this.imageList.Images.SetKeyName(4, StringTable.agv(-76202483));
        this.trendChart.Location = new System.Drawing.Point(168, 28);
        this.trendChart.Name = StringTable.agv(-76188750);
        this.trendChart.Size = new System.Drawing.Size(292, 236);
        this.trendChart.TabIndex = 4;
        this.yearComboBox.SetShowEmpty(false);
        this.yearComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.yearComboBox.DisplayMember = StringTable.agv(-76188662);
        this.yearComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.yearComboBox.FormattingEnabled = true;
        this.yearComboBox.Location = new System.Drawing.Point(470, 1);
        this.yearComboBox.MaxDropDownItems = 50;
        this.yearComboBox.Name = StringTable.agv(-76201986);
        this.yearComboBox.Size = new System.Drawing.Size(72, 20);
        this.yearComboBox.SetStartYear(new System.Nullable<int>());
        this.yearComboBox.TabIndex = 1;
        this.yearComboBox.ValueMember = StringTable.agv(-76188562);
        this.yearComboBox.SelectYear(1992);
        this.sectionHeader.BackColor = System.Drawing.Color.SlateGray;
        this.sectionHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.sectionHeader.ForeColor = System.Drawing.Color.White;
        this.sectionHeader.SetBackgroundImage(((System.Drawing.Image)(resources.GetObject(StringTable.agv(-76202035)))));
        this.sectionHeader.Location = new System.Drawing.Point(0, 0);
        this.sectionHeader.Name = StringTable.agv(-76201977);
        this.sectionHeader.SetBottomLineVisible(true);
        this.sectionHeader.SetLeftBorderVisible(true);
        this.sectionHeader.SetRightBorderVisible(true);
        this.sectionHeader.Size = new System.Drawing.Size(544, 24);
        this.sectionHeader.TabIndex = 0;
        this.sectionHeader.TabStop = false;
        this.sectionHeader.SetTitle(StringTable.agv(-76187128));
        this.footerPanel.Controls.Add(this.totalAllRow);
        this.footerPanel.Controls.Add(this.totalYearRow);
        this.footerPanel.Controls.Add(this.detailButton);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footerPanel.Location = new System.Drawing.Point(0, 320);
        this.footerPanel.Name = StringTable.agv(-76203825);
        this.footerPanel.Size = new System.Drawing.Size(544, 44);
        this.footerPanel.TabIndex = 5;
        this.totalAllRow.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.totalAllRow.SetLineColor(System.Drawing.Color.SteelBlue);
        this.totalAllRow.Location = new System.Drawing.Point(368, 12);
        this.totalAllRow.Name = StringTable.agv(-76202066);
        this.totalAllRow.Size = new System.Drawing.Size(168, 20);
        this.totalAllRow.SetCaptionText(StringTable.agv(-76209322));
        this.totalAllRow.TabIndex = 2;
        this.totalAllRow.TabStop = false;
        this.totalAllRow.SetValueText(StringTable.agv(-76209357));
        this.totalYearRow.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.totalYearRow.SetLineColor(System.Drawing.Color.SteelBlue);
        this.totalYearRow.Location = new System.Drawing.Point(172, 12);
        this.totalYearRow.Name = StringTable.agv(-76202077);
        this.totalYearRow.Size = new System.Drawing.Size(172, 20);
        this.totalYearRow.SetCaptionText(StringTable.agv(-76209322));
        this.totalYearRow.TabIndex = 1;
        this.totalYearRow.TabStop = false;
        this.totalYearRow.SetValueText(StringTable.agv(-76209357));
        this.detailButton.Location = new System.Drawing.Point(8, 8);
        this.detailButton.Name = StringTable.agv(-76202061);
        this.detailButton.Size = new System.Drawing.Size(124, 28);
        this.detailButton.TabIndex = 0;
        this.detailButton.Text = StringTable.agv(-76202110);
        this.detailButton.UseVisualStyleBackColor = true;
        this.listViewContextMenu.SetListView(null);
        this.listViewContextMenu.Name = StringTable.agv(-76189104);
        this.listViewContextMenu.Size = new System.Drawing.Size(179, 70);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.trendChart);
        this.Controls.Add(this.yearComboBox);
        this.Controls.Add(this.splitter);
        this.Controls.Add(this.leftPanel);
        this.Controls.Add(this.sectionHeader);
        this.Controls.Add(this.footerPanel);
        this.Name = StringTable.agv(-76202139);
        this.Size = new System.Drawing.Size(544, 364);
        this.leftPanel.ResumeLayout(false);
        this.leftPanel.PerformLayout();
        this.footerPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    internal System.Data.DataTable GetSourceTable()
    {
        return this.sourceTable;
    }
    internal void SetSourceTable(System.Data.DataTable value)
    {
        this.sourceTable = value;
    }
    internal System.Data.DataTable GetDataTable()
    {
        return this.dataTable;
    }
    internal void SetDataTable(System.Data.DataTable value)
    {
        this.dataTable = value;
    }
    internal System.Data.DataTable GetLedgerTable()
    {
        return this.ledgerTable;
    }
    internal void SetLedgerTable(System.Data.DataTable value)
    {
        this.ledgerTable = value;
    }
    internal System.Data.DataTable GetPeriodTable()
    {
        return this.periodTable;
    }
    internal void SetPeriodTable(System.Data.DataTable value)
    {
        this.periodTable = value;
    }
    internal System.Data.DataTable GetBalanceTable()
    {
        return this.balanceTable;
    }
    internal void SetBalanceTable(System.Data.DataTable value)
    {
        this.balanceTable = value;
    }
    internal string GetCategoryFilter()
    {
        return this.categoryFilter;
    }
    /// <summary>
    /// Unlike the other setters, this one redraws at once for the year currently selected in the
    /// combo box.
    /// </summary>
    internal void SetCategoryFilter(string value)
    {
        this.categoryFilter = value;
        this.RefreshView();
    }
    internal string GetFilterText()
    {
        return this.filterText;
    }
    internal void SetFilterText(string value)
    {
        this.filterText = value;
    }
    /// <summary>
    /// Reads the panel's width first, so a width changed by dragging the splitter is what gets
    /// returned.
    /// </summary>
    internal int GetPanelWidth()
    {
        this.panelWidth = this.leftPanel.Width;
        return this.panelWidth;
    }
    internal void SetPanelWidth(int value)
    {
        this.panelWidth = value;
        this.leftPanel.Width = this.panelWidth;
    }
    /// <summary>
    /// If this changes the combo's value, the handler attached in the constructor refreshes the
    /// view for that year.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);
        this.yearComboBox.SelectYear(System.DateTime.Today.Year);
    }
    private void yearComboBox_SelectedValueChanged(object sender, System.EventArgs e)
    {
        this.RefreshView();
    }
    private void RefreshView()
    {
        int year = this.yearComboBox.GetSelectedYear();
        this.LoadYear(year);
    }
    /// <summary>
    /// Clears the list before anything else, so with a null dataTable the list stays empty while
    /// the chart and totals keep their earlier contents; EndUpdate in the finally block runs on
    /// that early return and on any exception too.
    /// </summary>
    private void LoadYear(int year)
    {
        try
        {
            this.monthListView.BeginUpdate();
            this.monthListView.Items.Clear();
            if ((this.dataTable == null))
            {
                return;
            }
            // Per-month figures for the filter and year; each month's row is picked out of this
            // table below.
            System.Data.DataTable dt = ReportBuilder.BuildMonthlyTableForCode(this.dataTable, this.categoryFilter, year);
            // Table handed to the chart and totals: one row per month holding the month number,
            // the list title, the three amounts and the formatted balance text.
            System.Data.DataTable dt2 = new System.Data.DataTable(StringTable.agv(-76202164));
            dt2.Columns.Add(StringTable.agv(-76188653), typeof(string));
            dt2.Columns.Add(StringTable.agv(-76190726), typeof(string));
            dt2.Columns.Add(StringTable.agv(-76190462), typeof(decimal));
            dt2.Columns.Add(StringTable.agv(-76190444), typeof(decimal));
            dt2.Columns.Add(StringTable.agv(-76191151), typeof(decimal));
            dt2.Columns.Add(StringTable.agv(-76202175), typeof(string));
            // Always yields twelve rows, months 1 to 12, even when dt has no row for a month.
            for (int i = 0; (i < 12); i = (i + 1))
            {
                int month = (i + 1);
                string month2 = month.ToString();
                string title = (month.ToString(StringTable.agv(-76190002)) + StringTable.agv(-76192185));
                // The filter expression is built by putting the month number between two fixed
                // string pieces.
                System.Data.DataRow[] dr_result = dt.Select(((StringTable.agv(-76195339) + month2) 
                                + StringTable.agv(-76191229)));
                decimal realcost = new decimal(0);
                decimal forestallcost = new decimal(0);
                decimal valancecost = new decimal(0);
                string imagekey = StringTable.agv(-76192843);
                // Each matching row overwrites the three amounts and sets the found-row image key,
                // so values come from the last match; with no match all amounts stay 0 and the
                // default key remains.
                for (int rcid = 0; (rcid < dr_result.Length);
                 rcid++)
                {
                    realcost = System.Convert.ToDecimal(dr_result[rcid][StringTable.agv(-76190462)]);
                    forestallcost = System.Convert.ToDecimal(dr_result[rcid][StringTable.agv(-76190444)]);
                    valancecost = System.Convert.ToDecimal(dr_result[rcid][StringTable.agv(-76191151)]);
                    imagekey = StringTable.agv(-76192851);
                }
                string tmpstr = (valancecost.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157));
                System.Windows.Forms.ListViewItem lvi = this.monthListView.AddItem(false, new string[] { title, tmpstr });
                // The balance sign picks the icon: positive and negative each get their own key,
                // while exactly 0 keeps the key chosen above, so a month with a matching row and
                // balance 0 keeps the found-row key and a month with no row keeps the default one.
                if ((new decimal(0) < valancecost))
                {
                    imagekey = StringTable.agv(-76192810);
                }
                if ((valancecost < new decimal(0)))
                {
                    imagekey = StringTable.agv(-76192863);
                }
                lvi.ImageKey = imagekey;
                System.Data.DataRow dr_new = dt2.NewRow();
                dr_new[StringTable.agv(-76188653)] = month2;
                dr_new[StringTable.agv(-76190726)] = title;
                dr_new[StringTable.agv(-76190462)] = realcost;
                dr_new[StringTable.agv(-76190444)] = forestallcost;
                dr_new[StringTable.agv(-76191151)] = valancecost;
                dr_new[StringTable.agv(-76202175)] = tmpstr;
                dt2.Rows.Add(dr_new);
            }
            ErrorReporter.AdjustColumnWidths(this.monthListView);
            this.UpdateChart(dt2, year);
            this.UpdateTotals(dt2, year);
        }
        finally
        {
            this.monthListView.EndUpdate();
        }
    }
    /// <summary>
    /// Chart title is the year followed by a fixed suffix.
    /// </summary>
    private void UpdateChart(System.Data.DataTable year_dt, int year)
    {
        string title = (year + StringTable.agv(-76202193));
        this.trendChart.BindData(title, year_dt);
    }
    /// <summary>
    /// Computes the selected year's sum and the sum over all years (null year) for the category;
    /// the formatted sums go into each row's caption text and the fixed labels into its value text.
    /// </summary>
    private void UpdateTotals(System.Data.DataTable year_dt, int year)
    {
        if ((this.dataTable == null))
        {
            return;
        }
        this.totalYearRow.SetValueText((year + StringTable.agv(-76202180)));
        this.totalAllRow.SetValueText(StringTable.agv(-76202227));
        decimal total_mon = ReportBuilder.SumForCode(this.dataTable, this.categoryFilter, year);
        decimal total_year = ReportBuilder.SumForCode(this.dataTable, this.categoryFilter, null);
        this.totalYearRow.SetCaptionText((total_mon.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157)));
        this.totalAllRow.SetCaptionText((total_year.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157)));
    }
    /// <summary>
    /// Opens the settings dialog modally; the dialog is disposed in the inner finally even if
    /// ShowDialog throws, any exception is shown through ErrorReporter, and the default cursor is
    /// restored in every case.
    /// </summary>
    private void detailButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            SettingsDialog f = new SettingsDialog();
            try
            {
                f.SetEntryTable(this.periodTable);
                f.SetSelectedDate(System.DateTime.Today);
                f.SetOwnerKey(this.categoryFilter);
                f.SetHeaderText(this.filterText);
                f.ShowDialog(this);
            }
            finally
            {
                f.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
}
