/*
 * Builds report tables from ADO.NET DataTables. Most methods first copy their input or wrap it in
 * a new DataView, then narrow it with a RowFilter made by joining StringTable fragments around
 * caller values, sort it, and build the result with ToTable, so in those methods the caller's
 * table and its DefaultView stay unchanged. Some results gain lookup columns filled through
 * FindValueByKey, FindTextByKey and ResolveAbbreviation. Others are grouped tables whose rows hold
 * two Compute aggregates, their difference, counts and an empty flag. A further group reduces rows
 * to one decimal total of value2 minus value1, while SaveRecord and DeleteRowsByKey edit a table
 * in place by key. ToDecimal and ToInt turn null, DBNull or unparsable cells into zero, which lets
 * empty aggregates fall through as 0.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;


/// <summary>帳票用のデータテーブルを作成する処理の集合です。</summary>
internal sealed class ReportBuilder {
    /// <summary>
    /// Source DataSet exposed through SourceDataSet; nothing else in this class reads it.
    /// </summary>
    DataSet ds;
    /// <summary>
    /// Report DataSet; the ReportDataSet setter is the only place that refreshes the five cached
    /// tables below from it.
    /// </summary>
    DataSet ds2;
    /// <summary>
    /// These tables are looked up by name from ds2 when ReportDataSet is set, and PrimaryTable
    /// through QuinaryTable return them as they are. They are not refreshed if ds2's table
    /// collection changes later, and each is null when ds2 has no table of that name.
    /// </summary>
    DataTable dt_10;
    DataTable dt_20;
    DataTable dt_30;
    DataTable dt_40;
    DataTable dt_50;

    internal ReportBuilder() {
    }

    /// <summary>元データのデータセットを取得、設定します。</summary>
    internal DataSet SourceDataSet {
        get {
            return ds;
        }
        set {
            ds = value;
        }
    }


    /// <summary>帳票で使用する情報を保持するデータセットを取得、設定します。</summary>
    internal DataSet ReportDataSet {
        get {
            return ds2;
        }
        set {
            ds2 = value;
            // A null DataSet clears all five cached tables, so the accessors then return null
            // instead of tables from an earlier DataSet.
            if ( ds2 == null ) {
                dt_10 = null;
                dt_20 = null;
                dt_30 = null;
                dt_40 = null;
                dt_50 = null;
                return;
            }
            // Lookup is by name through NumberFormats constants. The string indexer gives null for
            // a missing name, so a DataSet without one of these tables leaves that accessor
            // returning null instead of throwing.
            dt_10 = ds2.Tables[ NumberFormats.EntryTable ];
            dt_20 = ds2.Tables[ NumberFormats.ItemTable ];
            dt_30 = ds2.Tables[ NumberFormats.TagTable ];
            dt_40 = ds2.Tables[ NumberFormats.OutputTable ];
            dt_50 = ds2.Tables[ NumberFormats.OutputStyleTable ];
        }
    }


    /// <summary>1番目のデータテーブルを取得します。</summary>
    internal DataTable PrimaryTable() {
        // Returns the table cached by the ReportDataSet setter, not a fresh lookup in ds2.
        return dt_10;
    }
    /// <summary>2番目のデータテーブルを取得します。</summary>
    internal DataTable SecondaryTable() {
        return dt_20;
    }
    /// <summary>3番目のデータテーブルを取得します。</summary>
    internal DataTable TertiaryTable() {
        return dt_30;
    }
    /// <summary>4番目のデータテーブルを取得します。</summary>
    internal DataTable QuaternaryTable() {
        return dt_40;
    }
    /// <summary>5番目のデータテーブルを取得します。</summary>
    internal DataTable QuinaryTable() {
        return dt_50;
    }


    /// <summary>指定キーに該当する行の値を取得します。</summary>
    internal static string FindValueByKey( DataTable dt, string value ) {
        string retString = string.Empty;
        // The key goes between two StringTable fragments to form the Select filter; when several
        // rows match, only the first row in Select's result is read.
        DataRow[] dra = dt.Select( StringTable.agv( -76186624 ) + value + StringTable.agv( -76191229 ) );
        // No match leaves the result as the empty string, so callers get empty text rather than
        // null for unknown keys.
        if ( 0 < dra.Length ) {
            DataRow dr = dra[ 0 ];
            // ToString turns a DBNull cell into the empty string too, so an empty result does not
            // tell a missing row from an empty value.
            retString = dr[ StringTable.agv( -76186477 ) ].ToString();
        }
        return retString;
    }


    /// <summary>指定キーに該当する行の値を取得します。</summary>
    internal static string FindTextByKey( DataTable dt, string value ) {
        string retString = string.Empty;
        // Uses the same filter fragments and result column as FindValueByKey, so both methods
        // return the same text for the same table and key.
        DataRow[] dra = dt.Select( StringTable.agv( -76186624 ) + value + StringTable.agv( -76191229 ) );
        if ( 0 < dra.Length ) {
            DataRow dr = dra[ 0 ];
            retString = dr[ StringTable.agv( -76186477 ) ].ToString();
        }
        return retString;
    }

    /// <summary>区分コードから表示名を取得します。</summary>
    internal static string ResolveAbbreviation( string value ) {
        string retString = string.Empty;
        // Both checks run in turn. A value that matches neither code returns the empty string, and
        // if the two codes were equal the second assignment would win.
        if ( value == CodeGroups.PrimaryCode ) {
            retString = CodeGroups.PrimaryName;
        }
        if ( value == CodeGroups.SecondaryCode ) {
            retString = CodeGroups.SecondaryName;
        }
        return retString;
    }


    /// <summary>指定キーに該当する行オブジェクトを取得します。</summary>
    internal static DataRow FindFirstRow( DataTable dt, string code ) {
        // 検索のためにテーブルをコピー
        DataTable dt2 = dt.Copy();

        // 指定値でテーブルを検索
        DataRow[] dra = dt2.Select( StringTable.agv( -76186624 ) + code + StringTable.agv( -76191229 ) );
        // The returned row belongs to the copy, not to dt, so changing it does not change dt; null
        // means no row matched.
        if ( 0 < dra.Length ) {
            return dra[ 0 ];
        }
        return null;
    }


    /// <summary>指定キーに該当する行オブジェクトを取得します。</summary>
    internal static DataRow FindFirstRowCopy( DataTable dt, string code ) {
        // 検索のためにテーブルをコピー
        DataTable dt2 = dt.Copy();

        // 指定値でテーブルを検索
        DataRow[] dra = dt2.Select( StringTable.agv( -76186624 ) + code + StringTable.agv( -76191229 ) );
        // Same copy-then-Select lookup as FindFirstRow: returns the first matching row of the
        // copy, or null when none matches.
        if ( 0 < dra.Length ) {
            return dra[ 0 ];
        }
        return null;
    }


    /// <summary>2つのキーに該当する行オブジェクトを取得します。</summary>
    internal static DataRow FindRowByTwoKeys( DataTable dt, string key1, string key2 ) {
        // 検索のためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        // 指定値でテーブルを検索
        DataRow[] dra = dt2.Select( StringTable.agv( -76186624 ) + key1 + StringTable.agv( -76196119 ) + key2 + StringTable.agv( -76191229 ) );
        // Both keys go into one Select filter, joined by a StringTable fragment. The first row of
        // the copy that passes the filter is returned, or null when none does.
        if ( 0 < dra.Length ) {
            return dra[ 0 ];
        }
        return null;
    }


    /// <summary>日付で日次の表示データを取得します。</summary>
    internal static DataTable BuildDailyTable( DataTable dtD, DataTable dtM, DataTable dtU, DateTime d ) {
        // Splits the date into unpadded text, so month 3 and day 9 become "3" and "9", the same
        // text the int overload produces.
        return BuildDailyTable( dtD, dtM, dtU, d.Year.ToString(), d.Month.ToString(), d.Day.ToString() );
    }


    /// <summary>年、月、日を引数に渡して、日次の表示データを取得します</summary>
    internal static DataTable BuildDailyTable( DataTable dtD, DataTable dtM, DataTable dtU, int year, int month, int day ) {
        // The numbers are formatted with int.ToString and so are not zero-padded; the string
        // overload puts them into the filter exactly as given.
        return BuildDailyTable( dtD, dtM, dtU, year.ToString(), month.ToString(), day.ToString() );
    }


    /// <summary>年、月、日を引数に渡して、日次の表示データを取得します</summary>
    internal static DataTable BuildDailyTable( DataTable dtD, DataTable dtM, DataTable dtU, string year, string month, string day ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtD.Copy();
        // The filter and sort are set on the copy's default view, which leaves dtD and its own
        // DefaultView unchanged.
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        dv.RowFilter = StringTable.agv( -76196145 ) + year + StringTable.agv( -76196160 ) + month + StringTable.agv( -76196180 ) + day + StringTable.agv( -76191229 );
        // The year, month and day text go into the filter set just above exactly as passed,
        // between StringTable fragments. The sort set here fixes the row order of the returned
        // table.
        dv.Sort = StringTable.agv( -76196166 );
        // ToTable copies only the rows that pass the filter, in sort order, into a new table; the
        // columns added next extend that table, not dtD.
        DataTable dt2 = dv.ToTable();

        // 必要なカラムを追加
        dt2.Columns.Add( StringTable.agv( -76191138 ), typeof( string ) );
        // Three string columns are added to the filtered copy; they start empty and the loop below
        // fills them row by row.
        dt2.Columns.Add( StringTable.agv( -76191172 ), typeof( string ) );
        dt2.Columns.Add( StringTable.agv( -76196221 ),  typeof( string ) );

        for ( int i = 0; i < dt2.Rows.Count; i++ ) {
            DataRow dr = dt2.Rows[ i ];
            // v_sa is looked up in dtM and v_sisetu in dtU; a key with no match yields an empty
            // string in its new column.
            string v_sa = dr[ StringTable.agv( -76196513 ) ].ToString();
            string v_sisetu = dr[ StringTable.agv( -76196252 ) ].ToString();
            string v_sime_yyyy = dr[ StringTable.agv( -76196757 ) ].ToString();
            string v_sime_mm = dr[ StringTable.agv( -76196741 ) ].ToString();
            // Two parts are joined with a StringTable separator. If only one part is empty the
            // separator stays in the text; the joined text is cleared only when both parts are
            // empty.
            string v_sime = v_sime_yyyy + StringTable.agv( -76196234 ) + v_sime_mm;

            if ( v_sime_yyyy.Length == 0 && v_sime_mm.Length == 0 ) {
                v_sime = string.Empty;
            }
            dr[ StringTable.agv( -76191138 ) ] = FindValueByKey( dtM, v_sa );
            dr[ StringTable.agv( -76191172 ) ] = FindTextByKey( dtU, v_sisetu );
            dr[ StringTable.agv( -76196221 ) ] = v_sime;
        }
        return dt2;
    }


    /// <summary>年、月を引数に渡して、表示データを取得します</summary>
    internal static DataTable BuildTableByTwoKeys( DataTable dtD, DataTable dtM, DataTable dtU, int year, int month ) {
        // As in the int overload of BuildDailyTable, the numbers are passed on as unpadded text.
        return BuildTableByTwoKeys( dtD, dtM, dtU, year.ToString(), month.ToString() );
    }


    /// <summary>年、月を引数に渡して、表示データを取得します</summary>
    internal static DataTable BuildTableByTwoKeys( DataTable dtD, DataTable dtM, DataTable dtU, string year, string month ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtD.Copy();
        // Follows the same copy, filter and sort path as BuildDailyTable, but filters by year and
        // month only, uses a different sort, and adds just the two lookup columns.
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        dv.RowFilter = StringTable.agv( -76196145 ) + year + StringTable.agv( -76196160 ) + month + StringTable.agv( -76191229 );
        dv.Sort = StringTable.agv( -76196277 );
        DataTable dt2 = dv.ToTable();

        // 必要なカラムを追加
        dt2.Columns.Add( StringTable.agv( -76191138 ), typeof( string ) );
        dt2.Columns.Add( StringTable.agv( -76191172 ), typeof( string ) );

        for ( int i = 0; i < dt2.Rows.Count; i++ ) {
            DataRow dr = dt2.Rows[ i ];
            string v_sa = dr[ StringTable.agv( -76196513 ) ].ToString();
            string v_sisetu = dr[ StringTable.agv( -76196252 ) ].ToString();
            dr[ StringTable.agv( -76191138 ) ] = FindValueByKey( dtM, v_sa );
            dr[ StringTable.agv( -76191172 ) ] = FindTextByKey( dtU, v_sisetu );
        }
        return dt2;
    }


    /// <summary>期間と条件で抽出し、名称と差額を付けた表示データを取得します。</summary>
    internal static DataTable BuildRangeSummary( DataTable dtSrc, DataTable dtM, DataTable dtU, DateTime? dtFrom, DateTime? dtTo, string cond1, string cond2, string cond3, string kind, string text ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        // cond1, cond2, cond3, kind and text must not be null, since their Length is read
        // directly; an empty string skips that clause.
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76197198 );
        // Each date bound is optional; a missing dtFrom or dtTo leaves that side of the range
        // without a clause.
        if ( dtFrom.HasValue ) {
            string fromText = dtFrom.Value.ToString( NumberFormats.EntryDateFormat );
            filter = filter + StringTable.agv( -76196310 ) + fromText + StringTable.agv( -76196289 );
        }
        if ( dtTo.HasValue ) {
            string toText = dtTo.Value.ToString( NumberFormats.EntryDateFormat );
            filter = filter + StringTable.agv( -76196303 ) + toText + StringTable.agv( -76191229 );
        }
        // cond1 to cond3 are inserted as given between fragments, and only non-empty values add a
        // clause.
        if ( 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        if ( 0 < kind.Length ) {
            // Any non-empty kind other than ReportKinds.StandardKind takes the second fragment, so
            // ExtendedKind, AlternateKind, LegacyKind and unknown values all filter the same way.
            if ( kind == ReportKinds.StandardKind ) {
                filter += StringTable.agv( -76195890 );
            } else {
                filter += StringTable.agv( -76195926 );
            }
        }
        if ( 0 < text.Length ) {
            // The search text is escaped once, and the same escaped value goes into four clauses
            // placed between an opening and a closing fragment.
            string escaped = EscapeFilterValue( text );
            filter += StringTable.agv( -76195962 );
            filter = filter + StringTable.agv( -76195941 ) + escaped + StringTable.agv( -76195997 );
            filter = filter + StringTable.agv( -76195980 ) + escaped + StringTable.agv( -76195997 );
            filter = filter + StringTable.agv( -76196006 ) + escaped + StringTable.agv( -76195997 );
            filter = filter + StringTable.agv( -76196033 ) + escaped + StringTable.agv( -76196087 );
            filter += StringTable.agv( -76196066 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76196277 );
        // ToTable builds a new table from the filtered, sorted rows; the six string columns added
        // next hold lookup names and formatted amounts.
        DataTable dt5 = dv.ToTable();

        // 必要なカラムを追加
        dt5.Columns.Add( StringTable.agv( -76191138 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76196787 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76191172 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76196777 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76196827 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76196816 ), typeof( string ) );

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string code1 = dr[ StringTable.agv( -76196513 ) ].ToString();
            // code1 is looked up in dtM, kindCode becomes a display name through
            // ResolveAbbreviation, and code2 is looked up in dtU.
            string kindCode = dr[ StringTable.agv( -76196202 ) ].ToString();
            string code2 = dr[ StringTable.agv( -76196252 ) ].ToString();
            dr[ StringTable.agv( -76191138 ) ] = FindValueByKey( dtM, code1 );
            dr[ StringTable.agv( -76196787 ) ] = ResolveAbbreviation( kindCode );
            dr[ StringTable.agv( -76191172 ) ] = FindTextByKey( dtU, code2 );

            // Null or unparsable amounts count as 0 through ToDecimal, so such a row still gets a
            // difference. For example, value1 1200 and value2 1500 give a diff of 300.
            decimal value1 = ToDecimal( dr[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( dr[ StringTable.agv( -76190444 ) ] );
            decimal diff = value2 - value1;
            // Unlike the aggregate tables, this result holds amounts as text formatted with
            // NumberFormats.DefaultNumberFormat, so sorting or comparing these columns later works
            // on strings.
            dr[ StringTable.agv( -76196777 ) ] = value1.ToString( NumberFormats.DefaultNumberFormat );
            dr[ StringTable.agv( -76196827 ) ] = value2.ToString( NumberFormats.DefaultNumberFormat );
            dr[ StringTable.agv( -76196816 ) ] = diff.ToString( NumberFormats.DefaultNumberFormat );
        }
        return dt5;
    }


    /// <summary>テーブルをソートしたコピーを取得します。</summary>
    internal static DataTable SortedCopy( DataTable dt ) {
        // ソートのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        // Sorting the copy's default view and calling ToTable returns a new table in that order,
        // while dt's own view stays unsorted.
        DataView dv = dt2.DefaultView;
        dv.Sort = StringTable.agv( -76196074 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }


    /// <summary>1番目の区分の行を取得します。</summary>
    internal static DataTable GetPrimaryCodeRows( DataTable dt ) {
        return GetRowsByCode( dt, CodeGroups.PrimaryCode );
    }
    /// <summary>2番目の区分の行を取得します。</summary>
    internal static DataTable GetSecondaryCodeRows( DataTable dt ) {
        return GetRowsByCode( dt, CodeGroups.SecondaryCode );
    }


    /// <summary>指定区分の行を取得します。</summary>
    internal static DataTable GetRowsByCode( DataTable dt, string code ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        // The code goes between fragments to filter the copy, and ToTable returns only the
        // matching rows in sort order; no match gives an empty table that still has dt's columns.
        DataView dv = dt2.DefaultView;
        dv.RowFilter = StringTable.agv( -76195593 ) + code + StringTable.agv( -76191229 );
        dv.Sort = StringTable.agv( -76196074 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }


    /// <summary>指定区分の重複しないコードを取得します。</summary>
    internal static DataTable GetDistinctCodes( DataTable dt, string code ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        // ToTable with distinct set to true and one column name returns a one-column table holding
        // each value once, taken from the filtered, sorted view.
        DataView dv = dt2.DefaultView;
        dv.RowFilter = StringTable.agv( -76195645 ) + code + StringTable.agv( -76191229 );
        dv.Sort = StringTable.agv( -76195679 );
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76195679 ) } );
        return dt5;
    }


    /// <summary>日付で抽出したデータを取得します。</summary>
    internal static DataTable BuildTableForDate( DataTable dt, string code, DateTime d ) {
        // Passes the date's year, month and day as ints, so all three date clauses are applied.
        return FilterTableByDate( dt, code, d.Year, d.Month, d.Day );
    }


    /// <summary>年月で抽出したデータを取得します。</summary>
    internal static DataTable BuildTableForMonth( DataTable dt, string code, int year, int month ) {
        // A null day leaves the day clause out, so every day of the month passes.
        return FilterTableByDate( dt, code, year, month, default( int? ) );
    }


    /// <summary>コードと年、月、日で抽出したデータを取得します。</summary>
    internal static DataTable FilterTableByDate( DataTable dt, string code, int? year, int? month, int? day ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76197198 );
        // A null or empty code skips its clause, and each null date part skips its own; with all
        // of them omitted, only the base clause remains.
        if ( code != null && 0 < code.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + code + StringTable.agv( -76191229 );
        }
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( month.HasValue ) {
            filter = filter + StringTable.agv( -76197276 ) + month.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( day.HasValue ) {
            filter = filter + StringTable.agv( -76197261 ) + day.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        // The result is ordered by the column that SaveRecord fills with the formatted date.
        dv.Sort = StringTable.agv( -76196716 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }


    /// <summary>上位20件のコードと名称を取得します。</summary>
    internal static DataTable BuildTopTable( DataTable dt, DataTable dtM ) {
        // Fixes the limit at 20; BuildTopNTable explains how the limit applies.
        return BuildTopNTable( dt, dtM, 20 );
    }


    /// <summary>上位の指定件数分のコードと名称を取得します。</summary>
    internal static DataTable BuildTopNTable( DataTable dt, DataTable dtM, int max ) {
        // ソートのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;

        // フィルタ実行、ソート実行
        dv.RowFilter = StringTable.agv( -76195659 );
        dv.Sort = StringTable.agv( -76195708 );
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76196513 ) } );

        // 必要なカラムを追加
        dt5.Columns.Add( StringTable.agv( -76191138 ), typeof( string ) );

        // Names are filled for at most max rows, and then the loop stops. Rows after that stay in
        // the table with a null name, so the table is not cut down to max rows: 25 distinct codes
        // with max 20 give 25 rows, with only the first 20 named.
        int cnt = 0;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string code = dr[ StringTable.agv( -76196513 ) ].ToString();
            string vName = FindValueByKey( dtM, code );
            dr[ StringTable.agv( -76191138 ) ] = vName;

            cnt++;
            // The count is checked after the name is set, so a max of 0 or less still names the
            // first row.
            if ( max <= cnt ) break;
        }
        return dt5;
    }


    /// <summary>1番目の区分の上位20件を取得します。</summary>
    internal static DataTable BuildPrimaryTable( DataTable dt, DataTable dtM ) {
        return BuildCodeTable( dt, dtM, CodeGroups.PrimaryCode );
    }
    /// <summary>2番目の区分の上位20件を取得します。</summary>
    internal static DataTable BuildSecondaryTable( DataTable dt, DataTable dtM ) {
        return BuildCodeTable( dt, dtM, CodeGroups.SecondaryCode );
    }
    /// <summary>指定区分の上位20件を取得します。</summary>
    internal static DataTable BuildCodeTable( DataTable dt, DataTable dtM, string code ) {
        // Fixes the limit at 20 for BuildTopNByCode.
        return BuildTopNByCode( dt, dtM, code, 20 );
    }
    /// <summary>1番目の区分の上位の指定件数分を取得します。</summary>
    internal static DataTable BuildPrimaryTopN( DataTable dt, DataTable dtM, int max ) {
        return BuildTopNByCode( dt, dtM, CodeGroups.PrimaryCode, max );
    }
    /// <summary>2番目の区分の上位の指定件数分を取得します。</summary>
    internal static DataTable BuildSecondaryTopN( DataTable dt, DataTable dtM, int max ) {
        return BuildTopNByCode( dt, dtM, CodeGroups.SecondaryCode, max );
    }


    /// <summary>指定区分の上位の指定件数分のコードと名称を取得します。</summary>
    internal static DataTable BuildTopNByCode( DataTable dt, DataTable dtM, string code, int max ) {
        // ソートのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;

        // フィルタ実行、ソート実行
        dv.RowFilter = StringTable.agv( -76195740 ) + code + StringTable.agv( -76191229 );
        dv.Sort = StringTable.agv( -76195708 );
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76196252 ) } );

        // 必要なカラムを追加
        dt5.Columns.Add( StringTable.agv( -76191172 ), typeof( string ) );

        int cnt = 0;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76196252 ) ].ToString();
            string vName = FindTextByKey( dtM, key );
            dr[ StringTable.agv( -76191172 ) ] = vName;

            cnt++;
            if ( max <= cnt ) break;
        }
        return dt5;
    }


    /// <summary>一覧用の行を取得します。</summary>
    internal static DataTable GetListRows( DataTable dt ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // The filter and sort are fixed StringTable strings; the returned rows keep all of dt's
        // columns.
        dv.RowFilter = StringTable.agv( -76195776 );
        dv.Sort = StringTable.agv( -76186522 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }
    /// <summary>1番目の区分の一覧用の行を取得します。</summary>
    internal static DataTable GetPrimaryListRows( DataTable dt ) {
        return GetListRowsByCode( dt, CodeGroups.PrimaryCode );
    }
    /// <summary>2番目の区分の一覧用の行を取得します。</summary>
    internal static DataTable GetSecondaryListRows( DataTable dt ) {
        return GetListRowsByCode( dt, CodeGroups.SecondaryCode );
    }


    /// <summary>指定区分の一覧用の行を取得します。</summary>
    internal static DataTable GetListRowsByCode( DataTable dt, string code ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // The filter opens like the one in GetRowsByCode but closes with a different fragment, and
        // the sort is the same as in GetListRows.
        dv.RowFilter = StringTable.agv( -76195593 ) + code + StringTable.agv( -76195793 );
        dv.Sort = StringTable.agv( -76186522 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }


    #region 集計

    /// <summary>年、月で抽出し、日付ごとに集計します。</summary>
    internal static DataTable BuildDailyTotals( DataTable dtSrc, int? year, int? month ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76197198 );
        // A null year or month drops that clause, so with both null every row that passes the base
        // clause is grouped.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( month.HasValue ) {
            filter = filter + StringTable.agv( -76197276 ) + month.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76196716 );
        // dtFiltered keeps every filtered row for Compute, while the distinct ToTable on the next
        // line keeps one row per grouping value. Both come from the same view, so each grouping
        // value has at least one source row.
        DataTable dtFiltered = dv.ToTable();

        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76196716 ) } );
        // The three decimal columns receive the two aggregates and their difference.
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76196716 ) ].ToString();
            // The grouping value is wrapped between fragments to pick out the dtFiltered rows for
            // that value.
            string where = StringTable.agv( -76195788 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            // Compute gives DBNull when nothing can be aggregated, and ToDecimal maps DBNull to 0,
            // so these checks only guard against a null reference.
            if ( sum1 != null ) {
                value1 = ToDecimal( sum1 );
            }
            if ( sum2 != null ) {
                value2 = ToDecimal( sum2 );
            }
            // The difference is value2 minus value1; for example, 800 and 650 give -150.
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
        }
        return dt5;
    }


    /// <summary>コードと年で抽出し、月ごとに集計します。</summary>
    internal static DataTable BuildMonthlyTableForCode( DataTable dtSrc, string code, int year ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行
        string filter = StringTable.agv( -76195360 ) + code + StringTable.agv( -76191229 );
        // Unlike FilterTableByDate, the code and the year always add their clauses here.
        filter = filter + StringTable.agv( -76197226 ) + year.ToString() + StringTable.agv( -76191229 );
        dv.RowFilter = filter;
        DataTable dtFiltered = dv.ToTable();

        // Groups by the month column, one row per month present in the filtered rows. A month with
        // no rows gets no row here, unlike BuildMonthlyTable, which always builds twelve.
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76188653 ) } );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        // The empty flag defaults to false, and the loop sets it to true only when both aggregates
        // come back as DBNull.
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76188653 ) ].ToString();
            string where = StringTable.agv( -76195339 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            // When only one aggregate is DBNull, ToDecimal turns it into 0 and the other value is
            // kept, so the difference is still computed.
            if ( DBNull.Value == sum1 && DBNull.Value == sum2 ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
        }

        // Sorting through the default view and calling ToTable replaces dt5 with a new table
        // ordered by month; the rows built above are copied into it.
        DataView dvResult = dt5.DefaultView;
        dvResult.Sort = StringTable.agv( -76188653 );
        dt5 = dvResult.ToTable();
        return dt5;
    }


    /// <summary>2つのキーと年で抽出し、月ごとに集計します。</summary>
    internal static DataTable BuildMonthlyTableForKeys( DataTable dtSrc, string key1, string key2, int? year ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行
        string filter = StringTable.agv( -76195385 ) + key1 + StringTable.agv( -76196119 ) + key2 + StringTable.agv( -76191229 );
        // Both keys are required and are joined by the same fragment FindRowByTwoKeys uses; only
        // the year clause is optional.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        DataTable dtFiltered = dv.ToTable();

        // From here on the method works like BuildMonthlyTableForCode: one row per month present,
        // the same empty-flag rule, and a final sort by month.
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76188653 ) } );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76188653 ) ].ToString();
            string where = StringTable.agv( -76195339 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            if ( DBNull.Value == sum1 && DBNull.Value == sum2 ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
        }

        DataView dvResult = dt5.DefaultView;
        dvResult.Sort = StringTable.agv( -76188653 );
        dt5 = dvResult.ToTable();
        return dt5;
    }


    /// <summary>条件で抽出し、1月から12月までの月ごとに集計します。</summary>
    internal static DataTable BuildMonthlyTable( DataTable dtSrc, int? year, string cond1, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76197198 );
        // The null checks let callers pass either null or empty for any condition, and both skip
        // the clause.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76188653 );
        // dtFiltered is the only source for the aggregates computed below.
        DataTable dtFiltered = dv.ToTable();

        // テーブル作成
        DataTable dt5 = new DataTable();
        // Unlike the grouping methods, this table is built from scratch with fixed columns, so its
        // shape does not depend on dtSrc.
        dt5.Columns.Add( StringTable.agv( -76188653 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190726 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195417 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195402 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // Always adds twelve rows keyed "1" to "12" without padding, so months with no data still
        // appear, with zero amounts and the empty flag set.
        for ( int month = 1; month <= 12; month++ ) {
            DataRow dr1 = dt5.NewRow();
            dr1[ StringTable.agv( -76188653 ) ] = month.ToString();
            // The display text uses a StringTable format string plus a suffix, kept separate from
            // the unpadded key used for matching.
            dr1[ StringTable.agv( -76190726 ) ] = month.ToString( StringTable.agv( -76190002 ) ) + StringTable.agv( -76192185 );
            dt5.Rows.Add( dr1 );
        }

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76188653 ) ].ToString();
            string where = StringTable.agv( -76195339 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            // count decides whether a month is empty. countPlus and countMinus use the same where
            // with an extra condition appended; the first of those is the fragment
            // BuildRangeSummary adds for ReportKinds.StandardKind.
            object count = dtFiltered.Compute( StringTable.agv( -76195450 ), where );
            object countPlus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195890 ) );
            object countMinus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195485 ) );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            decimal decPlus = ToDecimal( countPlus );
            decimal decMinus = ToDecimal( countMinus );
            // A zero count sets the empty flag and leaves both amounts at 0, so diff is 0; all
            // three counts are written either way.
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
            dr[ StringTable.agv( -76195417 ) ] = decPlus;
            dr[ StringTable.agv( -76195402 ) ] = decMinus;
        }
        return dt5;
    }


    /// <summary>条件で抽出し、1日から31日までの日ごとに集計します。</summary>
    internal static DataTable BuildDayOfMonthTable( DataTable dtSrc, int? year, string cond1, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76197198 );
        // Filtering is the same as in BuildMonthlyTable; only the grouping differs.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76195489 );
        DataTable dtFiltered = dv.ToTable();

        // テーブル作成
        DataTable dt5 = new DataTable();
        dt5.Columns.Add( StringTable.agv( -76195489 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190774 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // Always builds 31 rows keyed "1" to "31", whatever months the data covers; a day with no
        // rows gets count 0, zero amounts and the empty flag.
        for ( int day = 1; day <= 31; day++ ) {
            DataRow dr1 = dt5.NewRow();
            dr1[ StringTable.agv( -76195489 ) ] = day.ToString();
            dr1[ StringTable.agv( -76190774 ) ] = day.ToString( StringTable.agv( -76190002 ) ) + StringTable.agv( -76191205 );
            dt5.Rows.Add( dr1 );
        }

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76195489 ) ].ToString();
            // The opening fragment differs from the one the month tables use, and the count has
            // its own aggregate expression; only this one count is kept here, with no plus or
            // minus counts.
            string where = StringTable.agv( -76195499 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            object count = dtFiltered.Compute( StringTable.agv( -76195543 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
        }
        return dt5;
    }


    /// <summary>条件で抽出し、曜日ごとに集計します。</summary>
    internal static DataTable BuildWeekdayTable( DataTable dtSrc, int? year, string cond1, string cond2, string cond3 ) {
        // 曜日のカラムを追加するためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        // A new int column on the copy holds each row's weekday; it is filled before filtering so
        // the filter and the grouping can use it.
        dt.Columns.Add( StringTable.agv( -76195530 ), typeof( int ) );

        for ( int i = 0; i < dt.Rows.Count; i++ ) {
            DataRow dr = dt.Rows[ i ];
            string dateText = dr[ StringTable.agv( -76196716 ) ].ToString();
            DateTime date;
            // DateTime.TryParse reads the text with the current culture, and (int)DayOfWeek gives
            // 0 for Sunday through 6 for Saturday. Text that does not parse gets -1, which matches
            // none of the seven result rows.
            if ( DateTime.TryParse( dateText, out date ) ) {
                dr[ StringTable.agv( -76195530 ) ] = (int)date.DayOfWeek;
            } else {
                dr[ StringTable.agv( -76195530 ) ] = -1;
            }
        }

        // フィルタ実行、ソート実行
        DataView dv = dt.DefaultView;
        // The base clause differs from the other methods' base clause; the year and condition
        // clauses match BuildMonthlyTable.
        string filter = StringTable.agv( -76195578 );
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76195530 );
        DataTable dtFiltered = dv.ToTable();

        // テーブル作成
        DataTable dt5 = new DataTable();
        dt5.Columns.Add( StringTable.agv( -76195530 ), typeof( int ) );
        dt5.Columns.Add( StringTable.agv( -76190756 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // Seven display names indexed 0 to 6. The loop stores the index as the key, so the name at
        // index i labels the rows whose DayOfWeek value is i.
        string[] dayNames = {
            StringTable.agv( -76191205 ),
            StringTable.agv( -76192185 ),
            StringTable.agv( -76187147 ),
            StringTable.agv( -76187190 ),
            StringTable.agv( -76187197 ),
            StringTable.agv( -76187176 ),
            StringTable.agv( -76187183 )
        };
        for ( int i = 0; i < dayNames.Length; i++ ) {
            DataRow dr1 = dt5.NewRow();
            dr1[ StringTable.agv( -76195530 ) ] = i;
            dr1[ StringTable.agv( -76190756 ) ] = dayNames[ i ];
            dt5.Rows.Add( dr1 );
        }

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76195530 ) ].ToString();
            // The key is an int and gets no closing fragment, so the where is one prefix followed
            // by the number, for example the prefix and "3" for rows computed as Wednesday.
            string where = StringTable.agv( -76195566 ) + key;
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            object count = dtFiltered.Compute( StringTable.agv( -76195101 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
        }
        return dt5;
    }


    /// <summary>条件で抽出し、値の範囲ごとに集計します。</summary>
    internal static DataTable BuildRangeBandTable( DataTable dtSrc, int? year, string cond1, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行、ソート実行
        string filter = StringTable.agv( -76195126 );
        // The base clause differs from the other methods' base clause; the year and condition
        // clauses are added as in BuildMonthlyTable.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76196757 );
        DataTable dtFiltered = dv.ToTable();

        // テーブル作成
        DataTable dt5 = new DataTable();
        // The seven band rows come from the three parallel arrays below, which must have the same
        // length because one index reads all three.
        dt5.Columns.Add( StringTable.agv( -76196757 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76196741 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190801 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // lowerValues starts with an empty entry and upperValues ends with one. An empty bound
        // adds no clause, so the first band has no lower clause and the last band has no upper
        // clause.
        string[] lowerValues = {
            string.Empty,
            StringTable.agv( -76195114 ),
            StringTable.agv( -76195158 ),
            StringTable.agv( -76195138 ),
            StringTable.agv( -76195150 ),
            StringTable.agv( -76195194 ),
            StringTable.agv( -76195174 )
        };
        string[] upperValues = {
            StringTable.agv( -76195218 ),
            StringTable.agv( -76195230 ),
            StringTable.agv( -76195210 ),
            StringTable.agv( -76195254 ),
            StringTable.agv( -76195234 ),
            StringTable.agv( -76195246 ),
            string.Empty
        };
        string[] labels = {
            StringTable.agv( -76195290 ),
            StringTable.agv( -76195275 ),
            StringTable.agv( -76195306 ),
            StringTable.agv( -76194821 ),
            StringTable.agv( -76194852 ),
            StringTable.agv( -76194911 ),
            StringTable.agv( -76194942 )
        };
        for ( int i = 0; i < labels.Length; i++ ) {
            DataRow dr1 = dt5.NewRow();
            dr1[ StringTable.agv( -76196757 ) ] = lowerValues[ i ];
            dr1[ StringTable.agv( -76196741 ) ] = upperValues[ i ];
            dr1[ StringTable.agv( -76190801 ) ] = labels[ i ];
            dt5.Rows.Add( dr1 );
        }

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            // Each band's where starts from the base clause and adds a lower clause and an upper
            // clause only for non-empty bounds; the same zero-count rule as in the other tables
            // then applies.
            string lower = dr[ StringTable.agv( -76196757 ) ].ToString();
            string upper = dr[ StringTable.agv( -76196741 ) ].ToString();
            string where = StringTable.agv( -76197198 );
            if ( 0 < lower.Length ) {
                where = where + StringTable.agv( -76194927 ) + lower + StringTable.agv( -76191229 );
            }
            if ( 0 < upper.Length ) {
                where = where + StringTable.agv( -76194951 ) + upper + StringTable.agv( -76191229 );
            }
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            object count = dtFiltered.Compute( StringTable.agv( -76195007 ), where );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
        }
        return dt5;
    }


    /// <summary>年で抽出し、コードごとに集計します。</summary>
    internal static DataTable BuildTableForPeriod( DataTable dt, DataTable dtM, int? year ) {
        // Year only: passes a null month and empty cond2 and cond3 to BuildPeriodTable.
        return BuildPeriodTable( dt, dtM, year, default( int? ), string.Empty, string.Empty );
    }

    /// <summary>年と条件で抽出し、コードごとに集計します。</summary>
    internal static DataTable BuildTableForPeriod( DataTable dt, DataTable dtM, int? year, string cond2, string cond3 ) {
        return BuildPeriodTable( dt, dtM, year, default( int? ), cond2, cond3 );
    }


    /// <summary>年、月と条件で抽出し、コードごとに集計します。</summary>
    internal static DataTable BuildPeriodTable( DataTable dtSrc, DataTable dtM, int? year, int? month, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行
        string filter = StringTable.agv( -76195659 );
        // The filter starts from the same base clause as BuildTopNTable, then adds year, month,
        // cond2 and cond3 when given; this method has no cond1 parameter.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( month.HasValue ) {
            filter = filter + StringTable.agv( -76197276 ) + month.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        DataTable dtFiltered = dv.ToTable();

        // One result row per distinct code in the filtered rows; each row gets its name from dtM
        // through FindValueByKey and its aggregates from dtFiltered.
        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76196513 ) } );
        dt5.Columns.Add( StringTable.agv( -76191138 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195417 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195402 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string code = dr[ StringTable.agv( -76196513 ) ].ToString();
            string vName = FindValueByKey( dtM, code );
            dr[ StringTable.agv( -76191138 ) ] = vName;

            // The where uses the same opening fragment as BuildMonthlyTableForCode and SumForCode,
            // picking out this code's rows in dtFiltered.
            string where = StringTable.agv( -76195360 ) + code + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            // Here count uses the same aggregate expression as countPlus and countMinus, just
            // without their extra condition.
            object count = dtFiltered.Compute( StringTable.agv( -76195435 ), where );
            object countPlus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195890 ) );
            object countMinus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195485 ) );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            decimal decPlus = ToDecimal( countPlus );
            decimal decMinus = ToDecimal( countMinus );
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
                dr[ StringTable.agv( -76188737 ) ] = false;
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
            dr[ StringTable.agv( -76195417 ) ] = decPlus;
            dr[ StringTable.agv( -76195402 ) ] = decMinus;
        }

        DataView dvResult = dt5.DefaultView;
        // The final sort uses a StringTable sort string over the finished columns, and ToTable
        // replaces dt5 with the sorted copy.
        dvResult.Sort = StringTable.agv( -76195032 );
        dt5 = dvResult.ToTable();
        return dt5;
    }


    /// <summary>1番目の区分を年で抽出し、集計します。</summary>
    internal static DataTable BuildPrimaryPeriodTable( DataTable dt, DataTable dtM, int? year ) {
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.PrimaryCode, year, default( int? ) );
    }
    /// <summary>1番目の区分を年、月で抽出し、集計します。</summary>
    internal static DataTable BuildTableForPeriod( DataTable dt, DataTable dtM, int? year, int? month ) {
        // Passes CodeGroups.PrimaryCode and the month on to BuildTableForPeriodByCode.
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.PrimaryCode, year, month );
    }
    /// <summary>1番目の区分を年と条件で抽出し、集計します。</summary>
    internal static DataTable BuildTableForPeriod( DataTable dt, DataTable dtM, int? year, string cond1 ) {
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.PrimaryCode, year, default( int? ), cond1 );
    }
    /// <summary>2番目の区分を年で抽出し、集計します。</summary>
    internal static DataTable BuildSecondaryPeriodTable( DataTable dt, DataTable dtM, int? year ) {
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.SecondaryCode, year, default( int? ) );
    }
    /// <summary>2番目の区分を年、月で抽出し、集計します。</summary>
    internal static DataTable BuildPrimaryPeriodTable( DataTable dt, DataTable dtM, int? year, int? month ) {
        // This overload passes CodeGroups.SecondaryCode.
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.SecondaryCode, year, month );
    }
    /// <summary>2番目の区分を年と条件で抽出し、集計します。</summary>
    internal static DataTable BuildPrimaryPeriodTable( DataTable dt, DataTable dtM, int? year, string cond1 ) {
        return BuildTableForPeriodByCode( dt, dtM, CodeGroups.SecondaryCode, year, default( int? ), cond1 );
    }
    /// <summary>指定区分を年で抽出し、集計します。</summary>
    internal static DataTable BuildTableForPeriodByCode( DataTable dt, DataTable dtM, string code, int? year ) {
        // In this chain of overloads, each fills one more argument with null or empty until the
        // six-argument version does the work.
        return BuildTableForPeriodByCode( dt, dtM, code, year, default( int? ) );
    }
    /// <summary>指定区分を年、月で抽出し、集計します。</summary>
    internal static DataTable BuildTableForPeriodByCode( DataTable dt, DataTable dtM, string code, int? year, int? month ) {
        return BuildTableForPeriodByCode( dt, dtM, code, year, month, string.Empty );
    }


    /// <summary>指定区分を年、月と条件で抽出し、コードごとに集計します。</summary>
    internal static DataTable BuildTableForPeriodByCode( DataTable dtSrc, DataTable dtM, string code, int? year, int? month, string cond1 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行
        string filter = StringTable.agv( -76195740 ) + code + StringTable.agv( -76191229 );
        // The code clause is always present, while year, month and cond1 are optional. Grouping is
        // by the column that FindTextByKey looks up in dtM.
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( month.HasValue ) {
            filter = filter + StringTable.agv( -76197276 ) + month.Value.ToString() + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        DataTable dtFiltered = dv.ToTable();

        DataTable dt5 = dv.ToTable( true, new string[] { StringTable.agv( -76196252 ) } );
        dt5.Columns.Add( StringTable.agv( -76191172 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195417 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195402 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        for ( int i = 0; i < dt5.Rows.Count; i++ ) {
            DataRow dr = dt5.Rows[ i ];
            string key = dr[ StringTable.agv( -76196252 ) ].ToString();
            string vName = FindTextByKey( dtM, key );
            dr[ StringTable.agv( -76191172 ) ] = vName;

            string where = StringTable.agv( -76195385 ) + key + StringTable.agv( -76191229 );
            object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
            object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
            // count uses its own aggregate expression here, while countPlus and countMinus use the
            // same one as in BuildPeriodTable.
            object count = dtFiltered.Compute( StringTable.agv( -76195066 ), where );
            object countPlus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195890 ) );
            object countMinus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195485 ) );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            decimal decPlus = ToDecimal( countPlus );
            decimal decMinus = ToDecimal( countMinus );
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
                dr[ StringTable.agv( -76188737 ) ] = false;
            }
            decimal diff = value2 - value1;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
            dr[ StringTable.agv( -76195417 ) ] = decPlus;
            dr[ StringTable.agv( -76195402 ) ] = decMinus;
        }

        DataView dvResult = dt5.DefaultView;
        // The result is sorted with its own StringTable sort string and rebuilt by ToTable before
        // it is returned.
        dvResult.Sort = StringTable.agv( -76195053 );
        dt5 = dvResult.ToTable();
        return dt5;
    }


    /// <summary>合計行の下に月ごとの集計行を並べたテーブルを取得します。</summary>
    internal static DataTable BuildTotalsTable( DataTable dtSrc, int? year, string cond1, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt = dtSrc.Copy();
        DataView dv = dt.DefaultView;

        // フィルタ実行
        string yearText = string.Empty;
        // yearText stays empty when no year is given; the total row's text and the month rows'
        // prefix both depend on it.
        string filter = StringTable.agv( -76197198 );
        if ( year.HasValue ) {
            yearText = year.Value.ToString();
            filter = filter + StringTable.agv( -76197226 ) + yearText + StringTable.agv( -76191229 );
        }
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        DataTable dtFiltered = dv.ToTable();

        // テーブル作成
        DataTable dt5 = new DataTable();
        dt5.Columns.Add( StringTable.agv( -76194612 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195417 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195402 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76194593 ), typeof( string ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // 合計行を作成
        DataRow drTotal = dt5.NewRow();
        // Without a year, the total row gets one fixed text and level; with a year, it gets the
        // year plus a suffix and the other level value.
        string totalText = StringTable.agv( -76194641 );
        string totalLevel = StringTable.agv( -76194656 );
        if ( 0 < yearText.Length ) {
            totalText = yearText + StringTable.agv( -76194634 );
            totalLevel = StringTable.agv( -76188562 );
        }
        drTotal[ StringTable.agv( -76194612 ) ] = totalText;

        // The where is only the base clause, so the total row's aggregates cover every row that
        // passed the filter.
        string where = StringTable.agv( -76197198 );
        object sum1 = dtFiltered.Compute( StringTable.agv( -76195831 ), where );
        object sum2 = dtFiltered.Compute( StringTable.agv( -76195820 ), where );
        object count = dtFiltered.Compute( StringTable.agv( -76195435 ), where );
        object countPlus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195890 ) );
        object countMinus = dtFiltered.Compute( StringTable.agv( -76195435 ), where + StringTable.agv( -76195485 ) );
        decimal value1 = 0;
        decimal value2 = 0;
        decimal decCount = ToDecimal( count );
        decimal decPlus = ToDecimal( countPlus );
        decimal decMinus = ToDecimal( countMinus );
        // Same zero-count rule as for the month rows: a zero count sets the empty flag and keeps
        // both amounts at 0.
        if ( 0 == decCount ) {
            drTotal[ StringTable.agv( -76188737 ) ] = true;
        } else {
            value1 = ToDecimal( sum1 );
            value2 = ToDecimal( sum2 );
            drTotal[ StringTable.agv( -76188737 ) ] = false;
        }
        decimal diff = value2 - value1;
        drTotal[ StringTable.agv( -76190462 ) ] = value1;
        drTotal[ StringTable.agv( -76190444 ) ] = value2;
        drTotal[ StringTable.agv( -76191151 ) ] = diff;
        drTotal[ StringTable.agv( -76195369 ) ] = decCount;
        drTotal[ StringTable.agv( -76195417 ) ] = decPlus;
        drTotal[ StringTable.agv( -76195402 ) ] = decMinus;
        drTotal[ StringTable.agv( -76194593 ) ] = totalLevel;
        dt5.Rows.Add( drTotal );

        // 月ごとの行を追加
        DataTable dtMonthly = BuildMonthlyTable( dtSrc, year, cond1, cond2, cond3 );
        // BuildMonthlyTable runs the same filter again from dtSrc instead of reusing dtFiltered.
        // The result is the total row followed by twelve month rows, thirteen rows in all.
        for ( int i = 0; i < dtMonthly.Rows.Count; i++ ) {
            DataRow drMonth = dtMonthly.Rows[ i ];
            string monthText = drMonth[ StringTable.agv( -76190726 ) ].ToString();
            if ( 0 < yearText.Length ) {
                // With a year, the month label gets the year and a separator in front; without
                // one, the label is copied as it is.
                monthText = yearText + StringTable.agv( -76194673 ) + monthText;
            }
            DataRow drNew = dt5.NewRow();
            drNew[ StringTable.agv( -76194612 ) ] = monthText;
            drNew[ StringTable.agv( -76190462 ) ] = drMonth[ StringTable.agv( -76190462 ) ];
            drNew[ StringTable.agv( -76190444 ) ] = drMonth[ StringTable.agv( -76190444 ) ];
            drNew[ StringTable.agv( -76191151 ) ] = drMonth[ StringTable.agv( -76191151 ) ];
            drNew[ StringTable.agv( -76195369 ) ] = drMonth[ StringTable.agv( -76195369 ) ];
            drNew[ StringTable.agv( -76195417 ) ] = drMonth[ StringTable.agv( -76195417 ) ];
            drNew[ StringTable.agv( -76195402 ) ] = drMonth[ StringTable.agv( -76195402 ) ];
            drNew[ StringTable.agv( -76188737 ) ] = drMonth[ StringTable.agv( -76188737 ) ];
            // All month rows share one level value, which sets them apart from the total row.
            drNew[ StringTable.agv( -76194593 ) ] = StringTable.agv( -76188653 );
            dt5.Rows.Add( drNew );
        }
        return dt5;
    }


    /// <summary>年月範囲指定から、月ごとの集計と累計を作ります。</summary>
    internal static DataTable BuildMonthlyBreakdown( DataTable dtSrc, int yyyy, int mm, int yyyy_to, int mm_to, string cond1, string cond2, string cond3 ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dtSrc.Copy();
        DataView dv = dt2.DefaultView;

        string filter = StringTable.agv( -76197198 );

        // 開始年月の設定
        DateTime dtStart = new DateTime( yyyy, mm, 1 );
        // new DateTime throws ArgumentOutOfRangeException for a month outside 1 to 12, so an
        // invalid range fails before any filtering.
        DateTime dtEnd = new DateTime( yyyy_to, mm_to, 1 );
        // Adding one month and then removing one day gives the last day of the end month: for
        // mm_to 2, day 1 of month 3 minus one day is the 28th or 29th.
        dtEnd = dtEnd.AddMonths( 1 );
        dtEnd = dtEnd.AddDays( -1 );

        // フィルタ実行、ソート実行
        filter = filter + StringTable.agv( -76196310 ) + dtStart.ToString( NumberFormats.EntryDateFormat ) + StringTable.agv( -76194686 );
        // Both bounds are formatted with NumberFormats.EntryDateFormat, and cond1 to cond3 are
        // added as in BuildMonthlyTable.
        filter = filter + StringTable.agv( -76194670 ) + dtEnd.ToString( NumberFormats.EntryDateFormat ) + StringTable.agv( -76191229 );
        if ( cond1 != null && 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76197240 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( cond2 != null && 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76196324 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( cond3 != null && 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76195867 ) + cond3 + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76194689 );
        // dt holds the filtered rows for Compute; dt2 is the copy whose view was filtered.
        DataTable dt = dv.ToTable();


        // テーブル作成
        DataTable dt5 = new DataTable();
        dt5.Columns.Add( StringTable.agv( -76188562 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76194739 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76188653 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190726 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76188590 ), typeof( string ) );
        dt5.Columns.Add( StringTable.agv( -76190462 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76190444 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76191151 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76188481 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195369 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195417 ), typeof( decimal ) );
        dt5.Columns.Add( StringTable.agv( -76195402 ), typeof( decimal ) );
        DataColumn dcEmpty = dt5.Columns.Add( StringTable.agv( -76188737 ), typeof( bool ) );
        dcEmpty.DefaultValue = false;

        // dtTemp stays on day 1 as it moves forward a month at a time, so there is one row per
        // month from start to end inclusive. Months 11 to 2 of the following year give four rows,
        // and a start after the end gives none.
        DateTime dtTemp = dtStart;
        while ( dtTemp <= dtEnd ) {
            DataRow dr1 = dt5.NewRow();
            // Each row holds the year and month as unpadded keys for the where below, plus display
            // texts built from StringTable formats and suffixes.
            dr1[ StringTable.agv( -76188562 ) ] = dtTemp.Year.ToString();
            dr1[ StringTable.agv( -76194739 ) ] = dtTemp.Year.ToString( StringTable.agv( -76194724 ) ) + StringTable.agv( -76194634 );
            dr1[ StringTable.agv( -76188653 ) ] = dtTemp.Month.ToString();
            dr1[ StringTable.agv( -76190726 ) ] = dtTemp.Month.ToString( StringTable.agv( -76190002 ) ) + StringTable.agv( -76192185 );
            dr1[ StringTable.agv( -76188590 ) ] = dtTemp.Year.ToString( StringTable.agv( -76194724 ) ) + StringTable.agv( -76194673 ) + dtTemp.Month.ToString( StringTable.agv( -76190002 ) ) + StringTable.agv( -76192185 );
            dt5.Rows.Add( dr1 );
            dtTemp = dtTemp.AddMonths( 1 );
        }

        // cumulative runs over the rows in the order they were added, which is month order, so
        // each row's running column holds the sum of diffs up to and including its month; diffs of
        // 100, -30 and 50 give 100, 70 and 120.
        decimal cumulative = 0;
        foreach ( DataRow dr in dt5.Rows ) {
            string selectYear = dr[ StringTable.agv( -76188562 ) ].ToString();
            string selectMonth = dr[ StringTable.agv( -76188653 ) ].ToString();
            // The year and month are placed with the same separator fragment as the filter in
            // BuildDailyTable, but with a different opening fragment.
            string filter2 = StringTable.agv( -76194733 ) + selectYear + StringTable.agv( -76196160 ) + selectMonth + StringTable.agv( -76191229 );

            object sum1 = dt.Compute( StringTable.agv( -76195831 ), filter2 );
            object sum2 = dt.Compute( StringTable.agv( -76195820 ), filter2 );
            object count = dt.Compute( StringTable.agv( -76195450 ), filter2 );
            object countPlus = dt.Compute( StringTable.agv( -76195435 ), filter2 + StringTable.agv( -76195890 ) );
            object countMinus = dt.Compute( StringTable.agv( -76195435 ), filter2 + StringTable.agv( -76195485 ) );
            decimal value1 = 0;
            decimal value2 = 0;
            decimal decCount = ToDecimal( count );
            decimal decPlus = ToDecimal( countPlus );
            decimal decMinus = ToDecimal( countMinus );
            // An empty month adds a diff of 0 to cumulative, so the running total carries through
            // gaps unchanged.
            if ( 0 == decCount ) {
                dr[ StringTable.agv( -76188737 ) ] = true;
            } else {
                value1 = ToDecimal( sum1 );
                value2 = ToDecimal( sum2 );
            }
            decimal diff = value2 - value1;
            cumulative += diff;
            dr[ StringTable.agv( -76190462 ) ] = value1;
            dr[ StringTable.agv( -76190444 ) ] = value2;
            dr[ StringTable.agv( -76191151 ) ] = diff;
            dr[ StringTable.agv( -76188481 ) ] = cumulative;
            dr[ StringTable.agv( -76195369 ) ] = decCount;
            dr[ StringTable.agv( -76195417 ) ] = decPlus;
            dr[ StringTable.agv( -76195402 ) ] = decMinus;
        }

        return dt5;
    }

    #endregion 集計



    #region 差額の合計

    /// <summary>指定日の差額の合計を取得します。</summary>
    internal static decimal SumForDay( DataTable dt, DateTime date ) {
        bool found = false;
        // Discards found; use the out overload when a zero total must be told apart from having no
        // matching rows.
        return SumForDay( dt, date, out found );
    }

    /// <summary>指定日の差額の合計を取得します。</summary>
    internal static decimal SumForDay( DataTable dt, DateTime date, out bool found ) {
        // The loop sets found only when at least one row passes the filter, so a return of 0 with
        // found true means the differences cancelled out or were all zero.
        found = false;
        decimal total = 0;
        string year = date.Year.ToString();
        string month = date.Month.ToString();
        string day = date.Day.ToString();

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // Filters the copy by unpadded year, month and day text with the same fragments as
        // BuildDailyTable, then adds up value2 minus value1 row by row; rows of (100, 150) and
        // (200, 180) give 50 + (-20) = 30.
        dv.RowFilter = StringTable.agv( -76196145 ) + year + StringTable.agv( -76196160 ) + month + StringTable.agv( -76196180 ) + day + StringTable.agv( -76191229 );
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>指定日を含む週の差額の合計を取得します。</summary>
    internal static decimal SumForWeek( DataTable dt, DateTime date ) {
        bool found = false;
        return SumForWeek( dt, date, out found );
    }

    /// <summary>指定日を含む週の差額の合計を取得します。</summary>
    internal static decimal SumForWeek( DataTable dt, DateTime date, out bool found ) {
        found = false;
        decimal total = 0;

        // 週の初日と最終日を取得
        CalendarMonth calendar = new CalendarMonth();
        // CalendarMonth is set to the date's year and month, then GetWeekOfDay is called with
        // WeekDay.Sunday and the day number; the first and last items of the returned collection
        // give the two bounds.
        calendar.Year( date.Year );
        calendar.Month( date.Month );
        DkCollection week = calendar.GetWeekOfDay( WeekDay.Sunday, date.Day );
        DateTime firstDay = week.GetItem( 0 ).GetDate();
        DateTime lastDay = week.GetItem( week.Count - 1 ).GetDate();
        string firstText = firstDay.ToString( NumberFormats.EntryDateFormat );
        string lastText = lastDay.ToString( NumberFormats.EntryDateFormat );

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // The filter text is built only from the two formatted bounds and fragments; the matching
        // rows are then summed as in SumForDay.
        dv.RowFilter = StringTable.agv( -76191229 ) + firstText + StringTable.agv( -76194780 ) + lastText + StringTable.agv( -76191229 );
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>指定月の差額の合計を取得します。</summary>
    internal static decimal SumForMonth( DataTable dt, DateTime date ) {
        bool found = false;
        return SumForMonth( dt, date, out found );
    }

    /// <summary>指定月の差額の合計を取得します。</summary>
    internal static decimal SumForMonth( DataTable dt, DateTime date, out bool found ) {
        found = false;
        decimal total = 0;
        string year = date.Year.ToString();
        string month = date.Month.ToString();

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // Same as SumForDay without the day part, so every row of that month is summed.
        dv.RowFilter = StringTable.agv( -76196145 ) + year + StringTable.agv( -76196160 ) + month + StringTable.agv( -76191229 );
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>指定年の差額の合計を取得します。</summary>
    internal static decimal SumForYear( DataTable dt, DateTime date ) {
        bool found = false;
        return SumForYear( dt, date, out found );
    }

    /// <summary>指定年の差額の合計を取得します。</summary>
    internal static decimal SumForYear( DataTable dt, DateTime date, out bool found ) {
        found = false;
        decimal total = 0;
        string year = date.Year.ToString();

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // Year only, so rows from any month and day of that year are summed.
        dv.RowFilter = StringTable.agv( -76196145 ) + year + StringTable.agv( -76191229 );
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>指定年の差額の合計を別の年の列で取得します。</summary>
    internal static decimal SumForYearAlt( DataTable dt, DateTime date ) {
        bool found = false;
        return SumForYearAlt( dt, date, out found );
    }

    /// <summary>指定年の差額の合計を別の年の列で取得します。</summary>
    internal static decimal SumForYearAlt( DataTable dt, DateTime date, out bool found ) {
        found = false;
        decimal total = 0;
        string year = date.Year.ToString();

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // Opens with a different fragment from SumForYear; the summing is the same.
        dv.RowFilter = StringTable.agv( -76194806 ) + year + StringTable.agv( -76191229 );
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>全行の差額の合計を取得します。</summary>
    internal static decimal SumAll( DataTable dt ) {
        bool found = false;
        return SumAll( dt, out found );
    }

    /// <summary>全行の差額の合計を取得します。</summary>
    internal static decimal SumAll( DataTable dt, out bool found ) {
        found = false;
        decimal total = 0;
        // The copy is read row by row with no filter, so every row counts, and found is true
        // whenever dt has at least one row.
        DataTable dt2 = dt.Copy();
        for ( int i = 0; i < dt2.Rows.Count; i++ ) {
            DataRow dr = dt2.Rows[ i ];
            decimal value1 = ToDecimal( dr[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( dr[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
            found = true;
        }
        return total;
    }


    /// <summary>指定コードの差額の合計を取得します。</summary>
    internal static decimal SumForCode( DataTable dt, string code, int? year ) {
        decimal total = 0;

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // There is no found flag here, so a return of 0 can mean either no rows or differences
        // that cancel.
        string filter = StringTable.agv( -76195360 ) + code + StringTable.agv( -76191229 );
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
        }
        return total;
    }


    /// <summary>指定区分とコードの差額の合計を取得します。</summary>
    internal static decimal SumForCodeAndKind( DataTable dt, string code, string kind, int? year ) {
        decimal total = 0;

        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        // code and kind go into one filter joined by a fragment, and the year clause uses a
        // different fragment from the one in SumForCode.
        string filter = StringTable.agv( -76195593 ) + code + StringTable.agv( -76194788 ) + kind + StringTable.agv( -76191229 );
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76194330 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            total += value2 - value1;
        }
        return total;
    }


    /// <summary>指定コードで差額がプラスの行の割合（10段階）を取得します。行がない時は-1を返します。</summary>
    internal static decimal PositiveRatioForCode( DataTable dt, string code, int? year ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        string filter = StringTable.agv( -76195360 ) + code + StringTable.agv( -76191229 );
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76197226 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;

        // Only rows with a difference strictly above 0 are counted, so a difference of 0 counts
        // against the ratio.
        int plusCount = 0;
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            decimal diff = value2 - value1;
            if ( 0 < diff ) {
                plusCount++;
            }
        }
        // -1 marks the case with no matching rows. Otherwise the share of positive rows is scaled
        // to 0 through 10; for example, 3 of 4 rows gives 3 / 4 * 10 = 7.5.
        decimal ratio = -1;
        if ( 0 < dv.Count ) {
            ratio = (decimal)plusCount / (decimal)dv.Count * 10m;
        }
        return ratio;
    }


    /// <summary>指定区分とコードで差額がプラスの行の割合（10段階）を取得します。行がない時は-1を返します。</summary>
    internal static decimal PositiveRatioForCodeAndKind( DataTable dt, string code, string kind, int? year ) {
        // フィルタのためにテーブルをコピー
        DataTable dt2 = dt.Copy();
        DataView dv = dt2.DefaultView;
        string filter = StringTable.agv( -76195593 ) + code + StringTable.agv( -76194788 ) + kind + StringTable.agv( -76191229 );
        if ( year.HasValue ) {
            filter = filter + StringTable.agv( -76194330 ) + year.Value.ToString() + StringTable.agv( -76191229 );
        }
        dv.RowFilter = filter;

        // Counts and scales as PositiveRatioForCode does, using the filter layout of
        // SumForCodeAndKind.
        int plusCount = 0;
        for ( int i = 0; i < dv.Count; i++ ) {
            DataRowView drv = dv[ i ];
            decimal value1 = ToDecimal( drv[ StringTable.agv( -76190462 ) ] );
            decimal value2 = ToDecimal( drv[ StringTable.agv( -76190444 ) ] );
            decimal diff = value2 - value1;
            if ( 0 < diff ) {
                plusCount++;
            }
        }
        decimal ratio = -1;
        if ( 0 < dv.Count ) {
            ratio = (decimal)plusCount / (decimal)dv.Count * 10m;
        }
        return ratio;
    }

    #endregion 差額の合計



    #region 帳票用のデータテーブル作成

    /// <summary>条件で抽出した帳票用のデータテーブルを取得します。</summary>
    internal static DataTable BuildFilteredReport( DataTable dt, string dateFrom, string dateTo, string text1, string text2, string text3, string cond1, string cond2, string cond3 ) {
        // A new DataView over dt filters without touching dt.DefaultView, so no copy is needed;
        // ToTable still returns a separate table.
        DataView dv = new DataView( dt );
        // dateFrom through cond3 must not be null, since BuildReportFilter reads each Length; an
        // empty one adds no clause.
        string filter = BuildReportFilter( dateFrom, dateTo, text1, text2, text3, cond1, cond2, cond3 );
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76196716 );
        DataTable dt5 = dv.ToTable();
        return dt5;
    }


    /// <summary>条件で抽出し、指定列の組み合わせごとに集計したデータテーブルを取得します。</summary>
    internal static DataTable BuildPivotTable( DataTable dt, string dateFrom, string dateTo, string text1, string text2, string text3, string cond1, string cond2, string cond3, string[] columns ) {
        DataView dv = new DataView( dt );
        string filter = BuildReportFilter( dateFrom, dateTo, text1, text2, text3, cond1, cond2, cond3 );
        dv.RowFilter = filter;
        dv.Sort = StringTable.agv( -76196513 );
        // Distinct ToTable over the given columns gives one row per combination of their values in
        // the filtered rows. columns must name existing columns and hold at least one name, since
        // columns[0] is used below.
        DataTable dt5 = dv.ToTable( true, columns );
        // The added decimal column receives one aggregate for each combination.
        dt5.Columns.Add( StringTable.agv( -76194313 ), typeof( decimal ) );

        DataView dvResult = new DataView( dt5 );
        // The aggregate condition starts from its own base clause and keeps only the date bounds;
        // the text and cond parts of BuildReportFilter are not applied again, and each combination
        // adds its own column clauses below.
        string baseFilter = StringTable.agv( -76194361 );
        if ( 0 < dateFrom.Length ) {
            baseFilter = baseFilter + StringTable.agv( -76196310 ) + dateFrom + StringTable.agv( -76196289 );
        }
        if ( 0 < dateTo.Length ) {
            baseFilter = baseFilter + StringTable.agv( -76196303 ) + dateTo + StringTable.agv( -76191229 );
        }

        for ( int i = 0; i < dvResult.Count; i++ ) {
            string where = baseFilter;
            for ( int j = 0; j < columns.Length; j++ ) {
                string colName = columns[ j ];
                // Each value is turned into text and has its quotes escaped with
                // EscapeSingleQuote, then one clause is appended per column, built from the column
                // name and that value.
                string value = dvResult[ i ][ colName ].ToString();
                where = where + StringTable.agv( -76194341 ) + colName + StringTable.agv( -76191222 ) + EscapeSingleQuote( value ) + StringTable.agv( -76191229 );
            }
            // Compute runs against all of dt rather than the filtered view, with an expression
            // wrapped around the first grouping column; a DBNull result becomes 0 through
            // ToDecimal.
            object sum = dt.Compute( StringTable.agv( -76194385 ) + columns[ 0 ] + StringTable.agv( -76196066 ), where );
            decimal decSum = ToDecimal( sum );
            // Setting the value through the DataRowView writes it into the dt5 row behind that
            // view.
            dvResult[ i ][ StringTable.agv( -76194313 ) ] = decSum;
        }

        // 全カラムでソート
        StringBuilder sort = new StringBuilder();
        // The sort string lists every dt5 column separated by commas, with the grouping columns
        // first and the added aggregate column last.
        for ( int i = 0; i < dt5.Columns.Count; i++ ) {
            if ( 0 < sort.Length ) {
                sort.Append( ',' );
            }
            sort.Append( dt5.Columns[ i ].ColumnName );
        }
        dvResult.Sort = sort.ToString();
        DataTable ret = dvResult.ToTable();
        return ret;
    }


    /// <summary>帳票用の抽出条件を作ります。</summary>
    private static string BuildReportFilter( string dateFrom, string dateTo, string text1, string text2, string text3, string cond1, string cond2, string cond3 ) {
        // Each non-empty argument appends one clause, in a fixed order. text1 to text3 are escaped
        // with EscapeFilterValue, while the dates and cond1 to cond3 are inserted as given.
        string filter = StringTable.agv( -76197198 );
        if ( 0 < dateFrom.Length ) {
            filter = filter + StringTable.agv( -76196310 ) + dateFrom + StringTable.agv( -76196289 );
        }
        if ( 0 < dateTo.Length ) {
            filter = filter + StringTable.agv( -76196303 ) + dateTo + StringTable.agv( -76191229 );
        }
        if ( 0 < text1.Length ) {
            filter = filter + StringTable.agv( -76194400 ) + EscapeFilterValue( text1 ) + StringTable.agv( -76196087 );
        }
        if ( 0 < text2.Length ) {
            filter = filter + StringTable.agv( -76194424 ) + EscapeFilterValue( text2 ) + StringTable.agv( -76196087 );
        }
        if ( 0 < text3.Length ) {
            filter = filter + StringTable.agv( -76194415 ) + EscapeFilterValue( text3 ) + StringTable.agv( -76196087 );
        }
        if ( 0 < cond1.Length ) {
            filter = filter + StringTable.agv( -76194443 ) + cond1 + StringTable.agv( -76191229 );
        }
        if ( 0 < cond2.Length ) {
            filter = filter + StringTable.agv( -76194468 ) + cond2 + StringTable.agv( -76191229 );
        }
        if ( 0 < cond3.Length ) {
            filter = filter + StringTable.agv( -76194522 ) + cond3 + StringTable.agv( -76191229 );
        }
        return filter;
    }

    #endregion 帳票用のデータテーブル作成



    #region レコード操作

    /// <summary>レコードの内容をテーブルに保存します。該当キーの行がなければ追加します。</summary>
    internal static void SaveRecord( DataTable dt, DataRow record ) {
        // The key is read first, and all other values are gathered and the date built before the
        // table is searched, so a record that fails conversion throws before dt is changed.
        string key = record[ StringTable.agv( -76186502 ) ].ToString();

        // 文字列として写す列
        string[] textColumns = {
            StringTable.agv( -76188562 ),
            StringTable.agv( -76188653 ),
            StringTable.agv( -76195489 ),
            StringTable.agv( -76194546 ),
            StringTable.agv( -76194530 ),
            StringTable.agv( -76196757 ),
            StringTable.agv( -76194065 ),
            StringTable.agv( -76194079 ),
            StringTable.agv( -76196741 ),
            StringTable.agv( -76196513 ),
            StringTable.agv( -76196202 ),
            StringTable.agv( -76196252 ),
            StringTable.agv( -76196837 ),
            StringTable.agv( -76196373 ),
            StringTable.agv( -76196359 ),
            StringTable.agv( -76196414 )
        };
        // Values are copied into textValues as strings, and ToString turns a DBNull cell into the
        // empty string.
        string[] textValues = new string[ textColumns.Length ];
        for ( int i = 0; i < textColumns.Length; i++ ) {
            textValues[ i ] = record[ textColumns[ i ] ].ToString();
        }
        decimal value1 = ToDecimal( record[ StringTable.agv( -76190462 ) ] );
        decimal value2 = ToDecimal( record[ StringTable.agv( -76190444 ) ] );

        // 年月日から日付を作成
        int year = ToInt( record[ StringTable.agv( -76188562 ) ] );
        // ToInt turns a blank or unparsable part into 0, and new DateTime then throws
        // ArgumentOutOfRangeException for month 0 or day 0, just as it does for a day past the end
        // of the month, such as day 31 in month 4.
        int month = ToInt( record[ StringTable.agv( -76188653 ) ] );
        int day = ToInt( record[ StringTable.agv( -76195489 ) ] );
        DateTime date = new DateTime( year, month, day );

        // 該当の行を探し、なければ追加
        DataRow[] dra = dt.Select( StringTable.agv( -76186624 ) + key + StringTable.agv( -76191229 ) );
        // An existing row with the key is updated in place; otherwise a new row is created, given
        // the key, and added to the table before its other columns are written.
        DataRow target = null;
        if ( 0 < dra.Length ) {
            target = dra[ 0 ];
        } else {
            target = dt.NewRow();
            target[ StringTable.agv( -76186502 ) ] = key;
            dt.Rows.Add( target );
        }

        // The same sixteen columns are written back as strings, overwriting whatever the target
        // row held.
        for ( int i = 0; i < textColumns.Length; i++ ) {
            target[ textColumns[ i ] ] = textValues[ i ];
        }
        // The date column is always rewritten from the year, month and day parts, using
        // NumberFormats.EntryDateFormat. The date bounds in BuildRangeSummary, BuildMonthlyBreakdown and
        // SumForWeek are formatted the same way, and those text comparisons depend on the two
        // formats matching.
        target[ StringTable.agv( -76196716 ) ] = date.ToString( NumberFormats.EntryDateFormat );
        // Amounts are stored as decimals parsed by ToDecimal, so an unparsable amount is saved as
        // 0.
        target[ StringTable.agv( -76190462 ) ] = value1;
        target[ StringTable.agv( -76190444 ) ] = value2;
    }


    /// <summary>指定キーの行をテーブルから削除します。</summary>
    internal static void DeleteRowsByKey( DataTable dt, string key ) {
        // Select returns an array, so removing rows while looping over it does not disturb the
        // loop; every matching row is removed, not only the first.
        DataRow[] dra = dt.Select( StringTable.agv( -76186624 ) + key + StringTable.agv( -76191229 ) );
        if ( 0 < dra.Length ) {
            for ( int i = 0; i < dra.Length; i++ ) {
                DataRow dr = dra[ i ];
                // Rows.Remove takes the row out of the table rather than marking it Deleted, so a
                // later GetChanges call does not report it as a deletion.
                dt.Rows.Remove( dr );
            }
        }
    }

    #endregion レコード操作



    #region 値の変換

    /// <summary>値を整数に変換します。変換できない時は0を返します。</summary>
    internal static int ToInt( object value ) {
        return ToIntOrDefault( value, 0 );
    }

    /// <summary>値を整数に変換します。変換できない時は既定値を返します。</summary>
    internal static int ToIntOrDefault( object value, int defaultValue ) {
        int retValue = defaultValue;
        // null and DBNull skip parsing; anything else is parsed from its ToString text, so "12"
        // gives 12 while "12.5" or "" gives defaultValue.
        if ( value != null && DBNull.Value != value ) {
            int parsed;
            if ( int.TryParse( value.ToString(), out parsed ) ) {
                retValue = parsed;
            }
        }
        return retValue;
    }

    /// <summary>値を10進数に変換します。変換できない時は0を返します。</summary>
    internal static decimal ToDecimal( object value ) {
        return ToDecimalOrDefault( value, 0 );
    }

    /// <summary>値を10進数に変換します。変換できない時は既定値を返します。</summary>
    internal static decimal ToDecimalOrDefault( object value, decimal defaultValue ) {
        decimal retValue = defaultValue;
        if ( value != null && DBNull.Value != value ) {
            decimal parsed;
            // Parsing uses the current culture, and a boxed decimal round-trips through its own
            // ToString in that culture; text such as "abc" returns defaultValue.
            if ( decimal.TryParse( value.ToString(), out parsed ) ) {
                retValue = parsed;
            }
        }
        return retValue;
    }

    /// <summary>文字列を10進数に変換します。空や変換できない時はnullを返します。</summary>
    internal static decimal? ParseNullableDecimal( string value ) {
        // Empty text gives null, and so does text that decimal.TryParse rejects, so the
        // Convert.ToDecimal call only ever sees text that has already parsed.
        if ( value.Length == 0 ) {
            return default( decimal? );
        }
        decimal parsed = 0;
        if ( !decimal.TryParse( value, out parsed ) ) {
            return default( decimal? );
        }
        // Convert.ToDecimal parses the same text again with the current culture, which gives the
        // same value as parsed.
        return new decimal?( Convert.ToDecimal( value ) );
    }

    /// <summary>null許容の10進数を文字列にします。nullの時は空文字を返します。</summary>
    internal static string FormatNullableDecimal( decimal? value ) {
        if ( value.HasValue ) {
            // Formats with the current culture and no format string, so 3.50m gives "3.50" in a
            // culture that uses a period, and ParseNullableDecimal reads that text back to the
            // same value.
            return value.Value.ToString();
        }
        return string.Empty;
    }

    /// <summary>抽出条件に埋め込む値の引用符をエスケープします。</summary>
    internal static string EscapeSingleQuote( string value ) {
        string retValue = value;
        // A single replacement of one quoting string; EscapeFilterValue makes this same
        // replacement first and then four more.
        retValue = retValue.Replace( StringTable.agv( -76191229 ), StringTable.agv( -76194064 ) );
        return retValue;
    }

    /// <summary>抽出条件に埋め込む値の特殊文字をエスケープします。</summary>
    internal static string EscapeFilterValue( string value ) {
        string retValue = value;
        // Each Replace works on the output of the one before, so the order decides whether text
        // inserted by one step is seen by a later step; callers put the result between the
        // fragments that wrap it.
        retValue = retValue.Replace( StringTable.agv( -76191229 ), StringTable.agv( -76194064 ) );
        retValue = retValue.Replace( StringTable.agv( -76186732 ), StringTable.agv( -76194103 ) );
        retValue = retValue.Replace( StringTable.agv( -76194081 ), StringTable.agv( -76194089 ) );
        retValue = retValue.Replace( StringTable.agv( -76194131 ), StringTable.agv( -76194139 ) );
        retValue = retValue.Replace( StringTable.agv( -76194117 ), StringTable.agv( -76194125 ) );
        return retValue;
    }

    #endregion 値の変換



    /// <summary>表の列の定義</summary>
    internal sealed class ColumnDefinition {
        /// <summary>列名</summary>
        private string columnName;
        /// <summary>見出し</summary>
        private string headerText;
        /// <summary>セルの寄せ方</summary>
        private HorizontalAlignment alignment;

        internal ColumnDefinition( string columnName, string headerText, HorizontalAlignment alignment ) {
            // The column name, header text and alignment are fixed at construction, and the three
            // getters return them unchanged.
            this.columnName = columnName;
            this.headerText = headerText;
            this.alignment = alignment;
        }

        /// <summary>列名を取得します。</summary>
        internal string GetKey() {
            return this.columnName;
        }

        /// <summary>見出しを取得します。</summary>
        internal string GetCaption() {
            return this.headerText;
        }

        /// <summary>セルの寄せ方を取得します。</summary>
        internal HorizontalAlignment GetAlignment() {
            return this.alignment;
        }
    }


    /// <summary>表の列の定義の集合</summary>
    internal sealed class ColumnDefinitionCatalog {
        /// <summary>列の定義</summary>
        private ColumnDefinition[] definitions;

        /// <summary>見出し</summary>
        private static readonly string[] headerTexts = {
            StringTable.agv( -76197060 ),
            StringTable.agv( -76197069 ),
            StringTable.agv( -76197118 ),
            StringTable.agv( -76197099 ),
            StringTable.agv( -76196634 ),
            StringTable.agv( -76196615 ),
            StringTable.agv( -76196660 ),
            StringTable.agv( -76196641 ),
            StringTable.agv( -76192351 ),
            StringTable.agv( -76196690 ),
            StringTable.agv( -76196701 ),
            StringTable.agv( -76196688 ),
            StringTable.agv( -76196735 )
        };
        /// <summary>列名</summary>
        private static readonly string[] columnNames = {
            StringTable.agv( -76196716 ),
            StringTable.agv( -76196757 ),
            StringTable.agv( -76196741 ),
            StringTable.agv( -76191138 ),
            StringTable.agv( -76196787 ),
            StringTable.agv( -76191172 ),
            StringTable.agv( -76196777 ),
            StringTable.agv( -76196827 ),
            StringTable.agv( -76196816 ),
            StringTable.agv( -76196837 ),
            StringTable.agv( -76196373 ),
            StringTable.agv( -76196359 ),
            StringTable.agv( -76196414 )
        };
        /// <summary>セルの寄せ方</summary>
        private static readonly HorizontalAlignment[] alignments = {
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Right,
            HorizontalAlignment.Right,
            HorizontalAlignment.Right,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left,
            HorizontalAlignment.Left
        };

        /// <summary>列の定義の一覧</summary>
        private ArrayList list = new ArrayList();

        /// <summary>列の定義の配列を構築します。</summary>
        internal ColumnDefinitionCatalog() {
            // The three static arrays are parallel: index i of headerTexts, columnNames and
            // alignments forms one definition, so all three must keep the same length and order,
            // thirteen entries each.
            list = new ArrayList();

            for ( int i = 0; i < headerTexts.Length; i++ ) {
                string columnName = columnNames[ i ];
                string headerText = headerTexts[ i ];
                HorizontalAlignment align = alignments[ i ];
                ColumnDefinition myInfo = new ColumnDefinition( columnName, headerText, align );
                list.Add( myInfo );
            }

            // GetColumns returns this same array on every call, so a caller that writes into it
            // changes what later callers on this instance see.
            definitions = (ColumnDefinition[])list.ToArray( typeof( ColumnDefinition ) );
        }

        /// <summary>列の定義の配列を取得します。</summary>
        internal ColumnDefinition[] GetColumns() {
            return this.definitions;
        }
    }


    /// <summary>帳票の種類</summary>
    internal sealed class ReportKinds {
        /// <summary>
        /// The class has only static fields; the constructor does nothing.
        /// </summary>
        public ReportKinds() {
        }
        /// <summary>
        /// StandardKind is the value BuildRangeSummary compares kind against; any other non-empty
        /// kind takes its second branch.
        /// </summary>
        internal static readonly string StandardKind  = StringTable.agv( -76199305 );
        internal static readonly string ExtendedKind  = StringTable.agv( -76199345 );
        internal static readonly string AlternateKind = StringTable.agv( -76196396 );
        internal static readonly string LegacyKind    = StringTable.agv( -76196439 );
    }


    /// <summary>補助情報表の列</summary>
    internal sealed class ColumnSpec {
        /// <summary>列名</summary>
        private string columnName;
        /// <summary>見出し</summary>
        private string headerText;
        /// <summary>セルの寄せ方</summary>
        private HorizontalAlignment alignment;

        /// <summary>
        /// Same shape as ColumnDefinition: three values fixed at construction and returned by the
        /// getters.
        /// </summary>
        internal ColumnSpec( string columnName, string headerText, HorizontalAlignment alignment ) {
            this.columnName = columnName;
            this.headerText = headerText;
            this.alignment = alignment;
        }

        /// <summary>列名を取得します。</summary>
        internal string GetKey() {
            return this.columnName;
        }

        /// <summary>見出しを取得します。</summary>
        internal string GetCaption() {
            return this.headerText;
        }

        /// <summary>セルの寄せ方を取得します。</summary>
        internal HorizontalAlignment GetAlignment() {
            return this.alignment;
        }
    }


    /// <summary>区分のコードと表示名</summary>
    internal sealed class CodeGroups {
        public CodeGroups() {
        }
        /// <summary>
        /// The Primary and Secondary helpers pass PrimaryCode and SecondaryCode as filter codes,
        /// and ResolveAbbreviation maps them to PrimaryName and SecondaryName.
        /// </summary>
        internal static readonly string PrimaryCode   = StringTable.agv( -76199305 );
        internal static readonly string SecondaryCode = StringTable.agv( -76199345 );
        internal static readonly string PrimaryName   = StringTable.agv( -76196424 );
        internal static readonly string SecondaryName = StringTable.agv( -76196469 );
    }


    /// <summary>補助情報表の列の定義値の集合</summary>
    internal sealed class ColumnSpecCatalog {
        /// <summary>補助情報表の列</summary>
        private ColumnSpec[] columnSpecs;
        /// <summary>補助情報表の列の一覧</summary>
        private ArrayList columnSpecList = new ArrayList();

        /// <summary>列の配列を構築します。</summary>
        internal ColumnSpecCatalog() {
            // All static initialisers, including the arrays declared after this constructor, have
            // run before any instance is built, so the loop can read them; each array holds six
            // entries.
            columnSpecList = new ArrayList();

            for ( int i = 0; i < headerTexts.Length; i++ ) {
                string columnName = columnNames[ i ];
                string headerText = headerTexts[ i ];
                // alignments is created as new HorizontalAlignment[ 6 ] with no initial values, so
                // each entry holds the enum's default, HorizontalAlignment.Left.
                HorizontalAlignment align = alignments[ i ];
                ColumnSpec myInfo = new ColumnSpec( columnName, headerText, align );
                columnSpecList.Add( myInfo );
            }

            columnSpecs = (ColumnSpec[])columnSpecList.ToArray( typeof( ColumnSpec ) );
        }

        /// <summary>補助情報表の列の配列を取得します。</summary>
        internal ColumnSpec[] GetColumns() {
            // Returns the same array on every call, as ColumnDefinitionCatalog.GetColumns does.
            return columnSpecs;
        }

        /// <summary>見出し</summary>
        private static readonly string[] headerTexts = {
            StringTable.agv( -76197099 ),
            StringTable.agv( -76196454 ),
            StringTable.agv( -76196499 ),
            StringTable.agv( -76196482 ),
            StringTable.agv( -76196491 ),
            StringTable.agv( -76196536 )
        };
        /// <summary>列名</summary>
        private static readonly string[] columnNames = {
            StringTable.agv( -76196513 ),
            StringTable.agv( -76196526 ),
            StringTable.agv( -76196570 ),
            StringTable.agv( -76196551 ),
            StringTable.agv( -76196599 ),
            StringTable.agv( -76196584 )
        };
        /// <summary>セルの寄せ方</summary>
        private static readonly HorizontalAlignment[] alignments = new HorizontalAlignment[ 6 ];
    }
}
