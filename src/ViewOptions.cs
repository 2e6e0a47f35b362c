/// <summary>
/// Argument of the public TreeOptions constructor, which ignores it; nothing reads a member of it.
/// </summary>
public sealed class ViewOptions
{
    public ViewOptions()
    {
    }
}
