/// <summary>
/// Represents a quoted string operand. It reuses the named-operator constructor of its base class
/// with a single QuotedString descriptor, which GetEntries returns. SplitValues takes the text
/// between the first character of str and the position IndexOfGroup finds from index, and leaves
/// index just past that position. WriteEntries pops the operand and wraps it in double quotes. When
/// the popped item is a FlaggedRecord, its text becomes a prefix and the next item down is taken as
/// the operand. FormatText returns a fixed "#NAME!" text, and AddFlag returns the flags unchanged.
/// </summary>
internal class QuotedStringType : CharClassifier
{
    private static readonly CellDescriptor[] entries = new CellDescriptor[1]
    {
        new CellDescriptor(TokenKind3.QuotedString, "@")
    };

    internal static CellDescriptor[] CreateEntries()
    {
        return new CellDescriptor[1]
        {
            new CellDescriptor(TokenKind3.QuotedString, "@")
        };
    }

    public QuotedStringType()
    {
    }

    public QuotedStringType(string text)
    {
        SetText(text);
        SetKind(TokenKind3.QuotedString);
    }

    public QuotedStringType(BinaryAccessor data, int index, SerializationContext version)
        : base(data, index, version)
    {
    }

    public override string[] SplitValues(string str, ref int index, ExcelReferenceParser @params)
    {
        int num = ExcelReferenceParser.IndexOfGroup(str, index);
        index = num + 1;
        string text = str.Substring(1, num - 1);
        return new string[1]
        {
            text
        };
    }

    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag)
    {
        object @object = stack.Pop();
        FlaggedRecord flaggedRecord = @object as FlaggedRecord;
        string text;
        if (flaggedRecord == null)
        {
            text = string.Empty;
        }
        else
        {
            text = flaggedRecord.ToString();
            @object = stack.Pop();
        }
        stack.Push(text + "\"" + @object.ToString() + "\"");
    }

    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag, bool expand)
    {
        if (expand)
        {
            object @object = stack.Pop();
            FlaggedRecord flaggedRecord = @object as FlaggedRecord;
            string text;
            if (flaggedRecord == null)
            {
                text = string.Empty;
            }
            else
            {
                text = flaggedRecord.ToString();
                @object = stack.Pop();
            }
            stack.Push(text + "\"" + @object.ToString() + "\"");
        }
        else
        {
            WriteEntries(parser, stack, flag);
        }
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool useFullPath)
    {
        return "#NAME!";
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool useFullPath, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        return "#NAME!";
    }

    public override FontFlags AddFlag(FontFlags flags)
    {
        return flags;
    }

    protected override CellDescriptor[] GetEntries()
    {
        return entries;
    }
}
