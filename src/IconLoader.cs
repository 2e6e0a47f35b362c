using System;
using System.Drawing;

/// <summary>
/// ファイルに関連付けられたアイコン。
/// </summary>
internal static class IconLoader
{
    /// <summary>
    /// ファイルに関連付けられたアイコンを返す。ファイルが無いなどで取れないときは
    /// アプリケーションの既定のアイコン。呼び出し側 (ImageCatalog.GetBitmap) は null を確かめずに
    /// ToBitmap を呼ぶので null は返さない。
    /// </summary>
    internal static Icon GetAssociatedIcon(string filePath)
    {
        try
        {
            Icon icon = Icon.ExtractAssociatedIcon(filePath);
            if (icon != null)
            {
                return icon;
            }
        }
        catch (ArgumentException)
        {
        }
        catch (System.IO.IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
        return SystemIcons.Application;
    }
}
