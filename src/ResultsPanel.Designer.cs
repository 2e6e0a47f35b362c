using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

public sealed class ResultsPanel : UserControl
{
    private IContainer components = null;
    private Panel panel;
    private ResultListView listView;
    private ListViewToolStrip toolStrip;
    private ListViewContextMenu contextMenu;
    private ImageList imageList;

    public ResultsPanel()
    {
        InitializeComponent();
        panel.Dock = DockStyle.Fill;
        listView.Dock = DockStyle.Fill;
        listView.Columns.Add(StringTable.agv(-76192342));
        listView.Columns.Add(StringTable.agv(-76196660));
        listView.Columns.Add(StringTable.agv(-76196641));
        listView.Columns.Add(StringTable.agv(-76192351));
        listView.Columns.Add(StringTable.agv(-76213721));
        listView.Columns.Add(StringTable.agv(-76213702));
        listView.Columns.Add(StringTable.agv(-76213711));
        listView.Columns.Add(StringTable.agv(-76217124));
        listView.Columns.Add(StringTable.agv(-76213758));
        listView.Columns.Add(StringTable.agv(-76213737));
        listView.Columns.Add(StringTable.agv(-76213278));
        listView.Columns.Add(StringTable.agv(-76213263));
        for (int columnIndex = 1; columnIndex < listView.Columns.Count; columnIndex++)
        {
            listView.Columns[columnIndex].TextAlign = HorizontalAlignment.Right;
        }
        listView.SmallImageList = imageList;
        listView.ContextMenuStrip = contextMenu;
        contextMenu.SetListView(listView);
        toolStrip.SetListView(listView);
    }

    internal void LoadRows(string keyColumn, DataTable table)
    {
        try
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            if (table == null)
            {
                return;
            }
            for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
            {
                DataRow row = table.Rows[rowIndex];
                string key = row[keyColumn].ToString();
                decimal firstAmount = ReportBuilder.ToDecimal(row[StringTable.agv(-76190462)]);
                decimal secondAmount = ReportBuilder.ToDecimal(row[StringTable.agv(-76190444)]);
                decimal thirdAmount = ReportBuilder.ToDecimal(row[StringTable.agv(-76191151)]);
                decimal firstCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195417)]);
                decimal secondCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195402)]);
                decimal thirdCount = ReportBuilder.ToDecimal(row[StringTable.agv(-76195369)]);

                decimal countRate = 0m;
                if (0m < thirdCount)
                {
                    countRate = firstCount / thirdCount;
                }
                decimal amountRate = 0m;
                if (firstAmount != 0m)
                {
                    amountRate = secondAmount / firstAmount;
                }
                decimal firstPerCount = 0m;
                decimal secondPerCount = 0m;
                decimal thirdPerCount = 0m;
                if (thirdCount != 0m)
                {
                    firstPerCount = firstAmount / thirdCount;
                    secondPerCount = secondAmount / thirdCount;
                    thirdPerCount = thirdAmount / thirdCount;
                }

                string amountSuffix = StringTable.agv(-76191157);
                string countSuffix = StringTable.agv(-76213284);
                string rateFormat = StringTable.agv(-76213293);
                string[] texts = new string[]
                {
                    key,
                    firstAmount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix,
                    secondAmount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix,
                    thirdAmount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix,
                    firstCount.ToString() + countSuffix,
                    secondCount.ToString() + countSuffix,
                    thirdCount.ToString() + countSuffix,
                    countRate.ToString(rateFormat),
                    amountRate.ToString(rateFormat),
                    firstPerCount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix,
                    secondPerCount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix,
                    thirdPerCount.ToString(NumberFormats.DefaultNumberFormat) + amountSuffix
                };
                bool enabled = Convert.ToBoolean(row[StringTable.agv(-76188737)]);

                ListViewItem item = listView.AddItem(false, texts);
                string imageKey = StringTable.agv(-76192843);
                if (!enabled)
                {
                    imageKey = StringTable.agv(-76192851);
                }
                if (0m < thirdAmount)
                {
                    imageKey = StringTable.agv(-76192810);
                }
                if (thirdAmount < 0m)
                {
                    imageKey = StringTable.agv(-76192863);
                }
                item.ImageKey = imageKey;
                item.Tag = row;
            }
            ErrorReporter.AdjustColumnWidths(listView);
        }
        finally
        {
            listView.EndUpdate();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPanel));
        this.panel = new System.Windows.Forms.Panel();
        this.listView = new ResultListView();
        this.toolStrip = new ListViewToolStrip();
        this.contextMenu = new ListViewContextMenu();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.panel.SuspendLayout();
        this.SuspendLayout();
        this.panel.Controls.Add(this.listView);
        this.panel.Controls.Add(this.toolStrip);
        this.panel.Location = new System.Drawing.Point(4, 4);
        this.panel.Name = StringTable.agv(-76192649);
        this.panel.Size = new System.Drawing.Size(480, 296);
        this.panel.TabIndex = 0;
        this.listView.FullRowSelect = true;
        this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.listView.HideSelection = false;
        this.listView.Location = new System.Drawing.Point(4, 32);
        this.listView.SetMinimumColumnWidth(70);
        this.listView.MultiSelect = false;
        this.listView.Name = StringTable.agv(-76188797);
        this.listView.Size = new System.Drawing.Size(152, 156);
        this.listView.TabIndex = 1;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.SetListView(null);
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = StringTable.agv(-76189068);
        this.toolStrip.Size = new System.Drawing.Size(480, 25);
        this.toolStrip.TabIndex = 0;
        this.toolStrip.Text = StringTable.agv(-76192364);
        this.contextMenu.SetListView(null);
        this.contextMenu.Name = StringTable.agv(-76189104);
        this.contextMenu.Size = new System.Drawing.Size(150, 48);
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.agv(-76192585))));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, StringTable.agv(-76192851));
        this.imageList.Images.SetKeyName(1, StringTable.agv(-76192863));
        this.imageList.Images.SetKeyName(2, StringTable.agv(-76192810));
        this.imageList.Images.SetKeyName(3, StringTable.agv(-76192843));
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel);
        this.Name = StringTable.agv(-76213337);
        this.Size = new System.Drawing.Size(500, 309);
        this.panel.ResumeLayout(false);
        this.panel.PerformLayout();
        this.ResumeLayout(false);
    }
}
