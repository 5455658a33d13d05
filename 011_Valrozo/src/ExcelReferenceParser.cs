/*
 * Turns formula text into flat lists of formula tokens, and builds single tokens through factories
 * looked up by kind in TokenRegistry2. ParseOperand classifies one operand string by trying
 * recognizers in a fixed order and falls back to a name token. The function parsers lay tokens out
 * in postfix order: an optional leading token, then the tokens from a recursive parse of each
 * argument, then the function token last. ParseConditional also inserts jump tokens whose operands
 * come from the serialized sizes of the branch tokens. Every Create* helper throws
 * ArgumentException when no factory exists for the kind, and stamps the kind onto the new token
 * with b.
 */
using System;
using System.Collections;
using System.Globalization;

internal partial class ExcelReferenceParser : ProxyWrapper
{
    /// <summary>
    /// The first recognizer that accepts the text decides the token, so the order of the checks is
    /// part of the behaviour. For example, a text accepted by one of the reference recognizers
    /// never reaches the number parsing further down.
    /// </summary>
    private FormulaToken ParseOperand(string text, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
    {
        TokenKind3 kind;
        string first;
        string second;
        string third;
        string fourth;
        string sheetName;
        double number;
        bool parsed;
        int sheetIndex;
        // Flag g is turned into a bool once and passed to every reference recognizer and reference
        // factory below.
        bool alternate = (flags & FontFlags.g) != 0;
        // Empty text gives a token of kind bl instead of failing.
        if (text.Length == 0)
            return CreateFromToken(TokenKind3.bl);
        // The first and last characters are dropped, so text that opens with a quote is expected
        // to end with the closing quote as well.
        if (text[0] == '"')
            return CreateFromText(TokenKind3.ce, text.Substring(1, text.Length - 2));
        if (text[0] == '{')
            return NamedRecordFactory.NodeBinder.CreateWithKind(ArrayLiteral.GetTypeFromCode(ComputeState(typeof (ArrayLiteral), 2, typeStates, depth, flags)), text, this);
        // The four-part form is tried before the two-part form of TryParseTarget, and both come
        // before the sheet-qualified forms.
        if (this.TryParseRequest(text, alternate, out first, out second, out third, out fourth))
            return CreateWithStrings(GridSpan.IntToKind(ComputeState(typeof (GridSpan), 0, typeStates, depth, flags)), row, column, first, second, third, fourth, alternate, this.parserWorkbook);
        if (TryParseTarget(text, alternate, out first, out second))
            return CreateWithLabels(CellRef.IntToKind(ComputeState(typeof (CellRef), 0, typeStates, depth, flags)), row, column, first, second, alternate);
        if (this.TryParseFull(text, alternate, out sheetName, out first, out second, out third, out fourth))
        {
            kind = ShortValue.IntToKind(ComputeState(typeof (ShortValue), 0, typeStates, depth, flags));
            // An alias table may be null; when it has the sheet name, the mapped name replaces it
            // before the workbook turns the name into an index.
            if (sheetAliases != null && sheetAliases.Contains((object) sheetName))
                sheetName = (string) sheetAliases[(object) sheetName];
            sheetIndex = this.parserWorkbook.d(sheetName);
            return ElementFactory2.Instance.CreateExternalWithKind(kind, row, column, sheetIndex, first, second, third, fourth, alternate, this.parserWorkbook);
        }
        if (TryParseLink(text, alternate, out sheetName, out first, out second))
        {
            kind = ExtendedRef.a(ComputeState(typeof (ExtendedRef), 0, typeStates, depth, flags));
            if (sheetAliases != null && sheetAliases.Contains((object) sheetName))
                sheetName = (string) sheetAliases[(object) sheetName];
            sheetIndex = this.parserWorkbook.d(sheetName);
            return RangeFactory.Instance.CreateWithKind(kind, row, column, sheetIndex, first, second, alternate);
        }
        // When this.a accepts the text against the workbook and sheet, an ElementReference-kind
        // token is built; a null sheet selects the factory variant that takes no sheet.
        if (this.a(text, this.parserWorkbook, sheet))
        {
            kind = ElementReference.FromCode(ComputeState(typeof (ElementReference), 0, typeStates, depth, flags));
            if (sheet == null)
                return ReferenceTokenFactory.Instance.CreateTokenNamedNoBook(kind, text, this.parserWorkbook);
            return ReferenceTokenFactory.Instance.CreateTokenNamed(kind, text, this.parserWorkbook, sheet);
        }
        // This uses integer style with a null provider, which means the current culture. Values
        // from 0 to 65535 inclusive become an a0 token built from the text: "300" gives a0, while
        // "70000" or "-1" parse but go on to the bu number token.
        parsed = double.TryParse(text, NumberStyles.Integer, (IFormatProvider) null, out number);
        if (parsed && number <= 65535.0 && number >= 0.0)
            return CreateFromText(TokenKind3.a0, text);
        // Only text that failed the integer parse is tried again with NumberStyles.Any and this
        // parser's own format info, so "1.5" is read here.
        if (!parsed)
            parsed = double.TryParse(text, NumberStyles.Any, (IFormatProvider) this.numberFormatInfo, out number);
        if (parsed)
            return DocumentFactory.Instance.CreateNumber(TokenKind3.bu, number);
        // bool.Parse accepts "true" or "false" in any case; any other text raises FormatException,
        // which is swallowed so the text falls through to the name handling.
        try
        {
            bool.Parse(text);
            return CreateFromText(TokenKind3.ae, text);
        }
        catch (FormatException)
        {
        }
        // With recalculation on, unresolved text is an error, and the exception message ends with
        // the text.
        if (this.parserWorkbook.GetRecalculation())
            throw new ChartStateException(Module.Decode("", 16) + text);
        // The result of Find is discarded; the token below is built from the text alone.
        this.parserWorkbook.GetNames().Find(text);
        return CreateWithContext(ElementReference.FromCode(ComputeState(typeof (ElementReference), 0, typeStates, depth, flags)), text, this.parserWorkbook);
    }

    /// <summary>
    /// Gets the name at position, asks the workbook's supporting books for its index and argument
    /// count, and hands both to ParseCustomFunction. An index of -1 is passed on as-is and handled
    /// there.
    /// </summary>
    private FormulaToken[] ParseNamedFunction(int functionCode, string text, int position, Document2 book, Worksheet sheet, Hashtable sheetAliases, FontFlags flags, int row, int column)
    {
        int argumentCount;
        string name = this.ResolveIndexed(text, position);
        // document is the same object as book, so the lookup runs against the workbook the caller
        // passed in.
        Document2 document = book;
        int functionIndex = document.GetSupBooks().IndexOfName(name, out argumentCount);
        return this.ParseCustomFunction(functionCode, text, position, functionIndex, argumentCount, book, sheet, sheetAliases, flags, row, column);
    }

    /// <summary>
    /// Uses the fixed code a2. The tokens come out in this order: an optional ad token (1, 0), the
    /// name token, the argument tokens, and the function token. Unlike ParseFunctionCall, the name
    /// token comes before the arguments and flag e is not added.
    /// </summary>
    private FormulaToken[] ParseCustomFunction(int functionCode, string text, int position, int functionIndex, int argumentCount, Document2 book, Worksheet sheet, Hashtable sheetAliases, FontFlags flags, int row, int column)
    {
        ArrayList tokens = new ArrayList();
        ValueCode code = ValueCode.a2;
        OperatorBase function = (OperatorBase) CreateFromKind(FunctionFactory.a(functionCode), code);
        // The ad token with operands 1 and 0 is added first only when the code appears in
        // ArgumentKinds.
        if (IndexOfSegment(ArgumentKinds, code) != -1)
            tokens.Add((object) CreateFromRange(TokenKind3.ad, (ushort) 1, (ushort) 0));
        // function.a splits the argument texts out of text and moves position past them through
        // the ref parameter.
        string[] arguments = function.a(text, ref position, this);
        int argumentIndex = 0;
        Hashtable operators = (Hashtable) OperatorIndex[(object) code];
        FontFlags argumentFlags = flags;
        // When flag f is set, the numeric flag value is lowered by one for the argument parses
        // only; the caller's flags stay unchanged.
        if ((flags & FontFlags.f) != 0)
            argumentFlags = (FontFlags) ((int) argumentFlags - 1);
        FormulaToken nameToken;
        // An index of -1 means the name was not found, so a bn token that carries only the
        // argument count takes the place of the indexed bq token.
        if (functionIndex != -1)
            nameToken = MemberFactory.Instance.CreateWithKind(TokenKind3.bq, functionIndex, argumentCount);
        else
            nameToken = ReferenceTokenFactory.Instance.CreateTokenAt(TokenKind3.bn, argumentCount);
        tokens.Add((object) nameToken);
        for (int i = 0; i < arguments.Length; ++i)
        {
            string argument = arguments[i];
            // The operator table for this code may be null. Each argument is parsed recursively
            // with that table and its zero-based position.
            if (operators == null)
                tokens.AddRange((ICollection) this.a(argument, book, sheet, (Hashtable) null, argumentIndex, sheetAliases, argumentFlags, row, column));
            else
                tokens.AddRange((ICollection) this.a(argument, book, sheet, operators, argumentIndex, sheetAliases, argumentFlags, row, column));
            ++argumentIndex;
        }
        // The function token goes last so that it follows all of its arguments.
        tokens.Add((object) function);
        return (FormulaToken[]) tokens.ToArray(typeof (FormulaToken));
    }

    /// <summary>
    /// The result of MatchKeyPrefix is ignored, and the token is created from the name alone.
    /// </summary>
    internal static FormulaToken ResolveFunction(string name, int position)
    {
        MatchKeyPrefix(name, position);
        return (FormulaToken) TokenRegistry2.Instance.CreateByName(name);
    }

    /// <summary>
    /// position marks the end of the function name in text. functionCode is computed once up front
    /// and used only on the special and custom paths; the built-in path computes its own state
    /// below.
    /// </summary>
    private FormulaToken[] ParseFunctionCall(string text, int position, Document2 book, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
    {
        ArrayList tokens = new ArrayList();
        string name = text.Substring(0, position);
        string upperName = name.ToUpper();
        int functionCode = ComputeState(typeof (FunctionFactory), 1, typeStates, depth, flags);
        // A name that matches this decoded constant is handled by ParseConditional, which lays out
        // jumps instead of a plain argument list.
        if (upperName == Module.Decode("", 2))
            return this.ParseConditional(functionCode, text, position, book, sheet, sheetAliases, flags, row, column);
        // A name missing from the built-in table must be accepted by this.a, otherwise
        // ArgumentException reports the upper-cased name and the full text. An argument count of
        // -1 sends it to ParseNamedFunction, which looks the name up again in the supporting
        // books.
        if (!FunctionsByName.Contains((object) upperName))
        {
            int functionIndex;
            int argumentCount;
            if (!this.a(name, book, out functionIndex, out argumentCount))
                throw new ArgumentException(Module.Decode("", 2) + upperName + Module.Decode("", 2) + text);
            if (argumentCount == -1)
                return this.ParseNamedFunction(functionCode, text, position, book, sheet, sheetAliases, flags, row, column);
            return this.ParseCustomFunction(functionCode, text, position, functionIndex, argumentCount, book, sheet, sheetAliases, flags, row, column);
        }
        ValueCode code = (ValueCode) FunctionsByName[(object) upperName];
        OperatorBase function = null;
        // Codes that have an entry in ConstantIndex take their kind from CallFactory; all other
        // codes take it from FunctionFactory.
        if (ConstantIndex[(object) code] == null)
            function = (OperatorBase) CreateFromKind(FunctionFactory.a(ComputeState(typeof (FunctionFactory), 1, typeStates, depth, flags)), code);
        else
            function = (OperatorBase) CreateFromKind(CallFactory.a(ComputeState(typeof (CallFactory), 1, typeStates, depth, flags)), code);
        if (IndexOfSegment(ArgumentKinds, code) != -1)
            tokens.Add((object) CreateFromRange(TokenKind3.ad, (ushort) 1, (ushort) 0));
        string[] arguments = function.a(text, ref position, this);
        int argumentIndex = 0;
        Hashtable operators = (Hashtable) OperatorIndex[(object) code];
        FontFlags argumentFlags = flags;
        if ((flags & FontFlags.f) != 0)
            argumentFlags = (FontFlags) ((int) argumentFlags - 1);
        // Flag e is added only for the arguments of built-in functions, on top of the f adjustment
        // above.
        argumentFlags |= FontFlags.e;
        for (int i = 0; i < arguments.Length; ++i)
        {
            string argument = arguments[i];
            if (operators == null)
                tokens.AddRange((ICollection) this.a(argument, book, sheet, (Hashtable) null, argumentIndex, sheetAliases, argumentFlags, row, column));
            else
                tokens.AddRange((ICollection) this.a(argument, book, sheet, operators, argumentIndex, sheetAliases, argumentFlags, row, column));
            ++argumentIndex;
        }
        tokens.Add((object) function);
        return (FormulaToken[]) tokens.ToArray(typeof (FormulaToken));
    }

    /// <summary>
    /// Accepts two or three arguments. The tokens come out as: condition tokens, jump ad(2,
    /// trueLength + 4), true-branch tokens, jump ad(jumpCode, falseLength + 3), then the
    /// false-branch tokens and jump ad(jumpCode, 3) when a third argument exists, and the function
    /// token last.
    /// </summary>
    private FormulaToken[] ParseConditional(int functionCode, string text, int position, Document2 book, Worksheet sheet, Hashtable sheetAliases, FontFlags flags, int row, int column)
    {
        ArrayList tokens = new ArrayList();
        ValueCode code = ValueCode.dz;
        OperatorBase function = (OperatorBase) CreateFromKind(FunctionFactory.a(functionCode), code);
        if (IndexOfSegment(ArgumentKinds, code) != -1)
            tokens.Add((object) CreateFromRange(TokenKind3.ad, (ushort) 1, (ushort) 0));
        string[] arguments = function.a(text, ref position, this);
        // Fewer than two or more than three arguments throw ArgumentOutOfRangeException with the
        // text.
        if (arguments.Length > 3 || arguments.Length < 2)
            throw new ArgumentOutOfRangeException(Module.Decode("", 9), text);
        int argumentIndex = 0;
        Hashtable operators = (Hashtable) OperatorIndex[(object) code];
        // Each argument's tokens are kept as a separate array, so the branch sizes can be measured
        // before the jumps are placed.
        ArrayList parts = new ArrayList(4);
        FontFlags argumentFlags = flags;
        if ((flags & FontFlags.f) != 0)
            argumentFlags = (FontFlags) ((int) argumentFlags - 1);
        for (int i = 0; i < arguments.Length; ++i)
        {
            string argument = arguments[i];
            if (operators == null)
                parts.Add((object) this.a(argument, book, sheet, (Hashtable) null, argumentIndex, sheetAliases, argumentFlags, row, column));
            else
                parts.Add((object) this.a(argument, book, sheet, operators, argumentIndex, sheetAliases, argumentFlags, row, column));
            ++argumentIndex;
        }
        // Condition tokens go in first and need no size measurement.
        tokens.AddRange((ICollection) (FormulaToken[]) parts[0]);
        int trueLength = 0;
        int falseLength = 0;
        FormulaToken[] trueTokens = (FormulaToken[]) parts[1];
        FormulaToken[] falseTokens = null;
        SerializationContext context = book.GetFormat();
        // Sizes come from each token's a method under the workbook's serialization context. For
        // example, true tokens of sizes 3 and 5 give trueLength 8, so the first jump gets operand
        // 12.
        for (int i = 0; i < trueTokens.Length; ++i)
            trueLength += trueTokens[i].a(context);
        if (arguments.Length == 3)
        {
            falseTokens = (FormulaToken[]) parts[2];
            for (int i = 0; i < falseTokens.Length; ++i)
                falseLength += falseTokens[i].a(context);
            // When a false branch exists, 4 is added to its own size: a false token of size 9
            // gives falseLength 13, and the second jump gets 16. With only two arguments,
            // falseLength stays 0 and that operand is 3.
            falseLength += 4;
        }
        tokens.Add((object) InstructionEmitter.Instance.CreateWithKind(TokenKind3.ad, 2, trueLength + 4));
        tokens.AddRange((ICollection) trueTokens);
        // The jump code is 8 unless flag a is set, in which case it is 0. Both jumps after the
        // true branch use it.
        int jumpCode = (flags & FontFlags.a) == 0 ? 8 : 0;
        tokens.Add((object) InstructionEmitter.Instance.CreateWithKind(TokenKind3.ad, jumpCode, falseLength + 3));
        if (falseTokens != null)
        {
            tokens.AddRange((ICollection) falseTokens);
            tokens.Add((object) InstructionEmitter.Instance.CreateWithKind(TokenKind3.ad, jumpCode, 3));
        }
        tokens.Add((object) function);
        return (FormulaToken[]) tokens.ToArray(typeof (FormulaToken));
    }

    /// <summary>
    /// A name equal to this parser's unionOperator gets kind 16 directly; every other name takes
    /// its kind from StringConcatOperator.FromName.
    /// </summary>
    private OperatorBase CreateOperator(string name)
    {
        TokenKind3 kind;
        if (name == this.unionOperator)
            kind = (TokenKind3) 16;
        else
            kind = (TokenKind3) StringConcatOperator.FromName(name);
        return (OperatorBase) CreateFromText(kind, name);
    }

    /// <summary>
    /// Creates a token that needs nothing but its kind, through the factory's parameterless Create.
    /// </summary>
    internal static FormulaToken CreateFromToken(TokenKind3 kind)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 13) + kind);
        FormulaToken token = factory.Create();
        token.b(kind);
        return token;
    }

    /// <summary>
    /// The factory builds the token from the value code through CreateFromSheetRef.
    /// </summary>
    internal static FormulaToken CreateFromKind(TokenKind3 kind, ValueCode code)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 9) + kind);
        FormulaToken token = factory.CreateFromSheetRef(code);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// The factory builds the token from the text.
    /// </summary>
    internal static FormulaToken CreateFromText(TokenKind3 kind, string text)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 11) + kind);
        FormulaToken token = factory.CreateFromText(text);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// The kind is passed to CreateArea as well as stamped afterwards, together with the five
    /// integers and two flag bytes.
    /// </summary>
    internal static FormulaToken CreateWithNumbers(TokenKind3 kind, int first, int second, int third, int fourth, int fifth, byte firstFlags, byte secondFlags)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 0) + kind);
        FormulaToken token = factory.CreateArea(kind, first, second, third, fourth, fifth, firstFlags, secondFlags);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// Reads one kind byte at offset and clones the registered prototype for that kind, so the
    /// shared prototype is never changed. It then moves offset past the kind byte and lets the
    /// token read its own payload, which moves offset further. An unknown kind throws.
    /// </summary>
    internal static FormulaToken ReadFromTokens(BinaryAccessor reader, ref int offset, SerializationContext context)
    {
        TokenKind3 kind = (TokenKind3) reader.ReadByte(offset);
        FormulaToken token = TokenRegistry2.Instance.tokenByKind[(object) kind] as FormulaToken;
        if (token == null)
            throw new ArgumentException(Module.Decode("", 14) + kind);
        token = (FormulaToken) token.Clone();
        token.b(kind);
        offset = offset + 1;
        token.a(reader, ref offset, context);
        return token;
    }

    /// <summary>
    /// Like CreateFromText, but the factory also gets the workbook.
    /// </summary>
    internal static FormulaToken CreateWithContext(TokenKind3 kind, string text, Document2 book)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 17) + kind);
        FormulaToken token = factory.CreateFromTextWithFormat(text, book);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// The two ushort operands go to CreateFromPair; the function parsers use this with kind ad and
    /// operands (1, 0).
    /// </summary>
    internal static FormulaToken CreateFromRange(TokenKind3 kind, ushort first, ushort second)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 15) + kind);
        FormulaToken token = factory.CreateFromPair(first, second);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// Builds a two-part reference token relative to the given row and column.
    /// </summary>
    internal static FormulaToken CreateWithLabels(TokenKind3 kind, int row, int column, string first, string second, bool alternate)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 9) + kind);
        FormulaToken token = factory.CreateNameRef(row, column, first, second, alternate);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// Builds a four-part reference token relative to row and column, with the workbook passed to
    /// the factory.
    /// </summary>
    internal static FormulaToken CreateWithStrings(TokenKind3 kind, int row, int column, string first, string second, string third, string fourth, bool alternate, Document2 book)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 16) + kind);
        FormulaToken token = factory.CreateExternalName(row, column, first, second, third, fourth, alternate, book);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// Like CreateWithStrings, but it also carries a sheet index resolved by the caller.
    /// </summary>
    internal static FormulaToken CreateWithSpan(TokenKind3 kind, int row, int column, int sheetIndex, string first, string second, string third, string fourth, bool alternate, Document2 book)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 18) + kind);
        FormulaToken token = factory.CreateExternalRef3D(row, column, sheetIndex, first, second, third, fourth, alternate, book);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// The kind is passed to CreateFromKind and is also stamped with b afterwards.
    /// </summary>
    internal static FormulaToken CreateSimple(TokenKind3 kind)
    {
        TokenFactory2 factory = (TokenFactory2) TokenRegistry2.Instance.factoryByKey[(object) kind];
        if (factory == null)
            throw new ArgumentException(Module.Decode("", 0) + kind);
        FormulaToken token = factory.CreateFromKind(kind);
        token.b(kind);
        return token;
    }

    /// <summary>
    /// An opening parenthesis becomes a bv token from LiteralFactory; every other character takes
    /// its kind from CharClassifier.a.
    /// </summary>
    private static OperatorBase CreateOperatorForChar(char symbol)
    {
        string text = symbol.ToString();
        if (symbol == '(')
            return (OperatorBase) LiteralFactory.Instance.CreateWithKind(TokenKind3.bv, text);
        return (OperatorBase) CreateFromText(CharClassifier.a(text), text);
    }

    /// <summary>
    /// Adds each entry of a2 as a key with a null value, so reservedNames serves only as a set of
    /// keys.
    /// </summary>
    private void InitializeKeys()
    {
        for (int i = 0; i < a2.Length; ++i)
            this.reservedNames.Add((object) a2[i], (object) null);
    }

    /// <summary>
    /// The body is empty, so a call does nothing inside this method.
    /// </summary>
    internal static void Touch()
    {
    }
}
