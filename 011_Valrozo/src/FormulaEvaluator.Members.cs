using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// The members the evaluator's pieces call under names of their own: accessors over the fields
/// FormulaEvaluator.cs declares (one field, several names), the lost fields and the lost helpers.
/// </summary>
internal partial class FormulaEvaluator : IDisposable
{
	#region Fields under the names the pieces use

	// formula cells whose values an iteration keeps (circular references)
	Hashtable valueCache;
	// referenced cell -> the formula cells that reference it
	Hashtable dependentMap;
	// the names, sorted, of the sheets stored
	ArrayList gcd;
	[ThreadStatic]
	static int gcc;
	bool approximate;

	int fyk { get { return Generation; } set { Generation = value; } }
	string gco { get { return delimiter; } }
	string gcv { get { return pairMarker; } }
	Hashtable gdc { get { return functionTable; } set { functionTable = value; } }
	Hashtable gdd { get { return tokenToName; } set { tokenToName = value; } }
	static Hashtable gcb { get { return contextsById; } set { contextsById = value; } }

	char gap { get { return referenceMarker; } }
	char OpenBracket { get { return referenceMarker; } }
	char PrefixChar { get { return referenceMarker; } }
	char SeparatorText { get { return listSeparator; } }
	string separatorToken { get { return listSeparator.ToString(); } }
	string EscapedMarker { get { return escapedQuote; } }
	bool strictMode { get { return Strict; } }
	int maxDepth { get { return maxRecursion; } }

	// indexes into ErrorMessages
	int depthErrorIndex { get { return CircularIndex; } }
	int invalidFormulaIndex { get { return SyntaxErrorIndex; } }
	int unknownFunctionIndex { get { return NameErrorIndex; } }
	int unknownOperatorIndex { get { return OperatorIndex; } }
	int emptyResultIndex { get { return DivZeroIndex; } }
	int UnknownNameError { get { return NameErrorIndex; } }
	int UnknownOperandError { get { return UnknownIndex; } }
	int MissingOperandError { get { return OperandIndex; } }
	int MissingRightOperandError { get { return MissingIndex; } }
	int InvalidSheetReferenceError { get { return ReferenceErrorIndex; } }
	int InvalidNumberError { get { return ValueErrorIndex; } }
	int UnterminatedTokenError { get { return TypeErrorIndex; } }
	int UnbalancedBracketsError { get { return TypeIndex; } }

	#endregion

	#region Accessors

	Hashtable GetFunctions() { return handlers; }
	Hashtable Functions() { return handlers; }
	Hashtable ar() { return handlers; }
	Hashtable GetStrictNameTable() { return handlers; }

	Hashtable GetAliases()
	{
		if (aliasTable == null)
		{
			aliasTable = new Hashtable();
		}
		return aliasTable;
	}

	Hashtable Aliases() { return GetAliases(); }
	Hashtable GetAliasTable() { return GetAliases(); }

	// formula cell -> the names it references
	Hashtable GetVariants()
	{
		if (variantTable == null)
		{
			variantTable = new Hashtable();
		}
		return variantTable;
	}

	Hashtable k() { return GetVariants(); }
	Hashtable GetDependencyMap() { return GetVariants(); }
	internal Hashtable DependencyCache() { return GetVariants(); }

	// formula cell -> DocumentInfo
	Hashtable s()
	{
		if (cacheTable == null)
		{
			cacheTable = new Hashtable();
		}
		return cacheTable;
	}

	Hashtable Formulas() { return s(); }
	internal Hashtable FormulaCache() { return s(); }

	Hashtable e()
	{
		if (valueCache == null)
		{
			valueCache = new Hashtable();
		}
		return valueCache;
	}

	Hashtable GetCellValues() { return e(); }
	internal Hashtable ValueCache() { return e(); }

	Hashtable GetDependentMap()
	{
		if (dependentMap == null)
		{
			dependentMap = new Hashtable();
		}
		return dependentMap;
	}

	Hashtable aq() { return GetDependentMap(); }
	Hashtable Dependents() { return GetDependentMap(); }
	Hashtable QueuedCells() { return GetDependentMap(); }

	internal Hashtable GetDefinedNames()
	{
		if (namedRanges == null)
		{
			namedRanges = new Hashtable();
		}
		return namedRanges;
	}

	internal Hashtable NamedValues() { return GetDefinedNames(); }

	internal void SetNamedValues(Hashtable value)
	{
		namedRanges = value;
	}

	Hashtable GetLocalNames() { return Variables; }

	ArrayList ErrorValues() { return tokenList; }

	string[] Headers() { return headers; }

	string Caption() { return delimiterChars; }

	Exception GetLastError() { return LastException; }
	Exception GetLastException() { return LastException; }
	Exception LastError() { return LastException; }
	Exception GetPendingException() { return LastException; }
	Exception PendingException() { return LastException; }

	char b() { return decimalSeparator; }
	char DecimalSeparator() { return decimalSeparator; }
	char GetDecimalSeparator() { return decimalSeparator; }
	char c() { return listSeparator; }
	char GetSeparator() { return listSeparator; }
	char GetListSeparator() { return listSeparator; }
	char GetArgumentSeparator() { return listSeparator; }
	char GetSeparatorText() { return listSeparator; }
	char f() { return formulaPrefix; }
	char LeadingChar() { return formulaPrefix; }
	char AlternateDelimiter() { return formulaPrefix; }

	internal static char FormulaMarker()
	{
		return formulaPrefix;
	}

	bool IsDirty() { return isDirty; }
	bool IsSorted() { return isSorted; }
	bool IsModified() { return isModified; }
	bool IsHidden() { return isEnabled; }
	bool IsForcedRecalculation() { return preserveCase; }
	bool IsCalculationSuspended() { return isLocked; }
	bool IsPrefixEnabled() { return isInitialized; }
	bool HasPrefixFunction() { return isBusy; }
	bool ap() { return isBusy; }
	bool ah() { return caseSensitive; }
	bool q() { return isActive; }
	bool UseInverseCdf() { return approximate; }
	bool UseApproximation() { return approximate; }

	internal void SetIsVisible(bool value)
	{
		isVisible = value;
	}

	/// <summary>Whether a changed cell recalculates its dependents (ExpandName); off, the calculation is suspended.</summary>
	internal void SetAutoUpdate(bool value)
	{
		isLocked = !value;
	}

	int StackCapacity() { return maxIterations; }

	/// <summary>Starts a new calculation generation.</summary>

	#endregion

	#region Contexts and references

	/// <summary>The name tables of the workbook a grid was stored in (Store); a grid stored nowhere shares one.</summary>
	internal static SymbolTables GetContext(IDocumentWriter writer)
	{
		object id = Entries == null ? null : Entries[writer];
		if (id == null)
		{
			if (threadCache == null)
			{
				threadCache = new SymbolTables();
			}
			return threadCache;
		}
		if (gcb == null)
		{
			gcb = new Hashtable();
		}
		SymbolTables tables = (SymbolTables)gcb[id];
		if (tables == null)
		{
			tables = new SymbolTables();
			gcb.Add(id, tables);
		}
		return tables;
	}

	/// <summary>A new workbook number for Store.</summary>
	internal static int NextSequenceNumber()
	{
		return gcc++;
	}

	/// <summary>The number in the key ('!n!') a grid was stored under, or -1.</summary>
	private int ReadIntegerValue(IDocumentWriter writer)
	{
		Hashtable names = GetContext(writer).TypeNames;
		string key = names == null ? null : names[writer] as string;
		if (key == null)
		{
			return -1;
		}
		return int.Parse(key.Trim(SheetSeparator));
	}

	private string ExtractToken(string text) { return ReadPrefix(text); }
	private string UnescapeReference(string text) { return ReadPrefix(text); }

	/// <summary>The stored sheet names, sorted (kept until Store adds one).</summary>
	private ArrayList BuildSortedKeys()
	{
		SymbolTables tables = GetContext(CurrentNode);
		if (tables.ConstantNames == null)
		{
			return null;
		}
		if (gcd == null)
		{
			gcd = new ArrayList(tables.ConstantNames.Keys);
			gcd.Sort();
		}
		return gcd;
	}

	/// <summary>Records that the formula cell being read (CellKey) references <paramref name="name"/>.</summary>
	private void AddReference(string name)
	{
		SymbolTables context = GetContext(CurrentNode);
		if (context.MethodNames != null && name.IndexOf(SheetSeparator) == -1)
		{
			name = context.TypeNames[CurrentNode] as string + name;
		}
		RegisterVariant(name);
		ArrayList dependents = GetDependentMap()[name] as ArrayList;
		if (dependents == null)
		{
			dependents = new ArrayList();
			GetDependentMap().Add(name, dependents);
		}
		if (dependents.IndexOf(CellKey) == -1)
		{
			dependents.Add(CellKey);
		}
	}

	private void am(string name) { AddReference(name); }

	private void OnRecordChanged(object sender, CellEdit edit) { FillResult(sender, edit); }

	/// <summary>The value of a cell: a formula cell's computed value, else the cell's text.</summary>
	private string EvaluateCell(int row, int column, IDocumentWriter node)
	{
		DocumentInfo info = Formulas()[CellKey] as DocumentInfo;
		if (info != null)
		{
			if (info.Priority != Generation || info.Author().Length == 0)
			{
				info.SetAuthor(LookupVariable(info.Keywords()));
				info.Priority = Generation;
			}
			return info.Author();
		}
		object value = node.GetCell(row, column);
		if (value == null)
		{
			return "";
		}
		string text = value.ToString();
		if (text.Length > 0 && text[0] == f())
		{
			return LookupVariable(ConvertInput(text));
		}
		return text;
	}

	/// <summary>Computes the formula at <paramref name="key"/> again, writes it to its grid and updates the cells that depend on it.</summary>
	private void Recalculate(string key)
	{
		DocumentInfo info = Formulas()[key] as DocumentInfo;
		if (info != null)
		{
			string savedKey = CellKey;
			CellKey = key;
			info.SetAuthor(LookupVariable(info.Keywords()));
			info.Priority = Generation;
			CellKey = savedKey;
			bool suppressed = Suppressed;
			Suppressed = true;
			CurrentNode.SetCellObject(info.Author(), ParseIndex(key), ColumnNumber(key));
			Suppressed = suppressed;
		}
		Depth = 0;
		ExpandName(key);
	}

	/// <summary>The cells of a range "A1:B2" (with the first cell's sheet key), row by row.</summary>
	private string[] ExpandReferences(string range)
	{
		int separator = range.IndexOf(':');
		if (separator == -1)
		{
			return new string[] { range };
		}
		string first = range.Substring(0, separator);
		string last = range.Substring(separator + 1);
		string sheet = first.Length > 0 && first[0] == SheetSeparator ? ReadPrefix(first) : "";
		int firstRow = ParseIndex(first);
		int firstColumn = ColumnNumber(first);
		int lastRow = ParseIndex(last);
		int lastColumn = ColumnNumber(last);
		if (lastRow < firstRow)
		{
			int swap = firstRow;
			firstRow = lastRow;
			lastRow = swap;
		}
		if (lastColumn < firstColumn)
		{
			int swap = firstColumn;
			firstColumn = lastColumn;
			lastColumn = swap;
		}
		string[] cells = new string[(lastRow - firstRow + 1) * (lastColumn - firstColumn + 1)];
		int index = 0;
		for (int row = firstRow; row <= lastRow; row++)
		{
			for (int column = firstColumn; column <= lastColumn; column++)
			{
				cells[index++] = sheet + CellRange3.ToColumnName(column) + row.ToString();
			}
		}
		return cells;
	}

	/// <summary>The numbers among the arguments and the cells of their ranges; other values are skipped.</summary>
	private double[] ParseNumericValues(string arguments)
	{
		return ParseArgumentValues(arguments, false);
	}

	/// <summary>The values of the arguments and of the cells of their ranges, texts as 0 and TRUE as 1; empty cells are skipped.</summary>
	private double[] ParseValues(string arguments)
	{
		return ParseArgumentValues(arguments, true);
	}

	private double[] ParseArgumentValues(string arguments, bool countTexts)
	{
		ArrayList values = new ArrayList();
		foreach (string argument in SplitNames(arguments))
		{
			string[] items = argument.IndexOf(':') > -1 ? ExpandReferences(argument) : new string[] { argument };
			foreach (string item in items)
			{
				string text = Evaluate(item);
				double number;
				if (double.TryParse(text, NumberStyles.Any, null, out number))
				{
					values.Add(number);
				}
				else if (countTexts && text.Length > 0)
				{
					values.Add(text == TrueText ? 1d : 0d);
				}
			}
		}
		return (double[])values.ToArray(typeof(double));
	}

	/// <summary>Splits the arguments at the list separators that stand outside quoted text.</summary>
	private string[] SplitArguments(string text)
	{
		ArrayList parts = new ArrayList();
		bool quoted = false;
		int start = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == delimiter[0])
			{
				quoted = !quoted;
			}
			else if (text[i] == c() && !quoted)
			{
				parts.Add(text.Substring(start, i - start));
				start = i + 1;
			}
		}
		parts.Add(text.Substring(start));
		return (string[])parts.ToArray(typeof(string));
	}

	/// <summary>Sample variance.</summary>
	private double SampleVariance(double[] values)
	{
		double mean;
		double deviation = CalcStdDevS(values, out mean);
		return deviation * deviation;
	}

	private double Variance(double[] values) { return SampleVariance(values); }

	private double ComputeStdDev(double[] values, out double mean) { return CalcStdDevS(values, out mean); }

	private string TrimWrapper(string text) { return StripDelimiters(text); }

	private Hashtable ExtractLiterals(ref string text) { return ParseOutEscaped(ref text); }

	private void ReplaceTokens(ref string text, Hashtable literals) { Alias(ref text, literals); }

	private void ApplyFormatting(ref string text) { NormalizeColons(ref text); }

	/// <summary>An operand of the postfix form ExpandTemplate builds; operands mark their own ends.</summary>
	private string WrapOperand(string operand)
	{
		return operand;
	}

	#endregion

	#region Dates

	/// <summary>The day number of a date, counted like CountDaysSince (1900-01-01 is 1), with its time of day.</summary>
	private double ToSerialNumber(DateTime date)
	{
		double serial = Math.Floor(date.ToOADate()) - dateOffset + 1;
		if (Use1904DateSystem && serial > 59)
		{
			serial++;
		}
		return serial + date.TimeOfDay.TotalDays;
	}

	private DateTime SerialToDate(int serial)
	{
		if (Use1904DateSystem && serial > 59)
		{
			serial--;
		}
		return MinimumDate.AddDays(serial - 1);
	}

	private int ComposeSerial(int year, int month, int day)
	{
		return (int)ToSerialNumber(new DateTime(year, month, 1).AddDays(day - 1));
	}

	#endregion
}
