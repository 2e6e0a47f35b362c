using System;

/// <summary>
/// Argument of GridEventHandler. It carries nothing beyond EventArgs.
/// </summary>
internal sealed class GridEventArgs : EventArgs
{
    internal GridEventArgs()
    {
    }
}
