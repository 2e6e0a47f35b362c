/// <summary>
/// Empty class with no members, so instances carry no state or behavior.
/// </summary>
internal sealed class PlaceholderPanel
{
}
