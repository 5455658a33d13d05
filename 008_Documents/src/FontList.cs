/*
 * Holds one block of BIFF12 records and can replay it as a flat sequence. Parse requires 0x085a
 * then 0x0854, collects any number of 0x31 records, each optionally paired with a following
 * 0x1060, and requires 0x0855 to close. GetEnumerator yields the stored records back in that same
 * order.
 */
using System.Collections.Generic;
using System.Collections;

internal class FontList
{
    public BiffRecord Legend;
    public BiffRecord LegendStart;
    public List<RangeBounds> Entries;
    public BiffRecord LegendEnd;

    public FontList()
    {
        Entries = new List<RangeBounds>();
    }

    /// <summary>
    /// Because this public method exists, foreach can walk a FontList directly. Legend, LegendStart
    /// and LegendEnd are yielded even when null, as on a FontList that was never parsed; only an
    /// entry's End is skipped when null.
    /// </summary>
    public IEnumerator<BiffRecord> GetEnumerator()
    {
        yield return Legend;
        yield return LegendStart;
        if (Entries != null)
        {
            foreach (var entry in Entries)
            {
                yield return entry.Start;
                if (entry.End != null)
                    yield return entry.End;
            }
        }
        yield return LegendEnd;
    }

    public static bool IsListStart(BiffRecord input)
    {
        return input.Biff12RecType() == 0x0000085a; // 2138
    }

    public static FontList Parse(BiffRecord input, IdFilterEnumerator tokenizer)
    {
        tokenizer.Unread(input);

        var ret = new FontList();

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x085a))
            ret.Legend = tokenizer.Current;
        else
            throw new ParseException2("FONTLIST parsing error: Expected FrtFontList Legend not found.");

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x854))
            ret.LegendStart = tokenizer.Current;
        else
            throw new ParseException2("FONTLIST parsing error: Expected StartObject Legend not found.");

        // Example: 0x31, 0x1060, 0x31, 0x855 gives two entries, the second with a null End; the
        // loop stops at 0x855, which the check below then takes.
        while (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x31))
        {
            RangeBounds fontListCont = default(RangeBounds);
            fontListCont.Start = tokenizer.Current;
            if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1060))
                fontListCont.End = tokenizer.Current;
            ret.Entries.Add(fontListCont);
        }

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x855))
            ret.LegendEnd = tokenizer.Current;
        else
            throw new ParseException2("FONTLIST parsing error: Expected EndObject Legend not found.");

        return ret;
    }
}
