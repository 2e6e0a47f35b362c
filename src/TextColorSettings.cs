/*
 * Defines a small color-and-text holder and three Windows Forms controls. TextColorSettings stores
 * a color and a string, and it rejects only Color.Empty. BlankUserControl sets up an empty
 * control. ChartReportForm lays out a chart, a grid, a date picker and a header; a button opens a
 * date range dialog, loading sets the picker to today, and assigning a DataSet binds it to the
 * grid. TransactionListControl builds a grouped twelve-column list view in its constructor, and
 * LoadTransactions fills it from a DataTable, with derived ratios, per-count values and a status
 * icon for each row.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

/// <summary>
/// Holds a color and a text setting.
/// </summary>
[DefaultProperty("Color")]
public sealed class TextColorSettings
{
    //the color
    private Color color;

    //the text
    private string text;

    /// <summary>
    /// The defaults are white and an empty string, so GetText returns non-null until SetText is
    /// given null.
    /// </summary>
    public TextColorSettings()
    {
        //Set defaults.
        color = Color.White;
        text = string.Empty;
    }

    #region Properties
    /// <summary>
    /// Gets the color.
    /// </summary>
    public Color GetColor()
    {
        return color;
    }
    /// <summary>
    /// Sets the color; an empty color is rejected.
    /// </summary>
    public void SetColor(Color value)
    {
        // Color equality compares how the color was made as well as its channels, so only
        // Color.Empty itself throws; Transparent, or FromArgb with all channels zero, is stored.
        if (Color.Empty == value)
        {
            throw new InvalidColorException(StringTable.agv(-76197608));
        }
        color = value;
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    public string GetText()
    {
        return text;
    }
    /// <summary>
    /// Sets the text.
    /// </summary>
    public void SetText(string value)
    {
        // No check is made here, so null is stored as given.
        text = value;
    }
    #endregion
}

#region Custom User Controls
public sealed class BlankUserControl : UserControl
{
    #region Constructors and destructors
    /// <summary>
    /// InitializeComponent never creates this container, so it stays null and the check in Dispose
    /// skips it.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public BlankUserControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Releases the unmanaged resources and optionally releases the managed
    /// resources
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged
    /// resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Private Properties, Methods, Events

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = StringTable.agv(-76197123);

        this.ResumeLayout(false);

    }
    #endregion
}

public sealed class ChartReportForm : BaseForm2
{
    #region Constructors and destructors
    /// <summary>
    /// Kept only so GetDataSet can hand it back; the grid binding is made separately in SetDataSet.
    /// </summary>
    private System.Data.DataSet dataSet;
    private System.ComponentModel.IContainer components;
    private HeaderLabel headerLabel;
    private HeaderPanel headerPanel;
    private System.Windows.Forms.Button btnPickColors;
    private System.Windows.Forms.DataGrid baseDataGrid;
    private System.Windows.Forms.ContextMenuStrip contextMenuOpen;
    private System.Windows.Forms.ToolStripMenuItem contextMenuOpenItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private KeyValueRow titleRow;
    private System.Windows.Forms.DataVisualization.Charting.Chart baseChart;
    private DatePicker datePicker;
    private StatusIndicator2 statusIndicator;
    private System.Windows.Forms.Label infoLabel;

    public ChartReportForm()
    {
        this.InitializeComponent();
    }
    #endregion

    #region Custom Event Handlers
    /// <summary>
    /// Button-click event handler for displaying the date range dialog.
    /// </summary>
    private void OnPickButtonClick(object sender, System.EventArgs e)
    {
        // ShowDialog blocks with this form as owner until the dialog closes; its return value is
        // not used here.
        DateRangeDialog dialog = new DateRangeDialog();
        dialog.ShowDialog(this);
    }
    #endregion

    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);
        // Runs after the designer set the picker to DateTime of zero ticks, and replaces that
        // value with today. Load handlers raised by base.OnLoad still see the designer value.
        this.datePicker.SetDate(DateTime.Today);
    }

    #region Properties
    internal System.Data.DataSet GetDataSet()
    {
        return dataSet;
    }
    internal void SetDataSet(System.Data.DataSet value)
    {
        dataSet = value;
        // DataMember is empty from the designer, so binding a whole DataSet shows the grid's table
        // list rather than one table. Passing null clears the binding.
        baseDataGrid.DataSource = dataSet;
    }
    #endregion

    #region Private Properties and Methods

    /// <summary>
    /// Releases the unmanaged resources and optionally releases the managed
    /// resources
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged
    /// resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // components owns contextMenuOpen. That menu is not in Controls, so it is disposed through
        // this container and not through the control tree.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();
        this.headerLabel = new HeaderLabel();
        this.headerPanel = new HeaderPanel();
        this.titleRow = new KeyValueRow();
        this.statusIndicator = new StatusIndicator2();
        this.datePicker = new DatePicker();
        this.baseChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
        this.contextMenuOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.contextMenuOpenItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.baseDataGrid = new System.Windows.Forms.DataGrid();
        this.btnPickColors = new System.Windows.Forms.Button();
        this.infoLabel = new System.Windows.Forms.Label();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.baseDataGrid)).BeginInit();
        this.contextMenuOpen.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.baseChart)).BeginInit();
        this.SuspendLayout();
        //
        // statusIndicator
        //
        this.statusIndicator.Location = new System.Drawing.Point(572, 40);
        this.statusIndicator.Name = StringTable.agv(-76209018);
        this.statusIndicator.Size = new System.Drawing.Size(124, 36);
        this.statusIndicator.TabIndex = 6;
        //
        // datePicker
        //
        this.datePicker.BackColor = System.Drawing.Color.White;
        this.datePicker.SetDate(new System.DateTime(((long)(0))));
        this.datePicker.SetTable((System.Data.DataTable)(null));
        this.datePicker.ForeColor = System.Drawing.Color.SteelBlue;
        this.datePicker.SetOwnerKey((string)(null));
        this.datePicker.Location = new System.Drawing.Point(604, 200);
        this.datePicker.Name = StringTable.agv(-76208964);
        this.datePicker.SetListBackColor(System.Drawing.Color.White);
        this.datePicker.SetListForeColor(System.Drawing.Color.SteelBlue);
        this.datePicker.SetDateVisible(false);
        this.datePicker.Size = new System.Drawing.Size(180, 212);
        this.datePicker.TabIndex = 5;
        //
        // baseChart
        //
        chartArea.Name = StringTable.agv(-76190360);
        this.baseChart.ChartAreas.Add(chartArea);
        this.baseChart.Location = new System.Drawing.Point(276, 16);
        this.baseChart.Name = StringTable.agv(-76190424);
        series.ChartArea = StringTable.agv(-76190360);
        series.Name = StringTable.agv(-76208982);
        this.baseChart.Series.Add(series);
        this.baseChart.Size = new System.Drawing.Size(244, 108);
        this.baseChart.TabIndex = 4;
        this.baseChart.Text = StringTable.agv(-76190424);
        //
        // contextMenuOpen
        //
        this.contextMenuOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.contextMenuOpenItem,
        this.openToolStripMenuItem});
        this.contextMenuOpen.Name = StringTable.agv(-76192524);
        this.contextMenuOpen.Size = new System.Drawing.Size(116, 48);
        //
        // contextMenuOpenItem
        //
        this.contextMenuOpenItem.Name = StringTable.agv(-76208946);
        this.contextMenuOpenItem.Size = new System.Drawing.Size(115, 22);
        this.contextMenuOpenItem.Text = StringTable.agv(-76208959);
        //
        // openToolStripMenuItem
        //
        this.openToolStripMenuItem.Name = StringTable.agv(-76201095);
        this.openToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
        this.openToolStripMenuItem.Text = StringTable.agv(-76201144);
        //
        // baseDataGrid
        //
        this.baseDataGrid.DataMember = string.Empty;
        this.baseDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
        this.baseDataGrid.Location = new System.Drawing.Point(28, 144);
        this.baseDataGrid.Name = StringTable.agv(-76208898);
        this.baseDataGrid.Size = new System.Drawing.Size(544, 308);
        this.baseDataGrid.TabIndex = 3;
        //
        // btnPickColors
        //
        this.btnPickColors.Location = new System.Drawing.Point(184, 44);
        this.btnPickColors.Name = StringTable.agv(-76208916);
        this.btnPickColors.Size = new System.Drawing.Size(56, 28);
        this.btnPickColors.TabIndex = 2;
        this.btnPickColors.Text = StringTable.agv(-76208916);
        this.btnPickColors.UseVisualStyleBackColor = true;
        this.btnPickColors.Click += new System.EventHandler(this.OnPickButtonClick);
        //
        // titleRow
        //
        this.titleRow.BackColor = System.Drawing.Color.Transparent;
        this.titleRow.SetLineColor(System.Drawing.Color.SteelBlue);
        this.titleRow.Location = new System.Drawing.Point(32, 12);
        this.titleRow.Name = StringTable.agv(-76209334);
        this.titleRow.Size = new System.Drawing.Size(132, 28);
        this.titleRow.SetCaptionText(StringTable.agv(-76209322));
        this.titleRow.TabIndex = 0;
        this.titleRow.SetValueText(StringTable.agv(-76209357));
        //
        // headerPanel
        //
        this.headerPanel.Controls.Add(this.titleRow);
        this.headerPanel.SetTopColor(System.Drawing.Color.White);
        this.headerPanel.SetBottomColor(System.Drawing.Color.White);
        this.headerPanel.Location = new System.Drawing.Point(24, 24);
        this.headerPanel.Name = StringTable.agv(-76209312);
        this.headerPanel.SetBorderColor(System.Drawing.Color.LightSlateGray);
        this.headerPanel.Size = new System.Drawing.Size(152, 56);
        this.headerPanel.SetFillColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(240)))), ((int)(((byte)(242))))));
        this.headerPanel.TabIndex = 1;
        //
        // headerLabel
        //
        this.headerLabel.Location = new System.Drawing.Point(20, 88);
        this.headerLabel.Name = StringTable.agv(-76209258);
        this.headerLabel.Size = new System.Drawing.Size(120, 32);
        this.headerLabel.TabIndex = 0;
        this.headerLabel.SetText(StringTable.agv(-76209258));
        //
        // infoLabel
        //
        this.infoLabel.AutoSize = true;
        this.infoLabel.Location = new System.Drawing.Point(572, 20);
        this.infoLabel.Name = StringTable.agv(-76190053);
        this.infoLabel.Size = new System.Drawing.Size(213, 12);
        this.infoLabel.TabIndex = 7;
        this.infoLabel.Text = StringTable.agv(-76209045);
        //
        // ChartReportForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(810, 488);
        this.Controls.Add(this.infoLabel);
        this.Controls.Add(this.statusIndicator);
        this.Controls.Add(this.datePicker);
        this.Controls.Add(this.baseChart);
        this.Controls.Add(this.baseDataGrid);
        this.Controls.Add(this.btnPickColors);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.headerLabel);
        this.Name = StringTable.agv(-76209064);
        this.Text = StringTable.agv(-76209064);
        this.headerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.baseDataGrid)).EndInit();
        this.contextMenuOpen.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.baseChart)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}

public sealed class TransactionListControl : UserControl
{
    #region Methods
    #region Constructors and destructors
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlStatistics;
    private ResultListView resultListView;
    private ListViewToolStrip tsReport;
    private ListViewContextMenu cmsTabReport;
    private System.Windows.Forms.ImageList sharedImageList;

    /// <summary>
    /// InitializeComponent must run first because every step below uses the controls it creates.
    /// </summary>
    public TransactionListControl()
    {
        InitializeComponent();

        // Fill docking replaces the location and size that the designer gave both controls.
        pnlStatistics.Dock = DockStyle.Fill;

        resultListView.Dock = DockStyle.Fill;

        // The twelve columns added here must match, in order, the twelve strings that
        // LoadTransactions passes for each item.
        resultListView.Columns.Add(StringTable.agv(-76154778));
        resultListView.Columns.Add(StringTable.agv(-76196660));
        resultListView.Columns.Add(StringTable.agv(-76196641));
        resultListView.Columns.Add(StringTable.agv(-76192351));
        resultListView.Columns.Add(StringTable.agv(-76213721));
        resultListView.Columns.Add(StringTable.agv(-76213702));
        resultListView.Columns.Add(StringTable.agv(-76213711));
        resultListView.Columns.Add(StringTable.agv(-76217124));
        resultListView.Columns.Add(StringTable.agv(-76213758));
        resultListView.Columns.Add(StringTable.agv(-76213737));
        resultListView.Columns.Add(StringTable.agv(-76213278));
        resultListView.Columns.Add(StringTable.agv(-76213263));

        //set right-alignment for all columns but the first
        for (int columnIndex = 1; columnIndex < resultListView.Columns.Count; columnIndex++)
        {
            // The loop starts at 1, so only the first column, which holds the row name, keeps its
            // default alignment.
            System.Windows.Forms.ColumnHeader header = resultListView.Columns[columnIndex];
            header.TextAlign = HorizontalAlignment.Right;
        }

        //add image list for the status icons
        resultListView.SmallImageList = this.sharedImageList;

        //set context menu
        resultListView.ContextMenuStrip = this.cmsTabReport;

        // The designer gave the menu and the toolstrip a null list view; these calls attach the
        // real one.
        cmsTabReport.SetListView(resultListView);

        //attach the list view to the toolstrip
        tsReport.SetListView(resultListView);

        // Each group is added under a key, and LoadTransactions looks groups up by the key read
        // from each row. A key that matches none of these gives null, so that item is left
        // ungrouped.
        resultListView.Groups.Add(new System.Windows.Forms.ListViewGroup(StringTable.agv(-76194656), StringTable.agv(-76194641)));
        resultListView.Groups.Add(new System.Windows.Forms.ListViewGroup(StringTable.agv(-76188562), StringTable.agv(-76154755)));
        resultListView.Groups.Add(new System.Windows.Forms.ListViewGroup(StringTable.agv(-76188653), StringTable.agv(-76190908)));
    }
    #endregion

    /// <summary>
    /// Replaces the list contents with one item per row of the table. Every listed column must
    /// exist in the row, or the indexer throws.
    /// </summary>
    internal void LoadTransactions(System.Data.DataTable table)
    {
        string nameColumn = StringTable.agv(-76194612);
        try
        {
            // BeginUpdate is inside the try, so EndUpdate in finally balances it on the early null
            // return and on any exception from a row.
            this.resultListView.BeginUpdate();
            this.resultListView.Items.Clear();

            // A null table leaves the list empty, and the column-width adjustment below is
            // skipped.
            if (table == null)
            {
                return;
            }

            Int32 rowIndex = 0;
            for (; rowIndex < table.Rows.Count; ++rowIndex)
            {
                System.Data.DataRow row = table.Rows[rowIndex];

                #region dataRow processing
                String name = row[nameColumn].ToString();

                Decimal amount = ReportBuilder.ToDecimal(row[StringTable.agv(-76190462)]);
                Decimal cost = ReportBuilder.ToDecimal(row[StringTable.agv(-76190444)]);
                Decimal net = ReportBuilder.ToDecimal(row[StringTable.agv(-76191151)]);
                Decimal visitCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195417)]);
                Decimal payoutCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195402)]);
                Decimal totalCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195369)]);
                Decimal visitRatio = new Decimal(0);
                // This ratio needs a total above zero, but the per-count values below only need a
                // nonzero total. A negative total gives a ratio of 0 while the per-count values
                // are still computed. For example, 30 visits out of a total of 120 gives 0.25.
                if (new Decimal(0) < totalCount)
                {
                    visitRatio = visitCount / totalCount;
                }

                Decimal costRatio = new Decimal(0);
                // Any nonzero amount is divided, negative included; for example, a cost of 40 on
                // an amount of 200 gives 0.2.
                if (new Decimal(0) != amount)
                {
                    costRatio = cost / amount;
                }

                Decimal amountPerCount = new Decimal(0);

                Decimal costPerCount = new Decimal(0);

                Decimal netPerCount = new Decimal(0);
                // For example, an amount of 200, cost 40, net 160 and total 4 give 50, 10 and 40
                // per count.
                if (new Decimal(0) != totalCount)
                {
                    amountPerCount = amount / totalCount;
                    costPerCount = cost / totalCount;
                    netPerCount = net / totalCount;
                }

                String groupKey = row[StringTable.agv(-76194593)].ToString();

                // The suffix is appended after the shared number format is applied. The counts
                // below use plain ToString with a different suffix.
                String amountText = amount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
                String costText = cost.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
                String netText = net.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);

                String visitCountText = visitCount.ToString() + StringTable.agv(-76213284);
                String payoutCountText = payoutCount.ToString() + StringTable.agv(-76213284);
                String totalCountText = totalCount.ToString() + StringTable.agv(-76213284);

                String visitRatioText = visitRatio.ToString(StringTable.agv(-76213293));
                String costRatioText = costRatio.ToString(StringTable.agv(-76213293));
                String amountPerCountText = amountPerCount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
                String costPerCountText = costPerCount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
                String netPerCountText = netPerCount.ToString(NumberFormats.DefaultNumberFormat) + StringTable.agv(-76191157);
                #endregion

                #region // active flag
                // If the field is DBNull, Convert.ToBoolean throws, which ends the load partway
                // through; rows already added stay in the list.
                Boolean isActive = System.Convert.ToBoolean(row[StringTable.agv(-76188737)]);
                #endregion

                #region // Listitem registration
                // The array order sets the column each value appears in.
                System.Windows.Forms.ListViewItem item = this.resultListView.AddItem(false, new String[] {
                                                                                name,
                                                                                amountText,
                                                                                costText,
                                                                                netText,
                                                                                visitCountText,
                                                                                payoutCountText,
                                                                                totalCountText,
                                                                                visitRatioText,
                                                                                costRatioText,
                                                                                amountPerCountText,
                                                                                costPerCountText,
                                                                                netPerCountText});
                // Later checks override earlier ones. Any nonzero net replaces the active or
                // inactive icon, so the active flag shows only when net is zero. For example, an
                // inactive row with net -5 gets the negative-net key.
                String imageKey = StringTable.agv(-76192843);
                if (!isActive)
                {
                    imageKey = StringTable.agv(-76192851);
                }
                if (new Decimal(0) < net)
                {
                    imageKey = StringTable.agv(-76192810);
                }
                if (net < new Decimal(0))
                {
                    imageKey = StringTable.agv(-76192863);
                }
                // These keys are the names given to the image list entries in InitializeComponent.
                item.ImageKey = imageKey;

                // Keeping the source row on the item lets code holding the item get back to its
                // DataRow.
                item.Tag = row;
                item.Group = this.resultListView.Groups[groupKey];
                #endregion
            }

            // Widths are adjusted once, after all rows are in, so they fit the final contents.
            ErrorReporter.AdjustColumnWidths(this.resultListView);
        }
        finally
        {
            this.resultListView.EndUpdate();
        }
    }


    /// <summary>
    /// Releases the unmanaged resources and optionally releases the managed
    /// resources
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged
    /// resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // components owns sharedImageList, so disposing the container releases the images.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPanel));
        this.pnlStatistics = new System.Windows.Forms.Panel();
        this.resultListView = new ResultListView();
        this.tsReport = new ListViewToolStrip();
        this.cmsTabReport = new ListViewContextMenu();
        this.sharedImageList = new System.Windows.Forms.ImageList(this.components);
        this.pnlStatistics.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlStatistics
        // 
        this.pnlStatistics.Controls.Add(this.resultListView);
        this.pnlStatistics.Controls.Add(this.tsReport);
        this.pnlStatistics.Location = new System.Drawing.Point(4, 4);
        this.pnlStatistics.Name = StringTable.agv(-76192649);
        this.pnlStatistics.Size = new System.Drawing.Size(480, 296);
        this.pnlStatistics.TabIndex = 0;
        // 
        // resultListView
        // 
        this.resultListView.FullRowSelect = true;
        this.resultListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.resultListView.HideSelection = false;
        this.resultListView.Location = new System.Drawing.Point(4, 32);
        this.resultListView.SetMinimumColumnWidth(70);
        this.resultListView.MultiSelect = false;
        this.resultListView.Name = StringTable.agv(-76188797);
        this.resultListView.Size = new System.Drawing.Size(152, 156);
        this.resultListView.TabIndex = 1;
        this.resultListView.UseCompatibleStateImageBehavior = false;
        this.resultListView.View = System.Windows.Forms.View.Details;
        // 
        // tsReport
        // 
        this.tsReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.tsReport.SetListView(null);
        this.tsReport.Location = new System.Drawing.Point(0, 0);
        this.tsReport.Name = StringTable.agv(-76189068);
        this.tsReport.Size = new System.Drawing.Size(480, 25);
        this.tsReport.TabIndex = 0;
        this.tsReport.Text = StringTable.agv(-76192364);
        // 
        // cmsTabReport
        // 
        this.cmsTabReport.SetListView(null);
        this.cmsTabReport.Name = StringTable.agv(-76189104);
        this.cmsTabReport.Size = new System.Drawing.Size(150, 48);
        // 
        // sharedImageList
        // 
        this.sharedImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.sharedImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.sharedImageList.Images.SetKeyName(0, StringTable.agv(-76192851));
        this.sharedImageList.Images.SetKeyName(1, StringTable.agv(-76192863));
        this.sharedImageList.Images.SetKeyName(2, StringTable.agv(-76192810));
        this.sharedImageList.Images.SetKeyName(3, StringTable.agv(-76192843));
        // 
        // TransactionListControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlStatistics);
        this.Name = StringTable.agv(-76213337);
        this.Size = new System.Drawing.Size(500, 309);
        this.pnlStatistics.ResumeLayout(false);
        this.pnlStatistics.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

}
#endregion
