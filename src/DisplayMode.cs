/// <summary>
/// 表示モード。ViewSwitcher から DecimalRangePanel/ValuePanel を経て StatusIndicator に渡され、
/// StatusIndicator は Normal と Alternate にだけ反応する。ChoicePanel は AbortOil16m/AbortOil24m で
/// 項目を切り替える。None (0) が既定値。
/// </summary>
internal enum DisplayMode
{
    None = 0,
    Normal,
    Alternate,
    Default,
    Init,
    RatioAll,
    AbortOil16m,
    AbortOil24m,
}
