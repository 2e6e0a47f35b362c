/// <summary>
/// AboutForm の書式と、集計パネル (DataGridPanel / ChartPanel) の列名・画像キー・文言。
/// The col_* names are the columns the ReportBuilder tables carry: the same ids that
/// ReportBuilder adds and that ChartView binds its three series to.
/// </summary>
internal static class Constants
{
    //--------------------------------------------------------------------
    //  AboutForm
    //--------------------------------------------------------------------

    /// <summary>Window title; {0} is the assembly title.</summary>
    internal static readonly string titleTemplate = "{0} のバージョン情報";
    /// <summary>Version label; {0} is the version.</summary>
    internal static readonly string versionTemplate = "バージョン {0}";
    /// <summary>Put before the e-mail address when it is handed to the shell.</summary>
    internal static readonly string mailLink = "mailto:";

    //--------------------------------------------------------------------
    //  集計パネル
    //--------------------------------------------------------------------

    /// <summary>Header of the name column of the list.</summary>
    internal static readonly string productLabel = "名称";
    /// <summary>Put right after the formatted value; the values carry no unit of their own.</summary>
    internal static readonly string valueUnit = string.Empty;

    /// <summary>
    /// Decimal value columns, in series order 1, 2, 3 (ReportBuilder value1, value2 and their
    /// difference; ChartView binds the same ids).
    /// </summary>
    internal static readonly string col_Val = StringTable.agv(-76190462);
    internal static readonly string col_AddVal = StringTable.agv(-76190444);
    internal static readonly string col_MinVal = StringTable.agv(-76191151);
    /// <summary>Bool column that ReportBuilder sets for a row with no records.</summary>
    internal static readonly string col_Save = StringTable.agv(-76188737);

    /// <summary>ImageList keys of DataGridPanel, images 0 to 3.</summary>
    internal static readonly string key_Normal = "Normal";
    internal static readonly string key_Pink = "Pink";
    internal static readonly string key_Sky = "Sky";
    internal static readonly string key_Up = "Up";
}
