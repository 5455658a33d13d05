/// <summary>
/// Fixes a code at thirteen characters: a longer one keeps its first thirteen, and a shorter one is
/// left-padded with zeros, so "12345" becomes "0000000012345".
/// </summary>
internal class DigitNormalizer : DigitSource
{
    internal DigitNormalizer(string code) : base(code)
    {
    }

    internal override string NormalizeToThirteen(string code)
    {
        string value = code;

        if (value.Length > 13)
        {
            return value.Substring(0, 13);
        }

        while (value.Length < 13)
        {
            value = "0" + value;
        }

        return value;
    }
}
