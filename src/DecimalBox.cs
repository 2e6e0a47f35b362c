using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Text box for one decimal value. An empty box holds no value (GetValue returns null). When the
/// box is validated its text is read as a number: text that is not a number brings back the last
/// accepted value, and with the range check on a number outside SetMinimum..SetMaximum is moved to
/// the nearer limit. The accepted value is shown again in a uniform form.
/// </summary>
internal sealed class DecimalBox : TextBox
{
    private decimal? value;
    private decimal maximum;
    private decimal minimum;
    private bool rangeCheck;
    private bool fillZero;

    public DecimalBox()
    {
        this.value = null;
        this.maximum = decimal.MaxValue;
        this.minimum = decimal.MinValue;
        this.rangeCheck = false;
        this.fillZero = false;
    }

    /// <summary>
    /// The value the box shows now; text typed since the last validation is read too. Empty or
    /// unreadable text gives null.
    /// </summary>
    internal decimal? GetValue()
    {
        this.value = this.ParseText(this.Text);
        return this.value;
    }

    /// <summary>値を設定する。null は空欄。</summary>
    internal void SetValue(decimal? value)
    {
        this.value = value;
        this.Text = this.FormatValue(this.value);
    }

    /// <summary>入力できる最大値を設定する。</summary>
    internal void SetMaximum(decimal value)
    {
        this.maximum = value;
    }

    /// <summary>入力できる最小値を設定する。</summary>
    internal void SetMinimum(decimal value)
    {
        this.minimum = value;
    }

    /// <summary>
    /// Turns the range check on validation on or off: with it on, a number outside the minimum and
    /// maximum is replaced by the nearer limit.
    /// </summary>
    internal void SetEnabled(bool value)
    {
        this.rangeCheck = value;
    }

    /// <summary>
    /// With this on, a zero value is shown as "0"; with it off, a zero value leaves the box empty.
    /// </summary>
    internal void SetFillZero(bool value)
    {
        this.fillZero = value;
    }

    protected override void OnValidating(CancelEventArgs e)
    {
        string text = this.Text.Trim();
        if (0 == text.Length)
        {
            this.value = null;
        }
        else
        {
            decimal? parsed = this.ParseText(text);
            if (parsed.HasValue)
            {
                decimal number = parsed.Value;
                if (this.rangeCheck)
                {
                    if (number < this.minimum)
                    {
                        number = this.minimum;
                    }
                    if (this.maximum < number)
                    {
                        number = this.maximum;
                    }
                }
                this.value = number;
            }
        }
        this.Text = this.FormatValue(this.value);
        base.OnValidating(e);
    }

    private decimal? ParseText(string text)
    {
        string trimmed = text.Trim();
        if (0 == trimmed.Length)
        {
            return null;
        }
        decimal number;
        if (decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
        {
            return number;
        }
        return null;
    }

    private string FormatValue(decimal? number)
    {
        if (!number.HasValue)
        {
            return string.Empty;
        }
        if (0m == number.Value && !this.fillZero)
        {
            return string.Empty;
        }
        return number.Value.ToString("G29", CultureInfo.CurrentCulture);
    }
}
