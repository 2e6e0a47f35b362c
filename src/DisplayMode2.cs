/// <summary>
/// Row mode of ViewSettings. GridRenderer reads dmy/dmw/dmx as the vertical alignment of a row's
/// text (Near/Center/Far); Byte, the default, falls outside that switch and leaves Near.
/// </summary>
internal enum DisplayMode2
{
    Byte = 0,
    dmy,
    dmw,
    dmx,
}
