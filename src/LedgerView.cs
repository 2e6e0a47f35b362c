using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 台帳タブ。文書の明細表 (entry) を日付ごとに表示する。項目表 (item) と区分表 (tag) からは名称を引く。
/// 画面の組み立ては SettingsDialog と同じで、左にカレンダー (CalendarControl) と日付送りのツールバー、
/// その下に選択月の明細一覧、右上に選択日の明細、右下に選択日を含む週 (ChartHost の WeekCalendar、
/// 1 日 1 枠の ItemListPanel) を置く。左の幅、カレンダーの高さ、右上の高さの 3 つは
/// スプリッターで変えられ、設定ファイルに保存される。
/// 明細の列は ReportBuilder と同じ StringTable の番号で読む (年、月、日、金額 2 つ、区分、項目コード、区分表コード)。
/// 表示モードは LedgerOverviewControl と同じく、どちらの区分の明細を先に並べるかだけを決める。
/// </summary>
internal sealed class LedgerView : UserControl
{
    private System.ComponentModel.IContainer components;
    private Panel panelLeft;
    private Panel panelCalendar;
    private SectionHeader panelTitleCalendar;
    private ToolStrip toolStripCalendar;
    private ToolStripButton toolStripButtonFirst;
    private ToolStripButton toolStripButtonPrevious;
    private ToolStripButton toolStripButtonToday;
    private ToolStripButton toolStripButtonNext;
    private ToolStripButton toolStripButtonLast;
    private CalendarControl calendar;
    private Splitter splitterLeft;
    private Panel panelGroup;
    private SectionHeader panelTitleGroup;
    private ListView monthListView;
    private Splitter splitterMain;
    private Panel panelMain;
    private Panel panelTop;
    private SectionHeader panelTitleDay;
    private ListView dayListView;
    private Splitter splitterTop;
    private ChartHost chartHost;

    private DataTable entryTable;
    private DataTable itemTable;
    private DataTable tagTable;
    private ViewMode viewMode;

    public LedgerView()
    {
        this.InitializeComponent();

        // The primary code is listed first until SetRangeFilter is called.
        this.viewMode = ViewMode.Primary;

        this.panelTitleCalendar.Dock = DockStyle.Top;
        this.toolStripCalendar.Dock = DockStyle.Top;
        this.calendar.Dock = DockStyle.Fill;
        this.monthListView.Dock = DockStyle.Fill;
        this.dayListView.Dock = DockStyle.Fill;
        this.chartHost.Dock = DockStyle.Fill;
        // The week keeps the size ChartHost gives it: WeekCalendar snaps its own height to whole
        // rows on every resize, so docking it would make the layout resize it back and forth.
        this.chartHost.AutoScroll = true;

        // 明細一覧の列見出しは期間一覧 (DateRangeListForm) の同じ列と同じ文字列を使う。
        this.monthListView.Columns.Add(StringTable.agv(-76197060), 80);
        this.monthListView.Columns.Add(StringTable.agv(-76197099), 100);
        this.dayListView.Columns.Add(StringTable.agv(-76197099), 140);
        this.dayListView.Columns.Add(StringTable.agv(-76154992), 60);
        this.dayListView.Columns.Add(StringTable.agv(-76196615), 120);
        this.dayListView.Columns.Add(StringTable.agv(-76196660), 90).TextAlign = HorizontalAlignment.Right;
        this.dayListView.Columns.Add(StringTable.agv(-76196641), 90).TextAlign = HorizontalAlignment.Right;
        this.dayListView.Columns.Add(StringTable.agv(-76192351), 90).TextAlign = HorizontalAlignment.Right;

        this.toolStripButtonFirst.Click += new EventHandler(this.OnFirstClick);
        this.toolStripButtonPrevious.Click += new EventHandler(this.OnPreviousClick);
        this.toolStripButtonToday.Click += new EventHandler(this.OnTodayClick);
        this.toolStripButtonNext.Click += new EventHandler(this.OnNextClick);
        this.toolStripButtonLast.Click += new EventHandler(this.OnLastClick);
        this.monthListView.DoubleClick += new EventHandler(this.OnMonthListDoubleClick);

        // The image is set here from today's date. It does not change on its own after midnight.
        this.RefreshTodayImage();
        this.ShowDate(this.calendar.GetSelectedDate());

        // 起動時の日付を表示した後で登録するので、上の呼び出しは日付変更イベントを通らない。
        this.calendar.AddDateChanged(new GroupEventHandler(this.OnCalendarDateChanged));
    }

    #region 設定ファイルに保存する大きさ

    internal int GetCalendarWidth()
    {
        return this.panelLeft.Width;
    }

    internal void SetCalendarWidth(int value)
    {
        this.panelLeft.Width = value;
    }

    internal int GetCalendarHeight()
    {
        return this.panelCalendar.Height;
    }

    internal void SetCalendarHeight(int value)
    {
        this.panelCalendar.Height = value;
    }

    internal int GetTopPanelHeight()
    {
        return this.panelTop.Height;
    }

    internal void SetTopPanelHeight(int value)
    {
        this.panelTop.Height = value;
    }

    #endregion

    #region 文書の表

    internal void SetEntryTable(DataTable value)
    {
        // The setters only store the table. Nothing is redrawn until RefreshAll or a date change.
        this.entryTable = value;
    }

    internal void SetItemTable(DataTable value)
    {
        this.itemTable = value;
    }

    internal void SetTagTable(DataTable value)
    {
        this.tagTable = value;
    }

    /// <summary>
    /// 表示モードの区分を先に並べて、表示し直す。
    /// </summary>
    internal void SetRangeFilter(ViewMode value)
    {
        this.viewMode = value;
        this.RefreshAll();
    }

    /// <summary>
    /// 選択中の日付で、月の一覧、日の明細、週の表示を作り直す。
    /// </summary>
    internal void RefreshAll()
    {
        this.ShowDate(this.calendar.GetSelectedDate());
    }

    /// <summary>
    /// 文書が無いときの状態にする。表を手放し、一覧と週の表示を空にする。
    /// </summary>
    internal void EmptyHook()
    {
        this.entryTable = null;
        this.itemTable = null;
        this.tagTable = null;
        // With the tables null, GetEntries and GetNames return empty results, so the lists and the
        // week come out empty.
        this.ShowDate(this.calendar.GetSelectedDate());
    }

    #endregion

    /// <summary>
    /// 今日ボタンの画像を今日の日の数字の画像にする (SettingsDialog.UpdateTodayImage と同じ)。
    /// </summary>
    internal void RefreshTodayImage()
    {
        DateTime value = DateTime.Today;

        int day = value.Day;
        // The key is the day number without padding, e.g. "7", not "07".
        string key = "" + day;
        ContentSession imageList = new ContentSession();
        ImageList list = imageList.dayImages;
        this.toolStripButtonToday.Image = list.Images[key];
    }

    #region 表示

    /// <summary>
    /// 明細 1 行を日付と一緒に持つ。
    /// </summary>
    private sealed class Entry
    {
        internal DateTime Date;
        internal int Order;
        internal int Index;
        internal DataRow Row;
    }

    private void ShowDate(DateTime date)
    {
        // The time part is dropped because entry dates are at midnight. The equality test against
        // date below depends on it.
        date = date.Date;
        DateTime monthStart = new DateTime(date.Year, date.Month, 1);
        // The last day of the month: a date in February of a leap year gives the 1st to the 29th.
        DateTime monthEnd = monthStart.AddMonths(1).AddDays(-1);

        WeekCalendar week = this.chartHost.GetCalendar();
        week.SetDate(date);
        DateTime weekStart = week.GetWeekStart().Date;
        DateTime weekEnd = week.GetWeekEnd().Date;

        this.panelTitleCalendar.SetTitle(date.ToString(NumberFormats.CalendarDate));
        this.panelTitleGroup.SetTitle(monthStart.ToString(NumberFormats.CalendarDate) + " - " + monthEnd.ToString(NumberFormats.CalendarDate));

        // The week can cross into the next or previous month. The range covers both the month and
        // the week, so a single pass over the table feeds all three views. For example, a week
        // starting on the 28th of the previous month moves from back to that 28th.
        DateTime from = monthStart < weekStart ? monthStart : weekStart;
        DateTime to = monthEnd > weekEnd ? monthEnd : weekEnd;
        List<Entry> entries = this.GetEntries(from, to);
        Dictionary<string, string> itemNames = GetNames(this.itemTable);
        Dictionary<string, string> tagNames = GetNames(this.tagTable);

        decimal dayTotal = 0;
        this.monthListView.BeginUpdate();
        this.dayListView.BeginUpdate();
        try
        {
            this.monthListView.Items.Clear();
            this.dayListView.Items.Clear();
            week.RefreshCells();

            foreach (Entry entry in entries)
            {
                DataRow row = entry.Row;
                string itemName = FindName(itemNames, row[StringTable.agv(-76196513)].ToString());
                string tagName = FindName(tagNames, row[StringTable.agv(-76196252)].ToString());
                decimal value1 = ReportBuilder.ToDecimal(row[StringTable.agv(-76190462)]);
                decimal value2 = ReportBuilder.ToDecimal(row[StringTable.agv(-76190444)]);
                // 差額は 2 番目の金額から 1 番目の金額を引いたもの (ReportBuilder.SumForDay と同じ)。
                decimal diff = value2 - value1;

                if (monthStart <= entry.Date && entry.Date <= monthEnd)
                {
                    ListViewItem monthItem = new ListViewItem(new string[] { entry.Date.ToString(NumberFormats.EntryDateFormat), itemName });
                    monthItem.Tag = entry.Date;
                    this.monthListView.Items.Add(monthItem);
                }

                if (entry.Date == date)
                {
                    ListViewItem dayItem = new ListViewItem(new string[] {
                        itemName,
                        ReportBuilder.ResolveAbbreviation(row[StringTable.agv(-76196202)].ToString()),
                        tagName,
                        value1.ToString(NumberFormats.DefaultNumberFormat),
                        value2.ToString(NumberFormats.DefaultNumberFormat),
                        diff.ToString(NumberFormats.DefaultNumberFormat) });
                    dayItem.Tag = row;
                    this.dayListView.Items.Add(dayItem);
                    // The day title shows the sum of the differences. For example, differences of
                    // 500 and -200 give 300.
                    dayTotal += diff;
                }

                if (weekStart <= entry.Date && entry.Date <= weekEnd)
                {
                    string key = row[StringTable.agv(-76186502)].ToString();
                    DayStyle style = new DayStyle(key, itemName + " " + diff.ToString(NumberFormats.DefaultNumberFormat), -1, string.Empty);
                    // DayOfWeek counts Sunday as 0, so Sunday becomes (WeekDay)1 and Saturday
                    // becomes (WeekDay)7.
                    week.SetDayStyle((WeekDay)((int)entry.Date.DayOfWeek + 1), style);
                }
            }
        }
        finally
        {
            // Both lists are released in finally so that an exception cannot leave them frozen.
            this.dayListView.EndUpdate();
            this.monthListView.EndUpdate();
        }

        this.panelTitleDay.SetTitle(date.ToString(NumberFormats.CalendarDate) + "  " + dayTotal.ToString(NumberFormats.DefaultNumberFormat));
    }

    /// <summary>
    /// 期間内の明細を日付順に返す。同じ日の中では表示モードの区分を先にし、それ以外は表の順のまま。
    /// 年、月、日が日付にならない行は含めない。
    /// </summary>
    private List<Entry> GetEntries(DateTime from, DateTime to)
    {
        List<Entry> entries = new List<Entry>();
        if (this.entryTable == null)
        {
            return entries;
        }

        string firstCode = ReportBuilder.CodeGroups.PrimaryCode;
        if (this.viewMode == ViewMode.Secondary)
        {
            firstCode = ReportBuilder.CodeGroups.SecondaryCode;
        }

        string yearColumn = StringTable.agv(-76188562);
        string monthColumn = StringTable.agv(-76188653);
        string dayColumn = StringTable.agv(-76195489);
        string kindColumn = StringTable.agv(-76196202);
        foreach (DataRow row in this.entryTable.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            int year;
            int month;
            int day;
            // DBNull and non-numeric text fail to parse, and the row is skipped.
            if (!int.TryParse(row[yearColumn].ToString(), out year)
                || !int.TryParse(row[monthColumn].ToString(), out month)
                || !int.TryParse(row[dayColumn].ToString(), out day))
            {
                continue;
            }
            // new DateTime throws on an impossible date, and DaysInMonth throws on an out-of-range
            // year or month. The year and month checks must therefore come before DaysInMonth. For
            // example, a row for the 30th of February is skipped.
            if (year < 1 || 9999 < year || month < 1 || 12 < month || day < 1 || DateTime.DaysInMonth(year, month) < day)
            {
                continue;
            }
            DateTime date = new DateTime(year, month, day);
            if (date < from || to < date)
            {
                continue;
            }

            Entry entry = new Entry();
            entry.Date = date;
            // 0 puts rows of the mode's code before all other rows on the same day.
            entry.Order = (row[kindColumn].ToString() == firstCode) ? 0 : 1;
            // The position among the kept rows, i.e. the table order, used as the final tie-break.
            entry.Index = entries.Count;
            entry.Row = row;
            entries.Add(entry);
        }

        // List.Sort is not stable, so the table order is kept through the index.
        entries.Sort(delegate(Entry x, Entry y)
        {
            int result = x.Date.CompareTo(y.Date);
            if (result == 0)
            {
                result = x.Order.CompareTo(y.Order);
            }
            if (result == 0)
            {
                result = x.Index.CompareTo(y.Index);
            }
            return result;
        });
        return entries;
    }

    /// <summary>
    /// 項目表または区分表のコードから名称への対応を作る。
    /// </summary>
    private static Dictionary<string, string> GetNames(DataTable table)
    {
        Dictionary<string, string> names = new Dictionary<string, string>();
        if (table == null)
        {
            return names;
        }
        foreach (DataRow row in table.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            string key = row[ColumnNames.KeyColumn].ToString();
            // When a code appears more than once, the first row's name wins.
            if (!names.ContainsKey(key))
            {
                names.Add(key, row[ColumnNames.NameColumn].ToString());
            }
        }
        return names;
    }

    private static string FindName(Dictionary<string, string> names, string key)
    {
        string name;
        if (names.TryGetValue(key, out name))
        {
            return name;
        }
        // An unknown code shows an empty name instead of throwing.
        return string.Empty;
    }

    #endregion

    #region イベント

    private void OnCalendarDateChanged(object sender, DateEventArgs e)
    {
        try
        {
            this.ShowDate(e.GetDate());
        }
        catch (Exception exception)
        {
            // Errors are shown to the user instead of leaving the event handler.
            ErrorReporter.ShowError(this, exception);
        }
    }

    private void MoveTo(DateTime value)
    {
        try
        {
            // The cursor is reset in finally, even when selection fails.
            this.Cursor = Cursors.WaitCursor;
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

    private void OnFirstClick(object sender, EventArgs e)
    {
        // Steps one month back from the selected date. AddMonths clamps the day, so from the 31st
        // into a 30-day month it lands on the 30th.
        this.MoveTo(this.calendar.GetSelectedDate().AddMonths(-1));
    }

    private void OnPreviousClick(object sender, EventArgs e)
    {
        this.MoveTo(this.calendar.GetSelectedDate().AddDays(-1));
    }

    private void OnTodayClick(object sender, EventArgs e)
    {
        this.MoveTo(DateTime.Today);
    }

    private void OnNextClick(object sender, EventArgs e)
    {
        this.MoveTo(this.calendar.GetSelectedDate().AddDays(1));
    }

    private void OnLastClick(object sender, EventArgs e)
    {
        this.MoveTo(this.calendar.GetSelectedDate().AddMonths(1));
    }

    private void OnMonthListDoubleClick(object sender, EventArgs e)
    {
        if (this.monthListView.SelectedItems.Count == 0)
        {
            return;
        }
        DateTime value = (DateTime)this.monthListView.SelectedItems[0].Tag;
        // The same date is not selected again, which avoids a needless redraw.
        if (value != this.calendar.GetSelectedDate())
        {
            this.MoveTo(value);
        }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// With docking, the control added last is laid out first. Fill panels are therefore added
    /// before the Top and Left panels and splitters that surround them.
    /// </summary>
    private void InitializeComponent()
    {
        this.panelLeft = new Panel();
        this.panelGroup = new Panel();
        this.monthListView = new ListView();
        this.panelTitleGroup = new SectionHeader();
        this.splitterLeft = new Splitter();
        this.panelCalendar = new Panel();
        this.calendar = new CalendarControl();
        this.toolStripCalendar = new ToolStrip();
        this.toolStripButtonFirst = new ToolStripButton();
        this.toolStripButtonPrevious = new ToolStripButton();
        this.toolStripButtonToday = new ToolStripButton();
        this.toolStripButtonNext = new ToolStripButton();
        this.toolStripButtonLast = new ToolStripButton();
        this.panelTitleCalendar = new SectionHeader();
        this.splitterMain = new Splitter();
        this.panelMain = new Panel();
        this.chartHost = new ChartHost();
        this.splitterTop = new Splitter();
        this.panelTop = new Panel();
        this.dayListView = new ListView();
        this.panelTitleDay = new SectionHeader();
        this.panelLeft.SuspendLayout();
        this.panelGroup.SuspendLayout();
        this.panelCalendar.SuspendLayout();
        this.toolStripCalendar.SuspendLayout();
        this.panelMain.SuspendLayout();
        this.panelTop.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelLeft
        // 
        this.panelLeft.Controls.Add(this.panelGroup);
        this.panelLeft.Controls.Add(this.splitterLeft);
        this.panelLeft.Controls.Add(this.panelCalendar);
        this.panelLeft.Dock = DockStyle.Left;
        this.panelLeft.Location = new Point(0, 0);
        this.panelLeft.Name = "panelLeft";
        this.panelLeft.Size = new Size(160, 424);
        this.panelLeft.TabIndex = 0;
        // 
        // panelGroup
        // 
        this.panelGroup.Controls.Add(this.monthListView);
        this.panelGroup.Controls.Add(this.panelTitleGroup);
        this.panelGroup.Dock = DockStyle.Fill;
        this.panelGroup.Location = new Point(0, 195);
        this.panelGroup.Name = "panelGroup";
        this.panelGroup.Size = new Size(160, 229);
        this.panelGroup.TabIndex = 2;
        // 
        // monthListView
        // 
        this.monthListView.FullRowSelect = true;
        this.monthListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.monthListView.HideSelection = false;
        this.monthListView.Location = new Point(0, 24);
        this.monthListView.MultiSelect = false;
        this.monthListView.Name = "monthListView";
        this.monthListView.Size = new Size(160, 205);
        this.monthListView.TabIndex = 1;
        this.monthListView.UseCompatibleStateImageBehavior = false;
        this.monthListView.View = View.Details;
        // 
        // panelTitleGroup
        // 
        this.panelTitleGroup.BackColor = Color.SlateGray;
        this.panelTitleGroup.Dock = DockStyle.Top;
        this.panelTitleGroup.ForeColor = Color.White;
        this.panelTitleGroup.Location = new Point(0, 0);
        this.panelTitleGroup.Name = "panelTitleGroup";
        this.panelTitleGroup.SetBottomLineVisible(true);
        this.panelTitleGroup.SetLeftBorderVisible(true);
        this.panelTitleGroup.SetRightBorderVisible(true);
        this.panelTitleGroup.Size = new Size(160, 24);
        this.panelTitleGroup.TabIndex = 0;
        this.panelTitleGroup.TabStop = false;
        // 
        // splitterLeft
        // 
        this.splitterLeft.Dock = DockStyle.Top;
        this.splitterLeft.Location = new Point(0, 192);
        this.splitterLeft.Name = "splitterLeft";
        this.splitterLeft.Size = new Size(160, 3);
        this.splitterLeft.TabIndex = 1;
        this.splitterLeft.TabStop = false;
        // 
        // panelCalendar
        // 
        this.panelCalendar.BackColor = Color.WhiteSmoke;
        this.panelCalendar.Controls.Add(this.calendar);
        this.panelCalendar.Controls.Add(this.toolStripCalendar);
        this.panelCalendar.Controls.Add(this.panelTitleCalendar);
        this.panelCalendar.Dock = DockStyle.Top;
        this.panelCalendar.Location = new Point(0, 0);
        this.panelCalendar.Name = "panelCalendar";
        this.panelCalendar.Size = new Size(160, 192);
        this.panelCalendar.TabIndex = 0;
        // 
        // calendar
        // 
        this.calendar.SetFrameColor(Color.FromArgb(127, 157, 185));
        this.calendar.SetDateBarColor(Color.Silver);
        this.calendar.SetDrawDateBar(true);
        this.calendar.Location = new Point(0, 49);
        this.calendar.Name = "calendar";
        this.calendar.Size = new Size(160, 143);
        this.calendar.TabIndex = 2;
        this.calendar.TabStop = false;
        // 
        // toolStripCalendar
        // 
        this.toolStripCalendar.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStripCalendar.Items.AddRange(new ToolStripItem[] {
        this.toolStripButtonFirst,
        this.toolStripButtonPrevious,
        this.toolStripButtonToday,
        this.toolStripButtonNext,
        this.toolStripButtonLast});
        this.toolStripCalendar.Location = new Point(0, 24);
        this.toolStripCalendar.Name = "toolStripCalendar";
        this.toolStripCalendar.Size = new Size(160, 25);
        this.toolStripCalendar.TabIndex = 1;
        // 
        // toolStripButtonFirst
        // 
        this.toolStripButtonFirst.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.toolStripButtonFirst.Name = "toolStripButtonFirst";
        this.toolStripButtonFirst.Size = new Size(23, 22);
        this.toolStripButtonFirst.Text = "|<";
        // 
        // toolStripButtonPrevious
        // 
        this.toolStripButtonPrevious.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
        this.toolStripButtonPrevious.Size = new Size(23, 22);
        this.toolStripButtonPrevious.Text = "<";
        // 
        // toolStripButtonToday
        // 
        this.toolStripButtonToday.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        this.toolStripButtonToday.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonToday.Name = "toolStripButtonToday";
        this.toolStripButtonToday.Size = new Size(23, 22);
        this.toolStripButtonToday.Text = "今日";
        // 
        // toolStripButtonNext
        // 
        this.toolStripButtonNext.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.toolStripButtonNext.Name = "toolStripButtonNext";
        this.toolStripButtonNext.Size = new Size(23, 22);
        this.toolStripButtonNext.Text = ">";
        // 
        // toolStripButtonLast
        // 
        this.toolStripButtonLast.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.toolStripButtonLast.Name = "toolStripButtonLast";
        this.toolStripButtonLast.Size = new Size(23, 22);
        this.toolStripButtonLast.Text = ">|";
        // 
        // panelTitleCalendar
        // 
        this.panelTitleCalendar.BackColor = Color.SlateGray;
        this.panelTitleCalendar.ForeColor = Color.White;
        this.panelTitleCalendar.Location = new Point(0, 0);
        this.panelTitleCalendar.Name = "panelTitleCalendar";
        this.panelTitleCalendar.SetBottomLineVisible(true);
        this.panelTitleCalendar.SetLeftBorderVisible(true);
        this.panelTitleCalendar.SetRightBorderVisible(true);
        this.panelTitleCalendar.Size = new Size(160, 24);
        this.panelTitleCalendar.TabIndex = 0;
        this.panelTitleCalendar.TabStop = false;
        // 
        // splitterMain
        // 
        this.splitterMain.Location = new Point(160, 0);
        this.splitterMain.Name = "splitterMain";
        this.splitterMain.Size = new Size(3, 424);
        this.splitterMain.TabIndex = 1;
        this.splitterMain.TabStop = false;
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.chartHost);
        this.panelMain.Controls.Add(this.splitterTop);
        this.panelMain.Controls.Add(this.panelTop);
        this.panelMain.Dock = DockStyle.Fill;
        this.panelMain.Location = new Point(163, 0);
        this.panelMain.Name = "panelMain";
        this.panelMain.Size = new Size(585, 424);
        this.panelMain.TabIndex = 2;
        // 
        // chartHost
        // 
        this.chartHost.Location = new Point(0, 195);
        this.chartHost.Name = "chartHost";
        this.chartHost.Size = new Size(585, 229);
        this.chartHost.TabIndex = 2;
        // 
        // splitterTop
        // 
        this.splitterTop.Dock = DockStyle.Top;
        this.splitterTop.Location = new Point(0, 192);
        this.splitterTop.Name = "splitterTop";
        this.splitterTop.Size = new Size(585, 3);
        this.splitterTop.TabIndex = 1;
        this.splitterTop.TabStop = false;
        // 
        // panelTop
        // 
        this.panelTop.Controls.Add(this.dayListView);
        this.panelTop.Controls.Add(this.panelTitleDay);
        this.panelTop.Dock = DockStyle.Top;
        this.panelTop.Location = new Point(0, 0);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new Size(585, 192);
        this.panelTop.TabIndex = 0;
        // 
        // dayListView
        // 
        this.dayListView.FullRowSelect = true;
        this.dayListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.dayListView.HideSelection = false;
        this.dayListView.Location = new Point(0, 24);
        this.dayListView.MultiSelect = false;
        this.dayListView.Name = "dayListView";
        this.dayListView.Size = new Size(585, 168);
        this.dayListView.TabIndex = 1;
        this.dayListView.UseCompatibleStateImageBehavior = false;
        this.dayListView.View = View.Details;
        // 
        // panelTitleDay
        // 
        this.panelTitleDay.BackColor = Color.SlateGray;
        this.panelTitleDay.Dock = DockStyle.Top;
        this.panelTitleDay.ForeColor = Color.White;
        this.panelTitleDay.Location = new Point(0, 0);
        this.panelTitleDay.Name = "panelTitleDay";
        this.panelTitleDay.SetBottomLineVisible(true);
        this.panelTitleDay.SetLeftBorderVisible(true);
        this.panelTitleDay.SetRightBorderVisible(true);
        this.panelTitleDay.Size = new Size(585, 24);
        this.panelTitleDay.TabIndex = 0;
        this.panelTitleDay.TabStop = false;
        // 
        // LedgerView
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.splitterMain);
        this.Controls.Add(this.panelLeft);
        this.Name = "LedgerView";
        this.Size = new Size(748, 424);
        this.panelLeft.ResumeLayout(false);
        this.panelGroup.ResumeLayout(false);
        this.panelCalendar.ResumeLayout(false);
        this.panelCalendar.PerformLayout();
        this.toolStripCalendar.ResumeLayout(false);
        this.toolStripCalendar.PerformLayout();
        this.panelMain.ResumeLayout(false);
        this.panelTop.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
