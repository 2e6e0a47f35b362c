/*
 * Lays out one calendar month as CalendarDay objects held two ways: a list in day order, where day
 * n sits at position n - 1, and a 6-by-7 grid whose row is the week row from WeekNumber and whose
 * column is the weekday value minus one. The (year, month) constructor and the Year and Month
 * setters all run Build, which first calls Reset so every field, list and cell is rebuilt from
 * scratch. Query methods then filter the list or scan the grid by weekday, by grid row, or by the
 * seven-day block from WeekIndex. Static methods map a WeekDay to display strings from
 * StringTable.
 */
using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// カレンダー クラスです。
/// </summary>
[DefaultMember("Item")]
internal sealed class CalendarMonth
{
    /// <summary>
    /// 年です。
    /// </summary>
    private int year;

    /// <summary>
    /// 月です。
    /// </summary>
    private int month;

    /// <summary>
    /// 月初日です。
    /// </summary>
    private int firstDay = 0;

    /// <summary>
    /// 最初の週のインデックスです。
    /// </summary>
    private int firstWeekIndex = 0;

    /// <summary>
    /// 最初の行のインデックスです。
    /// </summary>
    private int firstRowIndex = 0;

    /// <summary>
    /// 月初日の曜日です。
    /// </summary>
    private WeekDay firstWeekday = WeekDay.NoDay;

    /// <summary>
    /// 月末日です。
    /// </summary>
    private int lastDay = 0;

    /// <summary>
    /// 月初日から月末日までの週数です。
    /// </summary>
    private int lastWeekNumber = 0;

    /// <summary>
    /// 月末日の週のインデックスです。
    /// </summary>
    private int lastWeekIndex = 0;

    /// <summary>
    /// 月末日の曜日です。
    /// </summary>
    private WeekDay lastWeekday = WeekDay.NoDay;

    /// <summary>
    /// 日付リストです。
    /// </summary>
    private DkCollection days;

    /// <summary>
    /// 注記リストです。
    /// </summary>
    private ArrayList notes;

    /// <summary>
    /// プロパティ テーブルです。
    /// </summary>
    private Hashtable properties;

    /// <summary>
    /// 日付テーブルです。
    /// </summary>
    protected CalendarDay[,] cells = new CalendarDay[6, 7];

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public CalendarMonth()
    {
        // コンストラクタ
        this.Reset();
    }

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    /// <param name="year">年</param>
    /// <param name="month">月</param>
    public CalendarMonth(int year, int month)
    {
        // コンストラクタ
        this.year = year;
        this.month = month;

        Reset();

        this.Build(year, month);
    }

    /// <summary>
    /// 年を返します。
    /// </summary>
    /// <returns></returns>
    public int Year()
    {
        return (this.year);
    }

    /// <summary>
    /// 年を設定します。
    /// </summary>
    /// <param name="year"></param>
    public void Year(int year)
    {
        // Changing the year rebuilds the whole month with the stored month; after the
        // parameterless constructor the month is still 0, so Build's month check fails and the
        // calendar stays empty until Month is set as well.
        this.year = year;
        this.Build(this.year, this.month);
    }

    /// <summary>
    /// 月を返します。
    /// </summary>
    /// <returns></returns>
    public int Month()
    {
        return (this.month);
    }

    /// <summary>
    /// 月を設定します。
    /// </summary>
    /// <param name="month"></param>
    public void Month(int month)
    {
        // Rebuilds with the stored year, which must be within 1900 to 9999 for the month to be
        // filled; a month outside 1 to 12 is still stored but leaves the calendar empty.
        this.month = month;
        this.Build(this.year, this.month);
    }

    /// <summary>
    /// 月初日を返します。
    /// </summary>
    /// <returns></returns>
    public int GetFirstDayOfMonth()
    {
        // Is 1 after a successful Build and 0 while the month is empty; the whole-month range
        // queries use it as their first day number.
        return (this.firstDay);
    }

    /// <summary>
    /// 最初の週のインデックスを返します。
    /// </summary>
    /// <returns></returns>
    public int GetFirstWeekIndex()
    {
        // Build sets this to 1 whenever the month is valid, since day 1 always falls in both the
        // first grid row and the first seven-day block: WeekNumber for day 1 is the first-weekday
        // value over 7, rounded up, which is 1 for values 1 to 7.
        return (this.firstWeekIndex);
    }

    /// <summary>
    /// 最初の行のインデックスを返します。
    /// </summary>
    /// <returns></returns>
    public int GetFirstRowIndex()
    {
        return (this.firstRowIndex);
    }

    /// <summary>
    /// 月初日の曜日を返します。
    /// </summary>
    /// <returns></returns>
    public WeekDay GetFirstWeekday()
    {
        return (this.firstWeekday);
    }

    /// <summary>
    /// 月初日の曜日を返します。
    /// </summary>
    /// <returns></returns>
    public int GetFirstWeekdayNumber()
    {
        // This is the same number Build subtracts one from to choose the grid column.
        return ((int)this.firstWeekday);
    }

    /// <summary>
    /// 月末日を返します。
    /// </summary>
    /// <returns></returns>
    public int GetLastDay()
    {
        // The month's length, found in Build as the day before the first of the next month, so 28
        // to 31 after a successful Build and 0 while empty.
        return (this.lastDay);
    }

    /// <summary>
    /// 月初日から月末日までの週数を返します。
    /// </summary>
    /// <returns></returns>
    public int GetLastWeekNumber()
    {
        // The grid row of the last day, which is also the number of rows the month occupies: with
        // a first-weekday value of 7 and 31 days, (31 + 6) / 7 rounds up to 6, the most the 6-row
        // grid allows.
        return (this.lastWeekNumber);
    }

    /// <summary>
    /// 月末日の週のインデックスを返します。
    /// </summary>
    /// <returns></returns>
    public int GetLastWeekdayNumber()
    {
        // Returns the seven-day block of the last day from WeekIndex; for first-weekday values 2
        // to 7 that is 5 for a 29- to 31-day month and 4 for a 28-day one.
        return (this.lastWeekIndex);
    }

    /// <summary>
    /// 月末日の曜日を返します。
    /// </summary>
    /// <returns></returns>
    public WeekDay GetLastWeekday()
    {
        return (this.lastWeekday);
    }

    /// <summary>
    /// 月末日の曜日を返します。
    /// </summary>
    /// <returns></returns>
    public int GetLastWeekdayValue()
    {
        return ((int)this.lastWeekday);
    }

    /// <summary>
    /// 日付リストを返します。
    /// </summary>
    /// <returns></returns>
    public DkCollection GetDays()
    {
        // Hands out the stored collection itself; every later Build clears and refills this same
        // instance, so a caller holding it sees those changes.
        return (this.days);
    }

    /// <summary>
    /// 日付リストを設定します。
    /// </summary>
    /// <param name="days"></param>
    public void Days(DkCollection days)
    {
        // Replaces only the day list: GetDay and the range queries then read this collection,
        // while GetCell and the Has methods still read the grid from the last Build, and the next
        // Build clears and refills whatever instance is set here.
        this.days = days;
    }

    /// <summary>
    /// 注記リストを返します。
    /// </summary>
    /// <returns></returns>
    public ArrayList GetNotes()
    {
        return (this.notes);
    }

    /// <summary>
    /// 注記リストを設定します。
    /// </summary>
    /// <param name="notes"></param>
    public void Notes(ArrayList notes)
    {
        // Reset replaces this list with a new empty one on every Build, so notes set here are
        // dropped when the year or month changes.
        this.notes = notes;
    }

    /// <summary>
    /// プロパティ テーブルを返します。
    /// </summary>
    /// <returns></returns>
    public Hashtable GetProperties()
    {
        return (this.properties);
    }

    /// <summary>
    /// プロパティ テーブルを設定します。
    /// </summary>
    /// <param name="properties"></param>
    public void Properties(Hashtable properties)
    {
        this.properties = properties;
    }

    /// <summary>
    /// 指定した日のオブジェクトを返します。
    /// </summary>
    /// <param name="day">月の日</param>
    /// <returns>指定した日のオブジェクト</returns>
    public CalendarDay GetDay(int day)
    {
        // Day numbers are 1-based while the list is 0-based; Build adds days in date order
        // starting at day 1, so day 15 is at position 14.
        return (this.days.GetItem(day - 1));
    }

    /// <summary>
    /// 指定した週と曜日の日付オブジェクトを返します。
    /// </summary>
    /// <param name="week">週のインデックス</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>指定した週と曜日の日付オブジェクト</returns>
    public CalendarDay GetCell(int week, WeekDay weekDay)
    {
        const int maxWeek = 6;

        if ((week < 1) || (maxWeek < week))
        {
            // Null only for a week outside 1 to 6; a valid position outside the month returns the
            // blank CalendarDay that Reset placed there.
            return (null);
        }

        // Only the week is range-checked in this overload; the weekday's value minus one is used
        // directly as the column, so it must be 1 to 7.
        return (this.cells[week - 1, (int)weekDay - 1]);
    }

    /// <summary>
    /// 指定した週と曜日の日付オブジェクトを返します。
    /// </summary>
    /// <param name="week">週のインデックス</param>
    /// <param name="weekDay">曜日のインデックス</param>
    /// <returns>指定した週と曜日の日付オブジェクト</returns>
    public CalendarDay GetCell(int week, int weekDay)
    {
        const int maxWeek = 6;
        const int maxWeekDay = 7;

        if ((week < 1) || (maxWeek < week))
        {
            return (null);
        }

        // Unlike the WeekDay overload, this one also rejects a weekday outside 1 to 7 with null.
        if ((weekDay < 1) || (maxWeekDay < weekDay))
        {
            return (null);
        }

        return (this.cells[week - 1, weekDay - 1]);
    }

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    private void Reset()
    {
        // New tables on every reset, so anything stored in notes or properties is lost whenever
        // Build runs.
        this.notes = new ArrayList();
        this.properties = new Hashtable();

        this.firstDay = 0;
        this.firstWeekIndex = 0;
        this.firstRowIndex = 0;

        this.firstWeekday = WeekDay.NoDay;
        this.lastDay = 0;
        this.lastWeekNumber = 0;
        this.lastWeekIndex = 0;

        this.lastWeekday = WeekDay.NoDay;

        // Every one of the 42 cells gets a blank CalendarDay, so cells outside the month are never
        // null and GetCell and the Has methods can call into them without checks; Build then
        // overwrites only the cells the month's days fall in.
        this.cells = new CalendarDay[6, 7];

        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                this.cells[row, column] = new CalendarDay();
            }
        }
        // The day collection is created once and then reused; Clear is called on it instead of
        // replacing it, so a collection passed in through Days is the one that gets emptied.
        if (this.days == null)
        {
            this.days = new DkCollection();
        }
        this.days.Clear();
    }

    /// <summary>
    /// 年、月を指定して、カレンダー用の日付情報
    /// （年、月、日、曜日、インデックスなど）を作成します。
    /// </summary>
    /// <param name="year">年</param>
    /// <param name="month">月</param>
    private void Build(int year, int month)
    {
        // Resetting first means a rejected year or month leaves an empty month: no days, blank
        // cells, and zero first and last day.
        this.Reset();

        const int minYear = 1900;
        const int maxYear = 9999;
        // Out-of-range years and months return early with the stored year and month kept but
        // nothing built.
        if ((year < minYear) || (maxYear < year))
        {
            return;
        }

        const int minMonth = 1;
        const int maxMonth = 12;
        if ((month < minMonth) || (maxMonth < month))
        {
            return;
        }

        DateTime first = new DateTime(year, month, 1, 0, 0, 0);
        DateTime nextMonth = first.AddMonths(1);
        // The last day is the first of the next month minus one day, which handles month lengths
        // and leap years without a table: for month 12, AddMonths moves into the next year's first
        // month and stepping back one day gives 31.
        DateTime last = nextMonth.AddDays(-1);

        this.firstDay = first.Day;
        // The first weekday drives both the grid row and the block number of every day computed
        // below.
        this.firstWeekday = ToWeekDay(first.DayOfWeek);
        this.firstRowIndex = 1;
        this.firstWeekIndex = 1;

        this.lastDay = last.Day;
        this.lastWeekday = ToWeekDay(last.DayOfWeek);
        this.lastWeekIndex = WeekIndex(this.firstWeekday, this.lastDay);
        this.lastWeekNumber = WeekNumber(this.firstWeekday, this.lastDay);

        // One CalendarDay per date in date order, which is what lets GetDay use day - 1 as the
        // position.
        for (DateTime date = first; date <= last; date = date.AddDays(1))
        {
            CalendarDay day = new CalendarDay(date);
            this.days.Add(day);

            WeekDay weekDay = ToWeekDay(date.DayOfWeek);
            // WeekNumber picks the grid row and WeekIndex the seven-day block; they differ once
            // the month does not start in the first column, e.g. with a first-weekday value of 3,
            // day 6 is in row 2 but block 1.
            int weekNumber = WeekNumber(this.firstWeekday, day.GetDay());
            int weekIndex = WeekIndex(this.firstWeekday, day.GetDay());

            day.weekDay = weekDay;
            day.weekNumber = weekNumber;
            day.weekIndex = weekIndex;
            // The full, short and abbreviated names are stored on each day; the single-letter form
            // is only available through GetWeekdayLetter and GetDayLetter.
            day.dayName = GetWeekdayName(weekDay);
            day.shortDayName = GetWeekdayShortName(weekDay);
            day.dayAbbreviation = GetWeekdayAbbreviation(weekDay);
            // Row and column are 1-based values shifted to 0-based indexes; the largest row is 6
            // (day 31 with a first-weekday value of 7), which fits the 6-row grid.
            this.cells[weekNumber - 1, (int)weekDay - 1] = day;
        }
    }

    /// <summary>
    /// DayOfWeekオブジェクトをWeekDay型に変換します。
    /// </summary>
    /// <param name="dayOfWeek">DayOfWeekオブジェクト</param>
    /// <returns>対応したWeekDay型の値</returns>
    private WeekDay ToWeekDay(DayOfWeek dayOfWeek)
    {
        // Maps the framework DayOfWeek to WeekDay by name; the default branch only matters for a
        // DayOfWeek value outside the seven named ones.
        switch (dayOfWeek)
        {
            case DayOfWeek.Sunday:
                return (WeekDay.Sunday);

            case DayOfWeek.Monday:
                return (WeekDay.Monday);

            case DayOfWeek.Tuesday:
                return (WeekDay.Tuesday);

            case DayOfWeek.Wednesday:
                return (WeekDay.Wednesday);

            case DayOfWeek.Thursday:
                return (WeekDay.Thursday);

            case DayOfWeek.Friday:
                return (WeekDay.Friday);

            case DayOfWeek.Saturday:
                return (WeekDay.Saturday);

            default:
                return (WeekDay.NoDay);
        }
    }

    /// <summary>
    /// 月初日の曜日と日から、その日が属する行を返します。
    /// </summary>
    /// <param name="firstWeekday">月初日の曜日</param>
    /// <param name="day">日</param>
    /// <returns>行</returns>
    public int WeekNumber(WeekDay firstWeekday, int day)
    {
        // Shifts the day by the columns before day 1 and divides by 7 rounding up, giving the grid
        // row: with a first-weekday value of 3, day 5 gives (5 + 2) / 7 = 1 and day 6 gives 8 / 7,
        // rounded up to 2.
        decimal offsetDay = day + ((int)firstWeekday - 1);
        decimal weeks = offsetDay / 7;
        int weekNumber = (int)Math.Ceiling((double)weeks);
        return (weekNumber);
    }

    /// <summary>
    /// 月初日の曜日と日から、その日が属する週のインデックスを返します。
    /// </summary>
    /// <param name="firstWeekday">月初日の曜日</param>
    /// <param name="day">日</param>
    /// <returns>週のインデックス</returns>
    public int WeekIndex(WeekDay firstWeekday, int day)
    {
        decimal offsetDay = day + ((int)firstWeekday - 1);
        decimal weeks = offsetDay / 7;
        int weekNumber = (int)Math.Ceiling((double)weeks);
        int weekIndex = weekNumber;
        // For a month starting on Sunday, rows and seven-day blocks coincide, so the row is
        // returned unchanged.
        if (firstWeekday == WeekDay.Sunday)
        {
            return (weekIndex);
        }
        // daysInFirstWeek is how many days share grid row 1, and remainder is the day's position
        // within its block of seven counted from day 1, with 0 meaning the block's seventh day.
        int daysInFirstWeek = 7 - ((int)firstWeekday - 1);
        decimal remainder = day % 7;
        // When the position within the block is past the days of row 1, or is the block's seventh
        // day, the row number is one higher than the block, so it is lowered. With a first-weekday
        // value of 3 (5 days in row 1): day 6 is row 2, remainder 6 > 5, so 1; day 7 is row 2,
        // remainder 0, so 1; day 8 is row 2, remainder 1, so 2. For first-weekday values 2 to 7
        // the result equals the day divided by 7, rounded up.
        if ((remainder == 0) || (daysInFirstWeek < remainder))
        {
            weekIndex--;
        }
        return (weekIndex);
    }

    /// <summary>
    /// 指定した曜日の日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="weekDay">曜日</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysOnWeekday(WeekDay weekDay)
    {
        // Covers the whole month by passing firstDay and lastDay; after a successful Build that is
        // 1 to the month's length.
        return (GetDaysOnWeekdayInRange(weekDay, this.firstDay, this.lastDay));
    }

    /// <summary>
    /// 指定した曜日の範囲における日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="weekDay">曜日</param>
    /// <param name="startDay">始めの日</param>
    /// <param name="endDay">終わりの日</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysOnWeekdayInRange(WeekDay weekDay, int startDay, int endDay)
    {
        DkCollection result = new DkCollection();

        // Both ends are inclusive day numbers passed straight to GetDay; a start after the end
        // gives an empty result, and matches come back in day order.
        for (int dayNumber = startDay; dayNumber <= endDay; dayNumber++)
        {
            CalendarDay day = this.GetDay(dayNumber);
            if (day.GetWeekDay().Equals(weekDay))
            {
                result.Add(day);
            }
        }

        return (result);
    }

    /// <summary>
    /// 指定した曜日の日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="weekDay">曜日</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysWithValue(int weekDay)
    {
        return (GetDaysWithValueInRange(weekDay, this.firstDay, this.lastDay));
    }

    /// <summary>
    /// 指定した曜日の範囲における日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="weekDay">曜日</param>
    /// <param name="startDay">始めの日</param>
    /// <param name="endDay">終わりの日</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysWithValueInRange(int weekDay, int startDay, int endDay)
    {
        DkCollection result = new DkCollection();

        for (int dayNumber = startDay; dayNumber <= endDay; dayNumber++)
        {
            CalendarDay day = this.GetDay(dayNumber);
            // Same filter as GetDaysOnWeekdayInRange, with the int cast to WeekDay before
            // comparing.
            if (day.GetWeekDay().Equals((WeekDay)weekDay))
            {
                result.Add(day);
            }
        }

        return (result);
    }

    /// <summary>
    /// 指定したインデックスの日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="index">インデックス</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysInWeek(int index)
    {
        // Passes the same number as both ends, giving the days of one seven-day block from
        // WeekIndex, not one grid row.
        return (GetDaysInValueRange(index, index));
    }

    /// <summary>
    /// 指定したインデックスの範囲の日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="startIndex">始めのインデックス</param>
    /// <param name="endIndex">終わりのインデックス</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysInValueRange(int startIndex, int endIndex)
    {
        DkCollection result = new DkCollection();

        for (int dayNumber = this.firstDay; dayNumber <= this.lastDay; dayNumber++)
        {
            CalendarDay day = this.GetDay(dayNumber);
            // A day has one block number, so the inner loop adds it at most once; results stay in
            // day order, and a start above the end matches nothing.
            for (int index = startIndex; index <= endIndex; index++)
            {
                if (day.GetWeekIndex().Equals(index))
                {
                    result.Add(day);
                }
            }
        }

        return (result);
    }

    /// <summary>
    /// 指定した週の日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="week">週</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysAtValue(int week)
    {
        // Selects by grid row (WeekNumber) rather than by block; GetDaysInWeek is the block
        // counterpart.
        return (GetDaysInOtherValueRange(week, week));
    }

    /// <summary>
    /// 指定した週の範囲における日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="startWeek">始めの週</param>
    /// <param name="endWeek">終わりの週</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetDaysInOtherValueRange(int startWeek, int endWeek)
    {
        DkCollection result = new DkCollection();

        for (int dayNumber = this.firstDay; dayNumber <= this.lastDay; dayNumber++)
        {
            CalendarDay day = this.GetDay(dayNumber);
            for (int week = startWeek; week <= endWeek; week++)
            {
                // Same shape as GetDaysInValueRange, but compares the grid row Build stored on
                // each day.
                if (day.GetWeekNumber().Equals(week))
                {
                    result.Add(day);
                }
            }
        }

        return (result);
    }

    /// <summary>
    /// 月初日の曜日と日から、その日が属する週の日付オブジェクトのリストを返します。
    /// </summary>
    /// <param name="firstWeekday">月初日の曜日</param>
    /// <param name="day">日</param>
    /// <returns>日付オブジェクトのリスト</returns>
    public DkCollection GetWeekOfDay(WeekDay firstWeekday, int day)
    {
        // The block is computed from the firstWeekday argument, not this month's stored one, and
        // then matched against the block numbers Build stored.
        int weekIndex = this.WeekIndex(firstWeekday, day);
        DkCollection result = this.GetDaysInWeek(weekIndex);
        return (result);
    }

    /// <summary>
    /// 指定したインデックスと曜日の日付オブジェクトを返します。
    /// </summary>
    /// <param name="index">インデックス</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>指定したインデックスと曜日の日付オブジェクト</returns>
    public CalendarDay FindDay(int index, WeekDay weekDay)
    {
        // A seven-day block holds each weekday at most once, so the first match is the only one;
        // null means that weekday does not fall in the block, as happens in the last block of a
        // month, which has fewer than seven days.
        DkCollection list = this.GetDaysInWeek(index);
        foreach (CalendarDay day in list)
        {
            if (day.GetWeekDay().Equals(weekDay))
            {
                return (day);
            }
        }

        return (null);
    }

    /// <summary>
    /// 指定したインデックスと曜日の日付オブジェクトを返します。
    /// </summary>
    /// <param name="index">インデックス</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>指定したインデックスと曜日の日付オブジェクト</returns>
    public CalendarDay FindDayByNumber(int index, int weekDay)
    {
        // The int is cast to WeekDay without a range check, so a value with no matching day simply
        // finds nothing and returns null.
        return (this.FindDay(index, (WeekDay)weekDay));
    }

    /// <summary>
    /// 指定した週と曜日の日のオブジェクトを返します。
    /// </summary>
    /// <param name="week">週</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>指定した週と曜日に対応した日のオブジェクト</returns>
    public CalendarDay FindDayOnWeekday(int week, WeekDay weekDay)
    {
        // Searches one grid row instead of one block; a row holds each weekday at most once, and
        // the first and last rows can be partial, giving null for weekdays outside the month.
        DkCollection list = this.GetDaysAtValue(week);
        foreach (CalendarDay day in list)
        {
            if (day.GetWeekDay().Equals(weekDay))
            {
                return (day);
            }
        }

        return (null);
    }

    /// <summary>
    /// 指定した週と曜日の日のオブジェクトを返します。
    /// </summary>
    /// <param name="week">週</param>
    /// <param name="weekDay">曜日のインデックス</param>
    /// <returns>指定した週と曜日のインデックスに対応した日のオブジェクト</returns>
    public CalendarDay FindDayWithValue(int week, int weekDay)
    {
        DkCollection list = this.GetDaysAtValue(week);
        foreach (CalendarDay day in list)
        {
            // Compares numerically, so the int weekday is matched against the numeric WeekDay
            // value of each day.
            if (((int)day.GetWeekDay()).Equals(weekDay))
            {
                return (day);
            }
        }

        return (null);
    }

    /// <summary>
    /// 指定した日が存在するかどうかを返します。
    /// </summary>
    /// <param name="dayNumber">日</param>
    /// <returns>指定した日が存在するかどうか</returns>
    public bool HasDayNumber(int dayNumber)
    {
        // Only 1 to 31 is searched; the scan covers all 42 cells, including the blank ones Reset
        // left outside the month.
        if ((0 < dayNumber) && (dayNumber < 32))
        {
            for (int row = 0; row < 6; row++)
            {
                for (int column = 0; column < 7; column++)
                {
                    if (this.cells[row, column].GetDay().Equals(dayNumber))
                    {
                        return (true);
                    }
                }
            }
        }
        return (false);
    }

    /// <summary>
    /// 指定したインデックスと曜日のインデックスに該当する日が存在するかどうかを返します。
    /// </summary>
    /// <param name="index">インデックス</param>
    /// <param name="weekDay">曜日のインデックス</param>
    /// <returns>該当する日が存在するかどうか</returns>
    public bool HasValueOnDay(int index, int weekDay)
    {
        // Scans the grid rather than the day list, so it reflects the cells from the last Build
        // even if Days has since replaced the list.
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                int cellIndex = this.cells[row, column].GetWeekIndex();
                if (cellIndex.Equals(index))
                {
                    if (((int)this.cells[row, column].GetWeekDay()).Equals(weekDay))
                    {
                        return (true);
                    }
                }
            }
        }

        return (false);
    }

    /// <summary>
    /// 指定したインデックスと曜日に該当する日が存在するかどうかを返します。
    /// </summary>
    /// <param name="index">インデックス</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>該当する日が存在するかどうか</returns>
    public bool HasDayOfWeek(int index, WeekDay weekDay)
    {
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                if (this.cells[row, column].GetWeekIndex().Equals(index) && this.cells[row, column].GetWeekDay().Equals(weekDay))
                {
                    return (true);
                }
            }
        }

        return (false);
    }

    /// <summary>
    /// 指定した週と曜日のインデックスに該当する日が存在するかどうかを返します。
    /// </summary>
    /// <param name="week">週</param>
    /// <param name="weekDay">曜日のインデックス</param>
    /// <returns>該当する日が存在するかどうか</returns>
    public bool HasOtherValue(int week, int weekDay)
    {
        // Matches on the stored grid row, where HasValueOnDay matches on the seven-day block.
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                int cellWeek = this.cells[row, column].GetWeekNumber();
                if (cellWeek.Equals(week))
                {
                    if (((int)this.cells[row, column].GetWeekDay()).Equals(weekDay))
                    {
                        return (true);
                    }
                }
            }
        }

        return (false);
    }

    /// <summary>
    /// 指定した週と曜日に該当する日が存在するかどうかを返します。
    /// </summary>
    /// <param name="week">週</param>
    /// <param name="weekDay">曜日</param>
    /// <returns>該当する日が存在するかどうか</returns>
    public bool HasOtherValueOnWeekday(int week, WeekDay weekDay)
    {
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                if (this.cells[row, column].GetWeekNumber().Equals(week) && this.cells[row, column].GetWeekDay().Equals(weekDay))
                {
                    return (true);
                }
            }
        }

        return (false);
    }

    //////////////////////////////////////////////////////////////////////
    //
    // 静的メソッド
    //
    //////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 曜日を返します。
    /// </summary>
    /// <param name="weekDay"></param>
    /// <returns></returns>
    public static string GetWeekdayName(WeekDay weekDay)
    {
        // Stays an empty string for NoDay or any value outside the seven weekdays, since no case
        // assigns it.
        string text = string.Empty;

        switch (weekDay)
        {
            case WeekDay.Sunday:
                text = StringTable.agv(-76187602);
                break;

            case WeekDay.Monday:
                text = StringTable.agv(-76187613);
                break;

            case WeekDay.Tuesday:
                text = StringTable.agv(-76187596);
                break;

            case WeekDay.Wednesday:
                text = StringTable.agv(-76187639);
                break;

            case WeekDay.Thursday:
                text = StringTable.agv(-76187622);
                break;

            case WeekDay.Friday:
                text = StringTable.agv(-76187153);
                break;

            case WeekDay.Saturday:
                text = StringTable.agv(-76187168);
                break;
        }

        return (text);
    }

    /// <summary>
    /// 指定した日の曜日を文字列で返します。
    /// </summary>
    /// <param name="dayNumber">日</param>
    /// <returns>指定した日の曜日</returns>
    public string GetDayName(int dayNumber)
    {
        // Looks the day up by its 1-based number and formats the weekday Build stored on it.
        WeekDay weekDay = this.GetDay(dayNumber).GetWeekDay();

        return (GetWeekdayName(weekDay));
    }

    /// <summary>
    /// 曜日を返します。
    /// </summary>
    /// <param name="weekDay"></param>
    /// <returns></returns>
    public static string GetWeekdayShortName(WeekDay weekDay)
    {
        // Same mapping shape as GetWeekdayName with its own set of strings; an unmatched value
        // yields an empty string.
        string text = string.Empty;

        switch (weekDay)
        {
            case WeekDay.Sunday:
                text = StringTable.agv(-76191205);
                break;

            case WeekDay.Monday:
                text = StringTable.agv(-76192185);
                break;

            case WeekDay.Tuesday:
                text = StringTable.agv(-76187147);
                break;

            case WeekDay.Wednesday:
                text = StringTable.agv(-76187190);
                break;

            case WeekDay.Thursday:
                text = StringTable.agv(-76187197);
                break;

            case WeekDay.Friday:
                text = StringTable.agv(-76187176);
                break;

            case WeekDay.Saturday:
                text = StringTable.agv(-76187183);
                break;
        }

        return (text);
    }

    /// <summary>
    /// 指定した日の曜日を文字列で返します。
    /// </summary>
    /// <param name="dayNumber">日</param>
    /// <returns>指定した日の曜日</returns>
    public string GetDayShortName(int dayNumber)
    {
        WeekDay weekDay = this.GetDay(dayNumber).GetWeekDay();

        return (GetWeekdayShortName(weekDay));
    }

    /// <summary>
    /// 曜日を返します。
    /// </summary>
    /// <param name="weekDay"></param>
    /// <returns></returns>
    public static string GetWeekdayAbbreviation(WeekDay weekDay)
    {
        // Same mapping shape again; Build stores this result on each day as its abbreviation.
        string text = string.Empty;

        switch (weekDay)
        {
            case WeekDay.Sunday:
                text = StringTable.agv(-76187226);
                break;

            case WeekDay.Monday:
                text = StringTable.agv(-76187205);
                break;

            case WeekDay.Tuesday:
                text = StringTable.agv(-76187252);
                break;

            case WeekDay.Wednesday:
                text = StringTable.agv(-76187234);
                break;

            case WeekDay.Thursday:
                text = StringTable.agv(-76187282);
                break;

            case WeekDay.Friday:
                text = StringTable.agv(-76187295);
                break;

            case WeekDay.Saturday:
                text = StringTable.agv(-76187278);
                break;
        }

        return (text);
    }

    /// <summary>
    /// 指定した日の曜日を文字列で返します。
    /// </summary>
    /// <param name="dayNumber">日</param>
    /// <returns>指定した日の曜日</returns>
    public string GetDayAbbreviation(int dayNumber)
    {
        WeekDay weekDay = this.GetDay(dayNumber).GetWeekDay();

        return (GetWeekdayAbbreviation(weekDay));
    }

    /// <summary>
    /// 曜日を返します。
    /// </summary>
    /// <param name="weekDay"></param>
    /// <returns></returns>
    public static string GetWeekdayLetter(WeekDay weekDay)
    {
        // Same mapping shape; Build does not store this form, so it is only produced on request.
        string text = string.Empty;

        switch (weekDay)
        {
            case WeekDay.Sunday:
                text = StringTable.agv(-76187323);
                break;

            case WeekDay.Monday:
                text = StringTable.agv(-76187301);
                break;

            case WeekDay.Tuesday:
                text = StringTable.agv(-76187311);
                break;

            case WeekDay.Wednesday:
                text = StringTable.agv(-76187353);
                break;

            case WeekDay.Thursday:
                text = StringTable.agv(-76187331);
                break;

            case WeekDay.Friday:
                text = StringTable.agv(-76187341);
                break;

            case WeekDay.Saturday:
                text = StringTable.agv(-76187383);
                break;
        }

        return (text);
    }

    /// <summary>
    /// 指定した日の曜日を文字列で返します。
    /// </summary>
    /// <param name="dayNumber">日</param>
    /// <returns>指定した日の曜日</returns>
    public string GetDayLetter(int dayNumber)
    {
        WeekDay weekDay = this.GetDay(dayNumber).GetWeekDay();

        return (GetWeekdayLetter(weekDay));
    }
}
