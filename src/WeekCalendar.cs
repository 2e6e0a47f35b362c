/*
 * Shows one week as seven day cells under a header label giving the week's first and last date,
 * laid out side by side or stacked depending on orientation. The current date drives the rest:
 * RefreshDate works out the week's start and end from it and the chosen first weekday, colours
 * each cell for today, Saturday and Sunday, and dates the cells in slot order. OrderCells fixes
 * that slot order in cbArray, SetDayButtons positions the cells from it and trims the control to
 * whole cells, and the per-day methods reach a cell by weekday through GetDayButton, whatever its
 * slot.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

/// <summary>
/// Calendar containing date buttons
/// </summary>
internal sealed class WeekCalendar : UserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Panel pnlDays;
    private HeaderLabel lblDate;
    private System.Windows.Forms.Panel pnlWeek;
    /// <summary>
    /// Subscriber lists kept by hand; the Add methods combine handlers into them and the Remove
    /// methods take handlers back out.
    /// </summary>
    private ValueEventHandler DayClickedHandlers;
    private AlertEventHandler SelectionChangedHandlers;

    private ItemListPanel pbxMon;
    private ItemListPanel pbxTue;
    private ItemListPanel pbxWed;
    private ItemListPanel pbxThu;
    private ItemListPanel pbxFri;
    private ItemListPanel pbxSat;
    private ItemListPanel pbxSun;
    /// <summary>
    /// The seven cells in display order: slot 0 is the first day of the week and holds the date
    /// GetWeekStart returns, and slot 6 holds the last day. The array is null until AddControls
    /// runs, and RefreshDate, SetDayButtons and SetWeekStartDay check for that.
    /// </summary>
    private ItemListPanel[] cbArray;

    /// <summary>
    /// Set by SetDayButtons while it changes the control's own size, so OnResize does not start
    /// another layout from inside the current one.
    /// </summary>
    private bool mboolBulkUpdate; // if true don't resize form controls

    /// <summary>
    /// The date whose week is shown; the start and end fields below are derived from it in
    /// RefreshDate and are not set anywhere else.
    /// </summary>
    private System.DateTime mdtmCurrentDate;
    private ImageList mimaChartIcons;
    private System.DateTime mdtmStartingDate;
    private System.DateTime mdtmEnding;
    private System.Drawing.Color mclrBackColor;
    private System.Drawing.Color mclrDateBarColor;
    private bool mboolDrawDateBar;
    private WeekStartDay menmFirstDay;
    private string mstrNumberSource;
    private System.Windows.Forms.Orientation menmOrientation; 

    public WeekCalendar()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();

        this.mboolDrawDateBar = true;
        // These colours are only stored here; the panels take them in Initialize, so they must be
        // set before that call.
        this.mclrBackColor =  Color.FromArgb(127, 157, 185);
        this.mclrDateBarColor = Color.Silver;

        //Set the gradient colors for the date bar
        this.lblDate.SetGradientTopColor(Color.White);
        this.lblDate.SetGradientBottomColor(System.Drawing.SystemColors.Control);
        //Default values
        this.mstrNumberSource = ColorPalette.ResourceLabel;
        // OrderCells reads this to fix which cell sits in each slot of cbArray. RefreshDate
        // also reads it to place the week start and the weekend colours.
        this.menmFirstDay = WeekStartDay.Sunday;
        // Read by SetDayButtons, which Initialize calls, so it must be set before Initialize.
        this.menmOrientation = Orientation.Horizontal;

        //Control initialization
        Initialize();
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            if(components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlMain = new System.Windows.Forms.Panel();
        this.pnlWeek = new System.Windows.Forms.Panel();
        this.pnlDays = new System.Windows.Forms.Panel();
        this.lblDate = new HeaderLabel();
        this.pnlMain.SuspendLayout();
        this.pnlDays.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.pnlWeek);
        this.pnlMain.Controls.Add(this.pnlDays);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Padding = new System.Windows.Forms.Padding(1);
        this.pnlMain.Size = new System.Drawing.Size(198, 160);
        this.pnlMain.TabIndex = 2;
        // 
        // pnlWeek
        // 
        this.pnlWeek.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlWeek.Location = new System.Drawing.Point(1, 26);
        this.pnlWeek.Name = "pnlWeek";
        this.pnlWeek.Size = new System.Drawing.Size(196, 133);
        this.pnlWeek.TabIndex = 3;
        // 
        // pnlDays
        // 
        this.pnlDays.Controls.Add(this.lblDate);
        this.pnlDays.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlDays.Location = new System.Drawing.Point(1, 1);
        this.pnlDays.Name = "pnlDays";
        this.pnlDays.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
        this.pnlDays.Size = new System.Drawing.Size(196, 25);
        this.pnlDays.TabIndex = 2;
        // 
        // lblDate
        // 
        this.lblDate.BackColor = System.Drawing.Color.Gainsboro;
        this.lblDate.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.lblDate.Location = new System.Drawing.Point(0, 0);
        this.lblDate.Name = "lblDate";
        this.lblDate.Size = new System.Drawing.Size(196, 24);
        this.lblDate.TabIndex = 1;
        this.lblDate.SetText("Date Text");
        // 
        // Calendar
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.Name = "Calendar";
        this.Size = new System.Drawing.Size(198, 160);
        this.pnlMain.ResumeLayout(false);
        this.pnlDays.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    public void AddDayClicked(ValueEventHandler e)
    {
        // Delegate.Combine with a null list returns the added handler, so the first subscription
        // needs no special case; Delegate.Remove returns null once the last handler is gone.
        DayClickedHandlers = (ValueEventHandler)System.Delegate.Combine(DayClickedHandlers, e);
    }

    public void RemoveDayClicked(ValueEventHandler e)
    {
        DayClickedHandlers = (ValueEventHandler)System.Delegate.Remove(DayClickedHandlers, e);
    }

    /// <summary>
    /// Custom event raiser to notify providers.
    /// </summary>
    private void OnDayClicked(object sender, ItemEventArgs2 e)
    {
        // Returning early when no handler is registered keeps the raise from throwing a
        // NullReferenceException.
        if(DayClickedHandlers == null)
            return;
        DayClickedHandlers(sender, e);
    }

    public void AddSelectionChanged(AlertEventHandler e)
    {
        SelectionChangedHandlers = (AlertEventHandler)System.Delegate.Combine(SelectionChangedHandlers, e);
    }

    public void RemoveSelectionChanged(AlertEventHandler e)
    {
        SelectionChangedHandlers = (AlertEventHandler)System.Delegate.Remove(SelectionChangedHandlers, e);
    }

    private void OnSelectionChanged(object sender, AlertEventArgs e)
    {
        if(SelectionChangedHandlers == null)
            return;
        SelectionChangedHandlers(sender, e);
    }

    public DateTime GetDate()
    {
        return this.mdtmCurrentDate;
    }

    public void SetDate(DateTime value)
    {
        // Setting the date immediately recomputes the week bounds, the cell dates and colours, and
        // the header text.
        this.mdtmCurrentDate = value;
        this.RefreshDate();
    }

    public ImageList GetImageList()
    {
        return this.mimaChartIcons;
    }

    public void SetImageList(ImageList value)
    {
        // RefreshControlPictures walks cbArray, so this relies on the cells existing, which they
        // do once the constructor finishes.
        this.mimaChartIcons = value;
        this.RefreshControlPictures();
    }

    /// <summary>
    /// Both bounds are recomputed by RefreshDate and keep the time of day of the date given to
    /// SetDate, because AddDays leaves the time unchanged.
    /// </summary>
    public DateTime GetWeekStart()
    {
        return this.mdtmStartingDate;
    }

    public DateTime GetWeekEnd()
    {
        return this.mdtmEnding;
    }

    public System.Drawing.Color GetHeaderColor()
    {
        return this.mclrBackColor;
    }

    public void SetHeaderColor(System.Drawing.Color value)
    {
        this.mclrBackColor = value;
        // pnlMain has one pixel of padding, so this colour shows as a frame around the day bar and
        // the cells.
        this.pnlMain.BackColor = this.mclrBackColor;
    }

    public System.Drawing.Color GetGridColor()
    {
        return this.mclrDateBarColor;
    }

    public void SetGridColor(System.Drawing.Color value)
    {
        this.mclrDateBarColor = value;
        // SetDayButtons leaves one-pixel gaps between cells, and pnlWeek's background shows
        // through them, so this colour draws the grid lines.
        this.pnlDays.BackColor = this.mclrDateBarColor;
        this.pnlWeek.BackColor = this.mclrDateBarColor;
    }

    public bool GetCellsEnabled()
    {
        return this.mboolDrawDateBar;
    }

    public void SetCellsEnabled(bool value)
    {
        this.mboolDrawDateBar = value;
        // The cells get the value through SetSuspended; the constructor's default of true is never
        // passed to them, so they keep their own setting until this setter is called.
        this.DisplayPanelImage(value);
    }

    public WeekStartDay GetWeekStartDay()
    {
        return this.menmFirstDay;
    }

    /// <summary>
    /// RefreshDate reads this on every call. Once the cells exist, the slot order in cbArray is
    /// rebuilt here and the cells are laid out and dated again.
    /// </summary>
    public void SetWeekStartDay(WeekStartDay value)
    {
        this.menmFirstDay = value;
        if(this.cbArray != null)
        {
            // OrderCells must run before SetDayButtons so positions follow the new slot order, and
            // RefreshDate must run afterwards so each slot gets the date and colours of its new
            // weekday.
            this.OrderCells();
            this.SetDayButtons();
            this.RefreshDate();
        }
    }

    public string GetCellFormat()
    {
        return this.mstrNumberSource;
    }

    public void SetCellFormat(string value)
    {
        // Only stored: each cell received the format once in AddControls, so a new value does not
        // reach cells already created.
        this.mstrNumberSource = value;
    }

    public System.Windows.Forms.Orientation GetOrientation()
    {
        return this.menmOrientation; 
    }

    public void SetOrientation(System.Windows.Forms.Orientation value)
    {
        // Only stored; the cells move to the new orientation on the next SetDayButtons, run by a
        // resize or by SetWeekStartDay.
        this.menmOrientation = value; 
    }
    
    private void Initialize()
    {
        this.mboolBulkUpdate = false;

        // cbArray is still null here, so this call sets only the week bounds and header text; the
        // cells are dated and coloured by the RefreshDate call at the end of this method.
        this.SetDate(System.DateTime.Today);

        //Set Colors
        this.pnlMain.BackColor = this.mclrBackColor;
        this.pnlDays.BackColor = this.mclrDateBarColor;
        this.pnlWeek.BackColor = this.mclrDateBarColor;

        // The cells must exist before SetDayButtons lays them out and RefreshDate dates them,
        // which is why these three calls run in this order.
        this.AddControls();
        this.SetDayButtons();
        this.RefreshDate();
    }

    private void AddControls()
    {
        this.lblDate.BackColor = ColorPalette.LightGrayBackground;
        this.pbxMon = new ItemListPanel();
        this.pbxTue = new ItemListPanel();
        this.pbxWed = new ItemListPanel();
        this.pbxThu = new ItemListPanel();
        this.pbxFri = new ItemListPanel();
        this.pbxSat = new ItemListPanel();
        this.pbxSun = new ItemListPanel();

        this.pbxMon.SetTitleColor(ColorPalette.MidGray);
        this.pbxMon.SetHeaderForeColor(ColorPalette.WhiteHighlight);
        this.pbxTue.SetTitleColor(ColorPalette.MidGray);
        this.pbxTue.SetHeaderForeColor(ColorPalette.WhiteHighlight);
        this.pbxWed.SetTitleColor(ColorPalette.MidGray);
        this.pbxWed.SetHeaderForeColor(ColorPalette.WhiteHighlight);
        this.pbxThu.SetTitleColor(ColorPalette.MidGray);
        this.pbxThu.SetHeaderForeColor(ColorPalette.WhiteHighlight);
        this.pbxFri.SetTitleColor(ColorPalette.MidGray);
        this.pbxFri.SetHeaderForeColor(ColorPalette.WhiteHighlight);
        // Saturday and Sunday get their own title colours, while the five weekdays share one
        // scheme.
        this.pbxSat.SetTitleColor(ColorPalette.LavenderAccent);
        this.pbxSat.SetHeaderForeColor(ColorPalette.WhiteAccent);
        this.pbxSun.SetTitleColor(ColorPalette.SalmonAccent);
        this.pbxSun.SetHeaderForeColor(ColorPalette.WhiteSurface);

        this.pbxMon.SetCaption(ProviderProperties.CalendarMonText);
        this.pbxTue.SetCaption(ProviderProperties.CalendarTueText);
        this.pbxWed.SetCaption(ProviderProperties.CalendarWedText);
        this.pbxThu.SetCaption(ProviderProperties.CalendarThuText);
        this.pbxFri.SetCaption(ProviderProperties.CalendarFriText);
        this.pbxSat.SetCaption(ProviderProperties.CalendarSatText);
        this.pbxSun.SetCaption(ProviderProperties.CalendarSunText);

        // The order of Controls does not decide placement: the cells are not docked, and
        // SetDayButtons sets each cell's bounds from its slot in cbArray.
        this.pnlWeek.Controls.Add(this.pbxMon);
        this.pnlWeek.Controls.Add(this.pbxTue);
        this.pnlWeek.Controls.Add(this.pbxWed);
        this.pnlWeek.Controls.Add(this.pbxThu);
        this.pnlWeek.Controls.Add(this.pbxFri);
        this.pnlWeek.Controls.Add(this.pbxSat);
        this.pnlWeek.Controls.Add(this.pbxSun);

        this.OrderCells();

        for(int intIndex=0; intIndex < this.cbArray.Length; intIndex++)
        {
            // Handlers and the format are attached per cell, not per slot, so when OrderCells
            // later rebuilds cbArray the cells keep them.
            this.cbArray[intIndex].AddItemActivated(new LoadEventHandler(this.OnDayItemActivated));
            this.cbArray[intIndex].SetDateFormat(this.mstrNumberSource);
        }
    }

    private void OrderCells()
    {
        // A fresh array on each call; it holds the same seven cells, only in a new order.
        this.cbArray = new ItemListPanel[7];
        
        // Any start day other than Monday takes the Sunday-first order, matching the else branches
        // in RefreshDate.
        if(WeekStartDay.Monday == this.menmFirstDay)
        {
            this.cbArray[0] = this.pbxMon;
            this.cbArray[1] = this.pbxTue;
            this.cbArray[2] = this.pbxWed;
            this.cbArray[3] = this.pbxThu;
            this.cbArray[4] = this.pbxFri;
            this.cbArray[5] = this.pbxSat;
            this.cbArray[6] = this.pbxSun;
        }
        else
        {
            this.cbArray[0] = this.pbxSun;
            this.cbArray[1] = this.pbxMon;
            this.cbArray[2] = this.pbxTue;
            this.cbArray[3] = this.pbxWed;
            this.cbArray[4] = this.pbxThu;
            this.cbArray[5] = this.pbxFri;
            this.cbArray[6] = this.pbxSat;                
        }
    }

    private void SetDayButtons()
    {
        try
        {
            // With no cells there is nothing to lay out; the return still runs the finally block,
            // which makes the control visible and repaints it.
            if(this.cbArray == null)
                return;

            // Hiding the control during the moves avoids a repaint after each cell change; the
            // bulk flag stops the width or height change below from calling back into this method
            // through OnResize.
            this.Visible = false;

            this.mboolBulkUpdate = true;

            int intParentWidth;
            int intParentHeight;
            int intSpacing;
            int intAdjustedWidth;
            double dblSize;
            int intHeight;
            int intWidth;
            int intLeftTop;
            int intIndex;
            
            if(this.menmOrientation == Orientation.Horizontal)
            {
                intParentWidth = this.ClientSize.Width;
                intSpacing = 8;
                intAdjustedWidth = intParentWidth - intSpacing;
                // Cell width is whole pixels: with a 198-pixel client, (198 - 8) / 7 = 27.14
                // floors to 27, the cells start at left 1, 29, 57 and so on with one-pixel gaps,
                // and the control is narrowed to 27 * 7 + 8 = 197.
                dblSize = Math.Floor((double)intAdjustedWidth / 7);
                intWidth = (int)(dblSize);
                intParentWidth = (intWidth * 7) + intSpacing;
                intHeight = this.pnlWeek.Height;
                intLeftTop = 1;
                                    
                for(intIndex = 0; intIndex < 7; intIndex++)
                {
                    this.cbArray[intIndex].Top = 0;
                    this.cbArray[intIndex].Left = intLeftTop;
                    this.cbArray[intIndex].Height = intHeight;
                    this.cbArray[intIndex].Width = intWidth;
                    
                    intLeftTop = intLeftTop + 1 + intWidth;

                    this.cbArray[intIndex].SetHeaderDock(DockStyle.Top);
                }
            
                // Changing Width raises OnResize, which returns at once because the bulk flag is
                // still set.
                this.Width = intParentWidth;
            }
            else
            {
                // Only the height below the date bar is shared out; for example, 160 - 25 = 135,
                // (135 - 7) / 7 = 18.29 floors to 18, the tops fall at 0, 19, 38 and so on, and
                // the control becomes 25 + 18 * 7 + 7 = 158 high.
                intParentHeight = this.ClientSize.Height - this.pnlDays.Height;
                intSpacing = 7;
                intAdjustedWidth = intParentHeight - intSpacing;
                dblSize = Math.Floor((double)intAdjustedWidth / 7);
                intHeight = (int)(dblSize);
                intParentHeight = (intHeight * 7) + intSpacing;
                intWidth = this.pnlWeek.Width; 
                intLeftTop = 0;
                                    
                for(intIndex = 0; intIndex < 7; intIndex++)
                {
                    this.cbArray[intIndex].Top = intLeftTop;
                    this.cbArray[intIndex].Left = 0;
                    this.cbArray[intIndex].Height = intHeight;
                    this.cbArray[intIndex].Width = intWidth;

                    intLeftTop = intLeftTop + 1 + intHeight;

                    // Stacked cells put their header on the left instead of the top.
                    this.cbArray[intIndex].SetHeaderDock(DockStyle.Left);
                }
            
                this.Height = this.pnlDays.Height + intParentHeight;
            }
        }
        finally
        {
            // Resetting in finally means an exception during layout cannot leave resizing disabled
            // or the control hidden.
            this.mboolBulkUpdate = false;
            this.Visible = true;
            this.Refresh();
        }
    }

    private void RefreshDate()
    {
        System.DayOfWeek nowAt = this.mdtmCurrentDate.DayOfWeek;
        
        int subtractDays = 0;
        int addDays = 0;

        // subtractDays is the negative offset from the current date back to the first day of the
        // week, and addDays = 6 + subtractDays reaches the last day; for example, on a Wednesday
        // with a Sunday start the week runs from 3 days before to 3 days after.
        if(WeekStartDay.Monday == this.menmFirstDay)
        {
            //Dates
            switch(nowAt)
            {
                case DayOfWeek.Monday:
                    subtractDays = 0;
                    addDays = 6;
                break;

                case DayOfWeek.Tuesday:
                    subtractDays = -1;
                    addDays = 5;
                break;

                case DayOfWeek.Wednesday:
                    subtractDays = -2;
                    addDays = 4;
                break;

                case DayOfWeek.Thursday:
                    subtractDays = -3;
                    addDays = 3;
                break;

                case DayOfWeek.Friday:
                    subtractDays = -4;
                    addDays = 2;
                break;

                case DayOfWeek.Saturday:
                    subtractDays = -5;
                    addDays = 1;
                break;

                case DayOfWeek.Sunday:
                    subtractDays = -6;
                    addDays = 0;
                break;
            }
        }
        else
        {
            //Dates
            switch(nowAt)
            {
                case DayOfWeek.Sunday:
                    subtractDays = 0;
                    addDays = 6;
                break;

                case DayOfWeek.Monday:
                    subtractDays = -1;
                    addDays = 5;
                break;

                case DayOfWeek.Tuesday:
                    subtractDays = -2;
                    addDays = 4;
                break;

                case DayOfWeek.Wednesday:
                    subtractDays = -3;
                    addDays = 3;
                break;

                case DayOfWeek.Thursday:
                    subtractDays = -4;
                    addDays = 2;
                break;

                case DayOfWeek.Friday:
                    subtractDays = -5;
                    addDays = 1;
                break;

                case DayOfWeek.Saturday:
                    subtractDays = -6;
                    addDays = 0;
                break;
            }
        }

        this.mdtmStartingDate = this.mdtmCurrentDate.AddDays(subtractDays);
        this.mdtmEnding = this.mdtmCurrentDate.AddDays(addDays);

        //Color background buttons
        if(this.cbArray != null)
        {
            for(int intIndex = 0; intIndex < this.cbArray.Length; intIndex++)
            {
                // Slot i holds start + i days, so the slot order built by OrderCells must match
                // the week start used above.
                System.DateTime dtmColor = this.mdtmStartingDate.AddDays(intIndex);

                // Comparing both dates as day/month/year text ignores the time of day; today's
                // colours take priority over the weekend colours below.
                if(dtmColor.ToString("dd/MM/yyyy") == DateTime.Today.ToString("dd/MM/yyyy"))
                {
                    this.cbArray[intIndex].SetDateBackColor(ColorPalette.PaleYellowBackground);
                    this.cbArray[intIndex].SetDateForeColor(ColorPalette.OliveAccent);
                    this.cbArray[intIndex].SetListBackColor(ColorPalette.PaleYellowBackground);
                }
                else
                {
                    if(WeekStartDay.Monday == this.menmFirstDay)
                    {
                        switch(intIndex)
                        {
                            // With a Monday start, slots 5 and 6 are Saturday and Sunday; with a
                            // Sunday start they are slots 6 and 0, so Saturday always gets the
                            // info colours and Sunday the warning colours.
                            case 5:                                        
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.InfoBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.InfoForeground);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.InfoBackground);
                            break;

                            case 6:                                        
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.WarningBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.WarningForeground);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.WarningBackground);
                            break;

                            default:
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.LightBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.BlackText);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.LightBackground);
                            break;
                        }
                    }
                    else
                    {
                        switch(intIndex)
                        {
                            //Sat/Sun
                            case 0:
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.WarningBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.WarningForeground);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.WarningBackground);
                            break;

                            case 6:                                        
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.InfoBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.InfoForeground);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.InfoBackground);
                            break;

                            default:
                                this.cbArray[intIndex].SetDateBackColor(ColorPalette.LightBackground);
                                this.cbArray[intIndex].SetDateForeColor(ColorPalette.BlackText);
                                this.cbArray[intIndex].SetListBackColor(ColorPalette.LightBackground);
                            break;
                        }
                    }
                }

                this.cbArray[intIndex].SetDate(dtmColor);
            }
        }

        // The header shows the first and last day of the week in the CalendarDate format, joined
        // by a dash.
        this.lblDate.SetText(this.mdtmStartingDate.ToString(NumberFormats.CalendarDate) + " - " + this.mdtmEnding.ToString(NumberFormats.CalendarDate));
    }

    private void RefreshControlPictures()
    {
        foreach (ItemListPanel cbControl in this.cbArray)
        {
            cbControl.SetSmallImages(this.mimaChartIcons);
        }
    }

    private ItemListPanel GetDayButton(WeekDay day)
    {
        ItemListPanel cbButton = null;
        
        // The mapping is by weekday and independent of slot order, so the per-day methods reach
        // the same cell whichever day starts the week.
        switch(day)
        {
            case WeekDay.Monday:
                cbButton = this.pbxMon;
            break;

            case WeekDay.Tuesday:
                cbButton = this.pbxTue;
            break;

            case WeekDay.Wednesday:
                cbButton = this.pbxWed;
            break;

            case WeekDay.Thursday:
                cbButton = this.pbxThu;
            break;

            case WeekDay.Friday:
                cbButton = this.pbxFri;
            break;

            case WeekDay.Saturday:
                cbButton = this.pbxSat;
            break;

            case WeekDay.Sunday:
                cbButton = this.pbxSun;
            break;
        }

        return cbButton;
    }

    private void DisplayPanelImage(bool boolVisible)
    {
        for(int intIndex = 0; intIndex < this.cbArray.Length; intIndex++)
        {
            this.cbArray[intIndex].SetSuspended(boolVisible);
        }
    }

    protected override void OnResize(System.EventArgs e)
    {
        // Resizes made by SetDayButtons itself stop here, before base.OnResize, so Resize
        // subscribers are not told of them and no layout recursion starts.
        if(this.mboolBulkUpdate)
            return;

        base.OnResize(e);

        // Any other resize lays the cells out again for the new client size, which may then trim
        // the control to fit whole cells.
        this.SetDayButtons();
    }

    public void RefreshCells()
    {
        for(int intIndex=0; intIndex < this.cbArray.Length; intIndex++)
        {
            ItemListPanel cbDayButton = this.cbArray[intIndex];
            // Only ClearItems is called on each cell; no date, colour or layout method runs.
            cbDayButton.ClearItems();
        }
    }

    public void RefreshDay(WeekDay day)
    {
        ItemListPanel cbButton = this.GetDayButton(day);
        cbButton.ClearItems();
    }

    public void SetDayStyle(WeekDay day, DayStyle style)
    {
        ItemListPanel cbButton = this.GetDayButton(day);
        cbButton.AddItem(style);
    }

    public void SetDayBackground(WeekDay day, DayStyle style)
    {
        ItemListPanel cbButton = this.GetDayButton(day);
        // This goes to the cell's UpdateItem, while SetDayStyle above uses AddItem and
        // SetDayBorder below uses RemoveItem, so the three setters add, update and remove entries
        // in the day's list.
        cbButton.UpdateItem(style);
    }

    public void SetDayBorder(WeekDay day, DayStyle style)
    {
        ItemListPanel cbButton = this.GetDayButton(day);
        cbButton.RemoveItem(style);
    }

    public DayState GetDayState(WeekDay day)
    {
        ItemListPanel cbButton = this.GetDayButton(day);
        // Returns what the cell's GetItems gives, chosen by weekday and not by slot.
        return cbButton.GetItems();
    }

    private void OnDayItemActivated(object sender, ItemSelectedEventArgs2 e)
    {
    }
}
