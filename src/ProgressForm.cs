/*
 * Builds a borderless dialog, hidden from the taskbar and centred on its owner, with a status
 * label above a progress bar. It holds no progress logic of its own and only exposes the two
 * controls, through GetStatusLabel and GetProgressBar, for callers to update.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>ゲージダイアログ</summary>
public class ProgressForm : BaseForm2 {
    /// <summary>デザイナで使用。</summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>処理中状態を表示する表示コントロール。</summary>
    protected System.Windows.Forms.Label statusLabel;
    /// <summary>ゲージコントロール。</summary>
    protected System.Windows.Forms.ProgressBar progressBar;

    /// <summary>コンストラクタ。</summary>
    public ProgressForm() {
        InitializeComponent();

        this.Text = StringTable.agv(-76154799);

        // CenterParent places the dialog over the owning form when it is shown as a dialog.
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.None;
        ShowIcon = false;
        ShowInTaskbar = false;

        // A transparent label lets the form's background show behind the status text.
        statusLabel.BackColor = Color.Transparent;
    }

    /// <summary>表示コントロールを提供する。</summary>
    /// <returns>表示コントロールを返す。</returns>
    internal System.Windows.Forms.Label GetStatusLabel() {return statusLabel;}

    /// <summary>ゲージコントロールを提供する。</summary>
    /// <returns>ゲージコントロールを返す。</returns>
    internal System.Windows.Forms.ProgressBar GetProgressBar() {return progressBar;}

    /// <summary>使用リソースを解放する。</summary>
    /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>デザイナサポートに必要な設定を行う。</summary>
    private void InitializeComponent() {
        this.statusLabel = new System.Windows.Forms.Label();
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.SuspendLayout();

        //
        // statusLabel
        //
        this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.statusLabel.Location = new System.Drawing.Point(8, 12);
        this.statusLabel.Name = StringTable.agv(-76201272);
        this.statusLabel.Size = new System.Drawing.Size(276, 108);
        this.statusLabel.TabIndex = 0;
        //
        // progressBar
        //
        this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.progressBar.Location = new System.Drawing.Point(8, 128);
        this.progressBar.Name = StringTable.agv(-76154820);
        this.progressBar.Size = new System.Drawing.Size(276, 23);
        this.progressBar.TabIndex = 1;
        //
        // gauge
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 162);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.statusLabel);
        this.Name = StringTable.agv(-76154870);
        this.Text = StringTable.agv(-76154861);
        this.ResumeLayout(false);
    }
}
