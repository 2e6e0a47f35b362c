/// <summary>
/// First day of the week in WeekCalendar. Sunday (0) is the default; only Monday changes the order.
/// </summary>
internal enum WeekStartDay
{
    Sunday = 0,
    Monday,
}
