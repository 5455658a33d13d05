/*
 * Parses a block that opens with 0x1015, 0x1033 and 0x104f records and must end with 0x1034.
 * Between them it may hold an AttachedLabel, a ChartTextBlock, a 0x089d record, an ItemSequence
 * and a list of ContinuedNode records, each tried once in that order. Failures are reported by
 * returning false with output left partly filled, not by throwing.
 */
using Valrozo.Documents.Spreadsheets;
internal class ObjectBlock
{
    public BiffRecord Id;
    public BiffRecord Name;
    public BiffRecord Position;
    public AttachedLabel Attach;
    public ChartTextBlock Data;
    public BiffRecord Flags;
    public ItemSequence Anchor;
    public System.Collections.Generic.List<ContinuedNode> Runs;
    public BiffRecord Terminator;

    public static bool IsStartRecord(BiffRecord input)
    {
        return input.Biff12RecType() == 0x1015; // 4117
    }

    public static bool TryParse(BiffRecord anchor, IdFilterEnumerator tokenizer, out ObjectBlock output)
    {
        tokenizer.Unread(anchor);
        output = new ObjectBlock();

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1015))
            output.Id = tokenizer.Current;
        else
            return false; // Parsing error!

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1033))
            output.Name = tokenizer.Current;
        else
            return false; // Parsing error!

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x104f))
            output.Position = tokenizer.Current;
        else
            return false; // Parsing error!

        // The embedded label is optional, but once its 0x1025 start is seen,
        // AttachedLabel.TryParse must succeed or the whole block fails.
        if (tokenizer.TryReadIf(AttachedLabel.IsBeginRecord))
        {
            AttachedLabel lastWrapper = null;
            if (AttachedLabel.TryParse(tokenizer.Current, tokenizer, out lastWrapper))
                output.Attach = lastWrapper;
            else
                return false;
        }

        if (tokenizer.TryReadIf(ChartTextBlock.IsMetaframeInvalidBiff12))
            output.Data = ChartTextBlock.Parse(tokenizer.Current, tokenizer);

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x089d))
            output.Flags = tokenizer.Current;

        if (tokenizer.TryReadIf(ItemSequence.IsAnySeparator))
        {
            ItemSequence frtWrapper = null;
            if (ItemSequence.TryParse(tokenizer.Current, tokenizer, out frtWrapper))
                output.Anchor = frtWrapper;
            else
                return false;
        }

        if (tokenizer.TryReadIf(ContinuedNode.IsHeadKind))
        {
            System.Collections.Generic.List<ContinuedNode> continueOrFrt13 = null;
            if (ContinuedNode.TryParseContinued(tokenizer.Current, tokenizer, out continueOrFrt13))
                output.Runs = continueOrFrt13;
            else
                return false;
        }

        // The terminator is required, so a block with no 0x1034 after its optional parts fails
        // even when everything before it parsed.
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x1034))
            output.Terminator = tokenizer.Current;
        else
            return false;

        return true;
    }
}
