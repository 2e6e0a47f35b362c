/// <summary>
/// ViewSwitcher の種類コンボの項目。
/// Items 0 and 1 show the source panel, items 2 and 3 the detail panel, so the order stays.
/// </summary>
internal static class ProviderMessages
{
    internal static readonly string cboCmb016 = "元データ 1";
    internal static readonly string cboCmb017 = "元データ 2";
    internal static readonly string cboCmb018 = "詳細 1";
    internal static readonly string cboCmb019 = "詳細 2";
}
