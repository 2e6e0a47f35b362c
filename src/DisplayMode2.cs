/// <summary>
/// Row mode of ViewSettings. GridRenderer reads Near/Center/Far as the vertical alignment of a
/// row's text; Byte, the default, falls outside that switch and leaves Near.
/// </summary>
internal enum DisplayMode2
{
    Byte = 0,
    Near,
    Center,
    Far,
}
