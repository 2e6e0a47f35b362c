/*
 * Shows three nullable decimal values. Each one is typed into an input DecimalBox and copied into
 * a read-only output box next to it, beside a StatusIndicator that reflects the chosen
 * DisplayMode. The constructor wires each input's Validated event so that the matching output
 * updates after the input is validated. The getters read the input box and cache the result in a
 * field; the setters write the field and both boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ValuePanel : UserControl
{
    private IContainer components;
    private System.Windows.Forms.Label secondUnitLabel;
    private System.Windows.Forms.Label secondSuffixLabel;
    private System.Windows.Forms.Label firstUnitLabel;
    private System.Windows.Forms.Label thirdUnitLabel;
    private System.Windows.Forms.Label thirdSuffixLabel;
    private System.Windows.Forms.Label fourthSuffixLabel;
    private DisplayMode displayMode;
    private decimal? firstValue;
    private decimal? secondValue;
    private decimal? thirdValue;
    private StatusIndicator statusIndicator;
    private DecimalBox secondInput;
    private DecimalBox firstInput;
    private DecimalBox firstOutput;
    private DecimalBox secondOutput;
    private DecimalBox thirdInput;
    private DecimalBox thirdOutput;
    public ValuePanel()
    {
        this.InitializeComponent();
        // The handlers can be attached only after InitializeComponent has created the boxes.
        this.firstInput.Validated += new EventHandler(this.OnFirstInputValidated);
        this.secondInput.Validated += new EventHandler(this.OnSecondInputValidated);
        this.thirdInput.Validated += new EventHandler(this.OnThirdInputValidated);
    }

    private void OnFirstInputValidated(object sender, EventArgs e)
    {
        this.firstOutput.SetValue(this.firstInput.GetValue());
    }

    private void OnSecondInputValidated(object sender, EventArgs e)
    {
        this.secondOutput.SetValue(this.secondInput.GetValue());
    }

    private void OnThirdInputValidated(object sender, EventArgs e)
    {
        this.thirdOutput.SetValue(this.thirdInput.GetValue());
    }

    internal DisplayMode GetSelectedItem()
    {
        return this.displayMode;
    }

    /// <summary>
    /// The indicator changes only through this setter; assigning displayMode directly would leave
    /// it showing the old state.
    /// </summary>
    internal void SetSelectedItem(DisplayMode value)
    {
        this.displayMode = value;
        this.statusIndicator.SetState(this.displayMode);
    }

    internal decimal? GetFirstValue()
    {
        // The cache is refreshed from the input on every call, so it reflects edits the user made
        // after the last setter.
        this.firstValue = this.firstInput.GetValue();
        return this.firstValue;
    }

    internal void SetFirstValue(decimal? value)
    {
        // Writing the output box directly keeps it in step without waiting for a Validated event.
        this.firstValue = value;
        this.firstInput.SetValue(this.firstValue);
        this.firstOutput.SetValue(this.firstValue);
    }

    internal decimal? GetSecondValue()
    {
        this.secondValue = this.secondInput.GetValue();
        return this.secondValue;
    }

    internal void SetSecondValue(decimal? value)
    {
        this.secondValue = value;
        this.secondInput.SetValue(this.secondValue);
        this.secondOutput.SetValue(this.secondValue);
    }

    internal decimal? GetThirdValue()
    {
        this.thirdValue = this.thirdInput.GetValue();
        return this.thirdValue;
    }

    internal void SetThirdValue(decimal? value)
    {
        this.thirdValue = value;
        this.thirdInput.SetValue(this.thirdValue);
        this.thirdOutput.SetValue(this.thirdValue);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// new decimal(new int[] {9, 0, 0, 0}) is 9, so every box accepts 1 to 9, except that the third
    /// output's minimum is 0 while its input's minimum is still 1.
    /// </summary>
    private void InitializeComponent()
    {
        this.statusIndicator = new StatusIndicator();
        this.secondInput = new DecimalBox();
        this.firstInput = new DecimalBox();
        this.secondUnitLabel = new Label();
        this.secondSuffixLabel = new Label();
        this.firstOutput = new DecimalBox();
        this.firstUnitLabel = new Label();
        this.secondOutput = new DecimalBox();
        this.thirdUnitLabel = new Label();
        this.thirdInput = new DecimalBox();
        this.thirdSuffixLabel = new Label();
        this.fourthSuffixLabel = new Label();
        this.thirdOutput = new DecimalBox();
        base.SuspendLayout();
        this.statusIndicator.Location = new Point(0, 0);
        this.statusIndicator.Name = StringTable.agv(-76213208);
        this.statusIndicator.Size = new Size(96, 120);
        this.statusIndicator.TabIndex = 0;
        this.statusIndicator.TabStop = false;
        this.secondInput.ImeMode = ImeMode.Disable;
        this.secondInput.Location = new Point(96, 34);
        this.secondInput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.secondInput.SetMinimum(new decimal(new int[]
        {
            1,
            0,
            0,
            0
        }));
        this.secondInput.Name = StringTable.agv(-76213198);
        this.secondInput.Size = new Size(20, 19);
        this.secondInput.TabIndex = 3;
        this.secondInput.TextAlign = HorizontalAlignment.Right;
        this.secondInput.SetEnabled(true);
        this.secondInput.SetFillZero(true);
        this.firstInput.ImeMode = ImeMode.Disable;
        this.firstInput.Location = new Point(96, 2);
        this.firstInput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.firstInput.SetMinimum(new decimal(new int[]
        {
            1,
            0,
            0,
            0
        }));
        this.firstInput.Name = StringTable.agv(-76213218);
        this.firstInput.Size = new Size(20, 19);
        this.firstInput.TabIndex = 1;
        this.firstInput.TextAlign = HorizontalAlignment.Right;
        this.firstInput.SetEnabled(true);
        this.firstInput.SetFillZero(true);
        this.secondUnitLabel.Location = new Point(120, 32);
        this.secondUnitLabel.Name = StringTable.agv(-76189876);
        this.secondUnitLabel.Size = new Size(52, 24);
        this.secondUnitLabel.TabIndex = 4;
        this.secondUnitLabel.Text = StringTable.agv(-76212651);
        this.secondUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.secondSuffixLabel.Location = new Point(196, 32);
        this.secondSuffixLabel.Name = StringTable.agv(-76189764);
        this.secondSuffixLabel.Size = new Size(52, 24);
        this.secondSuffixLabel.TabIndex = 6;
        this.secondSuffixLabel.Text = StringTable.agv(-76212700);
        this.secondSuffixLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.firstOutput.ImeMode = ImeMode.Disable;
        this.firstOutput.Location = new Point(172, 34);
        this.firstOutput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.firstOutput.SetMinimum(new decimal(new int[]
        {
            1,
            0,
            0,
            0
        }));
        this.firstOutput.Name = StringTable.agv(-76212788);
        this.firstOutput.ReadOnly = true;
        this.firstOutput.Size = new Size(20, 19);
        this.firstOutput.TabIndex = 5;
        this.firstOutput.TabStop = false;
        this.firstOutput.TextAlign = HorizontalAlignment.Right;
        this.firstOutput.SetEnabled(true);
        this.firstOutput.SetFillZero(true);
        this.firstUnitLabel.Location = new Point(120, 0);
        this.firstUnitLabel.Name = StringTable.agv(-76190053);
        this.firstUnitLabel.Size = new Size(52, 24);
        this.firstUnitLabel.TabIndex = 2;
        this.firstUnitLabel.Text = StringTable.agv(-76212651);
        this.firstUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.secondOutput.ImeMode = ImeMode.Disable;
        this.secondOutput.Location = new Point(172, 66);
        this.secondOutput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.secondOutput.SetMinimum(new decimal(new int[]
        {
            1,
            0,
            0,
            0
        }));
        this.secondOutput.Name = StringTable.agv(-76212774);
        this.secondOutput.ReadOnly = true;
        this.secondOutput.Size = new Size(20, 19);
        this.secondOutput.TabIndex = 9;
        this.secondOutput.TabStop = false;
        this.secondOutput.TextAlign = HorizontalAlignment.Right;
        this.secondOutput.SetEnabled(true);
        this.secondOutput.SetFillZero(true);
        this.thirdUnitLabel.Location = new Point(120, 64);
        this.thirdUnitLabel.Name = StringTable.agv(-76190195);
        this.thirdUnitLabel.Size = new Size(52, 24);
        this.thirdUnitLabel.TabIndex = 8;
        this.thirdUnitLabel.Text = StringTable.agv(-76212651);
        this.thirdUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.thirdInput.ImeMode = ImeMode.Disable;
        this.thirdInput.Location = new Point(96, 66);
        this.thirdInput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.thirdInput.SetMinimum(new decimal(new int[]
        {
            1,
            0,
            0,
            0
        }));
        this.thirdInput.Name = StringTable.agv(-76212824);
        this.thirdInput.Size = new Size(20, 19);
        this.thirdInput.TabIndex = 7;
        this.thirdInput.TextAlign = HorizontalAlignment.Right;
        this.thirdInput.SetEnabled(true);
        this.thirdInput.SetFillZero(true);
        this.thirdSuffixLabel.Location = new Point(196, 64);
        this.thirdSuffixLabel.Name = StringTable.agv(-76190185);
        this.thirdSuffixLabel.Size = new Size(52, 24);
        this.thirdSuffixLabel.TabIndex = 10;
        this.thirdSuffixLabel.Text = StringTable.agv(-76212700);
        this.thirdSuffixLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.fourthSuffixLabel.Location = new Point(196, 96);
        this.fourthSuffixLabel.Name = StringTable.agv(-76189914);
        this.fourthSuffixLabel.Size = new Size(52, 24);
        this.fourthSuffixLabel.TabIndex = 12;
        this.fourthSuffixLabel.Text = StringTable.agv(-76212700);
        this.fourthSuffixLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.thirdOutput.ImeMode = ImeMode.Disable;
        this.thirdOutput.Location = new Point(172, 98);
        this.thirdOutput.SetMaximum(new decimal(new int[]
        {
            9,
            0,
            0,
            0
        }));
        this.thirdOutput.SetMinimum(new decimal(new int[]
        {
            0,
            0,
            0,
            0
        }));
        this.thirdOutput.Name = StringTable.agv(-76212812);
        this.thirdOutput.ReadOnly = true;
        this.thirdOutput.Size = new Size(20, 19);
        this.thirdOutput.TabIndex = 11;
        this.thirdOutput.TabStop = false;
        this.thirdOutput.TextAlign = HorizontalAlignment.Right;
        this.thirdOutput.SetEnabled(true);
        this.thirdOutput.SetFillZero(true);
        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.fourthSuffixLabel);
        base.Controls.Add(this.thirdOutput);
        base.Controls.Add(this.secondOutput);
        base.Controls.Add(this.thirdUnitLabel);
        base.Controls.Add(this.thirdInput);
        base.Controls.Add(this.thirdSuffixLabel);
        base.Controls.Add(this.firstUnitLabel);
        base.Controls.Add(this.firstOutput);
        base.Controls.Add(this.secondUnitLabel);
        base.Controls.Add(this.secondInput);
        base.Controls.Add(this.firstInput);
        base.Controls.Add(this.secondSuffixLabel);
        base.Controls.Add(this.statusIndicator);
        base.Name = StringTable.agv(-76212681);
        base.Size = new Size(252, 124);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
