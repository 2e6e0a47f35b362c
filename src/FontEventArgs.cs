/*
 * Event data holding one Font: code in this assembly sets the internal field, handlers read it
 * through GetFont, and GetFont returns null until the field is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 1591
#pragma warning disable 1634, 1691

public sealed class FontEventArgs : System.EventArgs
{
    internal Font SelectedFont;

    public FontEventArgs()
    {
    }

    public Font GetFont()
    {
        return SelectedFont;
    }
}
