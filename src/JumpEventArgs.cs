using System;

/// <summary>
/// Argument of the public JumpEventHandler, so this type is public too. It carries nothing beyond
/// EventArgs.
/// </summary>
public sealed class JumpEventArgs : EventArgs
{
    public JumpEventArgs()
    {
    }
}
