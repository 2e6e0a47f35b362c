/*
 * Shows two integer choice boxes in one row, the left docked left and the right filling whatever
 * space is left after a splitter. Whenever the control is resized, the left box is set to half of
 * the width not taken by the splitter. Callers read and write each box's selected value through
 * the left and right index accessors, which also copy the value into a field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A user control providing a double combobox.
/// </summary>
public sealed class SplitComboPanel : System.Windows.Forms.UserControl
{
    #region Declarations and Initialization
    /// <summary>
    /// Components
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Splitter spt01;
    private IntegerChoiceBox cboEnding;
    private IntegerChoiceBox cboStarting;
    /// <summary>
    /// These hold the last value passed through the matching accessor; each getter first refreshes
    /// its field from the box, so the box stays the source of truth.
    /// </summary>
    private int mintStarting;
    private int mintEnding;

    /// <summary>
    /// Initialize form
    /// </summary>
    public SplitComboPanel()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();

        //Add events for resizing the combo boxes evenly
        this.Resize += new System.EventHandler(this.OnResize);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
                components.Dispose();
        }
        base.Dispose( disposing );
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlMain = new System.Windows.Forms.Panel();
        this.cboEnding = new IntegerChoiceBox();
        this.spt01 = new System.Windows.Forms.Splitter();
        this.cboStarting = new IntegerChoiceBox();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.cboEnding);
        this.pnlMain.Controls.Add(this.spt01);
        this.pnlMain.Controls.Add(this.cboStarting);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(376, 20);
        this.pnlMain.TabIndex = 0;
        // 
        // cboEnding
        // 
        this.cboEnding.SetIncludeEmpty(false);
        this.cboEnding.DisplayMember = "ItemText";
        this.cboEnding.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cboEnding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboEnding.FormattingEnabled = true;
        this.cboEnding.Location = new System.Drawing.Point(190, 0);
        this.cboEnding.Name = "cboEnding";
        this.cboEnding.Size = new System.Drawing.Size(186, 20);
        this.cboEnding.TabIndex = 2;
        this.cboEnding.ValueMember = "ItemID";
        this.cboEnding.SetSelectedValue(0);
        // 
        // spt01
        // 
        this.spt01.Location = new System.Drawing.Point(186, 0);
        this.spt01.Name = "spt01";
        this.spt01.Size = new System.Drawing.Size(4, 20);
        this.spt01.TabIndex = 1;
        this.spt01.TabStop = false;
        // 
        // cboStarting
        // 
        this.cboStarting.SetIncludeEmpty(false);
        this.cboStarting.DisplayMember = "ItemText";
        this.cboStarting.Dock = System.Windows.Forms.DockStyle.Left;
        this.cboStarting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboStarting.FormattingEnabled = true;
        this.cboStarting.Location = new System.Drawing.Point(0, 0);
        this.cboStarting.Name = "cboStarting";
        this.cboStarting.Size = new System.Drawing.Size(186, 20);
        this.cboStarting.TabIndex = 0;
        this.cboStarting.ValueMember = "ItemID";
        this.cboStarting.SetSelectedValue(1);
        // 
        // DateSplitter
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.Name = "DateSplitter";
        this.Size = new System.Drawing.Size(376, 44);
        this.pnlMain.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    #region Methods and Properties

    /// <summary>
    /// Resizes the combo boxes on form size change
    /// </summary>
    private void OnResize( object sender, System.EventArgs e )
    {
        Size sizControl;
        int intSplit;
        int intCombo;
        int intRemainder;
        int intWidth;

        sizControl = this.ClientSize;
        intSplit = this.spt01.Width;
        // Only the space not taken by the splitter is shared between the two boxes.
        intCombo = sizControl.Width - intSplit;
        intRemainder = intCombo / 2;
      
        // Width minus half, so an odd pixel goes to the left box: a 377-pixel client less a
        // 4-pixel splitter leaves 373, 373 / 2 = 186, and the left box gets 187 while the filled
        // right box takes the other 186.
        intWidth = intCombo - intRemainder;
        this.cboStarting.Width = intWidth;
    }

    public int GetLeftIndex()
    {
        this.mintStarting = this.cboStarting.GetSelectedValue();
        return this.mintStarting;
    }

    public void SetLeftIndex(int value)
    {
        this.mintStarting = value;
        this.cboStarting.SetSelectedValue(this.mintStarting);
    }

    public int GetRightIndex()
    {
        this.mintEnding = this.cboEnding.GetSelectedValue();
        return this.mintEnding;
    }

    public void SetRightIndex(int value)
    {
        this.mintEnding = value;
        this.cboEnding.SetSelectedValue(this.mintEnding);
    }
    #endregion
}
