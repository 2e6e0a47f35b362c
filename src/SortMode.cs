/// <summary>
/// Sort mode of TreeOptions. None is the default.
/// </summary>
public enum SortMode
{
    None = 0,
}
