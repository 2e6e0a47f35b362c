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

    internal DateTime gqi()
    {
        return this.date;
    }

    internal void gqi(DateTime value)
    {
        this.date = value;
    }
}
