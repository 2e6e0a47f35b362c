/// <summary>
/// Hosts one DatePicker that fills the whole control, set up with a white background, steel-blue
/// text, no table, the minimum DateTime and its date hidden; GetSummaryChart hands that instance to
/// callers.
/// </summary>
public sealed class ChartHost2 : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;
    private DatePicker summaryChart;
    public ChartHost2()
    {
        this.InitializeComponent();
        this.summaryChart.Dock = System.Windows.Forms.DockStyle.Fill;
    }
    internal DatePicker GetSummaryChart()
    {
        return this.summaryChart;
    }
    protected override void Dispose(bool disposing)
    {
        if ((disposing 
                    && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.summaryChart = new DatePicker();
        this.SuspendLayout();
        this.summaryChart.BackColor = System.Drawing.Color.White;
        this.summaryChart.SetDate(new System.DateTime(0L));
        this.summaryChart.SetTable((System.Data.DataTable)null);
        this.summaryChart.ForeColor = System.Drawing.Color.SteelBlue;
        this.summaryChart.Location = new System.Drawing.Point(8, 12);
        this.summaryChart.Name = StringTable.agv(-76217810);
        this.summaryChart.SetListBackColor(System.Drawing.Color.White);
        this.summaryChart.SetListForeColor(System.Drawing.Color.SteelBlue);
        this.summaryChart.SetDateVisible(false);
        this.summaryChart.Size = new System.Drawing.Size(124, 112);
        this.summaryChart.TabIndex = 0;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.summaryChart);
        this.Name = StringTable.agv(-76217797);
        this.ResumeLayout(false);
    }
}
