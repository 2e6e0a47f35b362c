/*
 * Static wrappers over five user32 functions: releasing mouse capture, sending a window message,
 * invalidating a window region, changing a window's show state and bringing a window to the
 * foreground. The private constructor stops instances from being created. Callers pass raw handles
 * and Win32 message and show-command numbers straight through. WindowRect matches the four-int
 * RECT layout for interop.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class WindowNative
{
    private WindowNative()
    {
    }

    [DllImport("user32.dll")]
    private static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    private static extern void SendMessage(IntPtr windowHandle, int message, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool InvalidateRect(IntPtr windowHandle, IntPtr rect, bool erase);

    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr windowHandle, int command);

    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr windowHandle);

    public static bool TryReleaseCapture()
    {
        return WindowNative.ReleaseCapture();
    }

    /// <summary>
    /// SendMessage is declared void here, so the window's reply to the message is discarded.
    /// </summary>
    public static void SendWindowMessage(IntPtr windowHandle, int message, int wParam, int lParam)
    {
        WindowNative.SendMessage(windowHandle, message, wParam, lParam);
    }

    public static bool InvalidateWindowRect(IntPtr windowHandle, IntPtr rect, bool erase)
    {
        // In Win32, a zero rect pointer invalidates the whole client area.
        return WindowNative.InvalidateRect(windowHandle, rect, erase);
    }

    public static bool ShowWindowState(IntPtr windowHandle, int command)
    {
        return WindowNative.ShowWindow(windowHandle, command);
    }

    public static bool BringToForeground(IntPtr windowHandle)
    {
        return WindowNative.SetForegroundWindow(windowHandle);
    }

    /// <summary>
    /// Sequential layout keeps the fields in RECT order: Left, Top, Right, Bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowRect
    {
        public int Left;

        public int Top;

        public int Right;

        public int Bottom;
    }
}
