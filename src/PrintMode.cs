/// <summary>
/// Print mode of PrintSettings. Multiple is the default; RichTextPanel prints in RichText mode.
/// Normal passes the printer name to the preview, every other mode the pages per sheet and title.
/// </summary>
internal enum PrintMode
{
    Normal = 0,
    Multiple,
    RichText,
}
