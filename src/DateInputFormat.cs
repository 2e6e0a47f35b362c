/// <summary>
/// 日付入力の書式 (CustomFormatDatePicker)。
/// </summary>
internal static class DateInputFormat
{
    /// <summary>DateTimePicker.CustomFormat: year first, fixed width.</summary>
    internal static readonly string APPPARM_STRING_DATEFORMAT = "yyyy/MM/dd";
}
