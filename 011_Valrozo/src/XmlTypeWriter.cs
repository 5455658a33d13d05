/*
 * Declares an abstract writer of members and type names to an XmlWriter, plus a static helper that
 * joins eight numbers from a layout record into one string.
 */
using System;
using System.Xml;

internal abstract class XmlTypeWriter
{
    internal abstract void WriteMembers(XmlWriter A_0, ChartLayoutCore A_1, CommentsWriter A_2);
    internal abstract void WriteTypeName(XmlWriter A_0, Type A_1);

    internal XmlTypeWriter()
    {
    }

    internal static string BuildSignature(ChartLayoutCore A_0)
    {
        LayoutRecord record = A_0.ei();

        int index = record.FirstIndex();
        // Each pair's second number is the result of A_0.i applied to the first number plus one
        // and the record's paired value; the flag is true for the first two pairs and false for
        // the last two.
        int resolved = A_0.i(index + 1, record.SecondIndex(), true);
        string firstIndex = index.ToString();
        string secondIndex = resolved.ToString();

        index = record.RangeStart();
        resolved = A_0.i(index + 1, record.RangeEnd(), true);
        string rangeStart = index.ToString();
        string rangeEnd = resolved.ToString();

        index = record.OffsetX();
        resolved = A_0.i(index + 1, record.OffsetY(), false);
        string offsetX = index.ToString();
        string offsetY = resolved.ToString();

        index = record.SizeX();
        resolved = A_0.i(index + 1, record.SizeY(), false);
        string sizeX = index.ToString();
        string sizeY = resolved.ToString();

        string separator = Module.Decode("", 5);
        // The offset pair is placed before the range pair here, not in the order the pairs were
        // read.
        string[] parts = new string[]
        {
            firstIndex,
            secondIndex,
            offsetX,
            offsetY,
            rangeStart,
            rangeEnd,
            sizeX,
            sizeY
        };
        return string.Join(separator, parts);
    }
}
