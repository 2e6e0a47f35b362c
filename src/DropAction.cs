/// <summary>
/// ドラッグの方向の状態。NoSender は送り手のない初期状態。
/// </summary>
internal enum DropAction
{
    NoSender = 0,
}
