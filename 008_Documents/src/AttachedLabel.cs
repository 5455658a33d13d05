/*
 * Reads one block from a stream of BIFF12 records and stores each recognised record or nested
 * block in its own field. The block must open with 0x1025, 0x1033 and 0x104f records, include a
 * FrameFormat batch, and close with 0x1034. The other records are optional, but the checks run
 * once each in a fixed order. TryParse reports a mismatch by returning false. Parse throws
 * ParseException2 for the leading records and the FrameFormat batch, and leaves later gaps as null
 * fields.
 */
using Valrozo.Documents.Spreadsheets;
using System.Collections.Generic;

internal class AttachedLabel
{
    public BiffRecord Header;
    public BiffRecord TextRecord;
    public BiffRecord PosRecord;
    public BiffRecord FontRecord;
    public BiffRecord FormatRecord;
    public FrameFormat FrameFormat;
    public ChartTextBlock ObjectProperties;
    public BiffRecord AlignRecord;
    public BiffRecord EndRecord;
    public BiffRecord EndBlockRecord;
    public ItemSequence ShapeAnchor;
    public List<ContinuedNode> FormatRuns;
    public BiffRecord ValueRecord;

    /// <summary>
    /// Matches the same 0x1025 type that both parse methods require as their first record, so a
    /// true result only means a block may start here; TryParse or Parse checks the rest.
    /// </summary>
    public static bool IsBeginRecord(BiffRecord input)
    {
        return input.Biff12RecType() == 0x1025; // 4133
    }

    public static bool TryParse(BiffRecord input, IdFilterEnumerator tokenizer, out AttachedLabel output)
    {
        // The triggering record is handed back to the tokenizer first, so the 0x1025 check below
        // sees it again instead of the record after it.
        tokenizer.Unread(input);

        // The output object is created before any check, so on a false return the caller still
        // holds a partly filled object whose later fields stay null.
        output = new AttachedLabel();
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1025))
            output.Header = tokenizer.Current;
        else
            return false;

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1033))
            output.TextRecord = tokenizer.Current;
        else
            return false;

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x104f))
            output.PosRecord = tokenizer.Current;
        else
            return false;

        // From here until the FrameFormat test each record is optional; a missing one leaves its
        // field null and parsing moves on to the next check.
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1026))
            output.FontRecord = tokenizer.Current;

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1050))
            output.FormatRecord = tokenizer.Current;

        // The FrameFormat batch is required: if it is absent, or its nested parse fails, TryParse
        // returns false.
        if (tokenizer.Unread(FrameFormat.IsRecordBatchBiff12))
        {
            FrameFormat recordBatch = null;
            if (FrameFormat.TryLex_Justification(tokenizer.Current, tokenizer, out recordBatch))
                output.FrameFormat = recordBatch;
            else
                return false;
        }
        else
            return false;

        if (tokenizer.Unread(ChartTextBlock.IsMetaframeInvalidBiff12))
            output.ObjectProperties = ChartTextBlock.Parse(tokenizer.Current, tokenizer);

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1027))
            output.AlignRecord = tokenizer.Current;

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x086b))
            output.EndRecord = tokenizer.Current;

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x089d))
            output.EndBlockRecord = tokenizer.Current;

        // This nested sequence is skipped when absent, but once its first record is seen, a failed
        // nested parse fails the whole block.
        if (tokenizer.Unread(ItemSequence.IsAnySeparator))
        {
            ItemSequence frtWrapper = null;
            if (ItemSequence.TryParse(tokenizer.Current, tokenizer, out frtWrapper))
                output.ShapeAnchor = frtWrapper;
            else
                return false;
        }

        if (tokenizer.Unread(ContinuedNode.IsHeadKind))
        {
            List<ContinuedNode> continueOrFrt13 = null;
            if (ContinuedNode.TryParseContinued(tokenizer.Current, tokenizer, out continueOrFrt13))
                output.FormatRuns = continueOrFrt13;
            else
                return false;
        }

        // The closing 0x1034 record is mandatory in TryParse, while Parse treats the same record
        // as optional.
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1034))
            output.ValueRecord = tokenizer.Current;
        else
            return false;

        return true;
    }

    /// <summary>
    /// Follows the same record order as TryParse but reads with TryReadIf, and throws
    /// ParseException2 when one of the first three records or the FrameFormat batch is missing.
    /// </summary>
    public static AttachedLabel Parse(BiffRecord input, IdFilterEnumerator tokenizer)
    {
        tokenizer.Unread(input);

        var ret = new AttachedLabel();

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1025))
            ret.Header = tokenizer.Current;
        else
            throw new ParseException2("ATTACHEDLABEL parsing error: Expecting Text record not found.");
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1033))
            ret.TextRecord = tokenizer.Current;
        else
            throw new ParseException2("ATTACHEDLABEL parsing error: Expecting Begin record not found.");
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x104f))
            ret.PosRecord = tokenizer.Current;
        else
            throw new ParseException2("ATTACHEDLABEL parsing error: Expecting Pos record not found.");
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1026))
            ret.FontRecord = tokenizer.Current;
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1050))
            ret.FormatRecord = tokenizer.Current;
        if (tokenizer.TryReadIf(FrameFormat.IsRecordBatchBiff12))
            ret.FrameFormat = FrameFormat.TryLex_Justification(tokenizer.Current, tokenizer);
        else
            throw new ParseException2("ATTACHEDLABEL\\AI parsing error.");

        if (tokenizer.TryReadIf(ChartTextBlock.IsMetaframeInvalidBiff12))
            ret.ObjectProperties = ChartTextBlock.Parse(tokenizer.Current, tokenizer);
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1027))
            ret.AlignRecord = tokenizer.Current;

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x086b))
            ret.EndRecord = tokenizer.Current;
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x089d))
            ret.EndBlockRecord = tokenizer.Current;
        // Unlike TryParse, a failed nested parse here does not stop the block; ShapeAnchor, and
        // FormatRuns below, simply stay null.
        if (tokenizer.TryReadIf(ItemSequence.IsAnySeparator))
        {
            ItemSequence frtWrapper = null;
            if (ItemSequence.TryParse(tokenizer.Current, tokenizer, out frtWrapper))
                ret.ShapeAnchor = frtWrapper;
        }
        if (tokenizer.TryReadIf(ContinuedNode.IsHeadKind))
        {
            List<ContinuedNode> cf13 = null;
            if (ContinuedNode.TryParseContinued(tokenizer.Current, tokenizer, out cf13))
                ret.FormatRuns = cf13;
        }
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1034))
            ret.ValueRecord = tokenizer.Current;

        return ret;
    }
}
