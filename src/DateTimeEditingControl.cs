/*
 * A date-picker editing control that a DataGridView can host for in-place editing of date cells.
 * The grid supplies the owning grid and row index, and reads and writes the cell value as a
 * short-date string. Any change of value marks the control changed and tells the grid that the
 * current cell is dirty, so the grid commits the edit.
 */
using System;
using System.Windows.Forms;
internal sealed class DateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
{
    private DataGridView dataGridView;
    private bool valueChanged;
    private int rowIndex;
    public DateTimeEditingControl()
    {
        this.Format = DateTimePickerFormat.Short;
    }
    /// <summary>
    /// The getter returns the short date string for the current culture. The setter parses only
    /// string values and ignores any other type; an unparseable string makes DateTime.Parse throw a
    /// FormatException.
    /// </summary>
    public object EditingControlFormattedValue
    {
        get
        {
            return this.Value.ToShortDateString();
        }
        set
        {
            string text = value as string;
            if (text != null)
            {
                this.Value = DateTime.Parse(text);
            }
        }
    }
    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        return this.EditingControlFormattedValue;
    }
    /// <summary>
    /// Only the font and the calendar colors follow the cell style; the picker's own text colors
    /// are left unchanged.
    /// </summary>
    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle cellStyle)
    {
        this.Font = cellStyle.Font;
        this.CalendarForeColor = cellStyle.ForeColor;
        this.CalendarMonthBackground = cellStyle.BackColor;
    }
    public int EditingControlRowIndex
    {
        get
        {
            return this.rowIndex;
        }
        set
        {
            this.rowIndex = value;
        }
    }
    /// <summary>
    /// The picker keeps paging, Home/End and arrow keys so the user can step through date parts;
    /// all other keys go to the grid whatever dataGridViewWantsInputKey says.
    /// </summary>
    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
        switch (key & Keys.KeyCode)
        {
        case Keys.Prior:
        case Keys.Next:
        case Keys.End:
        case Keys.Home:
        case Keys.Left:
        case Keys.Up:
        case Keys.Right:
        case Keys.Down:
            return true;
        default:
            return false;
        }
    }
    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }
    /// <summary>
    /// The cell's size does not depend on the date, so the grid never needs to move the control
    /// after an edit.
    /// </summary>
    public bool RepositionEditingControlOnValueChange
    {
        get
        {
            return false;
        }
    }
    public DataGridView EditingControlDataGridView
    {
        get
        {
            return this.dataGridView;
        }
        set
        {
            this.dataGridView = value;
        }
    }
    public bool EditingControlValueChanged
    {
        get
        {
            return this.valueChanged;
        }
        set
        {
            this.valueChanged = value;
        }
    }
    public Cursor EditingPanelCursor
    {
        get
        {
            return base.Cursor;
        }
    }
    /// <summary>
    /// EditingControlDataGridView must be set before the value changes, because the grid is
    /// dereferenced here without a null check.
    /// </summary>
    protected override void OnValueChanged(EventArgs e)
    {
        this.valueChanged = true;
        this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnValueChanged(e);
    }
}
