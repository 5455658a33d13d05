/*
 * Represents a formula call to a built-in function whose argument count is fixed by the function
 * code. The count comes from ExcelReferenceParser.ConstantIndex, whether the token is built from a
 * code or a name or read from binary. It is then checked twice: when ReadList splits argument
 * text, and when WriteEntries rebuilds the call text from the operand stack. The kind byte and the
 * function code make up the three serialized bytes.
 */
using System;

internal class CallFactory : OperatorBase
{
    internal const string Separator = ",";

    /// <summary>
    /// Number of operands the call takes; it stays 0 when ConstantIndex has no entry for the
    /// function.
    /// </summary>
    private byte argumentCount;

    private ValueCode function;

    internal static CellDescriptor[] CreateEntries()
    {
        return new CellDescriptor[3]
        {
            new CellDescriptor(TokenKind3.FunctionValue),
            new CellDescriptor(TokenKind3.FunctionReference),
            new CellDescriptor(TokenKind3.FunctionArray)
        };
    }

    public CallFactory()
    {
        function = ValueCode.Unknown;
        SetTokenKind(TokenKind3.FunctionValue);
    }

    public CallFactory(ValueCode funcID)
    {
        function = ValueCode.Unknown;
        function = funcID;
        SetTokenKind(TokenKind3.FunctionValue);
        // Functions absent from ConstantIndex keep an argument count of 0, so ReadList then
        // accepts only an empty argument list.
        if (ExcelReferenceParser.ConstantIndex.Contains(funcID))
        {
            argumentCount = (byte)(int)ExcelReferenceParser.ConstantIndex[funcID];
        }
    }

    public CallFactory(string funcName)
        : this((ValueCode)ExcelReferenceParser.FunctionsByName[funcName])
    {
    }

    public CallFactory(BinaryAccessor data, int index, SerializationContext version)
        : base(data, index, version)
    {
        function = ValueCode.Unknown;
    }

    public override string[] SplitValues(string str, ref int index, ExcelReferenceParser @params)
    {
        return ReadList(str, ref index, true, @params);
    }

    /// <summary>
    /// Splits a parenthesised argument list. The character at index and the last character of str
    /// are dropped, so str "(1,2)" with index 0 leaves "1,2". index then sits on the separator
    /// before the next argument, starting at -1, and each resolved argument moves it on by its
    /// length plus one: "1" moves it to 1 and "2" moves it to 3, which ends the loop with two
    /// arguments. On return index is an offset into the inner text, and an empty list yields no
    /// arguments.
    /// </summary>
    protected string[] ReadList(string str, ref int index, bool parseArgs, ExcelReferenceParser @params)
    {
        System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
        int num = 0;
        str = str.Substring(index + 1, str.Length - index - 2);
        index = -1;
        if (str.Length > 0)
        {
            while (index < str.Length)
            {
                string text = @params.Resolve(str, index);
                arrayList.Add(text);
                index += text.Length + 1;
                num++;
            }
        }
        // Only callers that pass parseArgs compare the count with argumentCount; FunctionFactory
        // skips this check and sets the count from the result instead.
        if (parseArgs && num != argumentCount)
        {
            throw new ArgumentException("Function {0} expects {1} arg(s), actual count is {2}");
        }
        return (string[])arrayList.ToArray(typeof(string));
    }

    /// <summary>
    /// One kind byte plus the two-byte function code, matching the layout Serialize writes.
    /// </summary>
    public override int GetSize(SerializationContext version)
    {
        return 3;
    }

    public static TokenKind3 GetTypeCodeByIndex(int index)
    {
        return FormulaToken.ApplyClass(TokenKind3.FunctionReference, index);
    }

    internal static TokenKind3 a(int index) { return GetTypeCodeByIndex(index); }

    public override void Read(BinaryAccessor data, ref int index, SerializationContext version)
    {
        // Codes missing from FunctionIndex are rejected before index moves, so a failed read
        // leaves the position unchanged.
        function = (ValueCode)data.ReadUInt16(index);
        if ((string)ExcelReferenceParser.FunctionIndex[function] == null)
        {
            throw new ArgumentNullException("Function {0} isn't supported");
        }
        object obj = ExcelReferenceParser.ConstantIndex[function];
        if (obj != null)
        {
            argumentCount = (byte)(int)obj;
        }
        index += 2;
    }

    /// <summary>
    /// Turns the operands on the stack into call text. The name is pushed through PushText and read
    /// straight back off the top, then argumentCount operands are popped. The first one popped is
    /// the last argument, so each later pop is prepended. With name SUM, separator "," and "A1"
    /// below "B2", the result is "SUM(A1,B2)"; with zero arguments it is "SUM()".
    /// </summary>
    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag)
    {
        if (stack.Count < argumentCount)
        {
            throw new ArgumentOutOfRangeException("operands");
        }
        string formula = FormatTextCulture(parser, 0, 0, false, null, flag);
        ExcelReferenceParser.PushText(stack, formula);
        string str = (string)stack.Pop();
        string str2 = (argumentCount > 0) ? stack.Pop().ToString() : string.Empty;
        string text = parser.GetListSeparator();
        for (int num = 1; num < argumentCount; num++)
        {
            str2 = stack.Pop().ToString() + text + str2;
        }
        string value2 = str + "(" + str2 + ")";
        ExcelReferenceParser.PushText(stack, value2);
    }

    public override byte[] Serialize(SerializationContext version)
    {
        byte[] array = base.Serialize(version);
        array[0] = (byte)GetTokenKind();
        System.BitConverter.GetBytes((ushort)function).CopyTo(array, 1);
        return array;
    }

    public override string FormatText(ExcelReferenceParser parser, int row, int column, bool useFullPath)
    {
        // Falls back to the RawKind enum name for codes that FunctionIndex has no text for.
        string text = ((string)ExcelReferenceParser.FunctionIndex[function]) ?? ((RawKind)function).ToString();
        return text;
    }

    public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool useFullPath, System.Globalization.NumberFormatInfo numberFormat, bool flag)
    {
        string text = ((string)ExcelReferenceParser.FunctionIndex[function]) ?? ((RawKind)function).ToString();
        return text;
    }

    protected override CellDescriptor[] GetEntries()
    {
        return null;
    }

    public ValueCode GetKind()
    {
        return function;
    }

    public void SetKind(ValueCode kind)
    {
        function = kind;
    }

    public byte GetLength()
    {
        return argumentCount;
    }

    public void SetLength(byte length)
    {
        argumentCount = length;
    }

    public override Associativity GetState()
    {
        return Associativity.None;
    }
}
