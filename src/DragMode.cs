/// <summary>
/// ドラッグ中のアイテムがTreeViewのどこにあるかを示す。
/// </summary>
internal enum DragMode
{
    WhereIsDragItem = 0,
}
