using System;

/// <summary>
/// Carries the date that a CalendarControl changed to (GroupEventHandler).
/// </summary>
internal sealed class DateEventArgs : EventArgs
{
    private DateTime date;

    internal DateEventArgs()
    {
        this.date = DateTime.MinValue;
    }

    internal DateTime GetDate()
    {
        return this.date;
    }

    internal void SetDate(DateTime value)
    {
        this.date = value;
    }
}
