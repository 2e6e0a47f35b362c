/// <summary>
/// What a key press in an ItemListPanel asks for. Unknown (0) is the empty default of
/// ItemSelectedEventArgs2 and is never raised.
/// </summary>
internal enum ItemAction
{
    Unknown = 0,
    Discard,
    Select,
}
