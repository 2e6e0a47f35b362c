/*
 * Builds a borderless, centered 360 by 180 startup window with no taskbar button; a filled, framed
 * panel holds two centered labels, and the constructor fills them after the layout is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 起動画面。MainForm2 のコンストラクタが InitializeComponent の前に所有者なしで表示し、
/// CloseSplash で閉じる。枠もタスクバーのボタンもない絵で、アプリ名とバージョンを表示する。
/// </summary>
internal sealed class SplashForm : Form
{
    private System.ComponentModel.IContainer components;
    private Panel framePanel;
    private Label titleLabel;
    private Label versionLabel;

    public SplashForm()
    {
        this.InitializeComponent();

        // The labels exist only once InitializeComponent has run; the title comes from
        // NumberFormats and the version from the running application's product version.
        this.titleLabel.Text = NumberFormats.ProgramTitle;
        this.versionLabel.Text = Application.ProductVersion;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.framePanel = new Panel();
        this.titleLabel = new Label();
        this.versionLabel = new Label();
        this.framePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // framePanel
        // 
        this.framePanel.BackColor = Color.FromArgb(234, 240, 242);
        this.framePanel.BorderStyle = BorderStyle.FixedSingle;
        this.framePanel.Controls.Add(this.versionLabel);
        this.framePanel.Controls.Add(this.titleLabel);
        this.framePanel.Dock = DockStyle.Fill;
        this.framePanel.Location = new Point(0, 0);
        this.framePanel.Name = "framePanel";
        this.framePanel.Size = new Size(360, 180);
        this.framePanel.TabIndex = 0;
        // 
        // titleLabel
        // 
        this.titleLabel.BackColor = Color.Transparent;
        this.titleLabel.Font = new Font(this.Font.FontFamily, 16F, FontStyle.Bold, GraphicsUnit.Point);
        this.titleLabel.ForeColor = Color.FromArgb(40, 64, 81);
        this.titleLabel.Location = new Point(16, 48);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new Size(326, 40);
        this.titleLabel.TabIndex = 0;
        this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // versionLabel
        // 
        this.versionLabel.BackColor = Color.Transparent;
        this.versionLabel.ForeColor = Color.LightSlateGray;
        this.versionLabel.Location = new Point(16, 100);
        this.versionLabel.Name = "versionLabel";
        this.versionLabel.Size = new Size(326, 20);
        this.versionLabel.TabIndex = 1;
        this.versionLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // SplashForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(360, 180);
        this.ControlBox = false;
        this.Controls.Add(this.framePanel);
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SplashForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.framePanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
