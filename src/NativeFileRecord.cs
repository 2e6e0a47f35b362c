/*
 * Lays out a file record for marshalling: two handles, a flag word, and inline name buffers of 260
 * and 80 characters.
 */
using System;
using System.Runtime.InteropServices;

internal struct NativeFileRecord
{
    internal IntPtr FirstHandle;
    internal IntPtr SecondHandle;
    internal uint Flags;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    internal string FileName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
    internal string AlternateFileName;
}
