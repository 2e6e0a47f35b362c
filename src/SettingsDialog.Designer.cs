using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

partial class SettingsDialog
{
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
        this.chartHost = new ChartHost2();
        this.panelLeft = new System.Windows.Forms.Panel();
        this.panelGroup = new System.Windows.Forms.Panel();
        this.listView = new ResultListView();
        this.columnHeaderId = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
        this.toolStripGroup = new ListViewToolStrip();
        this.panelTitleGroup = new SectionHeader();
        this.splitterLeft = new System.Windows.Forms.Splitter();
        this.panelCalendar = new System.Windows.Forms.Panel();
        this.calendar = new CalendarControl();
        this.toolStripCalendar = new System.Windows.Forms.ToolStrip();
        this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonFirst = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonToday = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonLast = new System.Windows.Forms.ToolStripButton();
        this.panelTitleCalendar = new SectionHeader();
        this.panelMain = new System.Windows.Forms.Panel();
        this.panelDateTitle = new HeaderPanel();
        this.labelHeader = new System.Windows.Forms.Label();
        this.splitterMain = new System.Windows.Forms.Splitter();
        this.contextMenu = new ListViewContextMenu();
        this.imageListToolStrip = new System.Windows.Forms.ImageList(this.components);
        this.toolTip = new AppToolTip();
        this.panelLeft.SuspendLayout();
        this.panelGroup.SuspendLayout();
        this.panelCalendar.SuspendLayout();
        this.toolStripCalendar.SuspendLayout();
        this.panelMain.SuspendLayout();
        this.panelDateTitle.SuspendLayout();
        this.SuspendLayout();
        // 
        // chartHost
        // 
        this.chartHost.Location = new System.Drawing.Point(12, 44);
        this.chartHost.Name = "";
        this.chartHost.Size = new System.Drawing.Size(360, 364);
        this.chartHost.TabIndex = 1;
        // 
        // panelLeft
        // 
        this.panelLeft.Controls.Add(this.panelGroup);
        this.panelLeft.Controls.Add(this.splitterLeft);
        this.panelLeft.Controls.Add(this.panelCalendar);
        this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.panelLeft.Location = new System.Drawing.Point(0, 0);
        this.panelLeft.Name = "";
        this.panelLeft.Size = new System.Drawing.Size(188, 438);
        this.panelLeft.TabIndex = 2;
        // 
        // panelGroup
        // 
        this.panelGroup.Controls.Add(this.listView);
        this.panelGroup.Controls.Add(this.toolStripGroup);
        this.panelGroup.Controls.Add(this.panelTitleGroup);
        this.panelGroup.Location = new System.Drawing.Point(4, 200);
        this.panelGroup.Name = "";
        this.panelGroup.Size = new System.Drawing.Size(176, 216);
        this.panelGroup.TabIndex = 1;
        // 
        // listView
        // 
        this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderId,
        this.columnHeaderName});
        this.listView.FullRowSelect = true;
        this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.listView.HideSelection = false;
        this.listView.Location = new System.Drawing.Point(4, 56);
        this.listView.SetMinimumColumnWidth(70);
        this.listView.MultiSelect = false;
        this.listView.Name = "";
        this.listView.Size = new System.Drawing.Size(160, 132);
        this.listView.TabIndex = 2;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        // 
        // columnHeaderId
        // 
        this.columnHeaderId.Text = "ID";
        // 
        // columnHeaderName
        // 
        this.columnHeaderName.Text = "名称";
        // 
        // toolStripGroup
        // 
        this.toolStripGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripGroup.SetListView(null);
        this.toolStripGroup.Location = new System.Drawing.Point(0, 24);
        this.toolStripGroup.Name = "";
        this.toolStripGroup.Size = new System.Drawing.Size(176, 25);
        this.toolStripGroup.TabIndex = 1;
        this.toolStripGroup.Text = "toolStripGroup";
        // 
        // panelTitleGroup
        // 
        this.panelTitleGroup.BackColor = System.Drawing.Color.SlateGray;
        this.panelTitleGroup.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTitleGroup.ForeColor = System.Drawing.Color.White;
        this.panelTitleGroup.SetBackgroundImage(((System.Drawing.Image)(resources.GetObject("panelTitleTaskGroup.SkinnedCaptionIcon"))));
        this.panelTitleGroup.Location = new System.Drawing.Point(0, 0);
        this.panelTitleGroup.Name = "";
        this.panelTitleGroup.SetBottomLineVisible(true);
        this.panelTitleGroup.SetLeftBorderVisible(true);
        this.panelTitleGroup.SetRightBorderVisible(true);
        this.panelTitleGroup.Size = new System.Drawing.Size(176, 24);
        this.panelTitleGroup.TabIndex = 0;
        this.panelTitleGroup.TabStop = false;
        this.panelTitleGroup.SetTitle("タスクグループ絞込み");
        // 
        // splitterLeft
        // 
        this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitterLeft.Location = new System.Drawing.Point(0, 192);
        this.splitterLeft.Name = "";
        this.splitterLeft.Size = new System.Drawing.Size(188, 3);
        this.splitterLeft.TabIndex = 0;
        this.splitterLeft.TabStop = false;
        // 
        // panelCalendar
        // 
        this.panelCalendar.BackColor = System.Drawing.Color.WhiteSmoke;
        this.panelCalendar.Controls.Add(this.calendar);
        this.panelCalendar.Controls.Add(this.toolStripCalendar);
        this.panelCalendar.Controls.Add(this.panelTitleCalendar);
        this.panelCalendar.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelCalendar.Location = new System.Drawing.Point(0, 0);
        this.panelCalendar.Name = "";
        this.panelCalendar.Size = new System.Drawing.Size(188, 192);
        this.panelCalendar.TabIndex = 0;
        // 
        // calendar
        // 
        this.calendar.SetFrameColor(System.Drawing.Color.FromArgb(127, 157, 185));
        this.calendar.SetDateBarColor(System.Drawing.Color.Silver);
        this.calendar.Dock = System.Windows.Forms.DockStyle.Top;
        this.calendar.SetDrawDateBar(true);
        this.calendar.Location = new System.Drawing.Point(0, 49);
        this.calendar.SetDisplayMonth(8);
        this.calendar.Name = "";
        this.calendar.SetSelectedDate(new System.DateTime(2011, 8, 19, 0, 0, 0, 0));
        this.calendar.Size = new System.Drawing.Size(188, 135);
        this.calendar.TabIndex = 2;
        this.calendar.SetDisplayYear(2011);
        // 
        // toolStripCalendar
        // 
        this.toolStripCalendar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripCalendar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripSeparator,
        this.toolStripButtonFirst,
        this.toolStripButtonPrevious,
        this.toolStripButtonToday,
        this.toolStripButtonNext,
        this.toolStripButtonLast});
        this.toolStripCalendar.Location = new System.Drawing.Point(0, 24);
        this.toolStripCalendar.Name = "";
        this.toolStripCalendar.Size = new System.Drawing.Size(188, 25);
        this.toolStripCalendar.TabIndex = 1;
        this.toolStripCalendar.Text = "toolStripCalendar";
        // 
        // toolStripSeparator
        // 
        this.toolStripSeparator.Name = "";
        this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonFirst
        // 
        this.toolStripButtonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonFirst.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFirst.Image")));
        this.toolStripButtonFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonFirst.Name = "";
        this.toolStripButtonFirst.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonFirst.Text = "|<";
        // 
        // toolStripButtonPrevious
        // 
        this.toolStripButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrevious.Image")));
        this.toolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonPrevious.Name = "";
        this.toolStripButtonPrevious.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonPrevious.Text = "<";
        // 
        // toolStripButtonToday
        // 
        this.toolStripButtonToday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonToday.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonToday.Image")));
        this.toolStripButtonToday.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonToday.Name = "";
        this.toolStripButtonToday.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonToday.Text = "今日";
        // 
        // toolStripButtonNext
        // 
        this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNext.Image")));
        this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonNext.Name = "";
        this.toolStripButtonNext.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonNext.Text = ">";
        // 
        // toolStripButtonLast
        // 
        this.toolStripButtonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonLast.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLast.Image")));
        this.toolStripButtonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonLast.Name = "";
        this.toolStripButtonLast.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonLast.Text = ">|";
        // 
        // panelTitleCalendar
        // 
        this.panelTitleCalendar.BackColor = System.Drawing.Color.SlateGray;
        this.panelTitleCalendar.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTitleCalendar.ForeColor = System.Drawing.Color.White;
        this.panelTitleCalendar.SetBackgroundImage(((System.Drawing.Image)(resources.GetObject("panelTitleCalendar.SkinnedCaptionIcon"))));
        this.panelTitleCalendar.Location = new System.Drawing.Point(0, 0);
        this.panelTitleCalendar.Name = "";
        this.panelTitleCalendar.SetBottomLineVisible(true);
        this.panelTitleCalendar.SetLeftBorderVisible(true);
        this.panelTitleCalendar.SetRightBorderVisible(true);
        this.panelTitleCalendar.Size = new System.Drawing.Size(188, 24);
        this.panelTitleCalendar.TabIndex = 0;
        this.panelTitleCalendar.TabStop = false;
        this.panelTitleCalendar.SetTitle("SlateGray");
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.chartHost);
        this.panelMain.Controls.Add(this.panelDateTitle);
        this.panelMain.Location = new System.Drawing.Point(240, 4);
        this.panelMain.Name = "";
        this.panelMain.Size = new System.Drawing.Size(396, 420);
        this.panelMain.TabIndex = 0;
        // 
        // panelDateTitle
        // 
        this.panelDateTitle.Controls.Add(this.labelHeader);
        this.panelDateTitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelDateTitle.Location = new System.Drawing.Point(0, 0);
        this.panelDateTitle.Name = "";
        this.panelDateTitle.Size = new System.Drawing.Size(396, 44);
        this.panelDateTitle.TabIndex = 0;
        // 
        // labelHeader
        // 
        this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.labelHeader.BackColor = System.Drawing.Color.Transparent;
        this.labelHeader.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.labelHeader.Location = new System.Drawing.Point(8, 4);
        this.labelHeader.Name = "";
        this.labelHeader.Size = new System.Drawing.Size(384, 40);
        this.labelHeader.TabIndex = 0;
        this.labelHeader.Text = "";
        this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // splitterMain
        // 
        this.splitterMain.Location = new System.Drawing.Point(188, 0);
        this.splitterMain.Name = "";
        this.splitterMain.Size = new System.Drawing.Size(3, 438);
        this.splitterMain.TabIndex = 1;
        this.splitterMain.TabStop = false;
        // 
        // contextMenu
        // 
        this.contextMenu.SetListView(null);
        this.contextMenu.Name = "";
        this.contextMenu.Size = new System.Drawing.Size(179, 48);
        // 
        // imageListToolStrip
        // 
        this.imageListToolStrip.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolStrip.ImageStream")));
        this.imageListToolStrip.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListToolStrip.Images.SetKeyName(0, "new");
        this.imageListToolStrip.Images.SetKeyName(1, "edit");
        this.imageListToolStrip.Images.SetKeyName(2, "delete");
        this.imageListToolStrip.Images.SetKeyName(3, "filter");
        // 
        // toolTip
        // 
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 500;
        this.toolTip.ReshowDelay = 100;
        // 
        // SettingsDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(657, 460);
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.splitterMain);
        this.Controls.Add(this.panelLeft);
        this.Name = "";
        this.Text = "";
        this.Controls.SetChildIndex(this.panelLeft, 0);
        this.Controls.SetChildIndex(this.splitterMain, 0);
        this.Controls.SetChildIndex(this.panelMain, 0);
        this.panelLeft.ResumeLayout(false);
        this.panelGroup.ResumeLayout(false);
        this.panelGroup.PerformLayout();
        this.panelCalendar.ResumeLayout(false);
        this.panelCalendar.PerformLayout();
        this.toolStripCalendar.ResumeLayout(false);
        this.toolStripCalendar.PerformLayout();
        this.panelMain.ResumeLayout(false);
        this.panelDateTitle.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    internal DataTable GetEntryTable()
    {
        return this.entryTable;
    }

    internal void SetEntryTable(DataTable value)
    {
        this.entryTable = value;
        this.datePicker.SetTable(this.entryTable);
    }

    internal DateTime GetSelectedDate()
    {
        return this.selectedDate;
    }

    internal void SetSelectedDate(DateTime value)
    {
        this.selectedDate = value;
        this.calendar.SetSelectedDate(this.selectedDate);
        this.datePicker.SetDate(this.selectedDate);

        string date = this.selectedDate.ToString(StringTable.agv(-76190996));
        this.panelTitleCalendar.SetTitle(date);
        this.panelTitleGroup.SetTitle(date + "の工程");
    }

    internal string GetOwnerKey()
    {
        return this.ownerKey;
    }

    internal void SetOwnerKey(string value)
    {
        this.ownerKey = value;
        this.datePicker.SetOwnerKey(this.ownerKey);
        LoadEntries(this.calendar.GetSelectedDate());
    }

    internal string GetHeaderText()
    {
        return this.headerText;
    }

    internal void SetHeaderText(string value)
    {
        this.headerText = value;
        this.labelHeader.Text = this.headerText;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Initialize form.
        this.datePicker.SetDate(this.calendar.GetSelectedDate());
    }

    private void toolStripButtonFirst_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            DateTime dateTime = this.calendar.GetSelectedDate();
            DateTime value = dateTime.AddMonths(-1);
            this.calendar.SetSelectedDate(value);

        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void toolStripButtonPrevious_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            DateTime dateTime = this.calendar.GetSelectedDate();
            DateTime value = dateTime.AddDays(-1);
            this.calendar.SetSelectedDate(value);

        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void toolStripButtonToday_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            DateTime value = DateTime.Today;
            this.calendar.SetSelectedDate(value);

        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void toolStripButtonNext_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            DateTime dateTime = this.calendar.GetSelectedDate();
            DateTime value = dateTime.AddDays(1);
            this.calendar.SetSelectedDate(value);

        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void toolStripButtonLast_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            DateTime dateTime = this.calendar.GetSelectedDate();
            DateTime value = dateTime.AddMonths(1);
            this.calendar.SetSelectedDate(value);

        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void FormCalendar_DateChanged(object sender, DateEventArgs e)
    {
        try
        {
            this.datePicker.SetDate(e.GetDate());

            // Update title.
            string date = e.GetDate().ToString(StringTable.agv(-76190996));
            this.panelTitleCalendar.SetTitle(date);
            this.panelTitleGroup.SetTitle(date + "の工程");

            // Update list.
            LoadEntries(e.GetDate());
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void listView_DoubleClick(object sender, ItemSelectedEventArgs e)
    {
        try
        {
            ListViewItem item = e.SelectedItem();
            DataRow row = (DataRow)item.Tag;
            int year = Convert.ToInt32(row[StringTable.agv(-76188562)]);
            int month = Convert.ToInt32(row[StringTable.agv(-76188653)]);
            int day = Convert.ToInt32(row[StringTable.agv(-76195489)]);

            DateTime value = new DateTime(year, month, day);
            if (value != this.calendar.GetSelectedDate())
            {
                this.calendar.SetSelectedDate(value);
            }
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void taskGroup_AfterItemSelected(object sender, EventArgs e)
    {
        try
        {
            // Make schedule.
            DateTime dateTime = this.calendar.GetSelectedDate();
            LoadEntries(dateTime);
        }
        catch (Exception exception)
        {
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void SubscribeToolStripEvents()
    {
        this.toolStripButtonFirst.Click += new System.EventHandler(this.toolStripButtonFirst_Click);
        this.toolStripButtonPrevious.Click += new System.EventHandler(this.toolStripButtonPrevious_Click);
        this.toolStripButtonToday.Click += new System.EventHandler(this.toolStripButtonToday_Click);
        this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
        this.toolStripButtonLast.Click += new System.EventHandler(this.toolStripButtonLast_Click);
    }

    private void UpdateTodayImage()
    {
        DateTime value = DateTime.Today;

        int day = value.Day;
        string key = "" + day;
        ContentSession imageList = new ContentSession();
        ImageList list = imageList.dayImages;
        this.toolStripButtonToday.Image = list.Images[key];
    }

    private void LoadEntries(DateTime dateTime)
    {
        // Get a list of daily report which is target a filtering month.
        DataTable table = ReportBuilder.BuildTableForMonth(this.entryTable, this.ownerKey, dateTime.Year, dateTime.Month);

        try
        {
            // ListView
            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
            {
                DataRow record = table.Rows[rowIndex];
                string day = record[StringTable.agv(-76195489)].ToString();
                string createdBy = record[StringTable.agv(-76196716)].ToString();
                string title = record[StringTable.agv(-76217766)].ToString();

                int day_val = Convert.ToInt32(day);
                day = day_val.ToString(StringTable.agv(-76190002)) + "日";
                ListViewItem item = this.listView.AddItem(false, new string[] { day, title });
                item.Tag = record;
            }
            ErrorReporter.AdjustColumnWidths(this.listView);
        }
        finally
        {
            this.listView.EndUpdate();
        }
    }

    private System.ComponentModel.IContainer components;
    private ChartHost2 chartHost;
    private System.Windows.Forms.Panel panelLeft;
    private System.Windows.Forms.Panel panelGroup;
    private ResultListView listView;
    private System.Windows.Forms.ColumnHeader columnHeaderId;
    private System.Windows.Forms.ColumnHeader columnHeaderName;
    private ListViewToolStrip toolStripGroup;
    private SectionHeader panelTitleGroup;
    private System.Windows.Forms.Splitter splitterLeft;
    private System.Windows.Forms.Panel panelCalendar;
    private CalendarControl calendar;
    private System.Windows.Forms.ToolStrip toolStripCalendar;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ToolStripButton toolStripButtonFirst;
    private System.Windows.Forms.ToolStripButton toolStripButtonPrevious;
    private System.Windows.Forms.ToolStripButton toolStripButtonToday;
    private System.Windows.Forms.ToolStripButton toolStripButtonNext;
    private System.Windows.Forms.ToolStripButton toolStripButtonLast;
    private SectionHeader panelTitleCalendar;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.Splitter splitterMain;
    private ListViewContextMenu contextMenu;
    private System.Windows.Forms.ImageList imageListToolStrip;
    private HeaderPanel panelDateTitle;
    private System.Windows.Forms.Label labelHeader;
    private AppToolTip toolTip;
}
