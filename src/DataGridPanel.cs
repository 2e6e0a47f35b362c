/*
 * Shows a table as a list on a resizable left panel and as a chart that fills the rest of the
 * control. SetDataTable stores the table, rebuilds the list and then rebinds the chart.
 * SetDisplayColumn (the column shown in the list) and SetDetailKey (passed on as the chart title)
 * should therefore be set before it. The constructor links the list view to its toolbar and
 * context menu. The image-list key names set in InitializeComponent match the keys ShowListView
 * assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

/// <summary>
/// 商品店舗の推移コントロール
/// </summary>
public sealed class DataGridPanel : UserControl {
    string _productLabel;
    string _productName;
    string _value;
    DataTable _dt;
    int _leftWidth;

    private IContainer components;
    private ChartView _chartControl;
    private Splitter _splitter;
    private Panel _leftPanel;
    private ResultListView _listView;
    private ColumnHeader _columnHeader1;
    private ColumnHeader _columnHeader2;
    private ListViewToolStrip _toolStrip;
    private ImageList _imageList;
    private ListViewContextMenu _contextMenuStrip;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DataGridPanel() {
        this.InitializeComponent();

        this.SetColumnTitle(Constants.productLabel);
        this._chartControl.Dock     = DockStyle.Fill;
        this._listView.Dock         = DockStyle.Fill;
        this._listView.SmallImageList = _imageList;
        this._listView.ContextMenuStrip = _contextMenuStrip;
        this._contextMenuStrip.SetListView(this._listView);
        this._toolStrip.SetListView(this._listView);
    }

    internal string GetColumnTitle() {
        return _productLabel;
    }

    internal void SetColumnTitle(string value) {
        _productLabel = value;
        _columnHeader1.Text = _productLabel;
    }

    internal string GetDetailKey() {
        return _value;
    }

    internal void SetDetailKey(string value) {
        _value = value;
    }

    internal string GetDisplayColumn() {
        return _productName;
    }

    internal void SetDisplayColumn(string value) {
        _productName = value;
    }

    internal DataTable GetDataTable() {
        return _dt;
    }

    internal void SetDataTable(DataTable value) {
        _dt = value;
        ShowListView();
    }

    internal int GetPanelWidth() {
        // Reads the live width, because dragging the splitter resizes the panel without going
        // through SetPanelWidth.
        _leftWidth = _leftPanel.Width;
        return _leftWidth;
    }

    internal void SetPanelWidth(int value) {
        _leftWidth = value;
        _leftPanel.Width = _leftWidth;
    }

    /// <summary>
    /// 一覧を表示する
    /// </summary>
    private void ShowListView() {
        try {
            _listView.BeginUpdate();
            _listView.Items.Clear();

            // A null table leaves the list empty and skips the chart rebind; the finally block
            // still calls EndUpdate.
            if (_dt == null) {
                return;
            }

            for (int i = 0; i < _dt.Rows.Count; i++) {
                var row = _dt.Rows[i];

                string data = row[_productName].ToString();

                decimal val = ReportBuilder.ToDecimal(row[Constants.col_Val]);
                // The value is formatted with NumberFormats.DecimalFormat and followed by
                // Constants.valueUnit.
                string v = val.ToString(NumberFormats.DecimalFormat) + Constants.valueUnit;

                bool save = Convert.ToBoolean(row[Constants.col_Save]);

                var item = _listView.AddItem(false, new string[] { data, v });
                // Later checks override earlier ones, so a nonzero value always decides the icon:
                // key_Sky when positive, key_Pink when negative. Only a zero value falls back to
                // key_Up when saved and key_Normal when not. For example, val 0 with save false
                // gives key_Normal, and val -3 gives key_Pink whatever save is.
                var key = Constants.key_Up;
                if (!save) {
                    key = Constants.key_Normal;
                }
                if (new decimal(0) < val) {
                    key = Constants.key_Sky;
                }
                if (val < new decimal(0)) {
                    key = Constants.key_Pink;
                }
                item.ImageKey = key;
                // Each item keeps its source DataRow in Tag.
                item.Tag = row;
            }

            // Sorting and chart binding both run inside BeginUpdate, before EndUpdate in the
            // finally block repaints the list.
            ErrorReporter.SortListView(_listView);

            this.ShowChartView();
        } finally {
            _listView.EndUpdate();
        }
    }

    /// <summary>
    /// グラフを表示する
    /// </summary>
    private void ShowChartView() {
        _chartControl.BindData(_value, _dt, _productName);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataGridPanel));
        this._chartControl = new ChartView();
        this._splitter = new Splitter();
        this._leftPanel = new Panel();
        this._listView = new ResultListView();
        this._columnHeader1 = new ColumnHeader();
        this._columnHeader2 = new ColumnHeader();
        this._toolStrip = new ListViewToolStrip();
        this._imageList = new ImageList(this.components);
        this._contextMenuStrip = new ListViewContextMenu();
        this._leftPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // _chartControl
        // 
        this._chartControl.Location = new Point(172, 8);
        this._chartControl.Name = "_chartControl";
        this._chartControl.Size = new Size(292, 236);
        this._chartControl.TabIndex = 2;
        // 
        // _splitter
        // 
        this._splitter.Location = new Point(160, 0);
        this._splitter.Name = "_splitter";
        this._splitter.Size = new Size(3, 377);
        this._splitter.TabIndex = 1;
        this._splitter.TabStop = false;
        // 
        // _leftPanel
        // 
        this._leftPanel.Controls.Add(this._listView);
        this._leftPanel.Controls.Add(this._toolStrip);
        this._leftPanel.Dock = DockStyle.Left;
        this._leftPanel.Location = new Point(0, 0);
        this._leftPanel.Name = "_leftPanel";
        this._leftPanel.Size = new Size(160, 377);
        this._leftPanel.TabIndex = 0;
        // 
        // _listView
        // 
        this._listView.Columns.AddRange(new ColumnHeader[] {
            this._columnHeader1,
            this._columnHeader2});
        this._listView.FullRowSelect = true;
        this._listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this._listView.HideSelection = false;
        this._listView.Location = new Point(4, 32);
        this._listView.SetMinimumColumnWidth(70);
        this._listView.MultiSelect = false;
        this._listView.Name = "_listView";
        this._listView.Size = new Size(152, 156);
        this._listView.TabIndex = 1;
        this._listView.UseCompatibleStateImageBehavior = false;
        this._listView.View = View.Details;
        // 
        // _columnHeader1
        // 
        this._columnHeader1.Text = Constants.productLabel;
        // 
        // _columnHeader2
        // 
        this._columnHeader2.Text = "Value";
        this._columnHeader2.TextAlign = HorizontalAlignment.Right;
        this._columnHeader2.Width = 68;
        // 
        // _toolStrip
        // 
        this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this._toolStrip.SetListView(null);
        this._toolStrip.Location = new Point(0, 0);
        this._toolStrip.Name = "_toolStrip";
        this._toolStrip.Size = new Size(160, 25);
        this._toolStrip.TabIndex = 0;
        this._toolStrip.Text = "_toolStrip";
        // 
        // _imageList
        // 
        this._imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
        this._imageList.TransparentColor = Color.Transparent;
        this._imageList.Images.SetKeyName(0, Constants.key_Normal);
        this._imageList.Images.SetKeyName(1, Constants.key_Pink);
        this._imageList.Images.SetKeyName(2, Constants.key_Sky);
        this._imageList.Images.SetKeyName(3, Constants.key_Up);
        // 
        // _contextMenuStrip
        // 
        this._contextMenuStrip.SetListView(null);
        this._contextMenuStrip.Name = "_contextMenuStrip";
        this._contextMenuStrip.Size = new Size(150, 48);
        // 
        // DataGridPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this._chartControl);
        this.Controls.Add(this._splitter);
        this.Controls.Add(this._leftPanel);
        this.Name = "DataGridPanel";
        this.Size = new Size(572, 377);
        this._leftPanel.ResumeLayout(false);
        this._leftPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
