/// <summary>
/// Parses a wrapper around an AttachedLabel. The opening 0x086a, the 0x0854 and the closing 0x0855
/// records are all optional, but the label itself is required and must parse. IsGroupStart accepts
/// either 0x086a or the label's own 0x1025 start, so a group may begin directly with the label.
/// </summary>
internal class LabelGroup
{
    public BiffRecord GroupHeader;
    public BiffRecord GroupText;
    public AttachedLabel Label;
    public BiffRecord GroupEnd;

    public static bool IsGroupStart(BiffRecord input)
    {
        return input.Biff12RecType() == 0x0000086a || AttachedLabel.IsBeginRecord(input); // 2154
    }

    public static bool TryParse(BiffRecord input, IdFilterEnumerator tokenizer, out LabelGroup output)
    {
        tokenizer.Unread(input);

        output = new LabelGroup();

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x86a))
            output.GroupHeader = tokenizer.Current;

        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x854))
            output.GroupText = tokenizer.Current;

        if (tokenizer.TryReadIf(AttachedLabel.IsBeginRecord))
        {
            AttachedLabel justificationLex = null;
            if (AttachedLabel.TryParse(tokenizer.Current, tokenizer, out justificationLex))
                output.Label = justificationLex;
            else
                return false;
        }
        else
            return false;

        // A missing 0x0855 still returns true, with GroupEnd left null.
        if (tokenizer.TryReadIf(i => i.Biff12RecType() == 0x855))
            output.GroupEnd = tokenizer.Current;

        return true;
    }
}
