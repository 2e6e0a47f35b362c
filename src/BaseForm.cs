/*
 * Adds a status strip to a form, holding a hidden progress bar and a status label that stretches
 * to the remaining width, and hands both items out to code in the same assembly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class BaseForm : BaseForm2 {
    private string _status;
    private IContainer components;
    protected StatusStrip statusStrip;
    protected ToolStripProgressBar progressBar;
    protected ToolStripStatusLabel statusLabel;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BaseForm() {
        InitializeComponent();

        statusLabel.TextAlign = ContentAlignment.MiddleLeft;
        progressBar.Visible = false;
    }

    internal string GetStatusText() {
        return _status;
    }

    /// <summary>
    /// The text is cached in _status, so GetStatusText returns what was last set here, not edits
    /// made on the label obtained from GetStatusLabel.
    /// </summary>
    internal void SetStatusText(string value) {
        _status = value;
        statusLabel.Text = _status;
    }

    internal ToolStripStatusLabel GetStatusLabel() {
        return statusLabel;
    }

    internal ToolStripProgressBar GetProgressBar() {
        return progressBar;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.statusStrip = new StatusStrip();
        this.progressBar = new ToolStripProgressBar();
        this.statusLabel = new ToolStripStatusLabel();
        this.statusStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStrip
        // 
        this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.progressBar,
            this.statusLabel});
        this.statusStrip.Location = new Point(0, 244);
        this.statusStrip.Name = "statusStrip";
        this.statusStrip.Size = new Size(292, 22);
        this.statusStrip.TabIndex = 4;
        this.statusStrip.Text = "statusStrip";
        // 
        // progressBar
        // 
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new Size(100, 16);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = false;
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new Size(175, 17);
        this.statusLabel.Spring = true;
        // 
        // BaseForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(292, 266);
        this.Controls.Add(this.statusStrip);
        this.Name = "BaseForm";
        this.Text = "BaseForm";
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
