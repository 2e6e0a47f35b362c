using System.Windows.Forms;

namespace Man.Windows.Tools
{
    using System;

    /// <summary>
    /// Grid cell that edits its value with a DateTimeEditingControl and reports DateTime as its
    /// value type.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Initializes a new instance of the CalendarCell class.
        /// </summary>
        public CalendarCell()
        {
            this.Style.Format = StringTable.agv(-76187406);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
        DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's base call installs its own text box as the editing control and is the one
            // that hands the grid to it, so the picker is handed the grid here instead.
            DateTimeEditingControl ctl = this.DataGridView.EditingControl as DateTimeEditingControl;
            ctl.EditingControlDataGridView = this.DataGridView;
            // Set the value of the editing control to the current cell value.
            object obj = this.Value;
            string fale = string.Empty;
            if (obj != null)
            {
                fale = obj.ToString();
            }
            // A null or empty cell value opens the editor on today's date.
            DateTime today = DateTime.Today;
            if (0 < fale.Length && !DateTime.TryParse(fale, out today))
            {
                today = DateTime.Today;
            }
            ctl.Value = today;
        }

        // Return the type of the editing contol that CalendarCell uses.
        public override Type EditType
        {
            get
            {
                return typeof(DateTimeEditingControl);
            }
        }

        // Override the Value property.
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        // New rows start empty.
        public override object DefaultNewRowValue
        {
            get
            {
                // New rows hold an empty string rather than a DateTime, so their editor starts on
                // today's date.
                return string.Empty;
            }
        }
    }

}
