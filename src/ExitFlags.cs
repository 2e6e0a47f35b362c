using System;

/// <summary>
/// uFlags of ExitWindowsEx (PowerControl), with the EWX_* values.
/// </summary>
[Flags]
internal enum ExitFlags : uint
{
    LogOff = 0,
    Reboot = 2,
    PowerOff = 8,
}
