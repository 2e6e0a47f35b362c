using System;

/// <summary>
/// Argument of AlertEventHandler. It carries nothing beyond EventArgs.
/// </summary>
internal sealed class AlertEventArgs : EventArgs
{
    internal AlertEventArgs()
    {
    }
}
