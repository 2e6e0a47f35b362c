/*
 * Holds a float level and a DisplayMode2 mode that callers read and replace through plain getters
 * and setters.
 */
using System;

internal sealed class ViewSettings
{
    private float level;
    private DisplayMode2 mode;

    /// <summary>
    /// A new instance starts at level 15 with mode Byte.
    /// </summary>
    public ViewSettings()
    {
        this.level = 15f;
        this.mode = DisplayMode2.Byte;
    }

    public float GetLevel()
    {
        return this.level;
    }

    public void SetLevel(float value)
    {
        // Any float, including negatives or NaN, is stored exactly as given.
        this.level = value;
    }

    public DisplayMode2 GetMode()
    {
        return this.mode;
    }

    public void SetMode(DisplayMode2 value)
    {
        this.mode = value;
    }
}
