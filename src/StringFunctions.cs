/// <summary>
/// Extracts parts of a string using counts for Left and Right and 1-based positions for MidFrom and
/// Mid. When a position or count exceeds the length, it returns the whole string or an empty string
/// instead of throwing. Example: Mid("ABCDE", 4, 5) yields "DE", and MidFrom("ABC", 5) yields an
/// empty string. A null string throws NullReferenceException.
/// </summary>
internal sealed class StringFunctions
{
    public static string Left(string value, int index)
    {

        if (index <= value.Length)
        {
            return (value.Substring(0, index));
        }
        else
        {
            return (value);
        }
    }

    public static string MidFrom(string value, int index)
    {

        if (index <= value.Length)
        {
            return (value.Substring(index - 1));
        }
        else
        {
            return (string.Empty);
        }
    }

    public static string Mid(string value, int index, int length)
    {

        if (index <= value.Length)
        {
            if (index + length - 1 <= value.Length)
            {
                return (value.Substring(index - 1, length));
            }
            else
            {
                return (value.Substring(index - 1));
            }
        }
        else
        {
            return (string.Empty);
        }
    }


    public static string Right(string value, int length)
    {

        if (length <= value.Length)
        {
            return (value.Substring(value.Length - length));
        }
        else
        {
            return (value);
        }
    }
}
