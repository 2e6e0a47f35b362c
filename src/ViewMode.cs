/// <summary>
/// 表示モード。The value is stored in the config as the text of its int (default "1") and cast
/// back, and one value flows from ImageChoiceForm through MainForm2 to the views and report
/// dialogs, so the names are aliases of two values. Category, Comparison and Detail are only
/// constructor defaults that are replaced later; they take the first value.
/// </summary>
internal enum ViewMode : int
{
    Primary = 1,
    ModifyCurrent = Primary,
    FirstNode = Primary,
    Category = Primary,
    Comparison = Primary,
    Detail = Primary,
    Secondary = 2,
    CreateNew = Secondary,
}
