using System;

/// <summary>
/// カレンダーの日付クラスです。
/// CalendarMonth が日付ごとに作り、曜日・週番号・週のインデックス・曜日名を代入します。
/// 引数なしで作った空の日 (月の外のマス) は日 0、曜日 NoDay、週 0 のままです。
/// </summary>
internal sealed class CalendarDay
{
    /// <summary>
    /// 曜日です。
    /// </summary>
    internal WeekDay weekDay;

    /// <summary>
    /// 週番号 (カレンダーの行) です。
    /// </summary>
    internal int weekNumber;

    /// <summary>
    /// 週のインデックスです。
    /// </summary>
    internal int weekIndex;

    /// <summary>
    /// 曜日名です。
    /// </summary>
    internal string dayName;

    /// <summary>
    /// 曜日の短い名前です。
    /// </summary>
    internal string shortDayName;

    /// <summary>
    /// 曜日の略称です。
    /// </summary>
    internal string dayAbbreviation;

    /// <summary>
    /// 日付です。
    /// </summary>
    private DateTime date;

    /// <summary>
    /// 月の日です。
    /// </summary>
    private int day;

    /// <summary>
    /// 空の日を作成します。
    /// </summary>
    public CalendarDay()
    {
        this.date = DateTime.MinValue;
        this.day = 0;
        this.weekDay = WeekDay.NoDay;
        this.weekNumber = 0;
        this.weekIndex = 0;
        this.dayName = string.Empty;
        this.shortDayName = string.Empty;
        this.dayAbbreviation = string.Empty;
    }

    /// <summary>
    /// 指定した日付の日を作成します。
    /// </summary>
    /// <param name="date">日付</param>
    public CalendarDay(DateTime date)
        : this()
    {
        this.date = date;
        this.day = date.Day;
    }

    /// <summary>
    /// 月の日を返します。
    /// </summary>
    public int GetDay()
    {
        return (this.day);
    }

    /// <summary>
    /// 曜日を返します。
    /// </summary>
    public WeekDay GetWeekDay()
    {
        return (this.weekDay);
    }

    /// <summary>
    /// 週番号を返します。
    /// </summary>
    public int GetWeekNumber()
    {
        return (this.weekNumber);
    }

    /// <summary>
    /// 週のインデックスを返します。
    /// </summary>
    public int GetWeekIndex()
    {
        return (this.weekIndex);
    }

    /// <summary>
    /// 日付を返します。
    /// </summary>
    public DateTime GetDate()
    {
        return (this.date);
    }
}
