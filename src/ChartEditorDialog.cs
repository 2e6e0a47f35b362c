using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

/// <summary>
/// グラフの設定を編集する画面です。SetChart で渡されたグラフのプロパティを一覧で直接変更し、
/// 変更はその場でグラフに反映されます。
/// </summary>
internal sealed class ChartEditorDialog : Form
{
    private IContainer components = null;
    private PropertyGrid propertyGrid;
    private Button closeButton;
    private Panel buttonPanel;

    /// <summary>編集対象のグラフ</summary>
    private Chart chart;

    public ChartEditorDialog()
    {
        this.InitializeComponent();
        this.Text = "グラフの編集";
        this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.propertyGrid = new System.Windows.Forms.PropertyGrid();
        this.buttonPanel = new System.Windows.Forms.Panel();
        this.closeButton = new System.Windows.Forms.Button();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // propertyGrid
        // 
        this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.propertyGrid.Location = new System.Drawing.Point(0, 0);
        this.propertyGrid.Name = "propertyGrid";
        this.propertyGrid.Size = new System.Drawing.Size(392, 420);
        this.propertyGrid.TabIndex = 0;
        // 
        // buttonPanel
        // 
        this.buttonPanel.Controls.Add(this.closeButton);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonPanel.Location = new System.Drawing.Point(0, 420);
        this.buttonPanel.Name = "buttonPanel";
        this.buttonPanel.Size = new System.Drawing.Size(392, 40);
        this.buttonPanel.TabIndex = 1;
        // 
        // closeButton
        // 
        this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.closeButton.Location = new System.Drawing.Point(304, 6);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new System.Drawing.Size(80, 28);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = "閉じる(&C)";
        this.closeButton.UseVisualStyleBackColor = true;
        // 
        // ChartEditorDialog
        // 
        this.AcceptButton = this.closeButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(392, 460);
        this.Controls.Add(this.propertyGrid);
        this.Controls.Add(this.buttonPanel);
        this.MinimizeBox = false;
        this.Name = "ChartEditorDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ChartEditorDialog";
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// 編集するグラフを設定します。
    /// </summary>
    internal void SetChart(Chart value)
    {
        this.chart = value;
        this.propertyGrid.SelectedObject = this.chart;
    }

    private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
    {
        // Nested objects (series, areas, legends) do not always repaint the chart themselves.
        if (this.chart != null)
        {
            this.chart.Invalidate();
        }
    }
}
