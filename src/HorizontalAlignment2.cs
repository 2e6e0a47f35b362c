/// <summary>
/// Horizontal alignment of a GridColumn's text, read by GridRenderer: Near (left, the default),
/// Center, Far (right).
/// </summary>
internal enum HorizontalAlignment2
{
    Near = 0,
    Center,
    Far,
}
