/*
 * Turns a numeric codetext into four-state bars, each one of the letters F, A, D or T, yielded
 * with a '0' after every bar. The constructor validates the text through ParseCodetext, which
 * splits it into a format control code, an eight-digit delivery point id and optional customer
 * information and copies them onto the barcode object. Enumeration runs EncodeBars once and caches
 * the result. EncodeBars maps the format, digits and characters to bars and groups them into
 * three-bar codewords. It then appends four parity codewords computed with the field table built
 * in the static constructor, adds start and stop pairs, and stores the checksum on the barcode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

internal class AustraliaPostEncoder : IEnumerable<string>
{
    /// <summary>
    /// Thirty-two 'T' bars, read only through fillerBarsText, which supplies the padding for short
    /// customer fields.
    /// </summary>
    private static char[] fillerBars;
    /// <summary>
    /// The order fixes each bar's base-4 digit in symbolTriples: F=0, A=1, D=2, T=3.
    /// </summary>
    private static char[] barValues;
    /// <summary>
    /// Three bars per character; EncodeCharacters picks a character's triple by a start offset that
    /// is a multiple of three.
    /// </summary>
    private static char[] characterTable;
    private static string[] symbolTriples;
    private static int[] generatorPolynomial;
    /// <summary>
    /// Entry [a, b] holds the field product of a and b; it is filled by the static constructor and
    /// read by ComputeParity.
    /// </summary>
    private static int[,] multiplicationTable;
    private static string fillerBarsText;
    private static string characterTableText;
    private AustraliaPostBarcode barcode;
    /// <summary>
    /// Two bars per decimal digit d, at positions 2d and 2d+1.
    /// </summary>
    private static char[] digitTable;

    internal string BuildFullCode(bool includeChecksum)
    {
        // Fields are joined with single spaces even when empty: with no customer information and
        // includeChecksum false, the result is "11 12345678  ". The checksum stays empty until the
        // bars have been encoded.
        return formatControlCode + " " + deliveryPointId + " " + customerInformation + " " + (includeChecksum ? checksum : "");
    }

    static AustraliaPostEncoder()
    {
        fillerBars = new char[] { 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T' };
        barValues = new char[] { 'F', 'A', 'D', 'T' };
        characterTable = new char[] { 'F', 'F', 'F', 'F', 'F', 'A', 'F', 'F', 'D', 'F', 'A', 'F', 'F', 'A', 'A', 'F', 'A', 'D', 'F', 'D', 'F', 'F', 'D', 'A', 'F', 'D', 'D', 'A', 'F', 'F', 'A', 'F', 'A', 'A', 'F', 'D', 'A', 'A', 'F', 'A', 'A', 'A', 'A', 'A', 'D', 'A', 'D', 'F', 'A', 'D', 'A', 'A', 'D', 'D', 'D', 'F', 'F', 'D', 'F', 'A', 'D', 'F', 'D', 'D', 'A', 'F', 'D', 'A', 'A', 'D', 'A', 'D', 'D', 'D', 'F', 'D', 'D', 'A', 'F', 'D', 'T', 'F', 'T', 'F', 'F', 'T', 'A', 'F', 'T', 'D', 'F', 'T', 'T', 'A', 'F', 'T', 'A', 'A', 'T', 'A', 'D', 'T', 'A', 'T', 'F', 'A', 'T', 'A', 'A', 'T', 'D', 'A', 'T', 'T', 'D', 'F', 'T', 'D', 'A', 'T', 'D', 'D', 'T', 'D', 'T', 'F', 'D', 'T', 'A', 'D', 'T', 'D', 'D', 'T', 'T', 'T', 'F', 'T', 'T', 'A', 'T', 'T', 'D', 'T', 'T', 'T', 'F', 'T', 'T', 'A', 'T', 'T', 'D', 'T', 'T', 'T', 'D', 'D', 'D', 'T', 'F', 'F', 'T', 'F', 'A', 'T', 'F', 'D', 'T', 'A', 'F', 'T', 'A', 'A', 'T', 'A', 'D', 'T', 'D', 'F', 'T', 'D', 'A', 'T', 'D', 'D', 'F', 'F', 'T', 'F', 'A', 'T' };
        digitTable = new char[] { 'F', 'F', 'F', 'A', 'F', 'D', 'A', 'F', 'A', 'A', 'A', 'D', 'D', 'F', 'D', 'A', 'D', 'D', 'T', 'F' };
        fillerBarsText = new string(fillerBars);
        characterTableText = new string(characterTable);
        generatorPolynomial = new int[] { 48, 17, 29, 30, 1 };
        int index = 0;
        symbolTriples = new string[64];
        int j = 0;
        while (j < 4)
        {
            int k = 0;
            while (k < 4)
            {
                int l = 0;
                while (l < 4)
                {
                    // The index equals 16j + 4k + l, so a triple's bars read as base-4 digits. For
                    // example, index 6 is j=0, k=1, l=2, giving "FAD".
                    symbolTriples[index] = "" + barValues[j] + barValues[k] + barValues[l];
                    index++;
                    l++;
                }
                k++;
            }
            j++;
        }
        multiplicationTable = new int[64, 64];
        for (int n = 0; n < 64; n++)
        {
            // Row 0 multiplies to zero and row 1 is the identity; every other row is derived from
            // these.
            multiplicationTable[0, n] = 0;
            multiplicationTable[1, n] = n;
        }
        int previous = 1;
        int fieldSize = 64;
        int primitive = 67;
        // Each pass doubles the previous row label and XORs in 67 once the label reaches 64. For
        // example, 32 doubles to 64, and 64 ^ 67 = 3, so row 3 comes next.
        for (int count = 1; count < 64; count++)
        {
            int row = previous * 2;
            if (row >= fieldSize)
            {
                row ^= primitive;
            }
            for (int x = 0; x < 64; x++)
            {
                // The row for 2a is row a doubled element by element with the same reduction,
                // because 2a·x equals 2·(a·x).
                multiplicationTable[row, x] = multiplicationTable[previous, x] * 2;
                if (multiplicationTable[row, x] >= fieldSize)
                {
                    multiplicationTable[row, x] ^= primitive;
                }
            }
            previous = row;
        }
    }

    /// <summary>
    /// These defaults are replaced by ParseCodetext when the constructor validates the codetext.
    /// </summary>
    private string deliveryPointId = "12345678";

    private string formatControlCode = "11";

    private string customerInformation = "";

    private string checksum = "";

    private AustraliaPostBarcode.FormatCode format = AustraliaPostBarcode.FormatCode.StandardCustomer;

    /// <summary>
    /// An empty string means the bars have not been encoded yet; EnsureEncoded relies on this.
    /// </summary>
    private string encodedBars = "";

    internal AustraliaPostEncoder(BarcodeObject source)
    {
        if (source is AustraliaPostBarcode)
        {
            this.barcode = (AustraliaPostBarcode)source;
        }
        else
        {
            this.barcode = new AustraliaPostBarcode(source);
        }
        // ParseCodetext runs as the validation callback, so a valid codetext leaves the fields and
        // barcode properties already set.
        ValidationResult result = CodetextValidator.ValidateWithCallback(this.barcode.Code, new ParseHandler(this.ParseCodetext));
        if (!result.GetIsValid())
        {
            throw new BarcodeException(result.GetMessage());
        }
    }

    private void ParseCodetext(string codetext, ref ValidationResult result)
    {
        // At least ten characters are needed: two for the format control code and eight for the
        // delivery point id.
        result = CodetextValidator.ValidateLength(this.barcode.Code, 10, EncodingKind.MinimumLength);
        if (!result.GetIsValid())
        {
            return;
        }
        result = CodetextValidator.ValidateCharacters(codetext.Substring(0, 10), CharClass.Numeric);
        if (!result.GetIsValid())
        {
            return;
        }
        int code = int.Parse(codetext.Substring(0, 2));
        if (code != 11 && code != 45 && code != 59 && code != 62 && code != 87 && code != 92)
        {
            result.SetIsValid(false);
            result.SetMessage("Format Control Code");
            return;
        }
        // The cast assumes the enum values match the accepted two-digit codes, so each code maps
        // to one format.
        this.format = (AustraliaPostBarcode.FormatCode)code;
        this.formatControlCode = code.ToString();
        this.deliveryPointId = codetext.Substring(2, 8);
        // Only codes 59 and 62 keep trailing text, cut to 5 and 10 characters. For example,
        // "5912345678ABCDEFG" gives customer information "ABCDE". Any other code ignores the
        // trailing text.
        if (code == 59)
        {
            string s = codetext.Substring(10);
            this.customerInformation = ((s.Length > 5) ? s.Substring(0, 5) : s);
        }
        else if (code == 62)
        {
            string s3 = codetext.Substring(10);
            this.customerInformation = ((s3.Length > 10) ? s3.Substring(0, 10) : s3);
        }
        this.barcode.SetFormatControlCode(this.formatControlCode);
        this.barcode.SetDeliveryPointId(this.deliveryPointId);
        this.barcode.SetCustomerInformation(this.customerInformation);
    }

    public IEnumerator<string> GetEnumerator()
    {
        this.EnsureEncoded();
        string sourceText = this.encodedBars;
        // Each bar and each '0' separator is yielded as its own one-character string.
        for (int position = 0; position < sourceText.Length; position++)
        {
            char currentChar = sourceText[position];
            yield return currentChar.ToString();
        }
    }

    private void EnsureEncoded()
    {
        // A failed encoding also leaves this empty, so the next enumeration tries again.
        if (this.encodedBars != string.Empty)
        {
            return;
        }
        // If encoding throws, encodedBars stays empty and the enumerator yields nothing.
        try
        {
            string text = this.EncodeBars();
            StringBuilder sb = new StringBuilder();
            // A '0' follows every bar, so "AT" becomes "A0T0".
            for (int i = 0; i < text.Length; i++)
            {
                sb.Append(text[i]);
                sb.Append('0');
            }
            this.encodedBars = sb.ToString();
        }
        catch (Exception)
        {
        }
    }

    private string EncodeBars()
    {
        StringBuilder stringBuilder = new StringBuilder();
        // Four format bars plus two bars for each of the eight digits give 20 bars before the
        // customer field.
        stringBuilder.Append(GetFormatControlBars(this.format));
        stringBuilder.Append(EncodeDigits(this.deliveryPointId));
        if (this.format == AustraliaPostBarcode.FormatCode.Customer2)
        {
            string customerBars = EncodeCharacters(this.customerInformation);
            stringBuilder.Append(customerBars);
            if (customerBars.Length < 16)
            {
                // Pads to 16 bars. For example, "AB" encodes to 6 bars, followed by 10 'T'
                // fillers, giving 36 bars and 12 codewords.
                stringBuilder.Append(fillerBarsText.Substring(0, 16 - customerBars.Length));
            }
        }
        else if (this.format == AustraliaPostBarcode.FormatCode.Customer3)
        {
            string customerBars = EncodeCharacters(this.customerInformation);
            stringBuilder.Append(customerBars);
            if (customerBars.Length < 31)
            {
                stringBuilder.Append(fillerBarsText.Substring(0, 31 - customerBars.Length));
            }
        }
        else
        {
            // One 'T' makes 21 bars, a whole number of triples, so the data forms 7 codewords.
            stringBuilder.Append("T");
        }
        List<int> list = ToCodewords(stringBuilder.ToString());
        int[] codewords = ComputeParity(list);
        StringBuilder stringBuilder2 = new StringBuilder(codewords.Length);
        StringBuilder parityBars = new StringBuilder(codewords.Length);
        for (int i = 0; i < codewords.Length; i++)
        {
            int n = codewords[i];
            // Parity values are concatenated in decimal with no separator, so 5, 12, 0 and 63 give
            // the checksum "512063".
            stringBuilder2.Append(n);
            parityBars.Append(symbolTriples[n]);
        }
        this.checksum = stringBuilder2.ToString();
        this.barcode.SetCheckSum(this.checksum);
        stringBuilder.Append(parityBars);
        // The "AT" pairs at both ends frame the data and parity bars.
        stringBuilder.Append("AT");
        return "AT" + stringBuilder.ToString();
    }

    private static List<int> ToCodewords(string bars)
    {
        List<int> list = new List<int>();
        int startIndex = 0;
        while (startIndex < bars.Length)
        {
            // The bar string must be a multiple of three long; this holds for the 21, 36 and 51
            // bars that EncodeBars builds. Each triple is matched to its base-4 index in
            // symbolTriples.
            string triple = bars.Substring(startIndex, 3);
            int num = 0;
            while (startIndex < 64)
            {
                if (triple.Equals(symbolTriples[num]))
                {
                    list.Add(num);
                    break;
                }
                num++;
            }
            startIndex += 3;
        }
        return list;
    }

    private static int[] ComputeParity(List<int> codewords)
    {
        int num = codewords.Count + 4;
        int[] work = new int[31];
        int[] data = new int[codewords.Count];
        codewords.CopyTo(data);
        // Copies the codewords in reverse into work[4..], so the first codeword lands at the
        // highest position.
        for (int j = 4; j < num; j++)
        {
            work[j] = data[num - j - 1];
        }
        // Polynomial long division by the generator from the highest term down, using field
        // multiplication. The remainder is left in work[0..3].
        for (int i = data.Length - 1; i >= 0; i--)
        {
            for (int k = 0; k < 4; k++)
            {
                work[i + k] ^= multiplicationTable[generatorPolynomial[k], work[i + 4]];
            }
        }
        int[] parity = new int[4];
        for (int k = 0; k < 4; k++)
        {
            // Reverses the remainder so the highest-degree parity value comes first.
            parity[k] = work[3 - k];
        }
        return parity;
    }

    private static string EncodeCharacters(string text)
    {
        string result = "";
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            int n;
            if (c >= 'A' && c <= 'Z')
            {
                // Letters take consecutive triples: 'C' starts at 6, 'c' at 6 + 78 = 84, and '2'
                // at 6 + 156 = 162.
                n = (c - 'A') * 3;
            }
            else if (c >= 'a' && c <= 'z')
            {
                n = (c - 'a') * 3 + 78;
            }
            else if (c >= '0' && c <= '9')
            {
                n = (c - '0') * 3 + 156;
            }
            else if (c == ' ')
            {
                // Space and '#' take the last two triples of the table.
                n = characterTable.Length - 6;
            }
            else if (c == '#')
            {
                n = characterTable.Length - 3;
            }
            else
            {
                n = 32;
            }
            result += characterTableText.Substring(n, 3);
        }
        return result;
    }

    private static string GetFormatControlBars(AustraliaPostBarcode.FormatCode format)
    {
        // Any format not listed below keeps these default bars.
        string result = "FAFA";
        switch (format)
        {
            case AustraliaPostBarcode.FormatCode.ReplyPaid:
                result = "AAAD";
                break;
            case AustraliaPostBarcode.FormatCode.Customer2:
                result = "ADTF";
                break;
            case AustraliaPostBarcode.FormatCode.Customer3:
                result = "DFFD";
                break;
            case AustraliaPostBarcode.FormatCode.Routing:
                result = "DDDA";
                break;
            case AustraliaPostBarcode.FormatCode.Redirection:
                result = "TFFD";
                break;
        }
        return result;
    }

    private static StringBuilder EncodeDigits(string digits)
    {
        StringBuilder stringBuilder = new StringBuilder(digits.Length * 2);
        for (int i = 0; i < digits.Length; i++)
        {
            // Digit 7 takes the bars at positions 14 and 15 of digitTable.
            stringBuilder.Append(digitTable[int.Parse(digits.Substring(i, 1)) * 2]);
            stringBuilder.Append(digitTable[int.Parse(digits.Substring(i, 1)) * 2 + 1]);
        }
        return stringBuilder;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        // The non-generic enumerator delegates to the generic one, so both share the same cached
        // bars.
        return GetEnumerator();
    }
}
