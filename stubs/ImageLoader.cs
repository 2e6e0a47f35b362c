// Stand-in for the Windows resource loader behind ImageLoader.LoadImage: on Windows the image for a
// system-action key was loaded from a module or window handle (a Win32 icon/bitmap resource).
// That OS part cannot be had here, so every key gets a blank 16x16 image (callers clone the result
// without a null check). The handle is not used.
using System;
using System.Drawing;

internal static class ImageLoader
{
    internal static Image LoadImage(IntPtr handle, string key)
    {
        return new Bitmap(16, 16);
    }
}
