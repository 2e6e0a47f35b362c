/// <summary>
/// Step of IntervalPicker's minute list. The value is cast to int and added to the minute on each
/// step, so each member equals its step in minutes. Minute, the default, steps one minute at a
/// time (60 entries, matching the list's MaxDropDownItems of 60).
/// </summary>
public enum IntervalUnit
{
    One = 1,
    Minute = One,
    Five = 5,
}
