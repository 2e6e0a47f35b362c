/*
 * Reads the desktop folder path once, when the object is built. Each GetShortcuts call then takes
 * a fresh snapshot of that folder's files and sorts them by name. It skips hidden or system
 * entries and wraps each remaining file in a new ToolShortcut.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// ツールのショートカット一覧。利用者のデスクトップ フォルダーにあるショートカット (ファイル) を
/// 名前順に列挙する。隠しファイルとシステム ファイルは含めない。MainForm2 は存在するファイルだけを
/// 表示メニューとツールバーに加え、クリックでシェルに開かせる。デスクトップ フォルダーが無ければ一覧は空。
/// </summary>
internal sealed class ToolShortcutList
{
    private readonly string folder;

    public ToolShortcutList()
    {
        // GetFolderPath gives an empty string when the folder cannot be resolved, and GetShortcuts
        // then returns an empty list.
        this.folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
    }

    /// <summary>
    /// ショートカットを列挙する。
    /// </summary>
    internal IEnumerable<ToolShortcutList.ToolShortcut> GetShortcuts()
    {
        List<ToolShortcutList.ToolShortcut> items = new List<ToolShortcutList.ToolShortcut>();
        if (this.folder.Length == 0 || !Directory.Exists(this.folder))
        {
            return items;
        }

        FileInfo[] files = new DirectoryInfo(this.folder).GetFiles();
        // Sorting comes before filtering, so the files that remain keep name order; "b.lnk",
        // "A.lnk" and "c.url" come out as A, b, c because case is ignored under the current
        // culture.
        Array.Sort(files, delegate(FileInfo x, FileInfo y) { return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase); });
        foreach (FileInfo file in files)
        {
            // A file is skipped if either flag is set; a file that is only read-only still passes.
            if ((file.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
            {
                continue;
            }
            ToolShortcutList.ToolShortcut item = new ToolShortcutList.ToolShortcut();
            item.fileName = file.Name;
            item.title = Path.GetFileNameWithoutExtension(file.Name);
            item.fullPath = file.FullName;
            items.Add(item);
        }
        return items;
    }

    /// <summary>
    /// ショートカット 1 件。fileName はファイル名、title は拡張子を除いた表示名、fullPath はフル パス。
    /// </summary>
    internal sealed class ToolShortcut
    {
        internal string fileName;
        internal string title;
        internal string fullPath;
    }
}
