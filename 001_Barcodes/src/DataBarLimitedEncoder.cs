using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

/// <summary>
/// GS1 DataBar Limited: the 13 digits (leading 0 or 1) split into a left and a right value of
/// base 2013571, each written as 7 odd and 7 even element widths (26 modules) chosen by its
/// value group, with the check character between them picked from the decoder's 89 patterns by
/// the weighted width sum mod 89. Element widths run from the left guard's space.
/// </summary>
internal class DataBarLimitedEncoder : DataBarEncoder
{
    private static readonly long[] GroupStart = { 0, 183064, 820064, 1000776, 1491021, 1979845, 1996939 };
    private static readonly long[] EvenCount = { 28, 728, 6454, 203, 2408, 1, 16632 };
    private static readonly long[] OddModules = { 17, 13, 9, 15, 11, 19, 7 };
    private static readonly long[] EvenModules = { 9, 13, 17, 11, 15, 7, 19 };
    private static readonly long[] OddWidest = { 6, 5, 3, 5, 4, 8, 1 };
    private static readonly long[] EvenWidest = { 3, 4, 6, 4, 5, 1, 8 };

    internal DataBarLimitedEncoder(BarcodeObject barcode)
        : base(barcode)
    {
        encodingMode = TypeThree;
    }

    private static string Character(long value)
    {
        int group = GroupStart.Length - 1;
        while (value < GroupStart[group])
            group--;
        value -= GroupStart[group];
        string odd = GetSubsetPattern(value / EvenCount[group], OddModules[group], 7, OddWidest[group], true);
        string even = GetSubsetPattern(value % EvenCount[group], EvenModules[group], 7, EvenWidest[group], false);
        StringBuilder widths = new StringBuilder();
        for (int i = 0; i < 7; i++)
            widths.Append(odd[i]).Append(even[i]);
        return widths.ToString();
    }

    internal override string EncodeSymbol(string digits)
    {
        long value = long.Parse(digits);
        string left = Character(value / 2013571L);
        string right = Character(value % 2013571L);
        int checksum = 0;
        for (int i = 0; i < 14; i++)
            checksum += (left[i] - '0') * DataBarLimitedDecoder.checksumWeights[0, i] + (right[i] - '0') * DataBarLimitedDecoder.checksumWeights[1, i];
        checksum %= 89;
        return FrameMarker + left + DataBarLimitedDecoder.patterns[checksum] + right + FrameMarker;
    }
}

/// <summary>Draws GS1 DataBar Limited with the DataBar renderer.</summary>
internal class DataBarLimitedRenderer : DataBarRenderer
{
    internal DataBarLimitedRenderer(BarcodeObject barcode)
        : base(barcode)
    {
    }

    internal override IEnumerable<string> GetEncodedPatterns()
    {
        DataBarEncoder encoder = new DataBarLimitedEncoder(Barcode);
        Segments = encoder;
        return encoder;
    }
}
