/*
 * A base modal dialog that supplies a colored header holding an icon and a title, and a footer
 * holding OK and Cancel buttons. Subclasses add their own controls between the panels, set the
 * title through SetCaption and the icon through SetIcon, and override ValidateInput. The OK
 * button, Enter key, and ClickOk all lead to the same handler. That handler sets an OK result only
 * when validation passes. Cancel and Escape close the dialog with a Cancel result through the
 * button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
public class InputDialog : BaseForm2
{
    private string caption;
    private Image icon;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Hides Form.CancelButton with a button field; the designer still assigns base.CancelButton so
    /// Escape triggers it.
    /// </summary>
    protected new Button CancelButton;
    protected Button OkButton;
    protected HeaderPanel HeaderPanel;
    protected HeaderPanel FooterPanel;
    protected Panel IconPanel;
    protected Label TitleLabel;
    public InputDialog()
    {
        this.InitializeComponent();
        this.IconPanel.BackgroundImageLayout = ImageLayout.Stretch;
        this.caption = string.Empty;
        this.icon = null;
        // The header and footer get identical colors.
        Color headerStartColor = Color.FromArgb(234, 240, 242);
        Color headerEndColor = Color.FromArgb(255, 255, 255);
        Color headerBorderColor = Color.LightSlateGray;
        Color footerStartColor = Color.FromArgb(234, 240, 242);
        Color footerEndColor = Color.FromArgb(255, 255, 255);
        Color footerBorderColor = Color.LightSlateGray;
        this.HeaderPanel.SetBorderColor(headerBorderColor);
        this.HeaderPanel.SetBottomColor(Color.White);
        this.HeaderPanel.SetFillColor(headerStartColor);
        this.HeaderPanel.SetTopColor(headerEndColor);
        this.FooterPanel.SetBorderColor(footerBorderColor);
        this.FooterPanel.SetBottomColor(Color.White);
        this.FooterPanel.SetFillColor(footerStartColor);
        this.FooterPanel.SetTopColor(footerEndColor);
        this.TitleLabel.ForeColor = Color.FromArgb(40, 64, 81);
    }
    protected internal string GetCaption()
    {
        return this.caption;
    }
    protected internal void SetCaption(string value)
    {
        this.caption = value;
        this.TitleLabel.Text = this.caption;
    }
    protected internal Image GetIcon()
    {
        return this.icon;
    }
    protected internal void SetIcon(Image value)
    {
        this.icon = value;
        this.IconPanel.BackgroundImage = this.icon;
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Right-aligns Cancel with the same margin that OK has on the left. For example, a footer
        // width of 426, a Cancel width of 80, and an OK left of 8 give 426 - 88 = 338.
        this.CancelButton.Left = this.FooterPanel.Width - (this.CancelButton.Width + this.OkButton.Left);
    }
    /// <summary>
    /// Leaving DialogResult unset when validation fails keeps the dialog open. The finally block
    /// restores the cursor on every path, including exceptions.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            if (!this.ValidateInput())
            {
                return;
            }
            base.DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    protected virtual bool ValidateInput()
    {
        return true;
    }
    /// <summary>
    /// Lets subclasses run the OK path from code, with the same validation as a button click.
    /// </summary>
    protected void ClickOk()
    {
        this.OkButton_Click(this.OkButton, new EventArgs());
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
        this.OkButton = new Button();
        this.CancelButton = new Button();
        this.HeaderPanel = new HeaderPanel();
        this.IconPanel = new Panel();
        this.TitleLabel = new Label();
        this.FooterPanel = new HeaderPanel();
        this.HeaderPanel.SuspendLayout();
        this.FooterPanel.SuspendLayout();
        base.SuspendLayout();
        this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        this.OkButton.Location = new System.Drawing.Point(8, 10);
        this.OkButton.Name = StringTable.agv(-76205463);
        this.OkButton.Size = new System.Drawing.Size(80, 28);
        this.OkButton.TabIndex = 1;
        this.OkButton.Text = StringTable.agv(-76193325);
        this.OkButton.Click += new EventHandler(this.OkButton_Click);
        this.CancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.CancelButton.DialogResult = DialogResult.Cancel;
        this.CancelButton.Location = new System.Drawing.Point(204, 10);
        this.CancelButton.Name = StringTable.agv(-76205443);
        this.CancelButton.Size = new System.Drawing.Size(80, 28);
        this.CancelButton.TabIndex = 2;
        this.CancelButton.Text = StringTable.agv(-76197877);
        this.HeaderPanel.Controls.Add(this.IconPanel);
        this.HeaderPanel.Controls.Add(this.TitleLabel);
        this.HeaderPanel.Dock = DockStyle.Top;
        this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
        this.HeaderPanel.Name = StringTable.agv(-76190794);
        this.HeaderPanel.Size = new System.Drawing.Size(292, 48);
        this.HeaderPanel.TabIndex = 3;
        this.IconPanel.BackColor = Color.Transparent;
        this.IconPanel.Location = new System.Drawing.Point(8, 8);
        this.IconPanel.Name = StringTable.agv(-76197864);
        this.IconPanel.Size = new System.Drawing.Size(32, 32);
        this.IconPanel.TabIndex = 5;
        this.TitleLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.TitleLabel.BackColor = Color.Transparent;
        this.TitleLabel.Font = new Font(StringTable.agv(-76193386), 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
        this.TitleLabel.Location = new System.Drawing.Point(44, 12);
        this.TitleLabel.Name = StringTable.agv(-76194005);
        this.TitleLabel.Size = new System.Drawing.Size(244, 24);
        this.TitleLabel.TabIndex = 0;
        this.TitleLabel.Text = StringTable.agv(-76203782);
        this.TitleLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.FooterPanel.Controls.Add(this.OkButton);
        this.FooterPanel.Controls.Add(this.CancelButton);
        this.FooterPanel.Dock = DockStyle.Bottom;
        this.FooterPanel.Location = new System.Drawing.Point(0, 218);
        this.FooterPanel.Name = StringTable.agv(-76203825);
        this.FooterPanel.Size = new System.Drawing.Size(292, 48);
        this.FooterPanel.TabIndex = 4;
        base.AcceptButton = this.OkButton;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = this.CancelButton;
        base.ClientSize = new System.Drawing.Size(292, 266);
        base.Controls.Add(this.HeaderPanel);
        base.Controls.Add(this.FooterPanel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringTable.agv(-76203809);
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringTable.agv(-76205477);
        this.HeaderPanel.ResumeLayout(false);
        this.FooterPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
