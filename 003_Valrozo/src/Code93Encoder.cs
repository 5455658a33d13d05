/*
 * Turns a text value into Code 93 bit-pattern strings. The constructor appends two check
 * characters from CalculateChecksum. Enumeration then yields the start pattern, one table pattern
 * per character of the extended text, and finally the stop pattern. ToBarcodeIndex maps characters
 * to table indices, and ToChar maps check values back to characters, storing 43–46 as lowercase
 * 'a'–'d'. Neither construction nor enumeration calls IsValid.
 */
using System;
using System.Collections.Generic;


// +----------------------------------+
// | Encoder для кодировки Code93     |
// +----------------------------------+
class Code93Encoder : IEnumerable<string>
{
    private const char StartChar = '*';
    private const char StopChar = '*';

    internal Code93Encoder( string value )
    {
        // The two check characters are appended here, so the enumerator covers them as well as
        // the caller's text.
        _encoded = value + CalculateChecksum(value);
    }

    // +----------------------------+
    // | Проверка на корректность   |
    // +----------------------------+      
    internal bool IsValid()
    {
        // Leaves out the last two characters because they are the check characters, which can be
        // lowercase 'a'–'d' and would fail the test.
        foreach( char c in _encoded.Substring( 0, _encoded.Length - 2 ) )
        {
            // Lowercase letters make this false even though ToBarcodeIndex folds them to uppercase
            // indices.
            if( !char.IsUpper( c ) && !char.IsDigit( c ) && c != ' ' &&
                c != '-' && c != '$' && c != '/' && c != '+' &&
                c != '%' && c != '.' )
            {
                // Invalid character found
                return false;
            }
        }
        return true;
    }

    // +---------------------------------------+
    // | Encode value char to code 93 symbols  |
    // +---------------------------------------+
    private static string[] _symbolTable = new string[] { 
            "100010100", "101001000", "101000100", "101000010", "100101000",
            "100100100", "100100010", "101010000", "100010010", "100001010",
            "110101000", "110100100", "110100010", "110010100", "110010010",
            "110001010", "101101000", "101100100", "101100010", "100110100",
            "100011010", "101011000", "101001100", "101000110", "100101100",
            "100010110", "110110100", "110110010", "110101100", "110100110",
            "110010110", "110011010", "101101100", "101100110", "100110110",
            "100111010", "100101110", "111010100", "111010010", "111001010",
            "101101110", "101110110", "110101110", "100100110", "111011010",
            "111010110", "100110010", "101011110" };

    /// <summary>
    /// Emitted after the check characters without a table lookup, and one character longer than the
    /// table's nine-character entries.
    /// </summary>
    private static string _stopCode = "1010111101";


    public IEnumerator<string> GetEnumerator()
    {
        yield return _symbolTable[ ToBarcodeIndex( StartChar ) ];

        for( int i = 0; i < _encoded.Length; i++ )
        {
            char c = _encoded[ i ];
            // Only the two check positions read 'a'–'d' as indices 43–46, so a check value of 45
            // stored as 'c' gives 43 + 2 = 45. Elsewhere ToBarcodeIndex would fold 'c' to 'C',
            // index 12.
            yield return _symbolTable[ i >= _encoded.Length - 2 && c >= 'a' && c <= 'd' ? 43 + ( c - 'a' ) : ToBarcodeIndex( c ) ];
        }

        yield return _stopCode;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }


    // +---------------------------+
    // | Encode value to symbol    |
    // +---------------------------+
    private static int ToBarcodeIndex( string str )
    {
        // CalculateChecksum passes one-character strings, so calls from there always take this
        // branch.
        if( str.Length == 1 )
        {
            return ToBarcodeIndex( str[ 0 ] );
        }

        switch( str )
        {
            case @"\$": return 43;
            case @"\%": return 44;
            case @"\/": return 45;
            case @"\+": return 46;
        }

        // Any other string maps to 0, the same index as '0'.
        return 0;
    }

    // +-------------------------+
    // | Convert char to code    |
    // +-------------------------+
    private static int ToBarcodeIndex( char c )
    {
        // Stays -1 for characters that no case matches, such as '!'. Enumerating such a value then
        // throws IndexOutOfRangeException on the table lookup.
        int barCode = -1;
        switch( c )
        {
            case ' ':
                barCode = 38;
                break;
            case '$':
                barCode = 39;
                break;
            case '%':
                barCode = 42;
                break;
            case '*':
                barCode = 47;
                break;
            case '+':
                barCode = 41;
                break;
            case '-':
                barCode = 36;
                break;
            case '.':
                barCode = 37;
                break;
            case '/':
                barCode = 40;
                break;
            default:
                if( char.IsDigit( c ) )
                {
                    // '7' (0x37) minus 0x30 gives 7.
                    barCode = c - 0x30;
                }
                else if( char.IsLetter( c ) )
                {
                    // For 'c' (0x63), subtracting 0x20 gives 0x43 'C', and then 0x43 - 0x41 + 10 =
                    // 12.
                    barCode = (short)c;
                    if( char.IsLower( c ) )
                    {
                        barCode -= 0x20;
                    }
                    barCode = ( barCode - 0x41 ) + 10;
                }
                break;
        }
        return barCode;
    }

    // +-------------------------+
    // | Convert value to char   |
    // +-------------------------+
    private static string ToChar( short value )
    {
        string str = "";
        if( value < 10 )
        {
            char ch = (char)( 0x30 + value );
            return ch.ToString();
        }
        if( value < 36 )
        {
            char ch2 = (char)( 0x41 + ( value - 10 ) );
            return ch2.ToString();
        }
        switch( value )
        {
            case 36:
                return "-";

            case 37:
                return ".";

            case 38:
                return " ";

            case 39:
                return "$";

            case 40:
                return "/";

            case 41:
                return "+";

            case 42:
                return "%";

            // Values 43–46 come back lowercase, and the enumerator maps them back to 43–46 only in
            // the two check positions.
            case 43:
                return "a";

            case 44:
                return "b";

            case 45:
                return "c";

            case 46:
                return "d";
        }
        // Values with no case, 47 and above, give the empty string. The checksum passes remainders
        // of 47.
        return str;
    }

    private static string CalculateChecksum( string dataValue )
    {
        // An empty value leaves both sums at 0, so the check characters are "00".
        int camelCaseChecksum = 0;
        int checksum = 0;
        string str = "";
        // Scans right to left, so the last character has weight 1 and each step leftward adds 1,
        // wrapping after 20 for the first check and after 15 for the second.
        for( int i = dataValue.Length - 1; i >= 0; i-- )
        {
            char c = dataValue[ i ];
            int result = ToBarcodeIndex( c.ToString() );
            camelCaseChecksum += result * ( ( dataValue.Length - i - 1 ) % 20 + 1 );
            // Here the rightmost data character gets weight 2. For "AB", B weighs 2 and A weighs
            // 3, because the first check character is added later with weight 1.
            checksum += result * ( ( dataValue.Length - i ) % 15 + 1 );
        }
        // 0x2f is 47, so the remainder is a check value from 0 to 46, which ToChar can map.
        str += ToChar( (short)( camelCaseChecksum % 0x2f ) );
        // For "AB", the second weighted sum 52 plus 31 % 47 gives 83. The second check character is
        // then 83 % 47 = 36, which is "-", after the first character "V" (31).
        checksum += camelCaseChecksum % 0x2f;
        str += ToChar( (short)( checksum % 0x2f ) );
        return str;
    }

    /// <summary>
    /// Holds the caller text followed by the two check characters and is set only in the
    /// constructor.
    /// </summary>
    private string _encoded;
}
