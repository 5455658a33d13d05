/*
 * Parses a block that must start with 0x101d and 0x1033 and end with 0x1034, storing these in the
 * Header, Begin and Trailing members inherited from ParserNodeBase. Between them, an optional
 * 0x101f record, ConstraintClause, DataFormatBlock and ContinuedNode list are tried once each in
 * that order. A missing required record, or a nested block that starts but fails to parse, makes
 * TryParse return false with output partly filled.
 */
using Valrozo.Documents.Spreadsheets;
using System.Collections.Generic;
using System;

internal class SeriesText2 : ParserNodeBase
{
    public BiffRecord Flags;
    public ConstraintClause Font;
    public DataFormatBlock Line;

    public static bool IsTextStart(BiffRecord anchor)
    {
        return anchor.Biff12RecType() == 0x101d; // 4125
    }

    public static bool TryParse(BiffRecord input, IdFilterEnumerator tokenizer, out SeriesText2 output)
    {
        tokenizer.Unread(input);

        output = new SeriesText2();

        if (tokenizer.Unread(i => i.Biff12RecType() == 0x101d))
            output.Header = tokenizer.Current;
        else
            return false;
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1033))
            output.Begin = tokenizer.Current;
        else
            return false;

        // Everything from here to the closing record is optional; a nested parser runs only when
        // its start test matches.
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x101f))
            output.Flags = tokenizer.Current;

        if (tokenizer.Unread(ConstraintClause.IsConstraintKeyword))
        {
            ConstraintClause sxvs = null;
            if (ConstraintClause.TryParse(tokenizer.Current, tokenizer, out sxvs))
                output.Font = sxvs;
            else
                return false;
        }
        if (tokenizer.Unread(DataFormatBlock.IsKnownFutureBiff12))
        {
            DataFormatBlock frtWrap = null;
            if (DataFormatBlock.TryLex_AttachmentLite(tokenizer.Current, tokenizer, out frtWrap))
                output.Line = frtWrap;
            else
                return false;
        }

        if (tokenizer.Unread(ContinuedNode.IsHeadKind))
        {
            List<ContinuedNode> listF3 = null;
            if (ContinuedNode.TryParseContinued(tokenizer.Current, tokenizer, out listF3))
                output.Continue = listF3;
            else
                return false;
        }
        if (tokenizer.Unread(i => i.Biff12RecType() == 0x1034))
            output.Trailing = tokenizer.Current;
        else
            return false;

        return true;
    }
}
