using System;
using System.Windows.Forms;

/// <summary>
/// Implementation of an editing control based on a ComboBox.
/// </summary>
internal sealed class GridComboEditor : ComboBox, IDataGridViewEditingControl
{
    int rowIndex;
    DataGridView dataGridView;
    bool valueChanged = false;

    public GridComboEditor()
    {
    }


    // Implements the IDataGridViewEditingControl.EditingControlFormattedValue 
    // property.
    public object EditingControlFormattedValue
    {
        get
        {
            // The formatted value is the displayed text, not SelectedItem or SelectedValue.
            return Text;
        }
        set
        {
            // A non-string value is ignored and the current text is kept.
            if (value is String)
            {
                Text = (String)value;
            }
        }
    }

    // Implements the 
    // IDataGridViewEditingControl.GetEditingControlFormattedValue method.
    public object GetEditingControlFormattedValue(
        DataGridViewDataErrorContexts context)
    {
        return EditingControlFormattedValue;
    }

    // Implements the 
    // IDataGridViewEditingControl.ApplyCellStyleToEditingControl method.
    public void ApplyCellStyleToEditingControl(
        DataGridViewCellStyle dataGridViewCellStyle)
    {
        // Only the font is taken from the cell style; colours and alignment stay as the ComboBox
        // defaults.
        this.Font = dataGridViewCellStyle.Font;
    }

    // Implements the IDataGridViewEditingControl.EditingControlRowIndex 
    // property.
    public int EditingControlRowIndex
    {
        get
        {
            return rowIndex;
        }
        set
        {
            rowIndex = value;
        }
    }

    // Implements the IDataGridViewEditingControl.EditingControlWantsInputKey 
    // method.
    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
        // Let the ComboBox handle the keys listed.
        switch (key & Keys.KeyCode)
        {
            // These keys stay with the ComboBox, so arrows and paging move through the list
            // instead of the grid's current cell. Every other key, Enter and Tab included, is left
            // to the grid.
            case Keys.Left:
            case Keys.Up:
            case Keys.Down:
            case Keys.Right:
            case Keys.Home:
            case Keys.End:
            case Keys.PageDown:
            case Keys.PageUp:
                return true;
            default:
                return false;
        }
    }

    // Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit 
    // method.
    public void PrepareEditingControlForEdit(bool selectAll)
    {
        // No preparation needs to be done.
    }

    // Implements the IDataGridViewEditingControl
    // .RepositionEditingControlOnValueChange property.
    public bool RepositionEditingControlOnValueChange
    {
        get
        {
            // False keeps the control's size and position fixed while the value changes.
            return false;
        }
    }

    // Implements the IDataGridViewEditingControl
    // .EditingControlDataGridView property.
    public DataGridView EditingControlDataGridView
    {
        get
        {
            return dataGridView;
        }
        set
        {
            dataGridView = value;
        }
    }

    // Implements the IDataGridViewEditingControl
    // .EditingControlValueChanged property.
    public bool EditingControlValueChanged
    {
        get
        {
            return valueChanged;
        }
        set
        {
            valueChanged = value;
        }
    }

    // Implements the IDataGridViewEditingControl
    // .EditingPanelCursor property.
    public Cursor EditingPanelCursor
    {
        get
        {
            return base.Cursor;
        }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        valueChanged = true;
        // Relies on the grid having set EditingControlDataGridView before any text change. Marking
        // the cell dirty makes the grid commit the typed or picked value when editing ends.
        EditingControlDataGridView.NotifyCurrentCellDirty(true);

        base.OnTextChanged(e);
    }
}
