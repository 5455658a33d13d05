/*
 * Extends the fixed-argument call token to functions whose argument count travels with the token.
 * The count is set from the parsed argument list or read from binary, and WriteEntries uses it to
 * pop operands. It is serialized as an extra byte between the kind and the function code. For the
 * UserDefined code the function name is itself an operand on the stack, counted in the length and
 * written in front of the argument list.
 */
using System;
using System.Text;

internal class FunctionFactory : CallFactory
{
    internal static CellDescriptor[] CreateEntries()
    {
        return new CellDescriptor[3]
        {
            new CellDescriptor(TokenKind3.FunctionVarArray),
            new CellDescriptor(TokenKind3.FunctionVarValue),
            new CellDescriptor(TokenKind3.FunctionVarReference)
        };
    }

    public FunctionFactory()
    {
        SetTokenKind(TokenKind3.FunctionVarValue);
    }

    public FunctionFactory(ValueCode funcID)
        : base(funcID)
    {
        SetTokenKind(TokenKind3.FunctionVarValue);
    }

    public FunctionFactory(string funcName)
        : base(funcName)
    {
        SetTokenKind(TokenKind3.FunctionVarValue);
    }

    public FunctionFactory(BinaryAccessor data, int index, SerializationContext version)
        : base(data, index, version)
    {
    }

    /// <summary>
    /// Counts the arguments without a fixed-count check. UserDefined adds one to the count for the
    /// name operand that WriteEntries pops after the arguments; counts above 255 wrap in the byte
    /// cast.
    /// </summary>
    public override string[] SplitValues(string str, ref int index, ExcelReferenceParser @params)
    {
        string[] array = ReadList(str, ref index, false, @params);
        if (GetKind() != ValueCode.UserDefined)
        {
            SetLength((byte)array.Length);
            return array;
        }
        SetLength((byte)(array.Length + 1));
        return array;
    }

    /// <summary>
    /// Four bytes: kind, argument count and two-byte function code.
    /// </summary>
    public override int GetSize(SerializationContext version)
    {
        return base.GetSize(version) + 1;
    }

    public static TokenKind3 GetTypeCodeByIndex(int index)
    {
        return FormulaToken.ApplyClass(TokenKind3.FunctionVarReference, index);
    }

    internal static new TokenKind3 a(int index) { return GetTypeCodeByIndex(index); }

    /// <summary>
    /// Reads the count byte, then the function code; index advances by three in total.
    /// </summary>
    public override void Read(BinaryAccessor data, ref int index, SerializationContext version)
    {
        SetLength(data.ReadByte(index++));
        SetKind((ValueCode)data.ReadUInt16(index));
        index += 2;
    }

    public override void WriteEntries(ExcelReferenceParser parser, System.Collections.Stack stack, bool flag)
    {
        if (stack == null)
        {
            throw new ArgumentNullException("operands");
        }
        if (stack.Count < GetLength())
        {
            throw new ArgumentException("Insufficient parameters.");
        }
        if (GetKind() != ValueCode.UserDefined)
        {
            base.WriteEntries(parser, stack, flag);
            return;
        }
        string item = parser.GetListSeparator();
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("(");
        // Pops GetLength() - 1 arguments, inserting each just after "(" so that earlier pops end
        // up on the right. With length 3 and "A1" below "B2", popping "B2" gives "(,B2" once the
        // separator is added, then popping "A1" gives "(A1,B2"; the last pop gets no separator.
        int num = 1;
        int num2 = GetLength() - 1;
        while (num <= num2)
        {
            string value = (string)stack.Pop();
            stringBuilder.Insert(1, value);
            if (num != num2)
            {
                stringBuilder.Insert(1, item);
            }
            num++;
        }
        stringBuilder.Append(")");
        string text = (string)stack.Pop();
        // A name ending in a quote is cut to the text between its last two quotes, so "'MyFunc'"
        // becomes "MyFunc".
        int startIndex = text.Length;
        if (text[startIndex - 1] == '\'')
        {
            int num3 = text.LastIndexOf('\'', startIndex - 2);
            if (num3 >= 0)
            {
                text = text.Substring(num3 + 1, startIndex - num3 - 2);
            }
        }
        stringBuilder.Insert(0, text);
        stack.Push(stringBuilder.ToString());
    }

    public override byte[] Serialize(SerializationContext version)
    {
        // The base writes the code at bytes 1–2; here the count overwrites byte 1 and the code is
        // rewritten at bytes 2–3.
        byte[] array = base.Serialize(version);
        array[1] = GetLength();
        System.BitConverter.GetBytes((ushort)GetKind()).CopyTo(array, 2);
        return array;
    }
}
