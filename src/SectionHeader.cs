/*
 * Builds a header strip 24 pixels high. A background panel fills the control and holds the title
 * label, one-pixel left and right border panels, and a bottom Divider. The three edge parts start
 * hidden. Each setter stores its value in a field and also applies it to the matching child, so
 * the change shows at once.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

internal sealed class SectionHeader : UserControl {
    private IContainer components;
    private Panel backgroundPanel;
    private Panel leftBorderPanel;
    private Divider bottomLine;
    private Label titleLabel;
    private Panel rightBorderPanel;
    private string title;
    private bool leftBorderVisible;
    private bool rightBorderVisible;
    private bool bottomLineVisible;
    private Image backgroundImage;

    public SectionHeader() {
        InitializeComponent();

        // 高さ is a static readonly field, initialized before any constructor runs, so it is already
        // 24 here.
        this.Height = 高さ;
        this.backgroundPanel.Dock = DockStyle.Fill;
		
        this.BackColor = Color.SlateGray; 
        this.ForeColor = Color.White;

        this.titleLabel.BackColor = Color.Transparent;

		this.SetLeftBorderVisible(false);
        this.SetRightBorderVisible(false);
        this.SetBottomLineVisible(false);
		
		// Keeps the header out of the keyboard tab order.
		this.TabStop = false;
	}

    #region プロパティ

    private static readonly int 高さ = 24;

    public string GetTitle() {
        return this.title;
    }
    public void SetTitle(string value) {
        this.title = value;
        this.titleLabel.Text = this.title;
    }

    public bool GetLeftBorderVisible() {
        return this.leftBorderVisible;
    }
    public void SetLeftBorderVisible(bool value) {
        this.leftBorderVisible = value;
        this.leftBorderPanel.Visible = this.leftBorderVisible;
    }
    public bool GetRightBorderVisible() {
        return this.rightBorderVisible;
    }
    public void SetRightBorderVisible(bool value) {
        this.rightBorderVisible = value;
        this.rightBorderPanel.Visible = this.rightBorderVisible;
    }
    public bool GetBottomLineVisible() {
        return this.bottomLineVisible;
    }
    public void SetBottomLineVisible(bool value) {
        this.bottomLineVisible = value;
        this.bottomLine.Visible = this.bottomLineVisible;
    }
    public Image GetBackgroundImage() {
        // Reads the panel's current image first, so an image set directly on the panel is what
        // gets returned.
        this.backgroundImage = this.backgroundPanel.BackgroundImage;
        return this.backgroundImage; 
    } 
    public void SetBackgroundImage(Image value) {
        this.backgroundImage = value;
        this.backgroundPanel.BackgroundImage = this.backgroundImage;
    }

    /// <summary>
    /// Gives callers direct access to the label; text set there does not update the title field.
    /// </summary>
    internal Label GetTitleLabel() { return this.titleLabel; }

    #endregion

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// WinForms docks children from the last added back to the first. The bottom line therefore
    /// takes the full width first, then the left and right borders dock, and the label fills what
    /// remains.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SectionHeader));
        this.backgroundPanel = new Panel();
        this.titleLabel = new Label();
        this.rightBorderPanel = new Panel();
        this.leftBorderPanel = new Panel();
        this.bottomLine = new Divider();
        this.backgroundPanel.SuspendLayout();
        this.SuspendLayout();

        this.backgroundPanel.BackgroundImage = (Image)resources.GetObject(StringTable.agv(-76164096));
        this.backgroundPanel.BackgroundImageLayout = ImageLayout.Stretch;
        this.backgroundPanel.Controls.Add(this.titleLabel);
        this.backgroundPanel.Controls.Add(this.rightBorderPanel);
        this.backgroundPanel.Controls.Add(this.leftBorderPanel);
        this.backgroundPanel.Controls.Add(this.bottomLine);
        this.backgroundPanel.Location = new Point(4, 12);
        this.backgroundPanel.Name = StringTable.agv(-76163613);
        this.backgroundPanel.Size = new Size(132, 24);
        this.backgroundPanel.TabIndex = 0;

        this.titleLabel.Dock = DockStyle.Fill;
        this.titleLabel.Location = new Point(1, 0);
        this.titleLabel.Name = StringTable.agv(-76194005);
        this.titleLabel.Padding = new Padding(3, 0, 0, 0);
        this.titleLabel.Size = new Size(130, 22);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = StringTable.agv(-76204262);
        this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;

        this.rightBorderPanel.BackColor = Color.DarkGray;
        this.rightBorderPanel.Dock = DockStyle.Right;
        this.rightBorderPanel.Location = new Point(131, 0);
        this.rightBorderPanel.Name = StringTable.agv(-76163598);
        this.rightBorderPanel.Size = new Size(1, 22);
        this.rightBorderPanel.TabIndex = 2;

        this.leftBorderPanel.BackColor = Color.DarkGray;
        this.leftBorderPanel.Dock = DockStyle.Left;
        this.leftBorderPanel.Location = new Point(0, 0);
        this.leftBorderPanel.Name = StringTable.agv(-76163617);
        this.leftBorderPanel.Size = new Size(1, 22);
        this.leftBorderPanel.TabIndex = 0;

        this.bottomLine.Dock = DockStyle.Bottom;
        this.bottomLine.Location = new Point(0, 22);
        this.bottomLine.Name = StringTable.agv(-76205491);
        this.bottomLine.Size = new Size(132, 2);
        this.bottomLine.TabIndex = 3;
        this.bottomLine.TabStop = false;

        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.backgroundPanel);
        this.Name = StringTable.agv(-76163669);
        this.backgroundPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
