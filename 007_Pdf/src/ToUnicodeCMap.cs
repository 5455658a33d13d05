/*
 * Turns a ToUnicode CMap into a table from character-code hex strings to UTF-16BE hex strings, and
 * decodes entries on request. The constructor feeds the bytes line by line to ParseCMapLine. That
 * method uses m_Status to tell whether it is outside any block or inside a bfchar or bfrange
 * block, and it also records CMapName and the usecmap parents. TryMapCode then looks up a code and
 * turns its hex into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

// Represents a class that parses CMap information.
internal class ToUnicodeCMap {
    // A constant value denoting, that the byte cannot be
    // found in the CMap dictionary.
    public const String CannotFindElement = "?";

    // Denotes the section of the CMap file that is being read.
    private enum ParseState {
        Normal,
        BfChar,
        BfRange,
    }

    // Status of the cmap parser.
    private ParseState m_Status;
    // Current cmap name, as specified in the CMap file.
    public String CMapName = "";
    // Parent cmaps names, as specified in the CMap file.
    public List<String> UseCMaps = new List<string>();
    // Dictionary holding the CMap information.
    private Dictionary<String, String> m_CMapDict = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

    // Unicode strings are handled as UTF 16BE without BOM.
    Encoding m_Encoding = Encoding.BigEndianUnicode;

    public ToUnicodeCMap(byte[] byteArray) {
        // Parses the CMap.
        this.ParseCMap(byteArray);
    }

    // Parses the specified CMap.
    private void ParseCMap(byte[] byteArray) {
        System.IO.MemoryStream Stream = new MemoryStream(byteArray);
        // Each line goes to ParseCMapLine on its own, so m_Status carries the current block from
        // one line to the next.
        using (StreamReader Reader = new StreamReader(Stream)) {
            String Line = null;
            while ((Line = Reader.ReadLine()) != null) {
                this.ParseCMapLine(Line);
            }
        }
        Stream.Close();
    }
    private void ParseCMapLine(String Line) {
        switch (m_Status) {
            case ParseState.Normal:
                // Requires the keyword after column zero; "/Base usecmap" adds "Base", the text
                // between the first slash and the first space.
                if (Line.IndexOf("usecmap") > 0) {
                    int Start = Line.IndexOf('/');
                    int End = Line.IndexOf(' ');
                    String CMapName = Line.Substring(Start + 1, End - Start - 1);
                    this.UseCMaps.Add(CMapName);
                } else if (Line.StartsWith("/CMapName")) {
                    // For "/CMapName /Foo def" the search skips the leading slash, so the name is
                    // "Foo", the text between the second slash and the next space.
                    int Start = Line.IndexOf('/', 1);
                    int End = Line.IndexOf(' ', Start);
                    this.CMapName = Line.Substring(Start + 1, End - Start - 1);
                } else if (Line.IndexOf("beginbfchar") > 0) {
                    m_Status = ParseState.BfChar;
                } else if (Line.IndexOf("beginbfrange") > 0) {
                    m_Status = ParseState.BfRange;
                }
                break;
            case ParseState.BfChar:
                if (Line.StartsWith("endbfchar")) {
                    m_Status = ParseState.Normal;
                } else {
                    // A line such as "<0003> <0041>" maps code 0003 to Unicode hex 0041; only the
                    // first two bracketed values on the line are read.
                    int CodeStart = Line.IndexOf('<');
                    int CodeEnd = Line.IndexOf('>', CodeStart + 1);
                    String CodeHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                    CodeStart = Line.IndexOf('<', CodeEnd + 1);
                    CodeEnd = Line.IndexOf('>', CodeStart + 1);
                    String UnicodeHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                    // Dictionary.Add throws an ArgumentException if the code already has an entry.
                    m_CMapDict.Add(CodeHex, UnicodeHex);
                }
                break;
            case ParseState.BfRange:
                if (Line.StartsWith("endbfrange")) {
                    m_Status = ParseState.Normal;
                } else {
                    int CodeStart = Line.IndexOf('<');
                    int CodeEnd = Line.IndexOf('>', CodeStart + 1);
                    String CodeStartHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                    CodeStart = Line.IndexOf('<', CodeEnd + 1);
                    CodeEnd = Line.IndexOf('>', CodeStart + 1);
                    String CodeEndHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                    // Generated keys are padded to this width, so codes from a bound such as
                    // "<0010>" stay four digits long.
                    int CodeLen = CodeStartHex.Length;

                    UInt32 i1 = UInt32.Parse(CodeStartHex, NumberStyles.HexNumber);
                    UInt32 i2 = UInt32.Parse(CodeEndHex, NumberStyles.HexNumber);

                    int indexMap = Line.IndexOf('[', CodeEnd + 1);
                    // A '[' after the two bounds selects the array form, where each bracketed
                    // value in turn maps to the next code.
                    if (indexMap > 0) {
                        int indexMapEnd = Line.IndexOf(']', CodeStart + 1);

                        UInt32 Code = i1;
                        for (; ; ) {
                            CodeStart = Line.IndexOf('<', CodeEnd + 1);
                            // The loop stops when no '<' is left or the next one lies past ']';
                            // for "<0005> <0006> [<0061> <0062>]" this maps 0005 to 0061 and 0006
                            // to 0062.
                            if (CodeStart <= 0 || CodeStart >= indexMapEnd) {
                                break;
                            }

                            CodeEnd = Line.IndexOf('>', CodeStart + 1);
                            String UnicodeHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                            m_CMapDict.Add(Code.ToString("X").PadLeft(CodeLen, '0'), UnicodeHex);
                            Code++;
                        }
                    } else {
                        CodeStart = Line.IndexOf('<', CodeEnd + 1);
                        CodeEnd = Line.IndexOf('>', CodeStart + 1);
                        String UnicodeHex = Line.Substring(CodeStart + 1, CodeEnd - CodeStart - 1);
                        UInt32 Code = UInt32.Parse(UnicodeHex, NumberStyles.HexNumber);

                        // Codes cannot exceed the width of the range bounds.
                        UInt32 MaxCode = CodeLen < 8 ? (1u << (4 * CodeLen)) - 1 : UInt32.MaxValue;
                        // With two-digit codes, MaxCode is (1 << 8) - 1 = 255, so "<F0> <1FF>
                        // <0041>" stops at code FF.
                        if (i2 > MaxCode) {
                            i2 = MaxCode;
                        }

                        // Each code in the range gets the start Unicode value plus its offset,
                        // padded to the start value's width; "<0010> <0012> <0041>" yields 0010 to
                        // 0041, 0011 to 0042 and 0012 to 0043.
                        for (uint k = i1; k <= i2; k++) {
                            String CodeHex = k.ToString("X").PadLeft(CodeLen, '0');
                            // The indexer overwrites an existing entry instead of throwing, unlike
                            // the bfchar and array forms.
                            m_CMapDict[CodeHex] = Code.ToString("X").PadLeft(UnicodeHex.Length, '0');
                            Code++;
                            // Leaving before k++ keeps the loop finite when i2 is UInt32.MaxValue,
                            // where k++ would wrap to zero.
                            if (k == i2) {
                                break;
                            }
                        }
                    }
                }
                break;
        }
    }


    /// <summary>
    /// On a miss s stays "?" and false is returned; the lookup ignores hex letter case, so "00ff"
    /// finds "00FF".
    /// </summary>
    public bool TryMapCode(String key, out string s) {
        s = ToUnicodeCMap.CannotFindElement;
        if (m_CMapDict.ContainsKey(key)) {
            String UnicodeHex = m_CMapDict[key];
            // Every two hex digits become one byte, so "0041" gives bytes 00 41, which UTF-16BE
            // decodes to "A".
            Byte[] UnicodeBytes = new Byte[UnicodeHex.Length / 2];
            for (int i = 0; i < UnicodeHex.Length; i += 2) {
                String Temps = UnicodeHex.Substring(i, 2);
                UnicodeBytes[i / 2] = Byte.Parse(Temps, NumberStyles.HexNumber);
            }
            s = m_Encoding.GetString(UnicodeBytes);
            return true;
        }
        return false;
    }

}
