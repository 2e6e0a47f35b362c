/// <summary>
/// Gives named access to sixty-three strings: GetText01 through GetText63 each take no arguments
/// and return whatever StringTable.agv produces for one fixed numeric key. The class keeps no
/// fields and caches nothing, so every call repeats the lookup and the methods can be called in any
/// order. Changing the key inside one accessor changes the text seen by every caller of that
/// method. Each accessor passes agv's result through unchanged, so its value, including any null,
/// comes straight from agv.
/// </summary>
internal static class TextCatalog
{
    internal static string GetText01()
    {
        return StringTable.agv(-76199322);
    }
    internal static string GetText02()
    {
        return StringTable.agv(-76199305);
    }
    internal static string GetText03()
    {
        return StringTable.agv(-76199345);
    }
    internal static string GetText04()
    {
        return StringTable.agv(-76199353);
    }
    internal static string GetText05()
    {
        return StringTable.agv(-76154672);
    }
    internal static string GetText06()
    {
        return StringTable.agv(-76166554);
    }
    internal static string GetText07()
    {
        return StringTable.agv(-76166530);
    }
    internal static string GetText08()
    {
        return StringTable.agv(-76166538);
    }
    internal static string GetText09()
    {
        return StringTable.agv(-76166578);
    }
    internal static string GetText10()
    {
        return StringTable.agv(-76154712);
    }
    internal static string GetText11()
    {
        return StringTable.agv(-76166586);
    }
    internal static string GetText12()
    {
        return StringTable.agv(-76166562);
    }
    internal static string GetText13()
    {
        return StringTable.agv(-76166570);
    }
    internal static string GetText14()
    {
        return StringTable.agv(-76166610);
    }
    internal static string GetText15()
    {
        return StringTable.agv(-76166618);
    }
    internal static string GetText16()
    {
        return StringTable.agv(-76166594);
    }
    internal static string GetText17()
    {
        return StringTable.agv(-76166602);
    }
    internal static string GetText18()
    {
        return StringTable.agv(-76166642);
    }
    internal static string GetText19()
    {
        return StringTable.agv(-76166650);
    }
    internal static string GetText20()
    {
        return StringTable.agv(-76166626);
    }
    internal static string GetText21()
    {
        return StringTable.agv(-76166634);
    }
    internal static string GetText22()
    {
        return StringTable.agv(-76166162);
    }
    internal static string GetText23()
    {
        return StringTable.agv(-76166170);
    }
    internal static string GetText24()
    {
        return StringTable.agv(-76166146);
    }
    internal static string GetText25()
    {
        return StringTable.agv(-76166154);
    }
    internal static string GetText26()
    {
        return StringTable.agv(-76166194);
    }
    internal static string GetText27()
    {
        return StringTable.agv(-76166202);
    }
    internal static string GetText28()
    {
        return StringTable.agv(-76166178);
    }
    internal static string GetText29()
    {
        return StringTable.agv(-76166186);
    }
    internal static string GetText30()
    {
        return StringTable.agv(-76166226);
    }
    internal static string GetText31()
    {
        return StringTable.agv(-76166234);
    }
    internal static string GetText32()
    {
        return StringTable.agv(-76166210);
    }
    internal static string GetText33()
    {
        return StringTable.agv(-76166218);
    }
    internal static string GetText34()
    {
        return StringTable.agv(-76199393);
    }
    internal static string GetText35()
    {
        return StringTable.agv(-76166258);
    }
    internal static string GetText36()
    {
        return StringTable.agv(-76166266);
    }
    internal static string GetText37()
    {
        return StringTable.agv(-76166242);
    }
    internal static string GetText38()
    {
        return StringTable.agv(-76166250);
    }
    internal static string GetText39()
    {
        return StringTable.agv(-76166290);
    }
    internal static string GetText40()
    {
        return StringTable.agv(-76187406);
    }
    internal static string GetText41()
    {
        return StringTable.agv(-76166298);
    }
    internal static string GetText42()
    {
        return StringTable.agv(-76166274);
    }
    internal static string GetText43()
    {
        return StringTable.agv(-76166282);
    }
    internal static string GetText44()
    {
        return StringTable.agv(-76166322);
    }
    internal static string GetText45()
    {
        return StringTable.agv(-76166330);
    }
    internal static string GetText46()
    {
        return StringTable.agv(-76166306);
    }
    internal static string GetText47()
    {
        return StringTable.agv(-76166314);
    }
    internal static string GetText48()
    {
        return StringTable.agv(-76166354);
    }
    internal static string GetText49()
    {
        return StringTable.agv(-76166362);
    }
    internal static string GetText50()
    {
        return StringTable.agv(-76166338);
    }
    internal static string GetText51()
    {
        return StringTable.agv(-76166346);
    }
    internal static string GetText52()
    {
        return StringTable.agv(-76166386);
    }
    internal static string GetText53()
    {
        return StringTable.agv(-76166394);
    }
    internal static string GetText54()
    {
        return StringTable.agv(-76166370);
    }
    internal static string GetText55()
    {
        return StringTable.agv(-76166378);
    }
    internal static string GetText56()
    {
        return StringTable.agv(-76165906);
    }
    internal static string GetText57()
    {
        return StringTable.agv(-76165914);
    }
    internal static string GetText58()
    {
        return StringTable.agv(-76165890);
    }
    internal static string GetText59()
    {
        return StringTable.agv(-76165898);
    }
    internal static string GetText60()
    {
        return StringTable.agv(-76165938);
    }
    internal static string GetText61()
    {
        return StringTable.agv(-76165946);
    }
    internal static string GetText62()
    {
        return StringTable.agv(-76165922);
    }
    internal static string GetText63()
    {
        return StringTable.agv(-76190786);
    }
}
