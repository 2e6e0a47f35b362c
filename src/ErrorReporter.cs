/*
 * Gathers static helpers with no shared state between calls: message boxes, DataSet XML files,
 * per-user and program folders, a machine identity string, CSV encoding detection, starting files
 * and programs, and converting ListView or DataGridView contents to delimited text. Every message
 * box uses NumberFormats.ProgramTitle as its caption. The error, warning and information variants
 * pass through three private helpers that fix the icon. The text exports share AppendLine, which
 * emits one CRLF-terminated line per item, and prepend the header only after at least one row was
 * written.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// 共通の下請け処理 (メッセージボックス、XML ファイルの読み書き、フォルダ、起動、一覧の文字列化)。
/// メッセージボックスの題名はすべてプログラム名 NumberFormats.ProgramTitle。
/// </summary>
internal static class ErrorReporter
{
    //--------------------------------------------------------------------
    //  メッセージボックス
    //--------------------------------------------------------------------

    /// <summary>エラー表示 (親ウィンドウなし)</summary>
    internal static void ShowError(string message)
    {
        ShowErrorBox(null, message);
    }

    /// <summary>例外のエラー表示</summary>
    internal static void ShowError(IWin32Window owner, Exception ex)
    {
        // Only ex.Message is shown; the exception type and stack trace are not displayed.
        ShowErrorBox(owner, ex.Message);
    }

    /// <summary>エラー表示</summary>
    internal static void ShowError(IWin32Window owner, string message)
    {
        ShowErrorBox(owner, message);
    }

    /// <summary>
    /// Same as ShowError(owner, ex): an error icon with the exception's message, as is ShowMSGE
    /// below.
    /// </summary>
    internal static void Show(IWin32Window owner, Exception ex)
    {
        ShowErrorBox(owner, ex.Message);
    }

    internal static void ShowMSGE(IWin32Window owner, Exception ex)
    {
        ShowErrorBox(owner, ex.Message);
    }

    /// <summary>お知らせ表示 (親ウィンドウなし)</summary>
    internal static void ShowInformation(string message)
    {
        ShowInformationBox(null, message);
    }

    /// <summary>
    /// Same as ShowInformation(owner, message).
    /// </summary>
    internal static void ShowMSGI(IWin32Window owner, string message)
    {
        ShowInformationBox(owner, message);
    }

    /// <summary>お知らせ表示</summary>
    internal static void ShowInformation(IWin32Window owner, string message)
    {
        ShowInformationBox(owner, message);
    }

    /// <summary>警告表示 (親ウィンドウなし)</summary>
    internal static void ShowWarning(string message)
    {
        ShowWarningBox(null, message);
    }

    /// <summary>
    /// Same as ShowWarning(owner, message).
    /// </summary>
    internal static void ShowMSGW(IWin32Window owner, string message)
    {
        ShowWarningBox(owner, message);
    }

    /// <summary>警告表示</summary>
    internal static void ShowWarning(IWin32Window owner, string message)
    {
        ShowWarningBox(owner, message);
    }

    /// <summary>アイコンなしのメッセージ表示</summary>
    internal static void ShowMessage(IWin32Window owner, string message)
    {
        MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
    }

    /// <summary>問い合わせ (ボタンは呼び出し側が選ぶ)</summary>
    internal static DialogResult ShowQuestion(IWin32Window owner, string message, MessageBoxButtons buttons)
    {
        return MessageBox.Show(owner, message, NumberFormats.ProgramTitle, buttons, MessageBoxIcon.Question);
    }

    /// <summary>OK / キャンセルの確認</summary>
    internal static DialogResult ConfirmOkCancel(IWin32Window owner, string message)
    {
        return MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
    }

    /// <summary>
    /// 文書を保存するかどうかを はい / いいえ / キャンセル で訊く。文書の名前だけを受け取り、
    /// 問いの文はここで組み立てる。
    /// </summary>
    internal static DialogResult AskSaveChanges(IWin32Window owner, string docName)
    {
        // Example: docName "memo.txt" gives 「memo.txt」への変更を保存しますか？; a null docName leaves the
        // brackets empty because string concatenation treats null as empty.
        string message = "「" + docName + "」への変更を保存しますか？";
        return MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Error, warning and information boxes differ only in the icon; each offers a single OK
    /// button, so the result is discarded.
    /// </summary>
    private static void ShowErrorBox(IWin32Window owner, string message)
    {
        MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private static void ShowWarningBox(IWin32Window owner, string message)
    {
        MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private static void ShowInformationBox(IWin32Window owner, string message)
    {
        MessageBox.Show(owner, message, NumberFormats.ProgramTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    //--------------------------------------------------------------------
    //  DataSet
    //--------------------------------------------------------------------

    /// <summary>
    /// DataSet を XML ファイルに書く。スキーマも一緒に書くので、ReadDataSet で読み戻したときに
    /// 列の型 (Int32, Boolean, Decimal ...) がそのまま戻る。書けない例外は呼び出し側へ。
    /// </summary>
    internal static void WriteDataSet(string path, DataSet ds)
    {
        ds.WriteXml(path, XmlWriteMode.WriteSchema);
    }

    /// <summary>
    /// XML ファイルを新しい DataSet に読む。ファイルにスキーマがあればその型で読む。
    /// 読めない例外は呼び出し側へ。
    /// </summary>
    internal static DataSet ReadDataSet(string path)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(path);
        return ds;
    }

    /// <summary>
    /// 保存した時の控えと今の内容を比べ、変わっていれば true。
    /// </summary>
    internal static bool IsChanged(DataSet saved, DataSet current)
    {
        // The comparison covers the serialized data of every table, so a value edited and then
        // edited back counts as unchanged, while a difference only in row order counts as a
        // change.
        return saved.GetXml() != current.GetXml();
    }

    /// <summary>
    /// 表の指定の列にまだ無い新しいキーを返す。
    /// </summary>
    internal static string NewKey(DataTable table, string column)
    {
        // Format "N" gives 32 hex digits without hyphens; a collision is practically never hit,
        // but the loop retries until the value is absent from the column.
        string key = Guid.NewGuid().ToString("N");
        while (ContainsValue(table, column, key))
        {
            key = Guid.NewGuid().ToString("N");
        }
        return key;
    }

    private static bool ContainsValue(DataTable table, string column, string value)
    {
        foreach (DataRow row in table.Rows)
        {
            // Reading a field of a deleted row throws DeletedRowInaccessibleException, so such
            // rows are skipped and their keys are not counted as taken.
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            // Values are compared as text with ordinal equality, so a column of another type is
            // matched through its ToString form.
            if (row[column].ToString() == value)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 雛形にあって対象に無い表は空の複製 (構造だけ) を加え、両方にある表には足りない列を加える。
    /// 対象の行には触れない。
    /// </summary>
    internal static void MergeTableStructure(DataSet template, DataSet target)
    {
        foreach (DataTable templateTable in template.Tables)
        {
            if (!target.Tables.Contains(templateTable.TableName))
            {
                // Clone copies columns, constraints and keys but no rows, so a table missing from
                // the target arrives empty.
                target.Tables.Add(templateTable.Clone());
                continue;
            }

            DataTable targetTable = target.Tables[templateTable.TableName];
            foreach (DataColumn templateColumn in templateTable.Columns)
            {
                if (!targetTable.Columns.Contains(templateColumn.ColumnName))
                {
                    // Only the name, type and default value are copied; other settings of the
                    // template column, such as AllowDBNull, MaxLength or an expression, are not
                    // carried over.
                    DataColumn column = new DataColumn(templateColumn.ColumnName, templateColumn.DataType);
                    column.DefaultValue = templateColumn.DefaultValue;
                    targetTable.Columns.Add(column);
                }
            }
        }
    }

    //--------------------------------------------------------------------
    //  フォルダ、ファイル、マシン、日付
    //--------------------------------------------------------------------

    /// <summary>
    /// このプログラムの利用者ごとのフォルダ (無ければ作る)。末尾は区切り文字で終わるので、
    /// 呼び出し側はファイル名をそのままつなぐ。
    /// </summary>
    internal static string GetUserAppDataDirectory()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), NumberFormats.ProgramTitle);
        // CreateDirectory does nothing when the folder already exists, so repeated calls only
        // return the path.
        Directory.CreateDirectory(folder);
        return AppendSeparator(folder);
    }

    /// <summary>GetUserAppDataDirectory と同じフォルダ</summary>
    internal static string gaz()
    {
        return GetUserAppDataDirectory();
    }

    /// <summary>プログラムのフォルダ (末尾は区切り文字)</summary>
    internal static string GetBasePath()
    {
        return AppendSeparator(AppDomain.CurrentDomain.BaseDirectory);
    }

    private static string AppendSeparator(string folder)
    {
        // Example: "/opt/app" becomes "/opt/app/", while a path already ending in the separator is
        // returned unchanged; only DirectorySeparatorChar is checked, not
        // AltDirectorySeparatorChar.
        if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            folder += Path.DirectorySeparatorChar;
        }
        return folder;
    }

    /// <summary>パスのファイル名部分</summary>
    internal static string GetFileName(string path)
    {
        return Path.GetFileName(path);
    }

    /// <summary>
    /// このマシンを表す変わらない文字列。/etc/machine-id があればその内容、無ければマシン名。
    /// </summary>
    internal static string gbl()
    {
        string idFile = "/etc/machine-id";
        try
        {
            if (File.Exists(idFile))
            {
                // Trim removes surrounding whitespace such as a final newline; a file that is
                // empty after trimming falls back to the machine name just like a missing one.
                string id = File.ReadAllText(idFile).Trim();
                if (0 < id.Length)
                {
                    return id;
                }
            }
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
        // Reached when the file is absent, empty, or unreadable for one of the two caught reasons;
        // other exceptions still propagate.
        return Environment.MachineName;
    }

    /// <summary>今日の日付</summary>
    internal static DateTime hnt()
    {
        // DateTime.Today is the local date with the time set to midnight, so two calls on the same
        // day compare equal.
        return DateTime.Today;
    }

    /// <summary>
    /// CSV ファイルの文字コードを推定する。BOM があればその文字コード、BOM が無く UTF-8 として
    /// 正しく読めれば UTF-8、どちらでもなければ null (呼び出し側は 932 にする)。
    /// </summary>
    internal static Encoding DetectEncoding(string path)
    {
        // The whole file is read into memory once, and its bytes serve both the signature checks
        // and the UTF-8 trial decode.
        byte[] bytes = File.ReadAllBytes(path);

        if (3 <= bytes.Length && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
        {
            return new UTF8Encoding(true);
        }
        // Signatures are tested longest first where they overlap: the four-byte UTF-32
        // little-endian mark begins with the two-byte UTF-16 little-endian one, so testing UTF-16
        // first would misread UTF-32 files.
        if (4 <= bytes.Length && bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0x00 && bytes[3] == 0x00)
        {
            // The second constructor argument requests a byte order mark, so writing with the
            // returned encoding emits the same mark again.
            return new UTF32Encoding(false, true);
        }
        if (4 <= bytes.Length && bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xFE && bytes[3] == 0xFF)
        {
            return new UTF32Encoding(true, true);
        }
        if (2 <= bytes.Length && bytes[0] == 0xFF && bytes[1] == 0xFE)
        {
            return new UnicodeEncoding(false, true);
        }
        if (2 <= bytes.Length && bytes[0] == 0xFE && bytes[1] == 0xFF)
        {
            return new UnicodeEncoding(true, true);
        }

        try
        {
            // A throwing UTF8Encoding rejects any invalid sequence; plain ASCII files and empty
            // files also pass and are reported as UTF-8.
            new UTF8Encoding(false, true).GetString(bytes);
            // The returned encoding has no mark, matching a file that had none.
            return new UTF8Encoding(false);
        }
        catch (DecoderFallbackException)
        {
            return null;
        }
    }

    //--------------------------------------------------------------------
    //  起動
    //--------------------------------------------------------------------

    /// <summary>
    /// ファイルや URL を関連付けられたプログラムで開く。空のとき、または起動できなかったときは
    /// false。
    /// </summary>
    internal static bool OpenWithShell(string pathOrUrl)
    {
        if (string.IsNullOrEmpty(pathOrUrl))
        {
            return false;
        }
        try
        {
            ProcessStartInfo info = new ProcessStartInfo(pathOrUrl);
            info.UseShellExecute = true;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono の ShellExecute は URL を開けないので、デスクトップの xdg-open に渡す
                info = new ProcessStartInfo("xdg-open", "\"" + pathOrUrl.Replace("\"", "\\\"") + "\"");
                // Embedded double quotes are backslash-escaped and the whole value is wrapped in
                // quotes, so spaces stay inside one argument to xdg-open.
                info.UseShellExecute = false;
            }
            Process.Start(info);
            // True means a process was started; with xdg-open that process does the opening, so a
            // bad path can still return true.
            return true;
        }
        catch (Win32Exception)
        {
            return false;
        }
    }

    /// <summary>プログラムを引数付きで起動する</summary>
    internal static void StartProgram(string program, string arguments)
    {
        // Errors from Process.Start are not caught here and reach the caller.
        Process.Start(program, arguments);
    }

    //--------------------------------------------------------------------
    //  一覧 (ListView / DataGridView)
    //--------------------------------------------------------------------

    /// <summary>
    /// 各列の幅を、中身と見出しの広い方に合わせる。
    /// </summary>
    internal static void AdjustColumnWidths(ListView listView)
    {
        // BeginUpdate stops the list redrawing after every width change, and the finally block
        // ensures EndUpdate runs even if a resize throws.
        listView.BeginUpdate();
        try
        {
            foreach (ColumnHeader column in listView.Columns)
            {
                // Each column is measured twice: content 80 and header 120 leave 120, while
                // content 150 and header 60 set the width back to 150.
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int contentWidth = column.Width;
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                if (column.Width < contentWidth)
                {
                    column.Width = contentWidth;
                }
            }
        }
        finally
        {
            listView.EndUpdate();
        }
    }

    /// <summary>
    /// FitColumnWidths, ResizeColumns and SetColumnWidth all do exactly what AdjustColumnWidths
    /// does.
    /// </summary>
    internal static void FitColumnWidths(ListView listView)
    {
        AdjustColumnWidths(listView);
    }

    internal static void ResizeColumns(ListView listView)
    {
        AdjustColumnWidths(listView);
    }

    internal static void SetColumnWidth(ListView listView)
    {
        AdjustColumnWidths(listView);
    }

    /// <summary>
    /// 項目を 1 列目の文字で昇順に 1 回だけ並べる (同じ文字の項目は元の順)。並べた後に加えた
    /// 項目は並べ替えない。
    /// </summary>
    internal static void SortListView(ListView listView)
    {
        int count = listView.Items.Count;
        ListViewItem[] items = new ListViewItem[count];
        int[] order = new int[count];
        for (int i = 0; i < count; i++)
        {
            items[i] = listView.Items[i];
            order[i] = i;
        }
        // Array.Sort is not stable, so ties on text are broken by original index; for items B, A,
        // B at indexes 0, 1, 2 the order becomes A(1), B(0), B(2).
        Array.Sort(order, delegate(int x, int y)
        {
            int result = string.Compare(items[x].Text, items[y].Text, StringComparison.CurrentCulture);
            return (result != 0) ? result : x.CompareTo(y);
        });

        ListViewItem[] sorted = new ListViewItem[count];
        for (int i = 0; i < count; i++)
        {
            sorted[i] = items[order[i]];
        }

        listView.BeginUpdate();
        try
        {
            // Clearing and re-adding puts the items in sorted order without setting the ListView's
            // Sorting property, so items added later stay where they are put.
            listView.Items.Clear();
            listView.Items.AddRange(sorted);
        }
        finally
        {
            listView.EndUpdate();
        }
    }

    /// <summary>見出し付きの全項目をタブ区切りの文字列にする (コピー、保存用)</summary>
    internal static string MakeListViewToString(ListView listView)
    {
        return GetListViewText(listView, true, true);
    }

    /// <summary>
    /// 一覧をタブ区切りの文字列にする。header が true なら 1 行目に列見出し、all が false なら
    /// 選択した項目だけ。対象の項目が無ければ空文字列。
    /// </summary>
    internal static string GetListViewText(ListView listView, bool header, bool all)
    {
        return ListViewToText(listView, header, all, "\t", false);
    }

    /// <summary>
    /// format が "csv" ならカンマ区切り (値は二重引用符で囲む)、それ以外はタブ区切り。
    /// </summary>
    internal static string GetListViewText(ListView listView, bool header, bool all, string format)
    {
        if (string.Equals(format, "csv", StringComparison.OrdinalIgnoreCase))
        {
            return ListViewToText(listView, header, all, ",", true);
        }
        return ListViewToText(listView, header, all, "\t", false);
    }

    /// <summary>
    /// DataGridView の表示列をタブ区切りの文字列にする。header と all は GetListViewText と同じ。
    /// 新規入力用の行は含めない。
    /// </summary>
    internal static string GetGridText(DataGridView grid, bool header, bool all)
    {
        // 表示されている列を表示の順に
        DataGridViewColumn[] columns = new DataGridViewColumn[grid.Columns.Count];
        int columnCount = 0;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            if (column.Visible)
            {
                columns[columnCount] = column;
                columnCount++;
            }
        }
        // Only the filled range is sorted, since entries past columnCount are null. DisplayIndex
        // is the on-screen position, which can differ from Index after columns are reordered.
        Array.Sort(columns, 0, columnCount, new DisplayIndexComparer());

        StringBuilder text = new StringBuilder();
        int rowCount = 0;
        foreach (DataGridViewRow row in grid.Rows)
        {
            // IsNewRow is the blank input row at the bottom of an editable grid. With all false,
            // only rows whose Selected flag is set are taken, so a selection of single cells alone
            // yields no rows.
            if (row.IsNewRow || (!all && !row.Selected))
            {
                continue;
            }
            string[] values = new string[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                // FormattedValue gives the text as displayed, after any cell format, not the
                // underlying value.
                object value = row.Cells[columns[i].Index].FormattedValue;
                values[i] = (value == null) ? string.Empty : value.ToString();
            }
            AppendLine(text, values, "\t", false);
            rowCount++;
        }
        // Rows are written before the header so that an empty result stays empty even when header
        // is true.
        if (rowCount == 0)
        {
            return string.Empty;
        }

        if (header)
        {
            string[] titles = new string[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                titles[i] = columns[i].HeaderText;
            }
            StringBuilder headerLine = new StringBuilder();
            AppendLine(headerLine, titles, "\t", false);
            text.Insert(0, headerLine.ToString());
        }
        return text.ToString();
    }

    private static string ListViewToText(ListView listView, bool header, bool all, string separator, bool quote)
    {
        int columnCount = listView.Columns.Count;
        StringBuilder text = new StringBuilder();
        int rowCount = 0;
        foreach (ListViewItem item in listView.Items)
        {
            if (!all && !item.Selected)
            {
                continue;
            }
            // A list with no columns still exports one value per item, its Text, because Math.Max
            // keeps at least one slot; no header is written then, since there are no titles.
            int count = Math.Max(columnCount, 1);
            string[] values = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Items with fewer subitems than columns are padded with empty strings, so every
                // line has the same number of fields.
                values[i] = (i < item.SubItems.Count) ? item.SubItems[i].Text : string.Empty;
            }
            AppendLine(text, values, separator, quote);
            rowCount++;
        }
        if (rowCount == 0)
        {
            return string.Empty;
        }

        if (header && 0 < columnCount)
        {
            string[] titles = new string[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                titles[i] = listView.Columns[i].Text;
            }
            StringBuilder headerLine = new StringBuilder();
            AppendLine(headerLine, titles, separator, quote);
            text.Insert(0, headerLine.ToString());
        }
        return text.ToString();
    }

    private sealed class DisplayIndexComparer : System.Collections.Generic.IComparer<DataGridViewColumn>
    {
        public int Compare(DataGridViewColumn x, DataGridViewColumn y)
        {
            // Compares only DisplayIndex; columns of one grid have distinct display indexes, so
            // ties do not arise.
            return x.DisplayIndex.CompareTo(y.DisplayIndex);
        }
    }

    private static void AppendLine(StringBuilder text, string[] values, string separator, bool quote)
    {
        for (int i = 0; i < values.Length; i++)
        {
            if (0 < i)
            {
                text.Append(separator);
            }
            if (quote)
            {
                // CSV quoting doubles inner quotes: the value a"b is written as "a""b".
                text.Append('"').Append(values[i].Replace("\"", "\"\"")).Append('"');
            }
            else
            {
                text.Append(values[i]);
            }
        }
        // Every line, including the last, ends with CRLF regardless of platform.
        text.Append("\r\n");
    }
}
