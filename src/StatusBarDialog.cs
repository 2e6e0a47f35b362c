/*
 * Resizable dialog with a status strip that holds a progress bar and a label stretching over the
 * rest of the strip. Callers set the status text through SetStatusText and reach the label and the
 * progress bar directly to update them.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

public sealed class StatusBarDialog : BaseForm4
{
	private System.ComponentModel.IContainer _components = null;
	protected System.Windows.Forms.StatusStrip statusStrip;
	protected System.Windows.Forms.ToolStripStatusLabel statusLabel;
	protected System.Windows.Forms.ToolStripProgressBar progressBar;
	private string _initialStatus;

	public StatusBarDialog()
	{
		this.InitializeComponent();

		this.FormBorderStyle = FormBorderStyle.Sizable;
		this.MaximizeBox = true;
		this.MinimizeBox = true;
		this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// The progress bar stays hidden until a caller shows it through GetProgressBar.
		this.progressBar.Visible = false;
	}
	protected override void Dispose( bool disposing )
	{
		if( disposing && this._components != null )
		{
			this._components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.statusStrip = new System.Windows.Forms.StatusStrip();
        this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
        this.statusStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(204, 208);
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(8, 208);
        // 
        // separatorLabel
        // 
        this.separatorLabel.Location = new System.Drawing.Point(4, 200);
        // 
        // statusStrip
        // 
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.progressBar,
        this.statusLabel});
        this.statusStrip.Location = new System.Drawing.Point(0, 244);
        this.statusStrip.Name = StringTable.agv(-76166422);
        this.statusStrip.Size = new System.Drawing.Size(292, 22);
        this.statusStrip.TabIndex = 3;
        this.statusStrip.Text = StringTable.agv(-76166422);
        this.statusLabel.AutoSize = false;
        this.statusLabel.Name = StringTable.agv(-76166408);
        this.statusLabel.Size = new System.Drawing.Size(175, 17);
        this.statusLabel.Spring = true;
        this.progressBar.Name = StringTable.agv(-76166458);
        this.progressBar.Size = new System.Drawing.Size(100, 16);
        // 
        // StatusBarDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.statusStrip);
        this.Name = StringTable.agv(-76166482);
        this.Text = StringTable.agv(-76166482);
        this.Controls.SetChildIndex(this.statusStrip, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.separatorLabel, 0);
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

	}
	#endregion


	internal string GetStatusText()
	{
		// Returns the last value passed to SetStatusText, not the label's current text, which
		// callers can change through GetStatusLabel.
		return this._initialStatus;
	}

	internal void SetStatusText(string value)
	{
		this._initialStatus = value;
		this.statusLabel.Text = this._initialStatus;
	}

    internal ToolStripStatusLabel GetStatusLabel()
	{
		return this.statusLabel;
	}

	internal ToolStripProgressBar GetProgressBar()
	{
		return this.progressBar;
	}
}
