/*
 * Declares a grid column whose cell template is an EditableTextCell, rejecting other templates
 * when set.
 */
using System;
using System.Windows.Forms;

sealed class TemplateColumn : DataGridViewColumn
{
    public TemplateColumn()
        : base( new EditableTextCell())
    {
    }

    public override DataGridViewCell CellTemplate
    {
        get
        {
            return base.CellTemplate;
        }
        // A null template passes the check and is handed to the base unchanged.
        set
        {
            // Ensure that the cell used for the template is an EditableTextCell.
            if (value != null && !value.GetType().IsAssignableFrom(typeof(EditableTextCell)))
            {
                throw new InvalidCastException("Must be a CalendarCell");
            }
            base.CellTemplate = value;
        }
    }
}
