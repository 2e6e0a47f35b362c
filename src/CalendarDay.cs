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
    internal WeekDay azv;

    /// <summary>
    /// 週番号 (カレンダーの行) です。
    /// </summary>
    internal int azt;

    /// <summary>
    /// 週のインデックスです。
    /// </summary>
    internal int azu;

    /// <summary>
    /// 曜日名です。
    /// </summary>
    internal string azw;

    /// <summary>
    /// 曜日の短い名前です。
    /// </summary>
    internal string azx;

    /// <summary>
    /// 曜日の略称です。
    /// </summary>
    internal string azy;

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
        this.azv = WeekDay.NoDay;
        this.azt = 0;
        this.azu = 0;
        this.azw = string.Empty;
        this.azx = string.Empty;
        this.azy = string.Empty;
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
    public int gkh()
    {
        return (this.day);
    }

    /// <summary>
    /// 曜日を返します。
    /// </summary>
    public WeekDay gki()
    {
        return (this.azv);
    }

    /// <summary>
    /// 週番号を返します。
    /// </summary>
    public int baa()
    {
        return (this.azt);
    }

    /// <summary>
    /// 週のインデックスを返します。
    /// </summary>
    public int bab()
    {
        return (this.azu);
    }

    /// <summary>
    /// 日付を返します。
    /// </summary>
    public DateTime azz()
    {
        return (this.date);
    }
}
