using System;
using System.Drawing;

/// <summary>
/// 共通の定数（設定ファイルとドキュメントの名前、書式、ダイアログの文言など）。
/// Names that other code reads through a StringTable id are defined as that same id, so both
/// sides name the same column. The rest are values of their own, chosen from how the code uses
/// them.
/// </summary>
internal static class NumberFormats
{
    //--------------------------------------------------------------------
    //  設定ファイル (DataSetDefaults / MainForm2.SaveConfig, ApplyConfig)
    //--------------------------------------------------------------------

    /// <summary>
    /// Config path = ErrorReporter.gaz() + ConfigFolderName + ConfigFileName. gaz() already ends
    /// with a separator, so neither piece starts with one, and no sub-folder is added that nobody
    /// creates.
    /// </summary>
    internal static readonly string ConfigFolderName = "gui";
    internal static readonly string ConfigFileName = "setting.xml";

    /// <summary>DataSet name of the config file.</summary>
    internal static readonly string GXMLD_NAME = "GuiSetting";

    /// <summary>
    /// Table names of the config file. MainForm2 keeps the window settings in row 0 of the BASE
    /// table and the options in row 0 of the IMAGE table.
    /// </summary>
    internal static readonly string GXMLD_SETTING_BASE = "Base";
    internal static readonly string GXMLD_SETTING_IMAGE = "Image";
    internal static readonly string GXMLD_SETTING_MAKE = "Make";

    // BASE の列。MainForm2.SaveConfig / ApplyConfig が同じ id で読み書きする。
    internal static readonly string GXMLD_GEN_POSITION_Y = StringTable.agv(-76165684);
    internal static readonly string GXMLD_GEN_POSITION_X = StringTable.agv(-76165639);
    internal static readonly string GXMLD_GEN_WIDTH = StringTable.agv(-76165694);
    internal static readonly string GXMLD_GEN_HEIGHT = StringTable.agv(-76165674);
    internal static readonly string GXMLD_GEN_STATE = StringTable.agv(-76165717);
    internal static readonly string GXMLD_GEN_SPLTPOS = StringTable.agv(-76165703);
    internal static readonly string GXMLD_GEN_LASTOPENFIL = StringTable.agv(-76165760);
    internal static readonly string GXMLD_GEN_LASTOPENDIR = StringTable.agv(-76165777);
    internal static readonly string GXMLD_GEN_SIZINGTREE = StringTable.agv(-76165765);
    internal static readonly string GXMLD_GEN_RELEASETREE = StringTable.agv(-76165817);
    internal static readonly string GXMLD_GEN_STGPATHTREE = StringTable.agv(-76165808);
    internal static readonly string GXMLD_GEN_ZFRONTTREE = StringTable.agv(-76165826);
    internal static readonly string GXMLD_GEN_ZBACKTREE = StringTable.agv(-76165878);
    internal static readonly string GXMLD_GEN_KYARADIVSEL = StringTable.agv(-76165867);
    internal static readonly string GXMLD_GEN_INDEXSELECT = StringTable.agv(-76165380);

    internal static readonly string GXMLD_L1 = StringTable.agv(-76165438);
    internal static readonly string GXMLD_L2 = StringTable.agv(-76165468);
    internal static readonly string GXMLD_L3 = StringTable.agv(-76165494);
    internal static readonly string GXMLD_L4 = StringTable.agv(-76165487);
    internal static readonly string GXMLD_L5 = StringTable.agv(-76165512);
    internal static readonly string GXMLD_L6 = StringTable.agv(-76165538);
    internal static readonly string GXMLD_L7 = StringTable.agv(-76165594);
    internal static readonly string GXMLD_L8 = StringTable.agv(-76165578);
    internal static readonly string GXMLD_L9 = StringTable.agv(-76165626);
    internal static readonly string GXMLD_L10 = StringTable.agv(-76165610);
    internal static readonly string GXMLD_L11 = StringTable.agv(-76165150);
    internal static readonly string GXMLD_L12 = StringTable.agv(-76165133);
    internal static readonly string GXMLD_L13 = StringTable.agv(-76165153);
    internal static readonly string GXMLD_L14 = StringTable.agv(-76165212);
    internal static readonly string GXMLD_L15 = StringTable.agv(-76165238);
    internal static readonly string GXMLD_L16 = StringTable.agv(-76165225);
    internal static readonly string GXMLD_L17 = StringTable.agv(-76165249);
    internal static readonly string GXMLD_L18 = StringTable.agv(-76165305);
    internal static readonly string GXMLD_L19 = StringTable.agv(-76165329);
    internal static readonly string GXMLD_L20 = StringTable.agv(-76165321);
    internal static readonly string GXMLD_L21 = StringTable.agv(-76165345);
    internal static readonly string GXMLD_L22 = StringTable.agv(-76164889);
    internal static readonly string GXMLD_L23 = StringTable.agv(-76164913);
    internal static readonly string GXMLD_L24 = StringTable.agv(-76164910);
    internal static readonly string GXMLD_L25 = StringTable.agv(-76164935);
    internal static readonly string GXMLD_L26 = StringTable.agv(-76164964);
    internal static readonly string GXMLD_L27 = StringTable.agv(-76165021);
    internal static readonly string GXMLD_L28 = StringTable.agv(-76165050);

    // IMAGE の列。CSXSEL は MainForm2 が agv(-76166141) として bool で読み書きする列。
    internal static readonly string GXMLD_IMG_CSDIR = "CsDir";
    internal static readonly string GXMLD_IMG_CSXSEL = StringTable.agv(-76166141);
    internal static readonly string GXMLD_IMG_INV = "Inv";

    // MAKE の列と、5 行の既定パス（未設定）。
    internal static readonly string GXMLD_MAK_PATH = "MakPath";
    internal static readonly string GXMLD_MAK_CHECK = "MakCheck";
    internal static readonly string MAKESKETCH_PATH1 = string.Empty;
    internal static readonly string MAKESKETCH_PATH2 = string.Empty;
    internal static readonly string MAKESKETCH_PATH3 = string.Empty;
    internal static readonly string MAKESKETCH_PATH4 = string.Empty;
    internal static readonly string MAKESKETCH_PATH5 = string.Empty;

    //--------------------------------------------------------------------
    //  ドキュメント
    //--------------------------------------------------------------------

    /// <summary>
    /// Program title. It also names the single-instance Mutex, so it holds no backslash, and it
    /// names a DataSet, so it holds no space.
    /// </summary>
    internal static readonly string ProgramTitle = "RecordBook";

    /// <summary>The nine table names of the document DataSet; all distinct.</summary>
    internal static readonly string EntryTable = "Entry";
    internal static readonly string ItemTable = "Item";
    internal static readonly string TagTable = "Tag";
    internal static readonly string OutputTable = "Output";
    internal static readonly string OutputStyleTable = "OutputStyle";
    internal static readonly string NoteTable = "Note";
    internal static readonly string HistoryTable = "History";
    internal static readonly string ActiveTable = "Active";
    internal static readonly string PropertyTable = "Property";

    /// <summary>Document open/save filter (the document is DataSet XML).</summary>
    internal static readonly string DataFileFilter = "データファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
    /// <summary>Open-dialog title.</summary>
    internal static readonly string OpenTitle = "開く";

    //--------------------------------------------------------------------
    //  その他のファイル、パス、レジストリ
    //--------------------------------------------------------------------

    /// <summary>
    /// Recent-files list: ErrorReporter.GetUserAppDataDirectory() + GUI_DOT_BET +
    /// HealthPinFileName. Both are parts of one file name in that folder.
    /// </summary>
    internal static readonly string GUI_DOT_BET = "gui";
    internal static readonly string HealthPinFileName = "recent.txt";
    internal static readonly string HealthPinFileTableName = "RecentFiles";

    /// <summary>Help file under the program's Help folder.</summary>
    internal static readonly string HelpFileName = "help.chm";

    /// <summary>Licence install-check file name, appended to ErrorReporter.gaz().</summary>
    internal static readonly string bop = "install.dat";

    /// <summary>Program and arguments started by the system-tool action agv(-76167032).</summary>
    internal static readonly string SystemToolProgram = "explorer.exe";
    internal static readonly string SystemToolArguments = string.Empty;

    /// <summary>
    /// Full paths of the two programs that PowerControl.ResolveSystemPath knows under these
    /// names (see the comment at PowerControl.ExecuteAction).
    /// </summary>
    internal static readonly string bov = PowerControl.ResolveSystemPath(StringTable.agv(-76211278));
    internal static readonly string bow = PowerControl.ResolveSystemPath(StringTable.agv(-76167532));

    /// <summary>
    /// Registry (HKCR) key names whose icons ImageCatalog loads through RegistryImageStore.
    /// </summary>
    internal static class ResourceGroup
    {
        internal static readonly string ResourceJ = "ResourceJ";
        internal static readonly string ResourceK = "ResourceK";
        internal static readonly string ResourceL = "ResourceL";
        internal static readonly string ResourceM = "ResourceM";
        internal static readonly string ResourceN = "ResourceN";
    }

    //--------------------------------------------------------------------
    //  ファイルダイアログのフィルタ
    //--------------------------------------------------------------------

    /// <summary>CSV first (FilterIndex 1), text second: MainForm2 and GridRenderer rely on the order.</summary>
    internal static readonly string CsvFileFilter = "CSV ファイル (*.csv)|*.csv|テキスト ファイル (*.txt)|*.txt";
    /// <summary>List-view export (text).</summary>
    internal static readonly string GMTTL_EXT = "テキスト ファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
    /// <summary>Grid export (text).</summary>
    internal static readonly string TextFilter = "テキスト ファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";

    //--------------------------------------------------------------------
    //  ダイアログのタイトル
    //--------------------------------------------------------------------

    internal static readonly string GMTTL_SAV = "名前を付けて保存";
    /// <summary>Save-dialog title (document, list export and chart image).</summary>
    internal static readonly string SaveTitle = "名前を付けて保存";

    //--------------------------------------------------------------------
    //  書式
    //--------------------------------------------------------------------

    // 金額の書式
    internal static readonly string Amount = "#,##0";
    internal static readonly string DecimalFormat = "#,##0";
    internal static readonly string DefaultNumberFormat = "#,##0";
    /// <summary>Amounts and ratios in ReportListControl; one decimal place.</summary>
    internal static readonly string keySEIJTxtBD = "#,##0.0";

    /// <summary>
    /// Dates stored as text and compared with &gt;= / &lt;= in filters: year first and fixed
    /// width, so the text order is the date order.
    /// </summary>
    internal static readonly string DateFormat = "yyyy/MM/dd";
    /// <summary>Date column of the entry table; same rule as DateFormat.</summary>
    internal static readonly string EntryDateFormat = "yyyy/MM/dd";
    /// <summary>Week range shown by WeekCalendar.</summary>
    internal static readonly string CalendarDate = "yyyy/MM/dd";
    /// <summary>Trial start date; LicenseRegistry splits the first eight digits 4-2-2.</summary>
    internal static readonly string bmw = "yyyyMMdd";

    //--------------------------------------------------------------------
    //  数値
    //--------------------------------------------------------------------

    /// <summary>Trial use-count limit (10, per the comment in LicenseRegistry).</summary>
    internal static readonly int boo = 10;
    /// <summary>Trial length in days.</summary>
    internal static readonly int bon = 30;
    /// <summary>Maximum length of a tree label.</summary>
    internal static readonly int TreeLabelMaxLength = 64;
    /// <summary>Cell, column, row and header sizes for rich-text printing.</summary>
    internal static readonly float PrintCellSize = 30F;
    /// <summary>Page margins for rich-text printing, in hundredths of an inch.</summary>
    internal static readonly int PrintMargin = 100;

    //--------------------------------------------------------------------
    //  色
    //--------------------------------------------------------------------

    /// <summary>Third chart series (the same colour ChartPanel gives that series).</summary>
    internal static readonly Color ChartSeriesColor = Color.FromArgb(255, 128, 128);

    //--------------------------------------------------------------------
    //  文言
    //--------------------------------------------------------------------

    /// <summary>Menu texts: check all / uncheck all.</summary>
    internal static readonly string SelectAllText = "すべて選択";
    internal static readonly string ClearAllText = "すべて解除";
    /// <summary>Shown after the list was copied to the clipboard.</summary>
    internal static readonly string CopiedMessage = "コピーしました";
    /// <summary>Shown when writing the list file failed.</summary>
    internal static readonly string SaveFailedMessage = "保存できませんでした";

    /// <summary>Confirmation before a tree node and its row are deleted.</summary>
    internal static string DeleteNodeConfirm(string nodeText)
    {
        return string.Format("「{0}」を削除しますか？", nodeText);
    }

    /// <summary>Confirmation before the selected grid rows are deleted.</summary>
    internal static string DeleteConfirm()
    {
        return "選択した行を削除しますか？";
    }

    /// <summary>Confirmation before the described row is deleted.</summary>
    internal static string DeleteConfirm(string target)
    {
        return target + Environment.NewLine + "この行を削除しますか？";
    }

    //--------------------------------------------------------------------
    //  ライセンスのレジストリ値名
    //--------------------------------------------------------------------

    internal static readonly string boc = "StartDate";
    internal static readonly string boi = "UseCount";

    //--------------------------------------------------------------------
    //  システムツールの操作
    //--------------------------------------------------------------------

    /// <summary>
    /// Action agv(-76166980) of PowerControl.ExecuteAction. Nothing in the code tells what this
    /// tool did, so it does nothing.
    /// </summary>
    internal static void hdj()
    {
    }
}
