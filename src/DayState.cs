using System;

/// <summary>
/// Typed wrapper over CollectionBase for the DayStyle items of one day, in display order
/// (ItemListPanel.GetItems, WeekCalendar.GetDayState). Each method passes straight through to the
/// untyped List.
/// </summary>
internal sealed class DayState : System.Collections.CollectionBase
{
    public DayState()
    {
    }
    public DayStyle GetItem(int index)
    {
        return (DayStyle)this.List[index];
    }
    public DayStyle Add(DayStyle value)
    {
        this.List.Add(value);
        return value;
    }
}
