/*
 * Holds the lookup helpers and reference parsers of the spreadsheet reference parser. The linear
 * searches return the first equal element or -1. The two prefix finders first locate an entry by
 * its first character, then compare the rest of that entry against the text at a given position.
 * Each TryParse method picks a regex by the r1c1 flag and accepts a match only if it spans the
 * whole text, then fills its out parameters from match groups. The range parsers fall back through
 * further patterns and fill whole-row or whole-column bounds from the context's MaxRow and
 * MaxColumn, and sheet names pass through NormalizeName.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

internal partial class ExcelReferenceParser : ProxyWrapper
{
    /// <summary>
    /// Binary search over string keys that compares only each key's first character; it returns low
    /// or high if that key starts with value, else -1. The list must not be empty, because with
    /// Count 0 the loop calls GetKey(0) and SortedList throws; FindKeyPrefix checks for this before
    /// calling.
    /// </summary>
    private static int FindKeyIndex(SortedList list, char value)
    {
        if ( null == list ) {
            throw new ArgumentNullException( Module.Decode( "", 10 ) );
        }
        int low = 0;
        int high = ( list.Count - 1 );
        // The loop stops when the bounds meet or when the middle can no longer move either bound,
        // which happens once they are adjacent.
        while ( high != low ) {
            int middle = ( ( high + low ) / 2 );
            string key = ( ( string )list.GetKey( middle ) );
            if ( key == null ) {
                throw new ArgumentNullException( Module.Decode( "", 10 ) );
            }
            char c = key[ 0 ];
            // An equal first character moves low upward, so among keys sharing that character the
            // search settles on the last one. Example: keys "a","b1","b2","c" and value 'b' give
            // middle 1, then 2, so low becomes 2 and "b2" is returned.
            if ( c > value ) {
                if ( high == middle ) {
                    break;
                }
                high = middle;
            }
            else {
                if ( low == middle ) {
                    break;
                }
                low = middle;
            }
        }
        string text = ( ( string )list.GetKey( low ) );
        if ( text == null ) {
            throw new ArgumentNullException();
        }
        if ( text[ 0 ] == value ) {
            return low;
        }
        text = ( ( string )list.GetKey( high ) );
        if ( text == null ) {
            throw new ArgumentNullException();
        }
        if ( text[ 0 ] != value ) {
            return -1;
        }
        return high;
    }
    /// <summary>
    /// Linear scan using the == operator; returns the first matching position or -1 for no match or
    /// an empty array.
    /// </summary>
    internal static int IndexOfSegment(ValueCode[] values, ValueCode value)
    {
        if ( null == values ) {
            throw new ArgumentNullException( Module.Decode( "", 9 ) );
        }
        for ( int i = 0; i < values.Length; i++ ) {
            if ( values[ i ] == value ) {
                return i;
            }
        }
        return -1;
    }
    internal static int IndexOfFragment(TokenKind3[] values, TokenKind3 value)
    {
        if ( null == values ) {
            throw new ArgumentNullException( Module.Decode( "", 11 ) );
        }
        for ( int i = 0; i < values.Length; i++ ) {
            if ( values[ i ] == value ) {
                return i;
            }
        }
        return -1;
    }
    private static int IndexOfChar(char[] values, char value)
    {
        if ( null == values ) {
            throw new ArgumentNullException( Module.Decode( "", 0 ) );
        }
        for ( int i = 0; i < values.Length; i++ ) {
            char ch = values[ i ];
            if ( value == ch ) {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// String == compares values ordinally, and a null value matches the first null element.
    /// </summary>
    internal static int IndexOfString(string[] values, string value)
    {
        if ( null == values ) {
            throw new ArgumentNullException( Module.Decode( "", 0 ) );
        }
        for ( int i = 0; i < values.Length; i++ ) {
            if ( values[ i ] == value ) {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Scans forward from FindFirstIndex's result and stops at the first entry whose first
    /// character differs, so entries that share a first character must be adjacent. The first entry
    /// that matches wins, so with {"R","RC"} the bare "R" is returned before "RC" is tried.
    /// </summary>
    private static int FindPrefixIndex(string text, int start, string[] prefixes)
    {
        if ( null == text ) {
            throw new ArgumentNullException( Module.Decode( "", 17 ) );
        }
        if ( null == prefixes ) {
            throw new ArgumentNullException( Module.Decode( "", 17 ) );
        }
        int count = prefixes.Length;
        if ( count == 0 ) {
            return -1;
        }
        // start must be a valid index into text, or the indexer throws.
        char ch = text[ start ];
        int found = FindFirstIndex( prefixes, ch );
        if ( found < 0 ) {
            return -1;
        }
        for ( int index = found; index < count; index++ ) {
            string prefix = prefixes[ index ];
            int length = prefix.Length;
            if ( null == prefix ) {
                throw new ArgumentNullException();
            }
            if ( length == 0 ) {
                throw new ArgumentException( Module.Decode( "", 17 ) );
            }
            if ( prefix[ 0 ] != ch ) {
                return -1;
            }
            if ( length == 1 ) {
                return index;
            }
            // Compares the rest of the prefix with the text after start; if the text ends too
            // early, the shorter substring compares unequal, so the whole prefix must be present.
            if ( string.Compare( text, ( start + 1 ), prefix, 1, ( length - 1 ) ) == 0 ) {
                return index;
            }
        }
        return -1;
    }
    /// <summary>
    /// Walks downward from the index FindKeyIndex gives, which is the last key with that first
    /// character. In sorted order a key that is a prefix of another sorts before it, so longer keys
    /// are tried first. Example: keys "R","RC" give found = 1, "RC5" matches "RC" at 1, and "R5"
    /// fails "RC" and then matches "R" at 0.
    /// </summary>
    private static int FindKeyPrefix(string text, int start, SortedList keys)
    {
        if ( null == text ) {
            throw new ArgumentNullException( Module.Decode( "", 19 ) );
        }
        if ( null == keys ) {
            throw new ArgumentNullException( Module.Decode( "", 19 ) );
        }
        if ( 0 == keys.Count ) {
            return -1;
        }
        char ch = text[ start ];
        int found = FindKeyIndex( keys, ch );
        if ( found < 0 ) {
            return -1;
        }
        for ( int index = found; index >= 0; index-- ) {
            string key = ( ( string )keys.GetKey( index ) );
            int length = key.Length;
            if ( null == key ) {
                throw new ArgumentNullException();
            }
            if ( length == 0 ) {
                throw new ArgumentException( Module.Decode( "", 19 ) );
            }
            if ( key[ 0 ] != ch ) {
                return -1;
            }
            if ( length == 1 ) {
                return index;
            }
            if ( string.Compare( text, ( start + 1 ), key, 1, ( length - 1 ) ) == 0 ) {
                return index;
            }
        }
        return -1;
    }
    /// <summary>
    /// Match finds the first match, so comparing its value with the input accepts only a pattern
    /// covering the whole string. On failure both outputs are null.
    /// </summary>
    internal static bool TryParseTarget(string text, bool r1c1, out string first, out string second)
    {
        Regex regex;
        Match match;
        bool flag;
        if ( r1c1 ) {
            regex = ExtendedPattern;
        }
        else {
            regex = LongPattern;
        }
        match = regex.Match( text );
        if ( match.Success ) {
            flag = ( match.Value == text );
        }
        else {
            flag = false;
        }
        if ( flag ) {
            first = match.Groups[ Module.Decode( "", 6 ) ].Value;
            second = match.Groups[ Module.Decode( "", 6 ) ].Value;
            return flag;
        }
        first = null;
        second = null;
        return flag;
    }
    internal static bool TryParseLink(string text, bool r1c1, out string sheet, out string first, out string second)
    {
        Regex regex;
        Match match;
        if ( r1c1 ) {
            regex = CellRefPattern;
        }
        else {
            regex = FullMatchPattern;
        }
        match = regex.Match( text );
        // Index 0 plus a length equal to the text's is the same whole-string test as in
        // TryParseTarget.
        if ( match.Success && ( match.Index == 0 ) && ( match.Length == text.Length ) ) {
            sheet = match.Groups[ Module.Decode( "", 1 ) ].Value;
            sheet = NormalizeName( sheet );
            first = match.Groups[ Module.Decode( "", 1 ) ].Value;
            second = match.Groups[ Module.Decode( "", 1 ) ].Value;
            return true;
        }
        sheet = null;
        first = null;
        second = null;
        return false;
    }
    /// <summary>
    /// Tries the main pattern for the mode first. In r1c1 mode it then tries FunctionNamePattern,
    /// and in A1 mode a row-only form and then a column-only form. Every output starts as null.
    /// </summary>
    public bool TryParseRequest(string text, bool r1c1, out string firstRow, out string firstColumn, out string lastRow, out string lastColumn)
    {
        Regex regex;
        Match match;
        bool flag;
        firstColumn = null;
        lastColumn = null;
        firstRow = null;
        lastRow = null;
        if ( r1c1 ) {
            regex = DefinedNamePattern;
        }
        else {
            regex = ArrayPattern;
        }
        match = regex.Match( text );
        flag = IsFullMatch( match, text );
        if ( flag ) {
            firstColumn = match.Groups[ Module.Decode( "", 7 ) ].Value;
            lastColumn = match.Groups[ Module.Decode( "", 7 ) ].Value;
            firstRow = match.Groups[ Module.Decode( "", 7 ) ].Value;
            lastRow = match.Groups[ Module.Decode( "", 7 ) ].Value;
            return flag;
        }
        if ( r1c1 ) {
            // Outputs here are filled whether or not FunctionNamePattern matched, so callers must
            // check the return value. Empty text throws at the indexer.
            flag = IsFullMatch( FunctionNamePattern.Match( text ), text );
            // A text starting with 'R' is taken as a row span, anything else as a column span, and
            // both bounds get the whole text; for example "R3" sets firstRow and lastRow to "R3".
            if ( text[ 0 ] != 'R' ) {
                lastColumn = text;
                firstColumn = text;
                return flag;
            }
            firstRow = text;
            lastRow = text;
            return flag;
        }
        // A row-only match becomes a whole-row range: columns run from "A" to the context's
        // MaxColumn converted by CellRange2.ToColumnLetters.
        match = RootPattern.Match( text );
        flag = IsFullMatch( match, text );
        if ( flag ) {
            firstColumn = "A";
            lastColumn = CellRange2.ToColumnLetters( this.context.MaxColumn() );
            firstRow = match.Groups[ Module.Decode( "", 7 ) ].Value;
            lastRow = match.Groups[ Module.Decode( "", 7 ) ].Value;
            return flag;
        }
        // A column-only match becomes a whole-column range, rows 1 through the context's MaxRow as
        // a string. If this fails too, all outputs stay null and false is returned.
        match = BooleanPattern.Match( text );
        flag = IsFullMatch( match, text );
        if ( flag ) {
            firstColumn = match.Groups[ Module.Decode( "", 7 ) ].Value;
            lastColumn = match.Groups[ Module.Decode( "", 7 ) ].Value;
            firstRow = "1";
            lastRow = this.context.MaxRow().ToString();
        }
        return flag;
    }
    /// <summary>
    /// Same cascade as TryParseRequest but for sheet-qualified text: two full patterns, then a
    /// row-only form, a column-only form, and in r1c1 mode DirectPattern. The sheet is normalized
    /// on every path.
    /// </summary>
    public bool TryParseFull(string text, bool r1c1, out string sheet, out string firstRow, out string firstColumn, out string lastRow, out string lastColumn)
    {
        Regex regex;
        Match match;
        bool flag;
        sheet = null;
        firstRow = null;
        firstColumn = null;
        lastRow = null;
        lastColumn = null;
        if ( r1c1 ) {
            regex = BookRefPattern;
        }
        else {
            regex = ColumnRefPattern;
        }
        match = regex.Match( text );
        // Needs the match to start at index 0 and cover the whole text; otherwise the second
        // pattern for the mode is tried.
        flag = ( match.Success && ( match.Index == 0 ) && ( match.Length == text.Length ) );
        if ( flag == false ) {
            if ( r1c1 ) {
                regex = PrefixPattern;
            }
            else {
                regex = AlternatePattern;
            }
            match = regex.Match( text );
            flag = ( match.Success && ( match.Index == 0 ) && ( match.Length == text.Length ) );
        }
        if ( flag ) {
            sheet = match.Groups[ Module.Decode( "", 10 ) ].Value;
            firstRow = match.Groups[ Module.Decode( "", 10 ) ].Value;
            firstColumn = match.Groups[ Module.Decode( "", 10 ) ].Value;
            lastRow = match.Groups[ Module.Decode( "", 10 ) ].Value;
            lastColumn = match.Groups[ Module.Decode( "", 10 ) ].Value;
        }
        else {
            // Reached only when both full patterns fail.
            match = NumericPattern.Match( text );
            flag = IsFullMatch( match, text );
            if ( flag ) {
                sheet = match.Groups[ Module.Decode( "", 10 ) ].Value;
                firstColumn = "A";
                lastColumn = CellRange2.ToColumnLetters( this.context.MaxColumn() );
                firstRow = match.Groups[ Module.Decode( "", 10 ) ].Value;
                lastRow = match.Groups[ Module.Decode( "", 10 ) ].Value;
                // The early returns skip the NormalizeName call at the end, so each of them
                // normalizes the sheet itself.
                sheet = NormalizeName( sheet );
                return flag;
            }
            match = ErrorRefPattern.Match( text );
            flag = IsFullMatch( match, text );
            if ( flag ) {
                sheet = match.Groups[ Module.Decode( "", 10 ) ].Value;
                firstColumn = match.Groups[ Module.Decode( "", 10 ) ].Value;
                lastColumn = match.Groups[ Module.Decode( "", 10 ) ].Value;
                firstRow = "1";
                lastRow = this.context.MaxRow().ToString();
                sheet = NormalizeName( sheet );
                return flag;
            }
            if ( r1c1 ) {
                match = DirectPattern.Match( text );
                flag = IsFullMatch( match, text );
                if ( flag ) {
                    sheet = match.Groups[ Module.Decode( "", 10 ) ].Value;
                    // Reads the character just after the sheet group plus one separator character,
                    // so the group must begin the text. Example: a sheet value of length 2 checks
                    // text[3], and if that is 'R' the rest of the text becomes the row span.
                    if ( text[ ( sheet.Length + 1 ) ] != 'R' ) {
                        lastColumn = text.Substring( ( sheet.Length + 1 ) );
                        firstColumn = lastColumn;
                    }
                    else {
                        firstRow = text.Substring( ( sheet.Length + 1 ) );
                        lastRow = firstRow;
                    }
                }
            }
        }
        // Reached after a full-pattern match, after the DirectPattern path, or when nothing
        // matched; in the last case sheet may still be null here.
        sheet = NormalizeName( sheet );
        return flag;
    }
}
