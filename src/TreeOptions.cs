/*
 * Holds four tree display settings as get/set pairs with no checks. A new instance starts with
 * SortMode.None, ViewLevel.Normal, a null label and enabled set to false.
 */
#pragma warning disable 1591

#region Using directives
#endregion

public sealed class TreeOptions
{
    private SortMode _mode;
    private ViewLevel _level;
    private string _label;
    private bool _enabled;

    public TreeOptions(ViewOptions options)
    {
        _mode = SortMode.None;
        _level = ViewLevel.Normal;
    }
    public SortMode GetMode()
    {
        return _mode;
    }
    public void SetMode(SortMode value)
    {
        _mode = value;
    }
    public ViewLevel GetLevel()
    {
        return _level;
    }
    public void SetLevel(ViewLevel value)
    {
        _level = value;
    }

    public string GetLabel()
    {
        return _label;
    }
    public void SetLabel(string value)
    {
        _label = value;
    }

    public bool GetEnabled()
    {
        return _enabled;
    }
    public void SetEnabled(bool value)
    {
        _enabled = value;
    }
}
