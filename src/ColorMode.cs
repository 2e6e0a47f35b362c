/// <summary>
/// Colour mode of PrintSettings: Color (the default) or Gray.
/// </summary>
internal enum ColorMode
{
    Color = 0,
    Gray,
}
