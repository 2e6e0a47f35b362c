/*
 * Hosts a data-visualization Chart inside a bordered panel and configures its line series, axis
 * grid and colours. The constructor first runs InitializeComponent, which creates the controls,
 * and then InitializeChart, which builds the chart area, legend, series and title. The colour
 * setters and BindChart index into those objects, so they must run after it. Each setter caches
 * its colour in a field and writes it into the chart, and each getter returns the cached field.
 * BindChart points the chart at a DataTable and maps one X column and three Y columns onto the
 * series.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

/// <summary>
/// チャートコントロール
/// </summary>
public sealed class ChartPanel : UserControl {
    IContainer components;
    BorderPanel _chartPanel;
    Chart _chart;
    ChartContextMenu _contextMenuStrip;
    Series _series1;
    Series _series2;
    Series _series3;
    Color _normalValueColor;
    Color _upValueColor;
    Color _minusValueColor;
    Color _chartAreaColor1;
    Color _chartAreaColor2;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ChartPanel() {
        this.InitializeComponent();
        // This call must come before the colour setters below, because they write to _series3 and
        // ChartAreas[0], which do not exist until it runs.
        this.InitializeChart();
        this._chartPanel.Dock = DockStyle.Fill;
        this._chart.BringToFront();
        this._chart.Dock = DockStyle.Fill;
        // _series1 and _series2 keep the colours given in InitializeChart until SetPrimaryColor or
        // SetSecondaryColor is called.
        this.SetTertiaryColor(NumberFormats.ChartSeriesColor);
        // These two calls replace the AliceBlue and Honeydew secondary colours set in
        // InitializeChart.
        this.SetChartBackColor(Color.FromArgb(239, 255, 255));
        this.SetChartAreaColor(Color.FromArgb(255, 255, 239));
        this._chart.ContextMenuStrip = _contextMenuStrip;
        // Replaces the null chart that InitializeComponent gave the menu.
        this._contextMenuStrip.SetChart(this._chart);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this._chartPanel = new BorderPanel();
        this._chart = new Chart();
        this._contextMenuStrip = new ChartContextMenu();
        this._chartPanel.SuspendLayout();
        ((ISupportInitialize)(this._chart)).BeginInit();
        this.SuspendLayout();
        // 
        // _chartPanel
        // 
        this._chartPanel.SetBorderColor(Color.LightSlateGray);
        this._chartPanel.Controls.Add(this._chart);
        this._chartPanel.Location = new Point(8, 8);
        this._chartPanel.Name = "_chartPanel";
        this._chartPanel.Size = new Size(360, 304);
        this._chartPanel.TabIndex = 3;
        // 
        // _chart
        // 
        this._chart.Location = new Point(0, 0);
        this._chart.Name = "_chart";
        this._chart.Size = new Size(306, 186);
        this._chart.TabIndex = 4;
        this._chart.TabStop = false;
        this._chart.Text = "Chart";
        // 
        // _contextMenuStrip
        // 
        this._contextMenuStrip.SetChart(null);
        this._contextMenuStrip.Name = "_contextMenuStrip";
        this._contextMenuStrip.Size = new Size(178, 70);
        // 
        // ChartPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this._chartPanel);
        this.Name = "ChartPanel";
        this.Size = new Size(541, 317);
        this._chartPanel.ResumeLayout(false);
        ((ISupportInitialize)(this._chart)).EndInit();
        this.ResumeLayout(false);
    }

    internal Color GetPrimaryColor() {
        return _normalValueColor;
    }
    internal void SetPrimaryColor(Color value) {
        _normalValueColor = value;
        // Giving BackSecondaryColor the same colour as Color keeps any gradient fill on the series
        // one flat colour. PointWidth is set as a string custom property.
        _series1.Color = _normalValueColor;
        _series1.BackSecondaryColor = _normalValueColor;
        _series1.BorderDashStyle = ChartDashStyle.NotSet;
        _series1["PointWidth"] = "0.8";
    }
    internal Color GetSecondaryColor() {
        return _upValueColor;
    }
    internal void SetSecondaryColor(Color value) {
        _upValueColor = value;
        _series2.Color = _upValueColor;
        _series2.BackSecondaryColor = _upValueColor;
        _series2.BorderDashStyle = ChartDashStyle.NotSet;
        _series2["PointWidth"] = "0.8";
    }
    internal Color GetTertiaryColor() {
        return _minusValueColor;
    }
    internal void SetTertiaryColor(Color value) {
        // Unlike the other two series setters, this one leaves the dash style and PointWidth as
        // they are.
        _minusValueColor = value;
        _series3.Color = _minusValueColor;
        _series3.BackSecondaryColor = _minusValueColor;
    }
    internal Color GetChartBackColor() {
        return _chartAreaColor1;
    }
    /// <summary>
    /// With the TopBottom gradient from InitializeChart, this colour is the bottom of the chart
    /// background, which fades from BackColor at the top.
    /// </summary>
    internal void SetChartBackColor(Color value) {
        _chartAreaColor1 = value;
        //背景
        _chart.BackSecondaryColor = _chartAreaColor1;
    }
    internal Color GetChartAreaColor() {
        return _chartAreaColor2;
    }
    internal void SetChartAreaColor(Color value) {
        _chartAreaColor2 = value;
        // ChartAreas[0] is the single area added by InitializeChart, where it gets a TopBottom
        // gradient starting from White.
        _chart.ChartAreas[0].BackSecondaryColor = _chartAreaColor2;
    }
    private void InitializeChart() {
        ChartArea chartArea1 = new ChartArea();
        Legend legend1 = new Legend();
        Series series1 = new Series();
        Series series2 = new Series();
        Series series3 = new Series();
        Title title1 = new Title();
        this._chart.BackGradientStyle = GradientStyle.TopBottom;
        this._chart.BackSecondaryColor = System.Drawing.Color.AliceBlue;
        this._chart.BorderlineColor = System.Drawing.Color.Empty;
        this._chart.BorderSkin.PageColor = System.Drawing.Color.Empty;
        // 
        // chartArea1
        // 
        chartArea1.BackColor = System.Drawing.Color.White;
        chartArea1.BackGradientStyle = GradientStyle.TopBottom;
        chartArea1.BackSecondaryColor = System.Drawing.Color.Honeydew;
        chartArea1.Name = "ChartArea1";
        // The series find this area by the name ChartArea1, while the setters and BindChart reach
        // it as index 0, so a rename or reorder must keep both in step.
        this._chart.ChartAreas.Add(chartArea1);
        // 
        // legend1
        // 
        legend1.BorderColor = System.Drawing.Color.SlateGray;
        legend1.Name = "Legend1";
        legend1.ShadowOffset = 4;
        // The series attach to this legend by the string Legend1.
        this._chart.Legends.Add(legend1);
        this._chart.Location = new System.Drawing.Point(8, 8);
        this._chart.Name = "_chart";
        // 
        // series1
        // 
        series1.BorderWidth = 2;
        series1.ChartArea = "ChartArea1";
        series1.ChartType = SeriesChartType.Line;
        series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
        series1.Legend = "Legend1";
        series1.Name = "_series1";
        series1.ShadowOffset = 1;
        series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;

        // 
        // series2
        // 
        series2.BorderWidth = 2;
        series2.ChartArea = "ChartArea1";
        series2.ChartType = SeriesChartType.Line;
        series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
        series2.Legend = "Legend1";
        series2.Name = "_series2";
        series2.ShadowOffset = 1;
        series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
        // 
        // series3
        // 
        series3.BorderWidth = 2;
        series3.ChartArea = "ChartArea1";
        series3.ChartType = SeriesChartType.Line;
        series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
        series3.Legend = "Legend1";
        series3.Name = "_series3";
        series3.ShadowOffset = 1;
        series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;

        this._chart.Series.Add(series3);
        // 
        // title1
        // 
        title1.Name = "_title1";
        title1.Text = "個数";
        // BindChart overwrites this title's text through Titles[0].
        this._chart.Titles.Add(title1);

        // The fields keep the series so that the setters and BindChart can reach them without a
        // lookup by name.
        this._series1 = series1;
        this._series2 = series2;
        this._series3 = series3;
    }
    internal void BindChart(string value, DataTable dt, string colName) {

        // value becomes the chart title. dt becomes the DataSource, and each series reads its
        // fields from it by column name.
        this._chart.Titles[0].Text = value;
        this._chart.DataSource     = dt;
        _chart.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;                   // 主目盛線の色
        _chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;                    // 主目盛線の線種
        _chart.ChartAreas[0].AxisY.MinorGrid.LineColor     = System.Drawing.Color.Gray;                   // 副目盛線の色
        _chart.ChartAreas[0].AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;                      // 副目盛線の線種
        // The Y labels get thousands separators and no decimals: 1234567 shows as 1,234,567, while
        // 0 formats to an empty string under this custom pattern.
        _chart.ChartAreas[0].AxisY.LabelStyle.Format       = "#,###";

        // String X values make each row its own category rather than a numeric position, and
        // AxisX.Interval of 1 below labels every category.
        this._series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
        this._series1.XValueMember = colName;
        // The column named by colName and the columns named by Constants.col_Val, col_AddVal and
        // col_MinVal are the ones the series read from dt.
        this._series1.YValueMembers = Constants.col_Val;

        this._series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
        this._series2.XValueMember = colName;
        this._series2.YValueMembers = Constants.col_AddVal;

        this._series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
        this._series3.XValueMember = colName;
        this._series3.YValueMembers = Constants.col_MinVal;

        // 軸の間隔設定
        _chart.ChartAreas[0].AxisX.Interval = 1d;   // 間隔
    }
}
