/*
 * Represents a one-operand formula operator whose text is chosen by name from a set of
 * descriptors. A static table, filled once from the entries array, maps names to descriptors. The
 * name constructor copies the matching descriptor's kind and reference flag into the token, and
 * WriteEntries uses that flag to decide whether the operator text goes after the operand or before
 * it. Subclasses supply their own descriptors through GetEntries, which the constructor searches
 * when the static table has no match.
 */
using System;

internal class CharClassifier : OperatorBase
{
    /// <summary>
    /// Name-to-descriptor lookup shared by all instances, filled by the static constructor from
    /// entries.
    /// </summary>
    private static readonly System.Collections.Hashtable entriesByName = new System.Collections.Hashtable(3);

    private static readonly CellDescriptor[] entries;

    internal static CellDescriptor[] CreateEntries()
    {
        return new CellDescriptor[3]
        {
            new CellDescriptor(TokenKind3.CharValue, "@"),
            new CellDescriptor(TokenKind3.CharReference, "@", true),
            new CellDescriptor(TokenKind3.CharArray, "@")
        };
    }

    static CharClassifier()
    {
        CellDescriptor[] array = new CellDescriptor[3]
        {
            new CellDescriptor(TokenKind3.CharArray, "@r"),
            new CellDescriptor(TokenKind3.CharValue, "@"),
            new CellDescriptor(TokenKind3.CharReference, "@", true)
        };
        entries = array;
        int num = entries.Length;
        for (int i = 0; i < num; i++)
        {
            CellDescriptor descriptor = entries[i];
            entriesByName.Add(descriptor.GetName(), descriptor);
        }
    }

    public CharClassifier()
    {
    }

    /// <summary>
    /// The static table is tried first. GetEntries is virtual, so the fallback search runs over the
    /// subclass's descriptors, and a name found in neither place throws.
    /// </summary>
    public CharClassifier(string className)
    {
        CellDescriptor descriptor = (CellDescriptor)entriesByName[className];
        if (descriptor == null)
        {
            CellDescriptor[] array = GetEntries();
            if (array == null)
            {
                throw new ArgumentNullException("className");
            }
            int num = array.Length;
            int i = 0;
            while (i < num)
            {
                descriptor = array[i];
                if (descriptor.GetName() == className)
                {
                    // Leaving the loop here keeps descriptor set to the match, which the lines
                    // after the loop read.
                    break;
                }
                i++;
            }
            if (i == num)
            {
                throw new ArgumentNullException("className");
            }
        }
        SetText(className);
        SetTokenKind(descriptor.GetKind());
        SetMarked(descriptor.IsReference());
    }

    public CharClassifier(BinaryAccessor data, int index, SerializationContext version)
        : base(data, index, version)
    {
    }

    /// <summary>
    /// Resolves a single operand starting at index, then moves index past both the operand and this
    /// token's ToString text.
    /// </summary>
    public override string[] SplitValues(string str, ref int index, ExcelReferenceParser @params)
    {
        string[] array = new string[1]
        {
            @params.ResolvePercent(str, index)
        };
        index += array[0].Length + ToString().Length;
        return array;
    }

    /// <summary>
    /// Only the kind byte is stored.
    /// </summary>
    public override int GetSize(SerializationContext version)
    {
        return 1;
    }

    /// <summary>
    /// Looks only in the static table, not in a subclass's GetEntries.
    /// </summary>
    public static TokenKind3 LookupCode(string className)
    {
        if (className == null)
        {
            throw new ArgumentNullException("className");
        }
        if (className.Length == 0)
        {
            throw new ArgumentException("className");
        }
        CellDescriptor descriptor = (CellDescriptor)entriesByName[className];
        return descriptor.GetKind();
    }

    internal static TokenKind3 a(string className) { return LookupCode(className); }

    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag)
    {
        if (stack == null)
        {
            throw new ArgumentNullException("stack");
        }
        ExcelReferenceParser.PushText(stack, ToString());
        string str = (string)stack.Pop();
        string str2 = (string)stack.Pop();
        if (IsMarked())
        {
            stack.Push(str2 + str);
        }
        else
        {
            stack.Push(str + str2);
        }
    }

    /// <summary>
    /// With expand false the call goes to the three-argument overload, which also checks the stack
    /// for null.
    /// </summary>
    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag, bool expand)
    {
        if (expand)
        {
            ExcelReferenceParser.PushText(stack, ToString());
            string str = (string)stack.Pop();
            string str2 = (string)stack.Pop();
            if (IsMarked())
            {
                stack.Push(str2 + str);
            }
            else
            {
                stack.Push(str + str2);
            }
        }
        else
        {
            WriteEntries(parser, stack, flag);
        }
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool useFullPath)
    {
        return GetText();
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool useFullPath, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        return GetText();
    }

    protected override CellDescriptor[] GetEntries()
    {
        return entries;
    }

    public override Associativity GetState()
    {
        return Associativity.Left;
    }
}
