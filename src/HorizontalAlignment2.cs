/// <summary>
/// Horizontal alignment of a GridColumn's text, read by GridRenderer: dlx Near (left, the
/// default), dly Center, dlz Far (right).
/// </summary>
internal enum HorizontalAlignment2
{
    dlx = 0,
    dly,
    dlz,
}
