/// <summary>
/// View level of TreeOptions. Normal is the default.
/// </summary>
public enum ViewLevel
{
    Normal = 0,
}
