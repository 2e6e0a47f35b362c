/*
 * User control with a caption above three text boxes, separated by two labels that share the same
 * text. GetRangeText joins the three boxes' current text with a separator from StringTable and
 * does no checking.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class RangeInputPanel : UserControl
{
    private IContainer components;

    private TextBox firstTextBox;

    private Label firstSeparatorLabel;

    private Label secondSeparatorLabel;

    private TextBox secondTextBox;

    private TextBox thirdTextBox;

    private Label captionLabel;

    public RangeInputPanel()
    {
        this.InitializeComponent();
        bool flag = !base.DesignMode;
        if (flag)
        {
            this.firstTextBox.Focus();
        }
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
        this.firstTextBox = new TextBox();
        this.firstSeparatorLabel = new Label();
        this.secondSeparatorLabel = new Label();
        this.secondTextBox = new TextBox();
        this.thirdTextBox = new TextBox();
        this.captionLabel = new Label();
        base.SuspendLayout();
        this.firstTextBox.Location = new Point(4, 28);
        this.firstTextBox.Name = StringTable.agv(-76212258);
        this.firstTextBox.Size = new Size(80, 19);
        this.firstTextBox.TabIndex = 1;
        this.firstSeparatorLabel.Location = new Point(88, 28);
        this.firstSeparatorLabel.Name = StringTable.agv(-76190053);
        this.firstSeparatorLabel.Size = new Size(24, 19);
        this.firstSeparatorLabel.TabIndex = 2;
        this.firstSeparatorLabel.Text = StringTable.agv(-76194167);
        this.firstSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.secondSeparatorLabel.Location = new Point(200, 28);
        this.secondSeparatorLabel.Name = StringTable.agv(-76190195);
        this.secondSeparatorLabel.Size = new Size(24, 19);
        this.secondSeparatorLabel.TabIndex = 4;
        this.secondSeparatorLabel.Text = StringTable.agv(-76194167);
        this.secondSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.secondTextBox.Location = new Point(116, 28);
        this.secondTextBox.Name = StringTable.agv(-76212308);
        this.secondTextBox.Size = new Size(80, 19);
        this.secondTextBox.TabIndex = 3;
        this.thirdTextBox.Location = new Point(228, 28);
        this.thirdTextBox.Name = StringTable.agv(-76212294);
        this.thirdTextBox.Size = new Size(80, 19);
        this.thirdTextBox.TabIndex = 5;
        this.captionLabel.Location = new Point(4, 4);
        this.captionLabel.Name = StringTable.agv(-76190185);
        this.captionLabel.Size = new Size(300, 20);
        this.captionLabel.TabIndex = 0;
        this.captionLabel.Text = StringTable.agv(-76212344);
        this.captionLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.captionLabel);
        base.Controls.Add(this.thirdTextBox);
        base.Controls.Add(this.secondSeparatorLabel);
        base.Controls.Add(this.secondTextBox);
        base.Controls.Add(this.firstSeparatorLabel);
        base.Controls.Add(this.firstTextBox);
        base.Name = StringTable.agv(-76212383);
        base.Size = new Size(312, 52);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    internal string GetRangeText()
    {
        // The separators are always added, so if all three boxes are empty the result is just the
        // two separators.
        return this.firstTextBox.Text + StringTable.agv(-76206372) + this.secondTextBox.Text + StringTable.agv(-76206372) + this.thirdTextBox.Text;
    }
}
