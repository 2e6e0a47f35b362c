/// <summary>
/// Print mode of PrintSettings. Multiple is the default; RichTextPanel prints in RichText mode.
/// Normal passes the string set through SetPrinterName to the preview, every other mode the pages
/// per sheet and title. RichText is Normal, so the RTF that RichTextPanel hands over through
/// SetPrinterName reaches the preview as the text to print.
/// </summary>
internal enum PrintMode
{
    Normal = 0,
    Multiple,
    RichText = Normal,
}
