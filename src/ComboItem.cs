/// <summary>
/// Item of an ImageComboBox: the text shown (also what ToString gives, so the combo's Text is this
/// text), the key of the image drawn before it in the combo's image list, and a code value the
/// owner stores with the item.
/// </summary>
internal sealed class ComboItem
{
    private string text;
    private string imageKey;
    private string value;

    /// <summary>画像なしの項目。</summary>
    internal ComboItem(string text)
        : this(text, string.Empty)
    {
    }

    /// <summary>画像キー付きの項目。</summary>
    internal ComboItem(string text, string imageKey)
    {
        this.text = text;
        this.imageKey = imageKey;
        this.value = string.Empty;
    }

    internal string GetText()
    {
        return this.text;
    }

    internal string GetImageKey()
    {
        return this.imageKey;
    }

    /// <summary>項目の値(コード)を返す。</summary>
    internal string GetValue()
    {
        return this.value;
    }

    /// <summary>項目の値(コード)を設定する。</summary>
    internal void SetValue(string value)
    {
        this.value = value;
    }

    public override string ToString()
    {
        return this.text;
    }
}
