/*
 * Wraps a Chart control in a bordered user control that plots columns of a DataTable against one
 * shared category column. The constructor builds the controls, then InitializeChart creates the
 * area, legend, title and three series. The colour setters and BindData can run only after that,
 * since they write to those series, ChartAreas[0] and Titles[0]. Each colour setter keeps its
 * value in a field and pushes it into the chart, so each Get method returns the last value set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

/// <summary>
/// グラフ表示
/// </summary>
public sealed class ChartView : System.Windows.Forms.UserControl
{
	private System.ComponentModel.IContainer components;
	private BorderPanel borderPanel;
	private Chart chart;
	private ChartContextMenu contextMenu;
	private Series series1;
	private Series series2;
	private Series series3;
	private Color mPrimaryColor;
	private Color mSecondaryColor;
	private Color mTertiaryColor;
	private Color mChartBackColor;
	private Color mAreaBackColor;
	
	public ChartView()
	{
		// Keeps the user control itself from being selected; the chart inside it carries the
		// context menu.
		this.SetStyle(ControlStyles.Selectable, false);
		
		// InitializeChart configures the chart created here, and the colour setters below use the
		// series fields it assigns, so this order is required.
		this.InitializeComponent();
		this.InitializeChart();
		
		// The fixed sizes from both initializers are replaced here: the panel fills the control
		// and the chart fills the panel.
		this.borderPanel.Dock = DockStyle.Fill;
		this.chart.BringToFront();
		this.chart.Dock = DockStyle.Fill;
		
		// Only the third series gets a colour at construction. The chart's gradient end colour
		// changes from (223,255,255) to (239,255,255), and the area's stays (255,255,239).
		this.SetTertiaryColor(NumberFormats.ChartSeriesColor);
		this.SetChartBackColor(Color.FromArgb(239, 255, 255));
		this.SetAreaBackColor(Color.FromArgb(255, 255, 239));
		
		this.chart.ContextMenuStrip = this.contextMenu;
		// The menu was given null in InitializeComponent and gets the chart only once both exist.
		this.contextMenu.SetChart(this.chart);
	}
	
	protected override void Dispose(bool isDisposing)
	{
		if (isDisposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(isDisposing);
	}
	
	private void InitializeComponent()
	{
		this.borderPanel = new BorderPanel();
		this.chart = new Chart();
		this.contextMenu = new ChartContextMenu();
		this.borderPanel.SuspendLayout();
		((ISupportInitialize)this.chart).BeginInit();
		this.SuspendLayout();
		//
		// borderPanel
		//
		this.borderPanel.SetBorderColor(Color.LightSlateGray);
		this.borderPanel.Controls.Add(this.chart);
		this.borderPanel.Location = new Point(8, 8);
		this.borderPanel.Name = StringTable.Get(-76192613);
		this.borderPanel.Size = new Size(360, 304);
		this.borderPanel.TabIndex = 3;
		//
		// chart
		//
		this.chart.Location = new Point(0, 0);
		this.chart.Name = StringTable.Get(-76190290);
		this.chart.Size = new Size(300, 300);
		this.chart.TabIndex = 4;
		//
		// contextMenu
		//
		this.contextMenu.SetChart(null);
		this.contextMenu.Name = StringTable.Get(-76192524);
		this.contextMenu.Size = new Size(178, 26);
		//
		// ChartView
		//
		this.AutoScaleDimensions = new SizeF(6F, 12F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.borderPanel);
		this.Name = StringTable.Get(-76190302);
		this.Size = new Size(541, 317);
		this.borderPanel.ResumeLayout(false);
		((ISupportInitialize)this.chart).EndInit();
		this.ResumeLayout(false);
	}
	
	internal Color GetPrimaryColor()
	{
		return this.mPrimaryColor;
	}
	
	/// <summary>
	/// Color and BackSecondaryColor get the same value, so any gradient on the series is one
	/// colour; all three series setters write the same custom property.
	/// </summary>
	internal void SetPrimaryColor(Color value)
	{
		this.mPrimaryColor = value;
		this.series1.Color = this.mPrimaryColor;
		this.series1.BackSecondaryColor = this.mPrimaryColor;
		this.series1.BorderDashStyle = ChartDashStyle.NotSet;
		this.series1[StringTable.Get(-76190326)] = StringTable.Get(-76190311);
	}
	
	internal Color GetSecondaryColor()
	{
		return this.mSecondaryColor;
	}
	
	internal void SetSecondaryColor(Color value)
	{
		this.mSecondaryColor = value;
		this.series2.Color = this.mSecondaryColor;
		this.series2.BackSecondaryColor = this.mSecondaryColor;
		this.series2.BorderDashStyle = ChartDashStyle.NotSet;
		this.series2[StringTable.Get(-76190326)] = StringTable.Get(-76190311);
	}
	
	internal Color GetTertiaryColor()
	{
		return this.mTertiaryColor;
	}
	
	internal void SetTertiaryColor(Color value)
	{
		this.mTertiaryColor = value;
		this.series3.Color = this.mTertiaryColor;
		this.series3.BackSecondaryColor = this.mTertiaryColor;
		this.series3.BorderDashStyle = ChartDashStyle.NotSet;
		this.series3[StringTable.Get(-76190326)] = StringTable.Get(-76190311);
	}
	
	internal Color GetChartBackColor()
	{
		return this.mChartBackColor;
	}
	
	/// <summary>
	/// Changes only the end colour of the top-to-bottom gradient set in InitializeChart.
	/// </summary>
	internal void SetChartBackColor(Color value)
	{
		this.mChartBackColor = value;
		this.chart.BackSecondaryColor = this.mChartBackColor;
	}
	
	internal Color GetAreaBackColor()
	{
		return this.mAreaBackColor;
	}
	
	internal void SetAreaBackColor(Color value)
	{
		this.mAreaBackColor = value;
		this.chart.ChartAreas[0].BackSecondaryColor = this.mAreaBackColor;
	}
	
	internal Chart GetChart()
	{
		return this.chart;
	}
	
	private void InitializeChart()
	{
		ChartArea area = new ChartArea();
		Legend legend = new Legend();
		Series first = new Series();
		Series second = new Series();
		Series third = new Series();
		Title title = new Title();
		
		this.chart.BackGradientStyle = GradientStyle.TopBottom;
		this.chart.BackSecondaryColor = Color.FromArgb(223, 255, 255);
		this.chart.BorderlineColor = Color.Empty;
		this.chart.BorderSkin.PageColor = Color.Empty;
		
		area.BackColor = Color.White;
		area.BackGradientStyle = GradientStyle.TopBottom;
		area.BackSecondaryColor = Color.FromArgb(255, 255, 239);
		area.Name = StringTable.Get(-76190360);
		this.chart.ChartAreas.Add(area);
		
		legend.BorderColor = Color.SlateGray;
		legend.Name = StringTable.Get(-76190343);
		legend.ShadowOffset = 4;
		this.chart.Legends.Add(legend);
		
		this.chart.Location = new Point(4, 8);
		this.chart.Name = StringTable.Get(-76190290);
		
		// Each series refers to the area and the legend by name, so these strings must match the
		// names given to area and legend above.
		first.ChartArea = StringTable.Get(-76190360);
		first.Legend = StringTable.Get(-76190343);
		first.Name = StringTable.Get(-76190389);
		first.ShadowOffset = 4;
		
		second.ChartArea = StringTable.Get(-76190360);
		second.Legend = StringTable.Get(-76190343);
		second.Name = StringTable.Get(-76190370);
		second.ShadowOffset = 4;
		
		third.ChartArea = StringTable.Get(-76190360);
		third.Legend = StringTable.Get(-76190343);
		third.Name = StringTable.Get(-76190379);
		third.ShadowOffset = 4;
		third.ShadowOffset = 2;
		// Only this series is added to the chart's Series collection; series1 and series2 are kept
		// in fields and set up by their setters and BindData.
		this.chart.Series.Add(third);
		
		this.chart.Size = new Size(352, 168);
		this.chart.TabIndex = 5;
		this.chart.Text = StringTable.Get(-76190424);
		
		title.Name = StringTable.Get(-76190403);
		title.Text = StringTable.Get(-76190379);
		this.chart.Titles.Add(title);
		
		this.series1 = first;
		this.series2 = second;
		this.series3 = third;
	}
	
	/// <summary>
	/// Each series takes its X value from the xMember column, read as a string, and its Y value
	/// from its own fixed column name, so the table must contain all of these columns.
	/// </summary>
	internal void BindData(string title, DataTable table, string xMember)
	{
		this.chart.Titles[0].Text = title;
		this.chart.DataSource = table;
		
		this.chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
		this.chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
		this.chart.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.Gray;
		this.chart.ChartAreas[0].AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
		this.chart.ChartAreas[0].AxisY.LabelStyle.Format = StringTable.Get(-76190450);
		
		this.series1.XValueType = ChartValueType.String;
		this.series1.XValueMember = xMember;
		this.series1.YValueMembers = StringTable.Get(-76190462);
		
		this.series2.XValueType = ChartValueType.String;
		this.series2.XValueMember = xMember;
		this.series2.YValueMembers = StringTable.Get(-76190444);
		
		this.series3.XValueType = ChartValueType.String;
		this.series3.XValueMember = xMember;
		this.series3.YValueMembers = StringTable.Get(-76191151);
		
		// An interval of 1 puts a label at every category on the X axis.
		this.chart.ChartAreas[0].AxisX.Interval = 1d;
	}
}
