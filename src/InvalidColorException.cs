using System;

/// <summary>
/// Thrown by TextColorSettings.SetColor when it is given Color.Empty.
/// </summary>
internal sealed class InvalidColorException : Exception
{
    internal InvalidColorException(string message)
        : base(message)
    {
    }
}
