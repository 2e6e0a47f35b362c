/// <summary>
/// Sort order of PrintSettings. None is the default.
/// </summary>
internal enum PrintSort
{
    None = 0,
}
