/*
 * Wraps registry access by hive and subkey path and builds image lists of icons whose locations
 * are stored in the registry. Most helpers resolve the hive to a root key with GetRootKey and
 * catch exceptions, reporting failure as false or null instead. ReadInstalledIcons walks the
 * subkeys of one ClassesRoot key, reads each entry's icon location as a file with an optional
 * comma and index, and loads the icons into the shared iconImages list; GetIconList copies the
 * loaded ones into a second shared list keyed by entry name. CreateImageListWithFallback builds a
 * fresh list for given names, optionally padding missing icons with blank images.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// レジストリ アクセス クラスです。
/// </summary>
internal sealed partial class RegistryImageStore
{
    /// <summary>
    /// 読み込んだアイコンのイメージリストです。
    /// </summary>
    private ImageList iconImages;

    /// <summary>
    /// アイコン一覧のイメージリストです。
    /// </summary>
    private ImageList imageList;

    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public RegistryImageStore()
    {
        // コンストラクタ
    }

    /// <summary>
    /// レジストリ サブキーが存在するかどうかを返します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <returns></returns>
    internal bool KeyExists(RegistryHive hive, string subKeyName)
    {
        // An unmapped hive gives a null root key; the call below then throws inside the try and
        // the method returns false, as it does for a missing or unreadable subkey.
        RegistryKey key = GetRootKey(hive);
        try
        {
            key = key.OpenSubKey(subKeyName);
            if (key == null)
            {
                return (false);
            }
        }
        catch
        {
            return (false);
        }

        return (true);
    }

    /// <summary>
    /// レジストリ サブキーを開きます。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <param name="subKey"></param>
    /// <returns></returns>
    internal bool TryOpenKey(RegistryHive hive, string subKeyName, out RegistryKey subKey)
    {
        // subKey is assigned on every path and stays null on each failure.
        subKey = null;

        RegistryKey key = GetRootKey(hive);
        try
        {
            key = key.OpenSubKey(subKeyName);
            if (key == null)
            {
                return (false);
            }
            // On success the caller receives the open key and is responsible for closing it.
            subKey = key;
        }
        catch
        {
            return (false);
        }

        return (true);
    }

    /// <summary>
    /// キーを作成します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <returns></returns>
    internal RegistryKey CreateKey(RegistryHive hive, string subKeyName)
    {
        RegistryKey key = GetRootKey(hive);
        try
        {
            // CreateSubKey opens the key if it already exists and otherwise creates it, including
            // missing parents; the returned writable key must be closed by the caller, and null
            // stands for any failure.
            key = key.CreateSubKey(subKeyName);
            return (key);
        }
        catch
        {
            return (null);
        }
    }

    /// <summary>
    /// サブキーを削除します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <returns></returns>
    internal bool DeleteKey(RegistryHive hive, string subKeyName)
    {
        // Checking first makes a missing key return false without going through an exception.
        if (!KeyExists(hive, subKeyName))
        {
            return (false);
        }

        RegistryKey key = GetRootKey(hive);
        try
        {
            // DeleteSubKey refuses a key that still has child keys; that exception is caught and
            // reported as false, so DeleteKeyTree is the call for non-empty keys.
            key.DeleteSubKey(subKeyName);
        }
        catch
        {
            return (false);
        }

        return (true);
    }

    /// <summary>
    /// サブキーを含む依存するサブキーを削除します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <returns></returns>
    internal bool DeleteKeyTree(RegistryHive hive, string subKeyName)
    {
        if (!KeyExists(hive, subKeyName))
        {
            return (false);
        }

        RegistryKey key = GetRootKey(hive);
        try
        {
            // Removes the key and every key beneath it.
            key.DeleteSubKeyTree(subKeyName);
        }
        catch
        {
            return (false);
        }

        return (true);
    }

    /// <summary>
    /// レジストリから
    /// 指定したキーの値を返します。
    /// キーが存在しない場合は
    /// NULLを返します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    internal object GetValue(RegistryHive hive, string name)
    {
        // Here name is a subkey path, not a value name; the result is that key's default value,
        // read with an empty value name.
        if (!KeyExists(hive, name))
        {
            return (null);
        }

        RegistryKey key = GetRootKey(hive);
        try
        {
            // The key is opened a second time after KeyExists; the using block closes this one.
            using (RegistryKey subKey = key.OpenSubKey(name))
            {
                object value = subKey.GetValue(string.Empty);
                return (value);
            }
        }
        catch
        {
        }

        return (null);
    }

    /// <summary>
    /// サブキーから指定した値を返します。
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    internal object ReadValue(RegistryKey key, string name)
    {
        // Reads a named value from an already open key and leaves that key open for the caller;
        // null means either no such value or a read failure.
        try
        {
            object value = key.GetValue(name);
            return (value);
        }
        catch
        {
        }

        return (null);
    }

    /// <summary>
    /// レジストリに
    /// 指定したキーの既定値を設定します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    internal bool WriteDefaultValue(RegistryHive hive, string subKeyName, object value)
    {
        RegistryKey key = this.CreateKey(hive, subKeyName);
        if (key == null)
        {
            return (false);
        }

        try
        {
            // An empty name writes the key's default value.
            key.SetValue(string.Empty, value);
            key.Close();
            return (true);
        }
        catch
        {
        }

        return (false);
    }

    /// <summary>
    /// サブキーに値を格納します。
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    internal bool WriteValue(RegistryKey key, string name, object value)
    {
        try
        {
            // Closes the caller's key after writing, so that key cannot be used again after this
            // call.
            key.SetValue(name, value);
            key.Close();
            return (true);
        }
        catch
        {
        }

        return (false);
    }

    /// <summary>
    /// レジストリに
    /// 指定したキーの名前と値のペアを設定します。
    /// </summary>
    /// <param name="hive"></param>
    /// <param name="subKeyName"></param>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    internal bool WriteNamedValue(RegistryHive hive, string subKeyName, string name, object value)
    {
        RegistryKey key = this.CreateKey(hive, subKeyName);
        if (key == null)
        {
            return (false);
        }
        try
        {
            // The finally block closes the created key whether or not SetValue throws.
            key.SetValue(name, value);

            return (true);
        }
        catch
        {
        }
        finally
        {
            key.Close();
        }

        return (false);
    }

    /// <summary>
    /// ルートキーを返します。
    /// </summary>
    /// <param name="hive"></param>
    /// <returns></returns>
    private RegistryKey GetRootKey(RegistryHive hive)
    {
        RegistryKey key = null;

        // Hives not listed here, such as DynData, return null, which the callers above turn into
        // false or null.
        switch (hive)
        {
            case RegistryHive.ClassesRoot:
                key = Registry.ClassesRoot;
                break;

            case RegistryHive.CurrentConfig:
                key = Registry.CurrentConfig;
                break;

            case RegistryHive.CurrentUser:
                key = Registry.CurrentUser;
                break;

            case RegistryHive.LocalMachine:
                key = Registry.LocalMachine;
                break;

            case RegistryHive.PerformanceData:
                key = Registry.PerformanceData;
                break;

            case RegistryHive.Users:
                key = Registry.Users;
                break;
        }

        return (key);
    }

    /// <summary>
    /// レジストリから読み込んだアイコンの一覧を返します。
    /// </summary>
    /// <returns>ImageList</returns>
    internal ImageList GetIconList()
    {
        // A null result, when the root key cannot be opened, leaves the list below cleared and
        // empty.
        IconEntry[] entries = ReadInstalledIcons();
        // One ImageList is created once and reused; each call clears and refills it, so callers
        // holding the returned list see the refresh.
        if (this.imageList == null)
        {
            this.imageList = new ImageList();
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
        }
        this.imageList.Images.Clear();
        for (int i = 0; entries != null && i < entries.Length; i++)
        {
            IconEntry entry = entries[i];
            // Entries whose icon failed to load are skipped, so image positions need not match
            // entry positions; images are keyed by entry name instead.
            if (entry.GetIcon() != null)
            {
                this.imageList.Images.Add(entry.GetName(), entry.GetIcon());
            }
        }
        return (this.imageList);
    }

    /// <summary>
    /// レジストリからアイコン情報を読み込みます。
    /// </summary>
    /// <returns>アイコン情報の配列</returns>
    internal IconEntry[] ReadInstalledIcons()
    {
        ContentSession session = new ContentSession();

        // iconImages is cleared on every call, so icons from an earlier read are dropped before
        // new ones are loaded into it.
        if (this.iconImages == null)
        {
            this.iconImages = new ImageList();
        }
        else
        {
            this.iconImages.Images.Clear();
        }
        this.iconImages.ColorDepth = ColorDepth.Depth32Bit;

        ArrayList entries = new ArrayList();

        string iconKeyName = StringTable.agv(-76154415);
        string rootKeyName = StringTable.agv(-76154433);
        RegistryKey rootKey;
        // Returns null rather than an empty array when the root key cannot be opened.
        bool opened = this.TryOpenKey(RegistryHive.ClassesRoot, rootKeyName, out rootKey);
        if (!opened)
        {
            return (null);
        }

        string[] subKeyNames = rootKey.GetSubKeyNames();
        for (int i = 0; i < subKeyNames.Length; i++)
        {
            // Each subkey is handled in its own try, so an unreadable key skips only that entry
            // and the walk continues.
            try
            {
                string name = subKeyNames[i];

                RegistryKey entryKey = rootKey.OpenSubKey(name);
                string[] childNames = entryKey.GetSubKeyNames();

                for (int j = 0; j < childNames.Length; j++)
                {
                    try
                    {
                        string childName = childNames[j];

                        // Only a child whose name equals the icon key name is read; the break
                        // below stops the search after the first such child that has a default
                        // value.
                        if (childName == iconKeyName)
                        {
                            RegistryKey iconKey = entryKey.OpenSubKey(childName);
                            object value = iconKey.GetValue(string.Empty);
                            iconKey.Close();
                            if (value != null)
                            {
                                string iconPath = value.ToString();
                                IconEntry entry;
                                entry = new IconEntry();
                                entry.SetName(name);
                                entry.SetIconPath(iconPath);
                                // The default value holds a file path, optionally followed by a
                                // comma and an icon index; for a value like "app.dll, 3" the
                                // trimmed parts give the file app.dll and index 3, and with no
                                // comma the index stays 0.
                                string[] parts = iconPath.Split(new char[] { ','});
                                if (0 < parts.Length)
                                {
                                    string fileName = parts[0].Trim();
                                    // A file that does not exist leaves the entry without an icon,
                                    // but the entry is still added below.
                                    if (File.Exists(fileName))
                                    {
                                        int iconIndex = 0;
                                        if (1 < parts.Length)
                                        {
                                            string indexText = parts[1].Trim();
                                            // An index that does not parse loads no icon; when
                                            // AddIcon succeeds, the code takes the last image in
                                            // iconImages as the one just added.
                                            if (int.TryParse(indexText, out iconIndex) && IconLoader2.AddIcon(fileName, iconIndex, this.iconImages, name))
                                            {
                                                int lastIndex = this.iconImages.Images.Count - 1;
                                                entry.SetIcon(this.iconImages.Images[lastIndex]);
                                            }
                                        }
                                        else if (IconLoader2.AddIcon(fileName, iconIndex, this.iconImages, name))
                                        {
                                            int lastIndex = this.iconImages.Images.Count - 1;
                                            entry.SetIcon(this.iconImages.Images[lastIndex]);
                                        }
                                    }
                                }
                                // Added whenever the default value is non-null, with or without an
                                // icon.
                                entries.Add((object)entry);
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                entryKey.Close();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
        rootKey.Close();

        IconEntry[] result;
        // ToArray with a type builds a typed IconEntry array, which is empty rather than null when
        // no entries were found.
        result = ((IconEntry[])entries.ToArray(typeof(IconEntry)));

        return (result);
    }

    /// <summary>
    /// ImageListを返します。
    /// </summary>
    /// <param name="names"></param>
    /// <returns></returns>
    internal ImageList CreateImageList(string[] names)
    {
        // Uses the fallback, so the result has one image per name, in the order of names.
        return (this.CreateImageListWithFallback(true, names));
    }

    /// <summary>
    /// ImageListを返します。
    /// </summary>
    /// <param name="useFallback"></param>
    /// <param name="names"></param>
    /// <returns></returns>
    internal ImageList CreateImageListWithFallback(bool useFallback, string[] names)
    {
        ImageList images = new ImageList();
        images.ColorDepth = ColorDepth.Depth32Bit;

        ContentSession session = new ContentSession();

        for (int i = 0; i < names.Length; i++)
        {
            Image image = null;
            string name = names[i];
            string rootKeyName = StringTable.agv(-76154433);
            string iconKeyName = StringTable.agv(-76154415);
            // The path is the root key, the name and the icon key joined by the separator string,
            // pointing at the same icon key ReadInstalledIcons reads for each entry.
            string keyPath = rootKeyName + StringTable.agv(-76187411) + name + StringTable.agv(-76187411) + iconKeyName;
            RegistryKey iconKey = null;
            // A missing key leaves image null, which the code below handles.
            bool opened = TryOpenKey(RegistryHive.ClassesRoot, keyPath, out iconKey);
            if (opened)
            {
                object value = iconKey.GetValue(string.Empty);
                if (value != null)
                {
                    string iconPath = value.ToString();

                    string[] parts = iconPath.Split(new char[] { ','});
                    if (0 < parts.Length)
                    {
                        string fileName = parts[0].Trim();
                        if (File.Exists(fileName))
                        {
                            int iconIndex = 0;
                            if (1 < parts.Length)
                            {
                                string indexText = parts[1].Trim();
                                // Same file-and-index parsing as ReadInstalledIcons, but the image
                                // comes from LoadIcon and is not stored in iconImages.
                                if (int.TryParse(indexText, out iconIndex))
                                {
                                    image = IconLoader2.LoadIcon(fileName, iconIndex);
                                }
                            }
                            else
                            {
                                image = IconLoader2.LoadIcon(fileName, iconIndex);
                            }
                        }
                    }
                }
            }

            // With useFallback every name is added and a missing icon is replaced by
            // session.CreateBlankImage(), so image positions match positions in names. Without it, names
            // lacking an icon are skipped and later positions shift.
            if (useFallback)
            {
                if (image == null)
                {
                    image = session.CreateBlankImage();
                }
                images.Images.Add(name, image);
            }
            else if (image != null)
            {
                images.Images.Add(name, image);
            }
        }

        return (images);
    }

    /// <summary>
    /// アイコン情報クラスです。
    /// </summary>
    internal sealed partial class IconEntry
    {
        /// <summary>
        /// 名前です。
        /// </summary>
        private string name;

        /// <summary>
        /// アイコンパスです。
        /// </summary>
        private string iconPath;

        /// <summary>
        /// アイコンです。
        /// </summary>
        private Image icon;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        internal IconEntry()
        {
            // コンストラクタ
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="name"></param>
        /// <param name="iconPath"></param>
        /// <param name="icon"></param>
        internal IconEntry(string name, string iconPath, Image icon)
        {
            // コンストラクタ
            this.name = name;
            this.iconPath = iconPath;
            this.icon = icon;
        }

        /// <summary>
        /// 名前を取得します。
        /// </summary>
        internal string GetName()
        {
            return this.name;
        }

        /// <summary>
        /// 名前を設定します。
        /// </summary>
        internal void SetName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// アイコンパスを設定します。
        /// </summary>
        internal void SetIconPath(string value)
        {
            this.iconPath = value;
        }

        /// <summary>
        /// アイコンを設定します。
        /// </summary>
        internal void SetIcon(Image value)
        {
            this.icon = value;
        }

        /// <summary>
        /// アイコンを取得します。
        /// </summary>
        internal Image GetIcon()
        {
            // Null until SetIcon is called with a loaded image; GetIconList uses null to skip the
            // entry.
            return this.icon;
        }
    }
}
