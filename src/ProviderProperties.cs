/// <summary>
/// WeekCalendar の曜日見出し。
/// </summary>
internal static class ProviderProperties
{
    /// <summary>
    /// Seven one-character weekday headings, Monday through Sunday. Each is readonly, so it is
    /// fixed once the class is initialised.
    /// </summary>
    internal static readonly string CalendarMonText = "月";
    internal static readonly string CalendarTueText = "火";
    internal static readonly string CalendarWedText = "水";
    internal static readonly string CalendarThuText = "木";
    internal static readonly string CalendarFriText = "金";
    internal static readonly string CalendarSatText = "土";
    internal static readonly string CalendarSunText = "日";
}
