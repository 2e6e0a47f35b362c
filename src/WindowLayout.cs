/// <summary>
/// ウィンドウの配置 (MainForm2.ArrangeWindow)。画面の作業領域の左右上下の半分、または全体。
/// </summary>
internal enum WindowLayout
{
    LeftHalf,
    RightHalf,
    TopHalf,
    BottomHalf,
    FullScreen,
}
