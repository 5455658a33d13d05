using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// The parser's tables and its main paths: formula text to tokens (operands split at the binary
/// operators, lowest precedence last), tokens to text (the operators rebuild the text on a stack),
/// and tokens to and from their BIFF bytes.
/// </summary>
internal partial class ExcelReferenceParser : ProxyWrapper
{
	#region Function table

	/// <summary>Function code by upper-case name.</summary>
	internal static readonly Hashtable FunctionsByName = new Hashtable();

	/// <summary>Function name by code.</summary>
	internal static readonly Hashtable FunctionIndex = new Hashtable();

	/// <summary>Argument count by code, for the functions that take a fixed number of arguments.</summary>
	internal static readonly Hashtable ConstantIndex = new Hashtable();

	/// <summary>The operand classes of a function's arguments: a table of ArrayDescriptor by token type, by code.</summary>
	internal static readonly Hashtable OperatorIndex = new Hashtable();

	/// <summary>The volatile functions: their calls start with a volatile attribute token.</summary>
	internal static readonly ValueCode[] ArgumentKinds = new ValueCode[] { ValueCode.Now, ValueCode.Today, ValueCode.Rand, ValueCode.Offset, ValueCode.Indirect, ValueCode.Info, ValueCode.Cell };

	/// <summary>The kinds of the external name token.</summary>
	internal static readonly TokenKind3[] SuffixOperators = new TokenKind3[] { TokenKind3.NameX, TokenKind3.NameXValue, TokenKind3.NameXArray };

	static ExcelReferenceParser()
	{
		RegisterSignatures();
	}

	/// <summary>Registers a function: its name, code, operand classes and fixed argument count (-1: variable).</summary>
	private static void RegisterFunction(string name, ValueCode code, ArrayDescriptor[] arguments, int count)
	{
		FunctionsByName[name.ToUpper()] = code;
		FunctionIndex[code] = name;
		if (count >= 0)
		{
			ConstantIndex[code] = count;
		}
		if (arguments.Length > 0)
		{
			Hashtable classes = new Hashtable();
			for (int i = 0; i < arguments.Length; i++)
			{
				classes[arguments[i].ElementType()] = arguments[i];
			}
			OperatorIndex[code] = classes;
		}
	}

	internal static int IndexOfSegment(TokenKind3[] values, TokenKind3 value)
	{
		return IndexOfFragment(values, value);
	}

	/// <summary>Error text by code.</summary>
	internal static Hashtable ErrorNames()
	{
		return TokenRegistry2.Instance.nameByCode;
	}

	/// <summary>Error code by text.</summary>
	internal static Hashtable GetErrorCodes()
	{
		return TokenRegistry2.Instance.codeByName;
	}

	internal static IDictionary e() { return GetErrorCodes(); }
	internal static IDictionary j() { return ErrorNames(); }

	#endregion

	#region Patterns

	private const string SheetPart = @"(?<sheet>'[^']*(?:''[^']*)*'|[^'!:\s\(\)\[\]]+)";
	private const string LastSheetPart = @"(?<sheet2>'[^']*(?:''[^']*)*'|[^'!:\s\(\)\[\]]+)";
	private const string ColumnPart = @"\$?[A-Za-z]{1,3}";
	private const string RowPart = @"\$?[0-9]{1,7}";
	private const string R1C1Row = @"R(?:\[-?[0-9]+\]|[0-9]+)?";
	private const string R1C1Column = @"C(?:\[-?[0-9]+\]|[0-9]+)?";

	/// <summary>A cell, A1: B7, $B$7.</summary>
	internal static readonly Regex LongPattern = new Regex("(?<col>" + ColumnPart + ")(?<row>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>A cell, R1C1: R7C2, R[-1]C.</summary>
	internal static readonly Regex ExtendedPattern = new Regex("(?<row>" + R1C1Row + ")(?<col>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>An area, A1: A1:B7.</summary>
	internal static readonly Regex ArrayPattern = new Regex("(?<col1>" + ColumnPart + ")(?<row1>" + RowPart + "):(?<col2>" + ColumnPart + ")(?<row2>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>An area, R1C1: R1C1:R7C2.</summary>
	internal static readonly Regex DefinedNamePattern = new Regex("(?<row1>" + R1C1Row + ")(?<col1>" + R1C1Column + "):(?<row2>" + R1C1Row + ")(?<col2>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>Whole rows or whole columns, R1C1: R1:R3, C2:C4.</summary>
	internal static readonly Regex FunctionNamePattern = new Regex("(?<row1>" + R1C1Row + "):(?<row2>" + R1C1Row + ")|(?<col1>" + R1C1Column + "):(?<col2>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>Whole rows, A1: 1:3.</summary>
	internal static readonly Regex RootPattern = new Regex("(?<row1>" + RowPart + "):(?<row2>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>Whole columns, A1: A:C.</summary>
	internal static readonly Regex BooleanPattern = new Regex("(?<col1>" + ColumnPart + "):(?<col2>" + ColumnPart + ")", RegexOptions.Compiled);

	/// <summary>A cell of a sheet, A1: Sheet1!B7.</summary>
	internal static readonly Regex FullMatchPattern = new Regex(SheetPart + "!(?<col>" + ColumnPart + ")(?<row>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>A cell of a sheet, R1C1: Sheet1!R7C2.</summary>
	internal static readonly Regex CellRefPattern = new Regex(SheetPart + "!(?<row>" + R1C1Row + ")(?<col>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>An area of a sheet, A1: Sheet1!A1:B7.</summary>
	internal static readonly Regex ColumnRefPattern = new Regex(SheetPart + "!(?<col1>" + ColumnPart + ")(?<row1>" + RowPart + "):(?<col2>" + ColumnPart + ")(?<row2>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>An area of a sheet with the sheet on both ends, A1: Sheet1!A1:Sheet1!B7.</summary>
	internal static readonly Regex AlternatePattern = new Regex(SheetPart + "!(?<col1>" + ColumnPart + ")(?<row1>" + RowPart + "):" + LastSheetPart + "!(?<col2>" + ColumnPart + ")(?<row2>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>An area of a sheet, R1C1: Sheet1!R1C1:R7C2.</summary>
	internal static readonly Regex BookRefPattern = new Regex(SheetPart + "!(?<row1>" + R1C1Row + ")(?<col1>" + R1C1Column + "):(?<row2>" + R1C1Row + ")(?<col2>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>An area of a sheet with the sheet on both ends, R1C1.</summary>
	internal static readonly Regex PrefixPattern = new Regex(SheetPart + "!(?<row1>" + R1C1Row + ")(?<col1>" + R1C1Column + "):" + LastSheetPart + "!(?<row2>" + R1C1Row + ")(?<col2>" + R1C1Column + ")", RegexOptions.Compiled);

	/// <summary>Whole rows of a sheet, A1: Sheet1!1:3.</summary>
	internal static readonly Regex NumericPattern = new Regex(SheetPart + "!(?<row1>" + RowPart + "):(?<row2>" + RowPart + ")", RegexOptions.Compiled);

	/// <summary>Whole columns of a sheet, A1: Sheet1!A:C.</summary>
	internal static readonly Regex ErrorRefPattern = new Regex(SheetPart + "!(?<col1>" + ColumnPart + "):(?<col2>" + ColumnPart + ")", RegexOptions.Compiled);

	/// <summary>Whole rows or whole columns of a sheet, R1C1: Sheet1!R1:R3.</summary>
	internal static readonly Regex DirectPattern = new Regex(SheetPart + "!(?:" + R1C1Row + ":" + R1C1Row + "|" + R1C1Column + ":" + R1C1Column + ")", RegexOptions.Compiled);

	private static bool IsFullMatch(Match match, string text)
	{
		return match.Success && match.Index == 0 && match.Length == text.Length;
	}

	/// <summary>A sheet name as written in a formula, without its quotes.</summary>
	private static string NormalizeName(string name)
	{
		if (name != null && name.Length > 1 && name[0] == '\'' && name[name.Length - 1] == '\'')
		{
			name = name.Substring(1, name.Length - 2).Replace("''", "'");
		}
		return name;
	}

	#endregion

	#region Scanning tables

	/// <summary>Characters a formula text may open a group with, and the ones that close it.</summary>
	private static readonly char[] OpenDelimiters = new char[] { '(', '{', '[', '"', '\'' };

	private static readonly char[] CloseDelimiters = new char[] { ')', '}', ']', '"', '\'' };

	private static readonly char[] QuoteChars = new char[] { '"', '\'' };

	/// <summary>Signs an operand may start with (unary operators).</summary>
	private static readonly string[] KnownNames = new string[] { "+", "-" };

	private static readonly SortedList emptyIndex = new SortedList(new OrdinalStringComparer());

	/// <summary>
	/// The class (1 reference, 2 value, 3 array) a token takes: by the class its place expects
	/// (reference, value, array; 3 inside an array formula), by what it is (an operand, a function,
	/// an array constant), and for the forced form.
	/// </summary>
	private static readonly int[][][] ParameterTable = new int[][][]
	{
		new int[][] { new int[] { 1, 1, 1 }, new int[] { 1, 1, 2 }, new int[] { 3, 3, 3 } },
		new int[][] { new int[] { 2, 2, 2 }, new int[] { 2, 2, 2 }, new int[] { 3, 3, 3 } },
		new int[][] { new int[] { 3, 3, 3 }, new int[] { 3, 3, 3 }, new int[] { 3, 3, 3 } },
		new int[][] { new int[] { 3, 3, 1 }, new int[] { 3, 3, 3 }, new int[] { 3, 3, 3 } },
	};

	/// <summary>The binary operators, highest precedence first.</summary>
	private string[][] nameGroups;

	/// <summary>Every binary operator, and its precedence group.</summary>
	private SortedList NameIndex = new SortedList(new OrdinalStringComparer());

	/// <summary>By group: the operators of that group and of the lower ones (those that end an operand of the group).</summary>
	private SortedList[] groupIndexes;

	/// <summary>Reserved names.</summary>
	private Hashtable reservedNames = new Hashtable();

	private string[] a2 = new string[0];

	#endregion

	#region Instance state

	/// <summary>The workbook.</summary>
	private Document2 parserWorkbook;

	private Document2 context;

	private NumberFormatInfo numberFormatInfo;

	/// <summary>The union operator, the list separator.</summary>
	private string unionOperator;

	private string rowSeparator;

	internal ExcelReferenceParser(OwnerContext owner, object parent, NumberFormatInfo numberFormat, char listSeparator, char rowSeparator)
		: base(owner, parent)
	{
		this.InitializeHost();
		this.parserWorkbook = this.context;
		this.numberFormatInfo = numberFormat;
		this.unionOperator = listSeparator.ToString();
		this.rowSeparator = rowSeparator.ToString();
		this.nameGroups = new string[][]
		{
			new string[] { "^" },
			new string[] { "*", "/" },
			new string[] { "+", "-" },
			new string[] { "&" },
			new string[] { "=", "<>", "<=", ">=", "<", ">" },
			new string[] { this.unionOperator },
		};
		this.groupIndexes = new SortedList[this.nameGroups.Length];
		this.BuildIndex();
	}

	internal Document2 GetDocument()
	{
		return this.parserWorkbook;
	}


	internal string GetListSeparator()
	{
		return this.unionOperator;
	}


	/// <summary>The text of the union operator.</summary>
	internal string GetR1C1Format() { return this.unionOperator; }

	/// <summary>The separator of the rows of an array constant.</summary>
	internal string ab()
	{
		return this.rowSeparator;
	}

	internal NumberFormatInfo ae()
	{
		return this.numberFormatInfo;
	}

	internal void a(NumberFormatInfo numberFormat)
	{
		this.numberFormatInfo = numberFormat;
	}

	#endregion

	#region Text to tokens

	/// <summary>A formula of the workbook, A1 form, at the first cell.</summary>
	internal FormulaToken[] d(string text)
	{
		return this.a(text, this.parserWorkbook, null, null, 0, null, FontFlags.None, 0, 0);
	}

	internal FormulaToken[] a(string formula, Worksheet sheet, Hashtable sheetAliases)
	{
		return this.Parse(formula, sheet, sheetAliases, 0, 0, false);
	}

	/// <summary>A cell formula of <paramref name="sheet"/> at <paramref name="row"/>, <paramref name="column"/>; <paramref name="sheetAliases"/> maps sheet names.</summary>
	internal FormulaToken[] Parse(string formula, Worksheet sheet, Hashtable sheetAliases, int row, int column, bool r1c1)
	{
		return this.a(formula, this.parserWorkbook, sheet, null, 0, sheetAliases, r1c1 ? FontFlags.g : FontFlags.None, row, column);
	}

	internal FormulaToken[] a(string formula, Worksheet sheet, Hashtable sheetAliases, int row, int column, bool r1c1)
	{
		return this.Parse(formula, sheet, sheetAliases, row, column, r1c1);
	}

	/// <summary>A formula whose operands take the classes <paramref name="typeStates"/> gives (validation, conditional formats).</summary>
	internal FormulaToken[] b(string formula, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
	{
		return this.a(formula, this.parserWorkbook, sheet, typeStates, depth, sheetAliases, flags, row, column);
	}

	internal FormulaToken[] Parse(string formula, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
	{
		return this.b(formula, sheet, typeStates, depth, sheetAliases, flags, row, column);
	}

	/// <summary>The formula of a shared formula (SHRFMLA) with its first cell at <paramref name="row"/>, <paramref name="column"/>: relative references.</summary>
	internal FormulaToken[] ParseDefinition(string formula, int row, int column, Worksheet sheet)
	{
		FormulaToken[] tokens = this.Parse(formula, sheet, null, row, column, false);
		for (int i = 0; i < tokens.Length; i++)
		{
			tokens[i] = tokens[i].OffsetBy(this.parserWorkbook, row, column);
		}
		return tokens;
	}

	/// <summary>
	/// The tokens of <paramref name="text"/>: its first operand, then each binary operator with the operand
	/// that follows it up to the next operator of the same or a lower precedence.
	/// </summary>
	internal FormulaToken[] a(string text, Document2 book, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
	{
		string formula = text.Trim();
		if (formula.Length > 0 && formula[0] == '=')
		{
			formula = formula.Substring(1).Trim();
		}
		ArrayList tokens = new ArrayList();
		string first = Lookup(formula, -1, this.NameIndex, false);
		if (first.Length == formula.Length)
		{
			tokens.AddRange(this.ParseTerm(formula, book, sheet, typeStates, depth, sheetAliases, flags, row, column));
			return (FormulaToken[])tokens.ToArray(typeof(FormulaToken));
		}
		tokens.AddRange(this.a(first, book, sheet, typeStates, depth, sheetAliases, flags | FontFlags.BaseFlag, row, column));
		int position = first.Length;
		while (position < formula.Length)
		{
			while (position < formula.Length && formula[position] == ' ')
			{
				position++;
			}
			if (position == formula.Length)
			{
				break;
			}
			int key = FindKeyPrefix(formula, position, this.NameIndex);
			if (key == -1)
			{
				throw new ArgumentException(formula);
			}
			OperatorBase operation = this.CreateOperator((string)this.NameIndex.GetKey(key));
			string[] operands = operation.SplitValues(formula, ref position, this);
			tokens.AddRange(this.a(operands[0], book, sheet, typeStates, depth, sheetAliases, operation.AddFlag(flags), row, column));
			tokens.Add(operation);
		}
		return (FormulaToken[])tokens.ToArray(typeof(FormulaToken));
	}

	/// <summary>An operand without binary operators: a signed or percent term, a group, a call or a single operand.</summary>
	private FormulaToken[] ParseTerm(string text, Document2 book, Worksheet sheet, Hashtable typeStates, int depth, Hashtable sheetAliases, FontFlags flags, int row, int column)
	{
		ArrayList tokens = new ArrayList();
		if (text.Length > 1 && (text[0] == '+' || text[0] == '-'))
		{
			OperatorBase sign = CreateOperatorForChar(text[0]);
			tokens.AddRange(this.a(text.Substring(1), book, sheet, typeStates, depth, sheetAliases, sign.AddFlag(flags), row, column));
			tokens.Add(sign);
		}
		else if (text.Length > 1 && text[text.Length - 1] == '%')
		{
			OperatorBase percent = CreateOperatorForChar('%');
			tokens.AddRange(this.a(text.Substring(0, text.Length - 1), book, sheet, typeStates, depth, sheetAliases, percent.AddFlag(flags), row, column));
			tokens.Add(percent);
		}
		else if (text.Length > 1 && text[0] == '(' && IndexOfGroup(text, 0) == text.Length - 1)
		{
			OperatorBase group = CreateOperatorForChar('(');
			int position = 0;
			string[] inner = group.SplitValues(text, ref position, this);
			tokens.AddRange(this.a(inner[0], book, sheet, typeStates, depth, sheetAliases, group.AddFlag(flags), row, column));
			tokens.Add(group);
		}
		else
		{
			int open = text.IndexOf('(');
			if (open > 0 && text[0] != '"' && text[0] != '{' && text[text.Length - 1] == ')' && IndexOfGroup(text, open) == text.Length - 1)
			{
				tokens.AddRange(this.ParseFunctionCall(text, open, book, sheet, typeStates, depth, sheetAliases, flags, row, column));
			}
			else
			{
				tokens.Add(this.ParseOperand(text.Trim(), sheet, typeStates, depth, sheetAliases, flags, row, column));
			}
		}
		return (FormulaToken[])tokens.ToArray(typeof(FormulaToken));
	}

	/// <summary>The parts of <paramref name="text"/> between the separators outside groups and quotes.</summary>
	internal ArrayList a(string text, string separator)
	{
		ArrayList parts = new ArrayList();
		int start = 0;
		int position = 0;
		while (position < text.Length)
		{
			if (IndexOfChar(OpenDelimiters, text[position]) != -1)
			{
				position = IndexOfGroup(text, position) + 1;
				continue;
			}
			if (string.CompareOrdinal(text, position, separator, 0, separator.Length) == 0)
			{
				parts.Add(text.Substring(start, position - start));
				position += separator.Length;
				start = position;
				continue;
			}
			position++;
		}
		parts.Add(text.Substring(start));
		return parts;
	}

	/// <summary>
	/// Whether <paramref name="name"/> is a function the workbook defines: a defined name (its index in
	/// <paramref name="argumentCount"/>, <paramref name="functionIndex"/> -1) or an external one
	/// (<paramref name="argumentCount"/> -1: it is looked up among the external workbooks).
	/// </summary>
	internal bool a(string name, Document2 book, out int functionIndex, out int argumentCount)
	{
		functionIndex = -1;
		argumentCount = -1;
		CellFormula definedName = book.GetNames().GetByKey(name);
		if (definedName != null)
		{
			argumentCount = definedName.GetIndex();
			return true;
		}
		return book.GetSupBooks().ContainsName(name);
	}

	/// <summary>Whether <paramref name="text"/> is a defined name of the sheet or of the workbook.</summary>
	private bool a(string text, Document2 book, Worksheet sheet)
	{
		if (sheet != null && sheet.GetThemeColors().ContainsName(text))
		{
			return true;
		}
		return book.GetNames().ContainsKey(text);
	}

	#endregion

	#region Tokens to text

	/// <summary>The formula of a FORMULA record, in A1 notation, without the equals sign.</summary>
	internal string Format(CellBuffer cell)
	{
		return this.a(cell.GetTokens(), ((DataRecordBase)cell).LeftValue(), ((DataRecordBase)cell).RightValue(), false);
	}

	/// <summary>The text of a formula (without '=') as it stands in the cell at <paramref name="row"/>, <paramref name="column"/>.</summary>
	internal string a(FormulaToken[] tokens, int row, int column, bool r1c1)
	{
		Stack stack = new Stack();
		for (int i = 0; i < tokens.Length; i++)
		{
			FormulaToken token = tokens[i];
			OperatorBase operation = token as OperatorBase;
			if (operation != null)
			{
				operation.WriteEntries(this, stack, false);
			}
			else if (!IsMemoryToken(token.GetKind()))
			{
				stack.Push(token.FormatText(this, row, column, r1c1));
			}
		}
		StringBuilder text = new StringBuilder();
		object[] parts = stack.ToArray();
		for (int i = parts.Length - 1; i >= 0; i--)
		{
			text.Append(parts[i]);
		}
		return text.ToString();
	}

	/// <summary>
	/// The text of a formula as a sheet shows it; the tokens write numbers with the parser's own number format, so
	/// the format, the two options and the sheet the callers pass give the same text.
	/// </summary>
	internal string a(FormulaToken[] tokens, int row, int column, bool r1c1, NumberFormatInfo format, bool local, bool display, Worksheet sheet)
	{
		return this.a(tokens, row, column, r1c1);
	}

	internal string b(FormulaToken[] tokens, int row, int column, bool r1c1, NumberFormatInfo format, bool local, bool display, Worksheet sheet)
	{
		return this.a(tokens, row, column, r1c1);
	}

	internal string FormatTokens(FormulaToken[] tokens, int row, int column, bool r1c1)
	{
		return this.a(tokens, row, column, r1c1);
	}

	internal string ToFormulaText(FormulaToken[] tokens)
	{
		return this.a(tokens, 0, 0, false);
	}

	internal string ToText(FormulaToken[] tokens)
	{
		return this.a(tokens, 0, 0, false);
	}

	internal string ToDisplayText(FormulaToken[] tokens, int row, int column, bool r1c1)
	{
		return this.a(tokens, row, column, r1c1);
	}

	internal string b(FormulaToken[] tokens)
	{
		return this.a(tokens, 0, 0, false);
	}

	/// <summary>The memory tokens only tell how many bytes of tokens follow them; they add no text.</summary>
	private static bool IsMemoryToken(TokenKind3 kind)
	{
		int code = (int)kind;
		if (code >= 32 && code < 128)
		{
			code = (code - 32) % 32 + 32;
		}
		switch ((TokenKind3)code)
		{
			case TokenKind3.MemArea:
			case TokenKind3.MemError:
			case TokenKind3.MemNoMemory:
			case TokenKind3.MemFunction:
			case TokenKind3.MemAreaN:
			case TokenKind3.MemNoMemoryN:
				return true;
		}
		return false;
	}

	internal static void PushText(Stack stack, string text)
	{
		stack.Push(text);
	}

	internal static void a(Stack stack, string text) { PushText(stack, text); }

	#endregion

	#region Bytes

	/// <summary>
	/// The bytes of a formula: the tokens (their count of bytes in <paramref name="size"/>), then the
	/// values of its array constants.
	/// </summary>
	internal static byte[] EncodeTokens(FormulaToken[] tokens, out int size, SerializationContext context)
	{
		System.IO.MemoryStream output = new System.IO.MemoryStream();
		for (int i = 0; i < tokens.Length; i++)
		{
			byte[] bytes = tokens[i].Serialize(context);
			output.Write(bytes, 0, bytes.Length);
		}
		size = (int)output.Length;
		for (int i = 0; i < tokens.Length; i++)
		{
			ArrayLiteral array = tokens[i] as ArrayLiteral;
			if (array != null)
			{
				byte[] extra = array.Serialize().ToArray();
				output.Write(extra, 0, extra.Length);
			}
		}
		return output.ToArray();
	}

	/// <summary>The bytes of the tokens; none (null) for a formula that is not set, as the records that store one or two formulas expect.</summary>
	internal static byte[] a(FormulaToken[] tokens, SerializationContext context)
	{
		int size;
		return tokens == null ? null : EncodeTokens(tokens, out size, context);
	}

	/// <summary>The tokens of <paramref name="length"/> bytes at <paramref name="offset"/>, then the values of their array constants; <paramref name="end"/> is past both.</summary>
	internal static FormulaToken[] DecodeTokens(BinaryAccessor data, int offset, int length, out int end, SerializationContext context)
	{
		ArrayList tokens = new ArrayList();
		int limit = offset + length;
		while (offset < limit)
		{
			tokens.Add(ReadFromTokens(data, ref offset, context));
		}
		for (int i = 0; i < tokens.Count; i++)
		{
			ArrayLiteral array = tokens[i] as ArrayLiteral;
			if (array != null)
			{
				offset = array.Deserialize(data, offset);
			}
		}
		end = offset;
		return (FormulaToken[])tokens.ToArray(typeof(FormulaToken));
	}

	internal static FormulaToken[] a(BinaryAccessor data, int offset, int length, out int end, SerializationContext context)
	{
		return DecodeTokens(data, offset, length, out end, context);
	}

	internal static FormulaToken[] a(BinaryAccessor data, int length, SerializationContext context)
	{
		int end;
		return DecodeTokens(data, 0, length, out end, context);
	}

	#endregion

	#region Shared formulas

	/// <summary>The formula of a shared formula as it stands in the cell at <paramref name="row"/>, <paramref name="column"/>.</summary>
	internal static FormulaToken[] BuildTokens(RecordBlock2 block, Document2 document, int row, int column)
	{
		FormulaToken[] shared = block.Blocks();
		FormulaToken[] tokens = new FormulaToken[shared.Length];
		for (int i = 0; i < shared.Length; i++)
		{
			tokens[i] = shared[i].BuildResult(document, row, column);
		}
		return tokens;
	}

	/// <summary>The formula of a cell of a shared formula: the token that points at the shared formula's first cell.</summary>
	internal static FormulaToken[] CreateCell(RecordBlock2 block, Document2 document, int column, int row)
	{
		return new FormulaToken[] { CellRecordFactory.Instance.CreateWithKind(TokenKind3.Numeric, block.Top(), block.Entries()) };
	}

	#endregion

	#region Sheet references

	/// <summary>Marks in <paramref name="used"/> the EXTERNSHEET entries the tokens refer to.</summary>
	internal static void FlagReferences(FormulaToken[] tokens, bool[] used)
	{
		if (tokens == null)
		{
			return;
		}
		for (int i = 0; i < tokens.Length; i++)
		{
			int index = GetSheetReference(tokens[i]);
			if (index >= 0 && index < used.Length)
			{
				used[index] = true;
			}
		}
	}

	internal static void MarkTokens(FormulaToken[] tokens, bool[] used) { FlagReferences(tokens, used); }
	internal static void a(FormulaToken[] tokens, bool[] used) { FlagReferences(tokens, used); }

	/// <summary>Moves the EXTERNSHEET indexes of the tokens to their entries in <paramref name="map"/>; true when one moved.</summary>
	internal static bool ShiftTokens(FormulaToken[] tokens, int[] map)
	{
		bool changed = false;
		if (tokens == null)
		{
			return false;
		}
		for (int i = 0; i < tokens.Length; i++)
		{
			int index = GetSheetReference(tokens[i]);
			if (index >= 0 && index < map.Length && map[index] != index)
			{
				SetSheetReference(tokens[i], map[index]);
				changed = true;
			}
		}
		return changed;
	}

	internal static bool a(FormulaToken[] tokens, int[] map) { return ShiftTokens(tokens, map); }

	internal bool b(FormulaToken[] tokens, int[] map)
	{
		return ShiftTokens(tokens, map);
	}

	/// <summary>Moves the EXTERNSHEET indexes of the tokens that <paramref name="map"/> holds (old index to new); true when one moved.</summary>
	internal bool a(FormulaToken[] tokens, IDictionary map)
	{
		bool changed = false;
		if (tokens == null)
		{
			return false;
		}
		for (int i = 0; i < tokens.Length; i++)
		{
			int index = GetSheetReference(tokens[i]);
			if (index >= 0 && map.Contains(index))
			{
				SetSheetReference(tokens[i], (int)map[index]);
				changed = true;
			}
		}
		return changed;
	}

	private static int GetSheetReference(FormulaToken token)
	{
		if (token is ExtendedRef)
		{
			return ((ExtendedRef)token).Value();
		}
		if (token is ShortValue)
		{
			return ((ShortValue)token).Value();
		}
		if (token is Segment)
		{
			return ((Segment)token).GetSheetId();
		}
		return -1;
	}

	private static void SetSheetReference(FormulaToken token, int index)
	{
		if (token is ExtendedRef)
		{
			((ExtendedRef)token).SetValue((ushort)index);
		}
		else if (token is ShortValue)
		{
			((ShortValue)token).SetValue((ushort)index);
		}
		else if (token is Segment)
		{
			((Segment)token).SetSheetId((ushort)index);
		}
	}

	#endregion

	#region Events

	/// <summary>Raised when a cell takes a new formula.</summary>
	internal static event ItemChangedHandler2 FormulaChanged;

	internal static void a(CellRange2 sender, DataChangedEventArgs e)
	{
		ItemChangedHandler2 handler = FormulaChanged;
		if (handler != null)
		{
			handler(sender, e);
		}
	}

	#endregion
}
