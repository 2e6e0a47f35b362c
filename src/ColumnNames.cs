/*
 * Defines the column names of the document's data set and builds, checks and upgrades its table
 * layout. CreateSchema is the one place the current layout is written down. IsDataSetValid and
 * MergeDefaults each build a fresh schema and compare the loaded data set against it, so a column
 * added in one of the Create*Table methods is at once required by validation and handed to the
 * merge. Column names that other code reads through StringTable ids are taken from the same ids
 * here, so both sides change together. The property table holds a single settings row:
 * CreatePropertyRow creates it with defaults, and MergeDefaults fills its null cells.
 */
using System;
using System.Data;

/// <summary>
/// 文書 (DataSet) の列名と、文書の構造の作成、確認、更新。
/// 他のコードが StringTable の id で読み書きする列は、同じ id で定義する
/// (KeyColumn = agv(-76186502) など)。DataSetDefaults (設定ファイル) と同じ作りで、
/// 同じ名前の CreateSchema、IsDataSetValid、MergeDefaults を持つ。
/// </summary>
internal static class ColumnNames
{
    //--------------------------------------------------------------------
    //  マスタ表 (bma, bmb) の列
    //--------------------------------------------------------------------

    /// <summary>キー。DataTreeView.TagKeyFieldName や明細表のキーと同じ列。</summary>
    internal static readonly string KeyColumn = StringTable.agv(-76186502);
    /// <summary>名前。DataTreeView.TextFieldName、ReportBuilder.FindValueByKey と同じ列。</summary>
    internal static readonly string NameColumn = StringTable.agv(-76186477);
    /// <summary>表示順 (int)。DataTreeView.IndexFieldName と同じ列。</summary>
    internal static readonly string OrderColumn = StringTable.agv(-76186522);
    /// <summary>URL / パス (bma)。</summary>
    internal static readonly string UrlColumn = "Url";
    /// <summary>種類 / ランク。TreeSelectionForm、BucketReportForm が書く列と同じ。</summary>
    internal static readonly string KindColumn = StringTable.agv(-76191522);
    /// <summary>フラグ / 拡張子。</summary>
    internal static readonly string FlagColumn = "Flag";
    /// <summary>説明文。</summary>
    internal static readonly string DescriptionColumn = "Description";
    /// <summary>区分 (ReportBuilder.CodeGroups.PrimaryCode / SecondaryCode) (bmb)。</summary>
    internal static readonly string GroupCodeColumn = "GroupCode";
    /// <summary>
    /// 区分内の値 (bmb)。CSV 取込で agv(-76195679) の値が入り、ItemListForm が
    /// ReportBuilder.GetDistinctCodes で agv(-76195679) として読むのと同じ列。
    /// </summary>
    internal static readonly string GroupValueColumn = StringTable.agv(-76195679);
    /// <summary>LookupFilterPanel の表のコード。</summary>
    internal static readonly string CodeColumn = "Code";
    /// <summary>LookupFilterPanel の表の 2 番目の文字列。</summary>
    internal static readonly string SubTextColumn = "SubText";

    /// <summary>部門コンボの値の列 (bmb のキー)。</summary>
    internal static readonly string mstBusyoCode = KeyColumn;
    /// <summary>部門コンボの表示の列 (bmb の名前)。</summary>
    internal static readonly string mstBusyoName = NameColumn;

    /// <summary>
    /// CSV で取り込んだ行の種類 (KindColumn)。種類は 1 からの番号で、画像のキーは接頭辞 + 番号
    /// (空は既定の画像、0 はランクなしとして書かれない) なので、最初の種類にする。
    /// </summary>
    internal static readonly int ImportedKind = 1;

    /// <summary>選択肢の最後の「その他」のコード。ふつうの選択肢の番号 (0 から) と重ならない。</summary>
    internal static readonly int OtherCode = 99;

    //--------------------------------------------------------------------
    //  文書の構造
    //--------------------------------------------------------------------

    /// <summary>
    /// 新しい空の文書を作る。9 つの表とその列を持ち、プロパティ表 (bmi) だけに 1 行ある。
    /// </summary>
    internal static DataSet CreateSchema()
    {
        // DataSet.WriteXml uses the data set name as the root element name, so the program title
        // becomes that name.
        DataSet ds = new DataSet(NumberFormats.ProgramTitle);

        // Tables are matched by name in IsDataSetValid and MergeDefaults, so the order of these
        // Add calls is not itself checked.
        CreateEntryTable(ds.Tables.Add(NumberFormats.EntryTable));
        CreateItemTable(ds.Tables.Add(NumberFormats.ItemTable));
        CreateTagTable(ds.Tables.Add(NumberFormats.TagTable));
        // The output table and the output style table share the one-column text layout, so each
        // row of either holds one text line.
        CreateTextTable(ds.Tables.Add(NumberFormats.OutputTable));
        CreateTextTable(ds.Tables.Add(NumberFormats.OutputStyleTable));
        CreateNoteTable(ds.Tables.Add(NumberFormats.NoteTable));
        // The history table gets no columns, so validation only checks that a table with this name
        // exists.
        ds.Tables.Add(NumberFormats.HistoryTable);
        CreateActiveTable(ds.Tables.Add(NumberFormats.ActiveTable));
        CreatePropertyTable(ds.Tables.Add(NumberFormats.PropertyTable));

        // The default row is added after every table exists. IsDataSetValid rejects any property
        // table whose row count is not exactly one.
        CreatePropertyRow(ds.Tables[NumberFormats.PropertyTable]);

        return ds;
    }

    /// <summary>
    /// 読み込んだ文書が今の形式なら true。全部の表と列が同じ型であり、プロパティ表に行が 1 つ
    /// だけあること。
    /// </summary>
    internal static bool IsDataSetValid(DataSet ds)
    {
        // A fresh schema is the reference on every call. Extra tables or columns in the loaded set
        // are ignored; only a missing table, a missing column or a differing type fails.
        DataSet dsDef = CreateSchema();

        for (int i = 0; i < dsDef.Tables.Count; i++)
        {
            DataTable dtbDef = dsDef.Tables[i];
            string tblName = dtbDef.TableName;

            // The lookup is by table name, not by position, so a loaded set may list its tables in
            // any order.
            if (!ds.Tables.Contains(tblName))
            {
                return false;
            }

            DataTable dtbTarg = ds.Tables[tblName];

            for (int j = 0; j < dtbDef.Columns.Count; j++)
            {
                DataColumn dclmDef = dtbDef.Columns[j];
                string name = dclmDef.ColumnName;

                if (!dtbTarg.Columns.Contains(name))
                {
                    return false;
                }

                // A column that exists with another type still fails. For example, an order column
                // loaded as String instead of Int32 makes the whole document invalid even though
                // its name matches.
                if (dclmDef.DataType != dtbTarg.Columns[name].DataType)
                {
                    return false;
                }
            }
        }

        // The property table is sure to exist here, because the loop above has already returned
        // false otherwise. Both zero rows and two or more rows fail.
        if (1 != ds.Tables[NumberFormats.PropertyTable].Rows.Count)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 古い形式の文書に足りない表と列を加える。行はそのまま残す。プロパティ表に行が無ければ
    /// 初期値の行を加え、1 行目の空の値には初期値を入れる。
    /// </summary>
    internal static DataSet MergeDefaults(DataSet ds)
    {
        // The fresh schema supplies both the layout to merge and the default property values
        // copied below.
        DataSet dsDef = CreateSchema();

        // The loaded set is changed in place and is also the return value. The lines below look up
        // the property table in it by name, so that table has to exist once this call returns.
        ErrorReporter.MergeTableStructure(dsDef, ds);

        DataTable dtbProp = ds.Tables[NumberFormats.PropertyTable];
        // An empty property table gets a complete default row. A table that already has rows keeps
        // them, and only its first row is topped up below.
        if (0 == dtbProp.Rows.Count)
        {
            CreatePropertyRow(dtbProp);
        }

        // The defaults come from the fresh schema's row: empty strings for the four text columns
        // and false for the two Boolean columns.
        DataRow drowDef = dsDef.Tables[NumberFormats.PropertyTable].Rows[0];
        DataRow drowTarg = dtbProp.Rows[0];
        foreach (DataColumn dclmDef in dsDef.Tables[NumberFormats.PropertyTable].Columns)
        {
            string name = dclmDef.ColumnName;
            // Only DBNull cells are filled, so saved values are kept, even an empty string or
            // false. For example, a DBNull flag cell becomes false, while a stored false stays as
            // it is.
            if (drowTarg.IsNull(name))
            {
                drowTarg[name] = drowDef[name];
            }
        }

        return ds;
    }

    /// <summary>明細表 (blz)。ReportBuilder.SaveRecord が書く列。</summary>
    private static void CreateEntryTable(DataTable dtb)
    {
        // The year, month, day, date and master key columns use the same ids as the note table, so
        // the same column names serve both tables.
        dtb.Columns.Add(KeyColumn, typeof(String));                          // キー
        dtb.Columns.Add(StringTable.agv(-76188562), typeof(String));   // 年
        dtb.Columns.Add(StringTable.agv(-76188653), typeof(String));   // 月
        dtb.Columns.Add(StringTable.agv(-76195489), typeof(String));   // 日
        dtb.Columns.Add(StringTable.agv(-76194546), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76194530), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196757), typeof(String));   // 締め年
        dtb.Columns.Add(StringTable.agv(-76194065), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76194079), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196741), typeof(String));   // 締め月
        dtb.Columns.Add(StringTable.agv(-76196513), typeof(String));   // bma のキー
        dtb.Columns.Add(StringTable.agv(-76196202), typeof(String));   // 区分
        dtb.Columns.Add(StringTable.agv(-76196252), typeof(String));   // bmb のキー
        dtb.Columns.Add(StringTable.agv(-76196837), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196373), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196359), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196414), typeof(String));
        dtb.Columns.Add(StringTable.agv(-76196716), typeof(String));   // 日付 (NumberFormats.EntryDateFormat)
        // The two amount columns are Decimal, and they are the only columns here that are not
        // String. Because of that, Sum in DataTable.Compute adds them as numbers rather than as
        // text.
        dtb.Columns.Add(StringTable.agv(-76190462), typeof(Decimal));  // 金額 1 (Compute Sum)
        dtb.Columns.Add(StringTable.agv(-76190444), typeof(Decimal));  // 金額 2 (Compute Sum)
    }

    /// <summary>項目表 (bma)。</summary>
    private static void CreateItemTable(DataTable dtb)
    {
        dtb.Columns.Add(KeyColumn, typeof(String));
        dtb.Columns.Add(NameColumn, typeof(String));
        // Int32 makes sorting by this column numeric: 10 comes after 9, whereas as text "10" would
        // come before "9".
        dtb.Columns.Add(OrderColumn, typeof(Int32));
        dtb.Columns.Add(UrlColumn, typeof(String));
        dtb.Columns.Add(KindColumn, typeof(String));
        dtb.Columns.Add(FlagColumn, typeof(String));
        dtb.Columns.Add(DescriptionColumn, typeof(String));
    }

    /// <summary>分類表 (bmb)。</summary>
    private static void CreateTagTable(DataTable dtb)
    {
        // The tag table repeats the item table's columns without the URL column and adds the group
        // code and group value columns.
        dtb.Columns.Add(KeyColumn, typeof(String));
        dtb.Columns.Add(NameColumn, typeof(String));
        dtb.Columns.Add(OrderColumn, typeof(Int32));
        dtb.Columns.Add(KindColumn, typeof(String));
        dtb.Columns.Add(FlagColumn, typeof(String));
        dtb.Columns.Add(DescriptionColumn, typeof(String));
        dtb.Columns.Add(GroupCodeColumn, typeof(String));
        dtb.Columns.Add(GroupValueColumn, typeof(String));
    }

    /// <summary>出力表 (bmc)、出力スタイル表 (bmd)。テキスト出力タブ (TextOutputView) が 1 行ずつ書く。</summary>
    private static void CreateTextTable(DataTable dtb)
    {
        // The column name comes from TextOutputView. Renaming it there changes both text tables,
        // and documents saved with the old name then fail IsDataSetValid.
        dtb.Columns.Add(TextOutputView.LineColumnName, typeof(String));
    }

    /// <summary>日ごとの記録表 (bme)。ReportBuilder.FilterTableByDate で絞り込まれる。</summary>
    private static void CreateNoteTable(DataTable dtb)
    {
        // These ids match the entry table's master key and date columns, so a row here and an
        // entry for the same item and day share their column names.
        dtb.Columns.Add(StringTable.agv(-76196513), typeof(String));   // bma のキー
        dtb.Columns.Add(StringTable.agv(-76188562), typeof(String));   // 年
        dtb.Columns.Add(StringTable.agv(-76188653), typeof(String));   // 月
        dtb.Columns.Add(StringTable.agv(-76195489), typeof(String));   // 日
        dtb.Columns.Add(StringTable.agv(-76196716), typeof(String));   // 日付
        // DatePicker shows the value of this title column as the text of each row in its one-day
        // list.
        dtb.Columns.Add(StringTable.agv(-76217766), typeof(String));   // 題名
    }

    /// <summary>日付つき一覧の表 (bmh)。DateFilteredGrid が列名で結び付ける。</summary>
    private static void CreateActiveTable(DataTable dtb)
    {
        // These names are plain literals, not StringTable ids, so each must match what the grid
        // binds to by name.
        dtb.Columns.Add("TENA_RENRAKU_DT", typeof(String));
        dtb.Columns.Add("MAKER_NM", typeof(String));
        dtb.Columns.Add("KAMOTSU_NM", typeof(String));
        dtb.Columns.Add("SIDASHIKO_NM", typeof(String));
        dtb.Columns.Add("OKURI_TYPE", typeof(String));
        dtb.Columns.Add("UNSO_NM", typeof(String));
        dtb.Columns.Add("KANRYO_YOUTEI_DT", typeof(String));
        dtb.Columns.Add("TO_NO", typeof(String));
    }

    /// <summary>プロパティ表 (bmi)。MainForm2 が 1 行目を読み書きする。</summary>
    private static void CreatePropertyTable(DataTable dtb)
    {
        // CreatePropertyRow and MergeDefaults address these columns by the same ids. A DataRow
        // indexer given a name the table lacks throws, so the ids here and in CreatePropertyRow
        // must stay identical.
        dtb.Columns.Add(StringTable.agv(-76162903), typeof(String));   // 選択中の記録のキー
        dtb.Columns.Add(StringTable.agv(-76162885), typeof(String));   // 分類の絞り込み
        dtb.Columns.Add(StringTable.agv(-76162936), typeof(String));   // 1 番目の文章の見出し
        dtb.Columns.Add(StringTable.agv(-76162918), typeof(String));   // 2 番目の文章の見出し
        dtb.Columns.Add(StringTable.agv(-76162964), typeof(Boolean));  // 1 番目の見出しのフラグ
        dtb.Columns.Add(StringTable.agv(-76162951), typeof(Boolean));  // 2 番目の見出しのフラグ
    }

    /// <summary>
    /// プロパティ表の初期値の行。空の画面から書き戻す値と同じにしておくので、
    /// 新しい文書は何もしなければ変更なしと比べられる。
    /// </summary>
    private static void CreatePropertyRow(DataTable dtb)
    {
        // NewRow gives a row with this table's columns that is not yet part of it. Every cell is
        // set before Rows.Add, so the default row has no DBNull that MergeDefaults would later
        // treat as missing.
        DataRow drow = dtb.NewRow();

        drow[StringTable.agv(-76162903)] = String.Empty;
        drow[StringTable.agv(-76162885)] = String.Empty;
        drow[StringTable.agv(-76162936)] = String.Empty;
        drow[StringTable.agv(-76162918)] = String.Empty;
        drow[StringTable.agv(-76162964)] = false;
        drow[StringTable.agv(-76162951)] = false;

        dtb.Rows.Add(drow);
    }
}
