using System;

/// <summary>
/// Argument of ActionEventHandler. It carries nothing beyond EventArgs.
/// </summary>
internal sealed class ActionEventArgs : EventArgs
{
    internal ActionEventArgs()
    {
    }
}
