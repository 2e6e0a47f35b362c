using System;

/// <summary>
/// Argument of the public ItemClickEventHandler, so this type is public too. It carries nothing beyond
/// EventArgs.
/// </summary>
public sealed class ItemClickEventArgs : EventArgs
{
    public ItemClickEventArgs()
    {
    }
}
