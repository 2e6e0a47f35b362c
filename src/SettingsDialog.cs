/*
 * Builds a date-driven view: a calendar with navigation buttons, a list of entries for the
 * selected month, and a summary chart whose date picker comes from chartHost. Calendar date
 * changes refresh the picker, the section titles and the list through LoadEntries. Activating a
 * list item moves the calendar to that row's date, and a picker selection reloads the list for the
 * current calendar date.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class SettingsDialog : FormBase
{
    /// <summary>
    /// Taken from chartHost, so it can only be set after InitializeComponent creates that control.
    /// </summary>
    private readonly DatePicker datePicker;
    private DataTable entryTable;
    private DateTime selectedDate;
    private string ownerKey;
    private string headerText;

    public SettingsDialog()
    {
        InitializeComponent();

        // Initialize members.
        datePicker = chartHost.GetSummaryChart();

        // Initialize form.
        Text = "作業日報予定表";

        // Initialize controls.
        // Initialize controls: Panel.
        panelMain.Dock = DockStyle.Fill;

        // Initialize controls; UserControl. 
        chartHost.Dock = DockStyle.Fill;

        // Initialize controls: FormCalendar. 
        calendar.Dock = DockStyle.Fill;

        // Initialize controls: Panel. 
        panelGroup.Dock = DockStyle.Fill;

        // Initialize controls: ListView. 
        listView.Dock = DockStyle.Fill;

        // Initialize controls: ToolStripButton.
        toolStripButtonFirst.Image = imageListToolStrip.Images["new"];
        toolStripButtonPrevious.Image = imageListToolStrip.Images["edit"];
        toolStripButtonNext.Image = imageListToolStrip.Images["delete"];
        toolStripButtonLast.Image = imageListToolStrip.Images["filter"];

        // Initialize controls: PanelListGroup; ListView.
        UpdateTodayImage();
        listView.ContextMenuStrip = contextMenu;
        this.contextMenu.SetListView(this.listView);

        // Initialize controls: PanelListGroup; ToolStrip.
        toolStripGroup.SetListView(this.listView);
        // InitializeComponent does not attach the navigation button handlers; without this call
        // the buttons do nothing.
        SubscribeToolStripEvents();

        // Initialize controls: PanelDateTitle.
        panelDateTitle.SetTopColor(Color.White);
        panelDateTitle.SetBottomColor(Color.White);
        panelDateTitle.SetBorderColor(Color.LightSlateGray);
        panelDateTitle.SetFillColor(Color.FromArgb(234, 240, 242));

        // Initialize controls: FormCalendar.
        SetSelectedDate(DateTime.Today);
        // Attached after the initial SetSelectedDate, so that call does not load the list; entries
        // are first loaded by SetOwnerKey or a later date change.
        calendar.AddDateChanged(new GroupEventHandler(this.FormCalendar_DateChanged));

        listView.AddItemActivated(new ChangeEventHandler(this.listView_DoubleClick));

        datePicker.AddItemSelected(new EventHandler(this.taskGroup_AfterItemSelected));

        // Initialize tool tips.
        toolTip.SetToolTip(listView, "ID順/ 昆布/Aそば/Bそば/C雑穀/Eアマランサス/Oくこ茶/鰹節/食酢/6煉獄焙煎/手づくり黒酢/醤油/味噌/みりん/化粧品");

        // Tab stop.
        calendar.TabStop = false;
    }

    /// <summary>
    /// Only an explicit dispose frees components, which owns imageListToolStrip.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
