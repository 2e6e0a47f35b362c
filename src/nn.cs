using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// ツールのショートカット一覧。利用者のデスクトップ フォルダーにあるショートカット (ファイル) を
/// 名前順に列挙する。隠しファイルとシステム ファイルは含めない。MainForm2 は存在するファイルだけを
/// 表示メニューとツールバーに加え、クリックでシェルに開かせる。デスクトップ フォルダーが無ければ一覧は空。
/// </summary>
internal sealed class nn
{
    private readonly string folder;

    public nn()
    {
        this.folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
    }

    /// <summary>
    /// ショートカットを列挙する。
    /// </summary>
    internal IEnumerable<nn.nz> hkb()
    {
        List<nn.nz> items = new List<nn.nz>();
        if (this.folder.Length == 0 || !Directory.Exists(this.folder))
        {
            return items;
        }

        FileInfo[] files = new DirectoryInfo(this.folder).GetFiles();
        Array.Sort(files, delegate(FileInfo x, FileInfo y) { return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase); });
        foreach (FileInfo file in files)
        {
            if ((file.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
            {
                continue;
            }
            nn.nz item = new nn.nz();
            item.fqq = file.Name;
            item.fqo = Path.GetFileNameWithoutExtension(file.Name);
            item.fqp = file.FullName;
            items.Add(item);
        }
        return items;
    }

    /// <summary>
    /// ショートカット 1 件。fqq はファイル名、fqo は拡張子を除いた表示名、fqp はフル パス。
    /// </summary>
    internal sealed class nz
    {
        internal string fqq;
        internal string fqo;
        internal string fqp;
    }
}
