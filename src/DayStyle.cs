using System;

/// <summary>
/// 日のリストの項目クラス。ItemListPanel の一行になり、行の Tag に入る。
/// 名前は項目の識別 (RemoveItemsByName で照合)、テキストは表示文字列、
/// イメージは 0 以上のインデックスがキーより優先される (-1 はキーを使う)。
/// </summary>
internal sealed class DayStyle
{
    private string name;
    private string text;
    private int imageIndex;
    private string imageKey;

    /// <summary>
    /// 項目を作成する。imageIndex に -1 を渡すと imageKey の画像が使われる。
    /// </summary>
    public DayStyle(string name, string text, int imageIndex, string imageKey)
    {
        this.name = name;
        this.text = text;
        this.imageIndex = imageIndex;
        this.imageKey = imageKey;
    }

    /// <summary>
    /// 名前をゲットする。
    /// </summary>
    public string GetName()
    {
        return this.name;
    }

    /// <summary>
    /// テキストをゲットする。
    /// </summary>
    public string GetText()
    {
        return this.text;
    }

    /// <summary>
    /// イメージインデックスをゲットする。-1 はキーを使うことを表す。
    /// </summary>
    public int GetImageIndex()
    {
        return this.imageIndex;
    }

    /// <summary>
    /// イメージキーをゲットする。
    /// </summary>
    public string GetImageKey()
    {
        return this.imageKey;
    }
}
