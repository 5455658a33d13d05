/*
 * Turns a validated code text into the four-state bar sequence of an Australia Post barcode, with
 * bars written as F, A, D and T. The constructor validates the text through ParseCode, which fills
 * the format control code, sorting code and customer information and copies them onto the barcode
 * object. Enumeration lazily calls BuildBars, which joins the format, sorting and customer bars,
 * groups them into three-bar symbols, appends four parity symbols from polynomial division over a
 * 64-element field, and adds start and stop bars. The static constructor builds the symbol and
 * multiplication tables this relies on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Valrozo.Barcodes;

internal class AustraliaPostEncoder : IEnumerable<string>
{
    /// <summary>
    /// Run of T bars used to pad the customer information field up to its fixed width.
    /// </summary>
    private static char[] fillerBars;
    private static char[] barStates;
    /// <summary>
    /// Three bars per customer-information character, in groups for uppercase, then lowercase, then
    /// digits, then space and '#'.
    /// </summary>
    private static char[] characterBars;
    /// <summary>
    /// All 64 three-bar combinations, indexed as base-4 numbers with F=0, A=1, D=2, T=3, so "ADT"
    /// is symbol 1*16+2*4+3 = 27.
    /// </summary>
    private static string[] symbolBars;
    /// <summary>
    /// Coefficients of the parity generator polynomial; ComputeParity reads only the first four.
    /// </summary>
    private static int[] generatorCoefficients;
    /// <summary>
    /// multiplyTable[a, b] is the product of a and b in the 64-element field used for parity; every
    /// entry stays in 0..63.
    /// </summary>
    private static int[,] multiplyTable;
    private static string fillerText;
    private static string characterTable;
    private string sortingCode = "12345678";
    private string formatControlCode = "11";
    private string customerInfo = "";
    private string checkSum = "";
    private AustraliaPostBarcode barcode;
    private AustraliaPostBarcode.CustomerInfoMode mode = AustraliaPostBarcode.CustomerInfoMode.Standard;
    /// <summary>
    /// Cached output with a '0' after every bar; empty means either not built yet or the build
    /// threw.
    /// </summary>
    private string barString = "";
    private static char[] digitBars;
    /// <summary>
    /// The checksum is only set once BuildBars has run, so passing true before enumeration appends
    /// nothing.
    /// </summary>
    internal string BuildDisplayText(bool includeCheckSum)
    {
        return string.Concat(new string[] { this.formatControlCode, " ", this.sortingCode, " ", this.customerInfo, includeCheckSum ? this.checkSum : "" });
    }
    static AustraliaPostEncoder()
    {
        fillerBars = new char[] {
            'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T',
            'T'
         };
        barStates = new char[] { 'F', 'A', 'D', 'T' };
        characterBars = new char[] {
            'F', 'F', 'F', 'F', 'F', 'A', 'F', 'F', 'D', 'F', 'A', 'F', 'F', 'A', 'A', 'F', 'A', 'D', 'F', 'D',
            'F', 'F', 'D', 'A', 'F', 'D', 'D', 'A', 'F', 'F', 'A', 'F', 'A', 'A', 'F', 'D', 'A', 'A', 'F', 'A',
            'A', 'A', 'A', 'A', 'D', 'A', 'D', 'F', 'A', 'D', 'A', 'A', 'D', 'D', 'D', 'F', 'F', 'D', 'F', 'A',
            'D', 'F', 'D', 'D', 'A', 'F', 'D', 'A', 'A', 'D', 'A', 'D', 'D', 'D', 'F', 'D', 'D', 'A', 'F', 'D',
            'T', 'F', 'T', 'F', 'F', 'T', 'A', 'F', 'T', 'D', 'F', 'T', 'T', 'A', 'F', 'T', 'A', 'A', 'T', 'A',
            'D', 'T', 'A', 'T', 'F', 'A', 'T', 'A', 'A', 'T', 'D', 'A', 'T', 'T', 'D', 'F', 'T', 'D', 'A', 'T',
            'D', 'D', 'T', 'D', 'T', 'F', 'D', 'T', 'A', 'D', 'T', 'D', 'D', 'T', 'T', 'T', 'F', 'T', 'T', 'A',
            'T', 'T', 'D', 'T', 'T', 'T', 'F', 'T', 'T', 'A', 'T', 'T', 'D', 'T', 'T', 'T', 'D', 'D', 'D', 'T',
            'F', 'F', 'T', 'F', 'A', 'T', 'F', 'D', 'T', 'A', 'F', 'T', 'A', 'A', 'T', 'A', 'D', 'T', 'D', 'F',
            'T', 'D', 'A', 'T', 'D', 'D', 'F', 'F', 'T', 'F', 'A', 'T'
         };
        digitBars = new char[] {
            'F', 'F', 'F', 'A', 'F', 'D', 'A', 'F', 'A', 'A', 'A', 'D', 'D', 'F', 'D', 'A', 'D', 'D', 'T', 'F'
         };
        fillerText = new string(fillerBars);
        characterTable = new string(characterBars);
        generatorCoefficients = new int[] { 48, 17, 29, 30, 1 };
        int index = 0;
        // The nested loops count in base 4, so index = first*16 + second*4 + third.
        symbolBars = new string[0x40];
        for (int first = 0; first < barStates.Length; first++)
        {
            for (int second = 0; second < barStates.Length; second++)
            {
                for (int third = 0; third < barStates.Length; third++)
                {
                    symbolBars[index] = barStates[first].ToString() + barStates[second].ToString() + barStates[third].ToString();
                    index++;
                }
            }
        }
        // Rows 0 and 1 are set directly; the loop below walks the successive doublings of 1 and
        // fills each row from the row before it.
        multiplyTable = new int[0x40, 0x40];
        for (int value = 0; value < 0x40; value++)
        {
            multiplyTable[0, value] = 0;
            multiplyTable[1, value] = value;
        }
        int previous = 1;
        for (int power = 1; power < 0x40; power++)
        {
            int current = previous * 2;
            if (current >= 0x40)
            {
                // Doubling past 63 is reduced by XOR with 0x43; for example 32*2 = 64 and 64 ^
                // 0x43 = 3, so row 3 comes from row 32.
                current ^= 0x43;
            }
            for (int value = 0; value < 0x40; value++)
            {
                // The new row is the previous row doubled with the same reduction, so
                // multiplyTable[current, v] is current times v in the field.
                multiplyTable[current, value] = multiplyTable[previous, value] * 2;
                if (multiplyTable[current, value] >= 0x40)
                {
                    multiplyTable[current, value] = multiplyTable[current, value] ^ 0x43;
                }
            }
            previous = current;
        }
    }
    /// <summary>
    /// Accepts any barcode object, wrapping one of another type, then runs ParseCode through the
    /// validator and throws BarcodeException with the validator's message if the text is rejected.
    /// </summary>
    internal AustraliaPostEncoder(BarcodeObject barcodeObject)
    {
        if (barcodeObject is AustraliaPostBarcode)
        {
            this.barcode = (AustraliaPostBarcode)barcodeObject;
        }
        else
        {
            this.barcode = new AustraliaPostBarcode(barcodeObject);
        }
        ValidationResult result = CodetextValidator.ValidateWithCallback(this.barcode.Code, new ParseHandler(this.ParseCode));
        if (!result.GetIsValid())
        {
            throw new BarcodeException(result.GetMessage());
        }
    }
    /// <summary>
    /// Requires at least ten leading digits: two for the format control code and eight for the
    /// sorting code; the rest is customer information, kept only for codes 59 and 62.
    /// </summary>
    private void ParseCode(string code, ref ValidationResult result)
    {
        result = CodetextValidator.ValidateLength(this.barcode.Code, 10, EncodingKind.AtLeast);
        if (!result.GetIsValid())
        {
            return;
        }
        result = CodetextValidator.ValidateCharacters(code.Substring(0, 10), CharClass.Digits);
        if (!result.GetIsValid())
        {
            return;
        }
        int asInt = int.Parse(code.Substring(0, 2));
        // Only 11, 45, 59, 62, 87 and 92 pass; the number is then cast straight to
        // CustomerInfoMode, so the enum values must equal these codes.
        if ((asInt != 11) && (asInt != 0x2d) && (asInt != 0x3b) && (asInt != 0x3e) && (asInt != 0x57) && (asInt != 0x5c))
        {
            result.SetIsValid(false);
            result.SetMessage("Format Control Code");
            return;
        }
        this.mode = (AustraliaPostBarcode.CustomerInfoMode)asInt;
        this.formatControlCode = asInt.ToString();
        this.sortingCode = code.Substring(2, 8);
        // Longer customer text is cut without error: code 59 keeps five characters and code 62
        // keeps ten, so "59" + eight digits + "ABCDEFG" keeps "ABCDE".
        if (asInt == 0x3b)
        {
            string str = code.Substring(10);
            if (str.Length > 5)
            {
                this.customerInfo = str.Substring(0, 5);
            }
            else
            {
                this.customerInfo = str;
            }
        }
        else if (asInt == 0x3e)
        {
            string str = code.Substring(10);
            if (str.Length > 10)
            {
                this.customerInfo = str.Substring(0, 10);
            }
            else
            {
                this.customerInfo = str;
            }
        }
        this.barcode.SetFormatControlCode(this.formatControlCode);
        this.barcode.SetSortingCode(this.sortingCode);
        this.barcode.SetCustomerInformationField(this.customerInfo);
    }
    /// <summary>
    /// Builds the bars on first use and yields one single-character string per bar or gap; if the
    /// build threw, nothing is yielded.
    /// </summary>
    public IEnumerator<string> GetEnumerator()
    {
        this.EnsureBarString();
        foreach (char currentChar in this.barString)
        {
            yield return currentChar.ToString();
        }
    }
    private void EnsureBarString()
    {
        if (this.barString == string.Empty)
        {
            try
            {
                string str = this.BuildBars();
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < str.Length; i++)
                {
                    builder.Append(str[i]);
                    // A '0' follows every bar, so a 37-bar barcode yields 74 elements.
                    builder.Append('0');
                }
                this.barString = builder.ToString();
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Format control (4 bars) plus sorting code (16 bars) plus the padded customer field or a
    /// single T gives 21, 36 or 51 bars, whole three-bar symbols. Four parity symbols add 12 bars
    /// and start and stop add two each, for 37, 52 or 67 bars.
    /// </summary>
    private string BuildBars()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(GetFormatControlBars(this.mode));
        builder.Append(EncodeDigits(this.sortingCode));
        if (this.mode == AustraliaPostBarcode.CustomerInfoMode.Customer2)
        {
            string str = EncodeCustomerInfo(this.customerInfo);
            builder.Append(str);
            if (str.Length < 0x10)
            {
                builder.Append(fillerText.Substring(0, 0x10 - str.Length));
            }
        }
        else if (this.mode == AustraliaPostBarcode.CustomerInfoMode.Customer3)
        {
            string str = EncodeCustomerInfo(this.customerInfo);
            builder.Append(str);
            if (str.Length < 0x1f)
            {
                builder.Append(fillerText.Substring(0, 0x1f - str.Length));
            }
        }
        else
        {
            // Modes with no customer field add one T so the data stays a whole number of three-bar
            // symbols.
            builder.Append("T");
        }
        List<int> symbols = ParseSymbols(builder.ToString());
        int[] parity = ComputeParity(symbols);
        StringBuilder checkDigits = new StringBuilder(parity.Length);
        StringBuilder parityBars = new StringBuilder(parity.Length);
        for (int i = 0; i < parity.Length; i++)
        {
            int index = parity[i];
            // The checksum text is the four parity values written in decimal one after another, so
            // 12, 5, 63, 0 gives "125630".
            checkDigits.Append(index);
            parityBars.Append(symbolBars[index]);
        }
        this.checkSum = checkDigits.ToString();
        this.barcode.SetCheckSum(this.checkSum);
        builder.Append(parityBars);
        // Stop bars; the matching start bars are prepended on return.
        builder.Append("AT");
        return ("AT" + builder.ToString());
    }
    /// <summary>
    /// Reads the bars three at a time and maps each group to its index in symbolBars; a length that
    /// is not a multiple of 3 makes Substring throw.
    /// </summary>
    private static List<int> ParseSymbols(string bars)
    {
        List<int> list = new List<int>();
        for (int index = 0; index < bars.Length; index += 3)
        {
            string str = bars.Substring(index, 3);
            for (int symbol = 0; symbol < 0x40; symbol++)
            {
                if (str.Equals(symbolBars[symbol]))
                {
                    list.Add(symbol);
                    break;
                }
            }
        }
        return list;
    }
    /// <summary>
    /// Returns the remainder of the data polynomial divided by the generator polynomial; the work
    /// array has 31 slots, so at most 27 data symbols fit.
    /// </summary>
    private static int[] ComputeParity(List<int> symbols)
    {
        int length = symbols.Count + 4;
        int[] numArray2 = new int[31];
        int[] numArray = new int[symbols.Count];
        symbols.CopyTo(numArray);
        // Data goes in reversed from slot 4 upward, so the first symbol sits in the highest slot;
        // slots 0 to 3 start at zero and end up holding the remainder.
        for (int num = 4; num < length; num++)
        {
            numArray2[num] = numArray[length - num - 1];
        }
        // Long division from the top term down: the value in slot num2+4 is multiplied by each
        // coefficient and XOR-ed into the four slots below it. That slot is never cleared, but no
        // later step reads it.
        for (int num2 = numArray.Length - 1; num2 >= 0; num2--)
        {
            for (int index = 0; index < 4; index++)
            {
                numArray2[num2 + index] = numArray2[num2 + index] ^ multiplyTable[generatorCoefficients[index], numArray2[num2 + 4]];
            }
        }
        // The remainder is returned highest term first, starting with slot 3.
        int[] numArray3 = new int[4];
        for (int num3 = 0; num3 < 4; num3++)
        {
            numArray3[num3] = numArray2[3 - num3];
        }
        return numArray3;
    }
    /// <summary>
    /// 'A' starts at offset 0, 'a' at 78 and '0' at 156, moving three bars per character, so 'C'
    /// reads offset 6; space and '#' take the last two groups.
    /// </summary>
    private static string EncodeCustomerInfo(string text)
    {
        string str = "";
        for (int index = 0; index < text.Length; index++)
        {
            char ch = text[index];
            int num2;
            if (ch >= 'A' && ch <= 'Z')
            {
                num2 = (ch - 'A') * 3;
            }
            else if (ch >= 'a' && ch <= 'z')
            {
                num2 = (ch - 'a') * 3 + 0x4e;
            }
            else if (ch >= '0' && ch <= '9')
            {
                num2 = (ch - '0') * 3 + 0x9c;
            }
            else if (ch == ' ')
            {
                num2 = characterBars.Length - 6;
            }
            else if (ch == '#')
            {
                num2 = characterBars.Length - 3;
            }
            else
            {
                // Any other character takes the three bars starting at offset 32.
                num2 = 0x20;
            }
            str = str + characterTable.Substring(num2, 3);
        }
        return str;
    }
    /// <summary>
    /// Each four-bar pattern equals EncodeDigits of a two-digit code: "AAAD" is 4 then 5, so 45,
    /// and the default "FAFA" is 11.
    /// </summary>
    private static string GetFormatControlBars(AustraliaPostBarcode.CustomerInfoMode blockCode)
    {
        string str = "FAFA";
        switch (blockCode)
        {
            case AustraliaPostBarcode.CustomerInfoMode.ReplyPaid:
                str = "AAAD";
                break;
            case AustraliaPostBarcode.CustomerInfoMode.Customer2:
                str = "ADTF";
                break;
            case AustraliaPostBarcode.CustomerInfoMode.Customer3:
                str = "DFFD";
                break;
            case AustraliaPostBarcode.CustomerInfoMode.Routing:
                str = "DDDA";
                break;
            case AustraliaPostBarcode.CustomerInfoMode.Redirection:
                str = "TFFD";
                break;
        }
        return str;
    }
    /// <summary>
    /// Two bars per decimal digit, read from digitBars at 2d and 2d+1, so '3' gives "AF"; a
    /// non-digit makes int.Parse throw.
    /// </summary>
    private static StringBuilder EncodeDigits(string digits)
    {
        StringBuilder builder = new StringBuilder(digits.Length * 2);
        for (int i = 0; i < digits.Length; i++)
        {
            builder.Append(digitBars[int.Parse(digits.Substring(i, 1)) * 2]);
            builder.Append(digitBars[(int.Parse(digits.Substring(i, 1)) * 2) + 1]);
        }
        return builder;
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
