/// <summary>
/// Numbers the days 1 to 7 starting from Sunday, with 0 meaning no day.
/// </summary>
public enum WeekDay
{
    NoDay = 0,
    Sunday = 1,
    Monday = 2,
    Tuesday = 3,
    Wednesday = 4,
    Thursday = 5,
    Friday = 6,
    Saturday = 7,
}
