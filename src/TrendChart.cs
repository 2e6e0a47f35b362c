/*
 * Wraps a chart control inside a bordered panel and shows up to three value series against a
 * shared text category column taken from a bound DataTable. The constructor builds the designer
 * controls first. InitializeChart then creates the chart area, legend, title and three series and
 * stores the series in fields. The colour setters may run only after that, because they write to
 * those series and to ChartAreas[0]. Each setter keeps its value in a field for the matching
 * getter and pushes it to the chart. BindData later points the series at table columns and
 * replaces the title.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>推移のチャート表示ユーザコントロール。</summary>
public sealed class TrendChart:System.Windows.Forms.UserControl {
    /// <summary>数値系列「1」のデータビューア。</summary>
    private System.Windows.Forms.DataVisualization.Charting.Series series1;
    /// <summary>数値系列「2」のデータビューア。</summary>
    private System.Windows.Forms.DataVisualization.Charting.Series series2;
    /// <summary>数値系列「3」のデータビューア。</summary>
    private System.Windows.Forms.DataVisualization.Charting.Series series3;

    /// <summary>チャートのライン色「1」。</summary>
    private System.Drawing.Color _line1;
    /// <summary>チャートのライン色「2」。</summary>
    private System.Drawing.Color _line2;
    /// <summary>チャートのライン色「3」。</summary>
    private System.Drawing.Color _line3;
    /// <summary>チャートの背景色。</summary>
    private System.Drawing.Color _back;
    /// <summary>チャートの内設背景色。</summary>
    private System.Drawing.Color _plotArea;

    /// <summary>デザイナで使用。</summary>
    private System.ComponentModel.IContainer components;

    /// <summary>デザイン画面背景パネル。</summary>
    private BorderPanel panel;
    /// <summary>チャートのデータビューア。</summary>
    private System.Windows.Forms.DataVisualization.Charting.Chart chart;
    /// <summary>コンテキストメニューストリップ。</summary>
    private ChartContextMenu settingsMenu;

    /// <summary>コンストラクタ。</summary>
    public TrendChart() {
        /* 選択不可 */
        this.SetStyle(ControlStyles.Selectable, false);

        /* デザインの適用 */
        InitializeComponent();

        /* チャート作成 */
        InitializeChart();

        /* 諸設定 */
        panel.Dock = DockStyle.Fill;
        // The chart sits inside the panel, so it is brought to the front of the panel's controls
        // and docked to fill it, while the panel fills this control.
        chart.BringToFront();
        chart.Dock = DockStyle.Fill;

        /* ライン色・背景色の初期化 */
        SetThirdColor(NumberFormats.ChartSeriesColor);
        // These values replace the gradient colours set in InitializeChart. Only the third line
        // colour is set here, so _line1 and _line2 keep the empty Color until SetFirstColor or
        // SetSecondColor is called.
        SetChartBackColor(Color.FromArgb(239, 255, 255));
        SetAreaBackColor(Color.FromArgb(255, 255, 239));

        // The context menu is attached to the chart, not to this control. It receives the chart
        // only now, because InitializeComponent gave it null before the chart was configured.
        chart.ContextMenuStrip = settingsMenu;

        settingsMenu.SetChart(chart);
    }

    /// <summary>チャートのライン色「1」を返す。</summary>
    /// <returns>チャートのライン色「1」を返す。</returns>
    internal Color GetFirstColor() {return this._line1;}

    /// <summary>チャートのライン色「1」を設定する。</summary>
    /// <param name="color">設定する色。</param>
    internal void SetFirstColor(Color color) {
        this._line1 = color;

        this.series1.Color = this._line1;
        // Using the line colour as the secondary colour too turns any series gradient into one
        // flat colour.
        this.series1.BackSecondaryColor = this._line1;
        this.series1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
        // Writes a named custom chart property whose key and value come from StringTable; the same
        // pair is written by each of the three colour setters.
        this.series1[StringTable.agv(-76190326)] = StringTable.agv(-76190311);
    }

    /// <summary>チャートのライン色「2」を返す。</summary>
    /// <returns>チャートのライン色「2」を返す。</returns>
    internal Color GetSecondColor() {return this._line2;}

    /// <summary>チャートのライン色「2」を設定する。</summary>
    /// <param name="color">設定する色。</param>
    internal void SetSecondColor(Color color) {
        this._line2 = color;

        this.series2.Color = this._line2;
        this.series2.BackSecondaryColor = this._line2;
        this.series2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
        this.series2[StringTable.agv(-76190326)] = StringTable.agv(-76190311);
    }

    /// <summary>チャートのライン色「3」を返す。</summary>
    /// <returns>チャートのライン色「3」を返す。</returns>
    internal Color GetThirdColor() {
        return this._line3;
    }

    /// <summary>チャートのライン色「3」を設定する。</summary>
    /// <param name="color">設定する色。</param>
    internal void SetThirdColor(Color color) {
        this._line3 = color;

        this.series3.Color = this._line3;
        this.series3.BackSecondaryColor = this._line3;
        this.series3.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
        this.series3[StringTable.agv(-76190326)] = StringTable.agv(-76190311);
    }

    /// <summary>チャートの外背景色を返す。</summary>
    /// <returns>チャートの外背景色を返す。</returns>
    internal Color GetChartBackColor() {
        return this._back;
    }

    /// <summary>チャートの外背景色を設定する。</summary>
    /// <param name="color">設定する色。</param>
    internal void SetChartBackColor(Color color) {
        this._back = color;

        // The chart background has a top-to-bottom gradient set in InitializeChart, so this colour
        // is the lower end of that gradient, not a solid fill.
        this.chart.BackSecondaryColor = this._back;
    }

    /// <summary>チャートの内背景色を返す。</summary>
    /// <returns>チャートの内背景色を返す。</returns>
    internal Color GetAreaBackColor() {return this._plotArea;}

    /// <summary>チャートの内背景色を設定する。</summary>
    /// <param name="color">設定する色。</param>
    internal void SetAreaBackColor(Color color) {
        this._plotArea = color;

        // ChartAreas[0] is the single area added by InitializeChart; its gradient runs from white
        // at the top to this colour.
        this.chart.ChartAreas[0].BackSecondaryColor = this._plotArea;
    }

    /// <summary>チャートのデータビューアを返す。</summary>
    /// <returns>チャートのデータビューアを返す。</returns>
    internal System.Windows.Forms.DataVisualization.Charting.Chart GetChart() {return chart;}

    /// <summary>チャートを作る。</summary>
    private void InitializeChart() {
        // These locals share names with the series fields and hide them until the fields are
        // assigned at the end of this method.
        System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();

        /* 基本設定 */
        this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
        // This secondary colour is overwritten later in the constructor by SetChartBackColor.
        this.chart.BackSecondaryColor = System.Drawing.Color.FromArgb(223, 255, 255);
        this.chart.BorderlineColor = System.Drawing.Color.Empty;
        this.chart.BorderSkin.PageColor = System.Drawing.Color.Empty;

        /* 描画枠 */
        chartArea1.BackColor = System.Drawing.Color.White;
        chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
        chartArea1.BackSecondaryColor = System.Drawing.Color.FromArgb(255, 255, 239);
        // The area, legend and series are linked by name: each series reads the same StringTable
        // entries used here for the area name and for the legend name. Changing one entry alone
        // would leave a series pointing at a name that no area or legend has.
        chartArea1.Name = StringTable.agv(-76190360);
        this.chart.ChartAreas.Add(chartArea1);

        /* グラフの系列名の凡例 */
        legend1.BorderColor = System.Drawing.Color.SlateGray;
        legend1.Name = StringTable.agv(-76190343);
        legend1.ShadowOffset = 4;
        this.chart.Legends.Add(legend1);

        /* 枠の設置座標 */
        this.chart.Location = new System.Drawing.Point(4, 8);
        this.chart.Name = StringTable.agv(-76190290);

        /* 系列1 */
        series1.ChartArea = StringTable.agv(-76190360);
        series1.Legend = StringTable.agv(-76190343);
        series1.Name = StringTable.agv(-76190389);
        series1.ShadowOffset = 4;

        /* 系列2 */
        series2.ChartArea = StringTable.agv(-76190360);
        series2.Legend = StringTable.agv(-76190343);
        series2.Name = StringTable.agv(-76190370);
        series2.ShadowOffset = 4;

        /* 系列3 */
        series3.ChartArea = StringTable.agv(-76190360);
        series3.Legend = StringTable.agv(-76190343);
        series3.Name = StringTable.agv(-76190379);
        series3.ShadowOffset = 4;
        series3.ShadowOffset = 2;

        /* 系列3のみチャートに登録 */
        this.chart.Series.Add(series3);

        /* グラフサイズ */
        this.chart.Size = new System.Drawing.Size(352, 168);
        this.chart.TabIndex = 5;
        this.chart.Text = StringTable.agv(-76190424);

        /* グラフのタイトル */
        title1.Name = StringTable.agv(-76190403);
        // The title starts out with the same StringTable entry used as series3's name, until
        // BindData replaces it with the description.
        title1.Text = StringTable.agv(-76190379);
        this.chart.Titles.Add(title1);

        /* 外からデータビューアを操作できるようプロパティ紐づけ */
        this.series1 = series1;
        // The fields are assigned last, so a colour setter called before this method returns would
        // find them null; this is why the constructor calls the setters only afterwards.
        this.series2 = series2;
        this.series3 = series3;
    }

    /// <summary>チャートのデータビューアにデータをロードしてデータビューアの表示設定を行う。</summary>
    /// <param name="description">画面最上部に表示する説明。</param>
    /// <param name="resultSet">データビューアのデータ。</param>
    internal void BindData(string description, DataTable resultSet) {
        /* 説明付与 */
        this.chart.Titles[0].Text = description;

        /* データの登録 */
        this.chart.DataSource = resultSet;

        /* メジャー目盛線の設定 */
        this.chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gray;
        this.chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

        /* マイナー目盛線の設定 */
        this.chart.ChartAreas[0].AxisY.MinorGrid.LineColor = Color.Gray;
        this.chart.ChartAreas[0].AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

        /* Y軸ラベルの書式 */
        this.chart.ChartAreas[0].AxisY.LabelStyle.Format = StringTable.agv(-76190450);

        /* データを字面通りに取り込む設定 */
        this.series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;

        /* X・Yのデータメンバを登録 */
        this.series1.XValueMember = StringTable.agv(-76190726);
        // All three series take their X value from the same column. It is read as text, so
        // categories appear as written rather than parsed as numbers or dates, and each series
        // reads its Y value from its own column.
        this.series1.YValueMembers = StringTable.agv(-76190462);

        /* データを字面通りに取り込む設定 */
        this.series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;

        /* X・Yのデータメンバを登録 */
        this.series2.XValueMember = StringTable.agv(-76190726);
        this.series2.YValueMembers = StringTable.agv(-76190444);

        /* データを字面通りに取り込む設定 */
        this.series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;

        /* X・Yのデータメンバを登録 */
        this.series3.XValueMember = StringTable.agv(-76190726);
        // Together with the axis interval of 1 set next, this makes every category get its own X
        // label instead of labels being skipped when they crowd.
        this.series3.YValueMembers = StringTable.agv(-76191151);

        /* カテゴリの目盛を全部表示する設定 */
        this.chart.ChartAreas[0].AxisX.Interval = 1;
    }

    /// <summary>使用リソースを解放する。</summary>
    /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
    protected override void Dispose(bool disposing) {
        // Disposes the designer container when one was created, then lets the base control dispose
        // its child controls.
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>デザイナサポートに必要な設定を行う。</summary>
    private void InitializeComponent() {
        this.panel = new BorderPanel();
        this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
        this.settingsMenu = new ChartContextMenu();
        this.panel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
        this.SuspendLayout();

        //
        // panel
        //
        this.panel.SetBorderColor(System.Drawing.Color.LightSlateGray);
        this.panel.Controls.Add(this.chart);
        this.panel.Location = new System.Drawing.Point(8, 8);
        this.panel.Name = StringTable.agv(-76192613);
        this.panel.Size = new System.Drawing.Size(360, 304);
        this.panel.TabIndex = 3;

        //
        // chart
        //
        this.chart.Location = new System.Drawing.Point(0, 0);
        this.chart.Name = StringTable.agv(-76190290);
        this.chart.Size = new System.Drawing.Size(300, 300);
        this.chart.TabIndex = 4;

        //
        // settingsMenu
        //
        this.settingsMenu.SetChart(null);
        this.settingsMenu.Name = StringTable.agv(-76192524);
        this.settingsMenu.Size = new System.Drawing.Size(178, 48);

        //
        // AutoScaleDimensions
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel);
        this.Name = StringTable.agv(-76157040);
        this.Size = new System.Drawing.Size(541, 317);
        this.panel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
        this.ResumeLayout(false);
    }
}
