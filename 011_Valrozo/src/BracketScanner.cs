/*
 * Recognises a bracketed span starting at a given position. ScanToken checks its arguments; when
 * the character at the index is '[', it finds the next ']' and passes the whole span to the
 * subclass's ScanRange. Otherwise it returns the starting index unchanged.
 */
using System;

internal abstract class BracketScanner : ValueFormatter
{
    private const char CloseBracket = ']';

    private const char OpenBracket = '[';

    internal abstract int ScanRange(string text, int start, int contentStart, int closeIndex);

    internal override int ScanToken(string text, int index)
    {
        if (text == null)
        {
            throw new ArgumentNullException(Module.Decode("穕蜞穃", 15));
        }
        int num = text.Length;
        if (num == 0)
        {
            throw new ArgumentException(Module.Decode("", 15));
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("穕蜞穃", 15), index,
                Module.Decode("穕蜞縹萢黳螞", 15));
        }
        if (index > num - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("穕蜞穃", 15), index,
                Module.Decode("穕蜞縹萢黳螞", 15));
        }
        int result = index;
        if (text[index] == OpenBracket)
        {
            index++;
            int num2 = text.IndexOf(CloseBracket, index);
            // IndexOf returns -1 when no ']' follows, which is less than index. An unclosed
            // bracket therefore yields the original start index.
            if (num2 < index)
            {
                return result;
            }
            return this.ScanRange(text, result, index, num2);
        }
        return result;
    }

    protected BracketScanner()
    {

    }
}
