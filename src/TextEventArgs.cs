using System;

/// <summary>
/// Custom wiring class for the event.
/// </summary>
internal sealed class TextEventArgs : System.EventArgs
{
    #region Parameters and Properties
    
    internal TextEventArgs()
    {
    }
    
    /// <summary>
    /// Null until SetText is called; the constructor sets nothing.
    /// </summary>
    private string mstrDate;

    internal string GetText()
    {
        return mstrDate;	
    }

    internal void SetText(string value)
    {
        mstrDate = value;
    }
    #endregion
}
