using System;

/// <summary>
/// Argument of BindEventHandler. It carries nothing beyond EventArgs.
/// </summary>
internal sealed class BindEventArgs : EventArgs
{
    internal BindEventArgs()
    {
    }
}
