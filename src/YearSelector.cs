/*
 * Compound control in which the user chooses between two modes with a pair of radio buttons and,
 * in one of them, picks a year from a combo box. A radio switch or a new combo selection notifies
 * the handlers that callers register through AddSelectionChanged, and callers then read
 * IsSpecificYear and GetSelectedYear. The combo is enabled only while the year radio button is
 * unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


public sealed class YearSelector : UserControl
{
    private EventHandler _monthYearChanged;

    private IContainer _components = null;
    private RadioButton _rdbMonth;
    private RadioButton _rdbYear;
    private YearComboBox _cmbYear;

    public YearSelector()
    {
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        this.InitializeComponent();

        this._rdbYear.BackColor = Color.Transparent;
        this._rdbMonth.BackColor = Color.Transparent;

        this._rdbYear.Checked = true;
        this._cmbYear.Enabled = false;

        // One handler is enough: the two radio buttons share a container and exclude each other,
        // so every switch changes _rdbYear.Checked. It is attached after the initial Checked
        // assignment, so construction raises no notification.
        this._rdbYear.CheckedChanged += new EventHandler(OnCheckedChanged);

        this._cmbYear.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
    }
    internal void AddSelectionChanged(EventHandler value)
    {
        EventHandler handler = this._monthYearChanged;
        EventHandler eventHandler;

        // Lock-free add: the loop combines the new handler with the list it read and publishes the
        // result only if the field still holds that list. If another thread changed it meanwhile,
        // CompareExchange returns the newer list and the loop retries with it.
        do
        {
            eventHandler = handler;
            EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._monthYearChanged, value2, eventHandler);
        }
        while (handler != eventHandler);
    }

    internal void RemoveSelectionChanged(EventHandler value)
    {
        EventHandler handler = this._monthYearChanged;
        EventHandler eventHandler;

        do
        {
            eventHandler = handler;
            EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._monthYearChanged, value2, eventHandler);
        }
        while (handler != eventHandler);
    }

    internal bool IsSpecificYear()
    {
        // True when _rdbMonth is checked, the mode in which the combo is enabled.
        return (this._rdbMonth.Checked);
    }
    internal void SetSpecificYear(bool value)
    {
        // Setting the radio button that is already checked raises nothing; a real switch notifies
        // handlers through OnCheckedChanged.
        if (value)
        {
            this._rdbMonth.Checked = true;
        }
        else
        {
            this._rdbYear.Checked = true;
        }
    }

    internal int GetSelectedYear()
    {
        return this._cmbYear.GetSelectedYear();
    }
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Replaces the designer's initial 1992 with the current year once the control loads.
        this._cmbYear.SelectYear(DateTime.Today.Year);
    }
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Pins the size to the child controls. With the designer sizes that is 20 high and 64 + 64
        // + 72 = 200 wide, so the designer's 310 by 150 is overridden. Assigning the same size
        // again raises no further resize.
        this.Height = this._rdbYear.Height;
        this.Width = this._rdbYear.Width + this._rdbMonth.Width + this._cmbYear.Width;
    }
    private void OnCheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this._cmbYear.Enabled = !this._rdbYear.Checked;
            this.InvokeControlEvent();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    private void OnSelectedIndexChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.InvokeControlEvent();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void InvokeControlEvent()
    {
        if (this._monthYearChanged != null)
        {
            this._monthYearChanged(this, new System.EventArgs());
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this._components != null)
        {
            this._components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this._rdbMonth = new System.Windows.Forms.RadioButton();
        this._rdbYear = new System.Windows.Forms.RadioButton();
        this._cmbYear = new YearComboBox();
        this.SuspendLayout();
        // 
        // _rdbMonth
        // 
        this._rdbMonth.Location = new System.Drawing.Point(64, 0);
        this._rdbMonth.Name = StringTable.agv(-76165986);
        this._rdbMonth.Size = new System.Drawing.Size(64, 20);
        this._rdbMonth.TabIndex = 1;
        this._rdbMonth.TabStop = true;
        this._rdbMonth.Text = StringTable.agv(-76166000);
        this._rdbMonth.UseVisualStyleBackColor = true;
        // 
        // _rdbYear
        // 
        this._rdbYear.Location = new System.Drawing.Point(0, 0);
        this._rdbYear.Name = StringTable.agv(-76166043);
        this._rdbYear.Size = new System.Drawing.Size(64, 20);
        this._rdbYear.TabIndex = 0;
        this._rdbYear.TabStop = true;
        this._rdbYear.Text = StringTable.agv(-76194641);
        this._rdbYear.UseVisualStyleBackColor = true;
        // 
        // _cmbYear
        // 
        this._cmbYear.SetShowEmpty(false);
        this._cmbYear.DisplayMember = StringTable.agv(-76188662);
        this._cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._cmbYear.FormattingEnabled = true;
        this._cmbYear.Location = new System.Drawing.Point(128, 0);
        this._cmbYear.MaxDropDownItems = 50;
        this._cmbYear.Name = StringTable.agv(-76201986);
        this._cmbYear.Size = new System.Drawing.Size(72, 20);
        this._cmbYear.SetStartYear(default(int?));
        this._cmbYear.TabIndex = 2;
        this._cmbYear.ValueMember = StringTable.agv(-76188562);
        this._cmbYear.SelectYear(1992);
        // 
        // YearSelector
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._rdbMonth);
        this.Controls.Add(this._rdbYear);
        this.Controls.Add(this._cmbYear);
        this.Name = StringTable.agv(-76166026);
        this.Size = new System.Drawing.Size(310, 150);
        this.ResumeLayout(false);
    }
    #endregion
}
