/*
 * Part of a formula evaluator bound to one IDocumentWriter node: it keeps upper-cased tables of
 * functions and aliases, records which names each cell uses, resolves sheet-qualified aliases and
 * unwraps quoted text. It also supplies numeric helpers for cumulative binomial sums, the
 * chi-square distribution and its inverse, and tolerance-based equality. The constructor must run
 * first, because it stores CurrentNode and subscribes FillResult to the node's change event;
 * RegisterVariant and TryResolve then read CurrentNode through GetContext. TryAddAlias and
 * RegisterAlias share the alias table and the Cache field, so registering an alias also fills
 * Cache.
 */
using System;
using System.Collections;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
	const char QuoteChar = '\u0092';
	const char PlusChar = '+';
	const char Token8C = '\u008C';
	const char DivideChar = '/';
	const char Token90 = '\u0090';
	const char EqualsChar = '=';
	const char GreaterChar = '>';
	const char CodeH = 'h';
	const char Token8E = '\u008E';
	const char LessChar = '<';
	const char CodeF = 'f';
	const char MultiplyChar = '*';
	const char CodeP = 'p';
	const char Token91 = '\u0091';
	const char Token8B = '\u008B';
	const char MinusChar = '-';
	const char Token8F = '\u008F';
	const char Token8D = '\u008D';
	const double PiValue = Math.PI;
	const char SheetSeparator = '!';
	const string EmptyText = "";
	const string AbsoluteMarker = "$";
	const string GreaterOrEqual = ">=";
	const string LessOrEqual = "<=";
	const string NotEqual = "<>";
	const char CodeA = 'a';
	const char CodeC = 'c';
	const char Token85 = '\u0085';
	const char CodeD = 'd';
	const char Token89 = '\u0089';
	const char CodeV = 'v';
	const char CodeT = 't';
	const char CodeE = 'e';
	const char CodeG = 'g';
	const char CodeJ = 'j';
	const char Token87 = '\u0087';
	const char CodeL = 'l';
	const char CodeK = 'k';
	const char CodeM = 'm';
	const char CodeO = 'o';
	const char Token8A = '\u008A';
	const char CodeTilde = '~';
	const char Token84 = '\u0084';
	const char CodeS = 's';
	const char Token88 = '\u0088';
	const char Token86 = '\u0086';

	Hashtable cacheTable;
	double Tolerance = 1e-20;
	bool isInitialized;
	public int Precision = 28;
	bool isActive = true;
	internal int ValueIndex = 21;
	internal int ErrorIndex = 14;
	internal int TypeIndex = 2;
	/// <summary>
	/// Two QuoteChar characters in a row, the doubled form of the quote character.
	/// </summary>
	string escapedQuote = QuoteChar.ToString() + QuoteChar;
	char[] argumentSeparators = new char[] { ',' };
	string startMarker = Module.Decode("", 18);
	string endMarker = Module.Decode("", 18);
	int Generation;
	internal int FormatErrorIndex = 29;
	bool isBusy;
	internal int Mode = 1;
	internal string CellKey = "";
	internal int RefErrorIndex = 20;
	char opChar = 'i';
	char altOpChar = 'r';
	char secondaryChar = 'x';
	char tertiaryChar = 'w';
	char Delimiter = Module.Decode("", 18)[0];
	bool caseSensitive;
	ArrayList pendingNames = new ArrayList();
	internal int errorIndex = 16;
	int nestingLevel = -1;
	int depth;
	int nestingDepth;
	DateTime MinimumDate = new DateTime(1900, 1, 1, 0, 0, 0);
	double dateOffset;
	[ThreadStatic]
	static SymbolTables threadCache;
	int Depth;
	Hashtable functionTable;
	Hashtable aliasTable;
	internal int FatalMessageIndex = 22;
	bool hasErrors;
	ArrayList callStack;
	bool IgnoreErrors;
	internal int DivZeroIndex = 5;
	/// <summary>
	/// Holds 0! through 12!; 12! = 479001600 is the largest factorial that fits in an int, since
	/// 13! overflows.
	/// </summary>
	static int[] factorials = new int[] { 1, 1, 2, 6, 24, 120, 720, 5040, 40320, 362880, 3628800, 39916800, 479001600 };
	string FalseText = Module.Decode("", 18);
	bool preserveCase;
	[ThreadStatic]
	static char formulaPrefix = '=';
	ArrayList tokenList;
	public string[] ErrorMessages = new string[] { Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), "", Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18), Module.Decode("", 18) };
	static double[] stirlingCoefficients = new double[] { 0.918938533204673, 0.000595238095238, 0.000793650793651, 0.002777777777778, 0.083333333333333 };
	static int GaussPointCount = 16;
	/// <summary>
	/// Sixteen weights paired with gaussAbscissas; IntegrateNormal applies each one at both
	/// +abscissa and -abscissa, so the rule uses 32 points on the interval.
	/// </summary>
	static double[] gaussWeights = new double[] { 0.09654008851, 0.09563872008, 0.09384439908, 0.0911738787, 0.087652093, 0.08331192423, 0.07819389579, 0.07234579411, 0.06582222278, 0.05868409348, 0.05099805926, 0.04283589802, 0.03427386291, 0.02539206531, 0.01627439473, 0.00701861001 };
	static double[] gaussAbscissas = new double[] { 0.04830766569, 0.14447196158, 0.23928736225, 0.33186860228, 0.42135127613, 0.50689990893, 0.58771575724, 0.66304426693, 0.73218211874, 0.79448379597, 0.84936761373, 0.89632115577, 0.93490607594, 0.96476225559, 0.98561151155, 0.99726386185 };
	bool isCircular;
	IDocumentWriter CurrentNode;
	string prefixToken = Module.Decode("", 18) + '\u0082';
	public bool Suppressed;
	internal int CircularIndex = 18;
	bool InScope;
	bool isComplete;
	bool Iterating;
	internal int ParseErrorIndex = 26;
	internal int MissingIndex = 3;
	internal int OperandIndex = 7;
	internal int OperatorIndex = 6;
	internal int TypeErrorIndex = 19;
	internal int EmptyIndex = 12;
	bool keepBrackets;
	int pendingCount;
	double relativeTolerance = 0.001;
	internal int ErrorIndexSign = 27;
	Hashtable variantTable;
	char referenceMarker = '\u0082';
	Exception LastException;
	Hashtable handlers;
	bool InExpansion;
	char ReplacementChar = '`';
	string delimiterChars = Module.Decode("", 18);
	int maxIterations = 100;
	[ThreadStatic]
	static int maxRecursion = 50;
	internal int ArgumentMessageIndex = 8;
	internal int MessageIndex = 24;
	internal int ValueErrorIndex = 17;
	internal int NaErrorIndex = 30;
	[ThreadStatic]
	internal static Hashtable Entries;
	Hashtable namedRanges;
	Hashtable Cache;
	internal int SyntaxErrorIndex = 4;
	internal int UnknownIndex;
	[ThreadStatic]
	static char listSeparator = ',';
	[ThreadStatic]
	static char decimalSeparator = '.';
	bool isLocked;
	ArrayList Pending = new ArrayList();
	Random randomSource;
	Hashtable Visiting;
	internal int RangeErrorIndex = 13;
	internal int EmptyInputIndex = 11;
	internal int ColonIndex = 10;
	internal int ExpIndex = 1;
	internal int RightParenIndex = 5;
	internal int LeftPrefixIndex = 3;
	internal int SuffixIndex = 6;
	internal int MultiplyIndex;
	internal int MiddleIndex = 4;
	internal int DivideIndex = 2;
	string[] headers;
	bool isEnabled = true;
	bool rethrowErrors;
	char CloseBracket = '\u0083';
	int index = -1;
	[ThreadStatic]
	static Hashtable contextsById;
	[ThreadStatic]
	static int activeDepth;
	ArrayList pendingItems;
	string markerA = Module.Decode("", 18);
	string startMarker2 = Module.Decode("", 18);
	string pairMarker = Module.Decode("", 18);
	string altMarker = Module.Decode("", 18);
	string markerB = Module.Decode("", 18);
	bool isDirty;
	bool AllowNested;
	bool isSorted = true;
	char EscapeChar = '\u0085';
	bool isDeferred;
	string delimiter = Module.Decode("", 18);
	[ThreadStatic]
	internal static int KeySequence;
	char[] delimiters;
	internal int ReferenceErrorIndex = 15;
	/// <summary>
	/// Static, so one setting is shared by every evaluator instance.
	/// </summary>
	public static bool Use1904DateSystem = true;
	bool Strict = true;
	string TrueText = Module.Decode("", 18);
	char delimiterChar = '\u007F';
	internal int ErrorIndex2 = 9;
	bool CheckEnabled = true;
	bool isVisible;
	bool isModified;
	string OperatorChars = Module.Decode("", 18);
	string caption;
	Hashtable Variables;
	Hashtable tokenToName;
	internal int NameErrorIndex = 23;
	internal int NumErrorIndex = 25;

	/// <summary>
	/// Private events reachable only through the Add/Remove methods below.
	/// </summary>
	private event SelectionChangedHandler changed;
	private event ErrorHandler Resolved;

	public void AddChangeHandler(SelectionChangedHandler handler)
	{
		changed += handler;
	}

	public void RemoveChangeHandler(SelectionChangedHandler handler)
	{
		changed -= handler;
	}

	public void AddErrorHandler(ErrorHandler handler)
	{
		Resolved += handler;
	}

	public void RemoveErrorHandler(ErrorHandler handler)
	{
		Resolved -= handler;
	}

	public FormulaEvaluator(IDocumentWriter node)
	{
		CurrentNode = node;
		// CurrentNode is assigned before any call on it, so the node must not be null.
		CurrentNode.Separator();
		CurrentNode.AddChanged(new RecordEventHandler(this.FillResult));
		RegisterHandlers();

		delimiters = new char[] { 'a', 's', 'm', 'd', 'l', 'g', 'e', 'k', 'j', 'o', 'c', '~' };

		// The OLE Automation date of 1900-01-01 is 2.0, because day 0 is 1899-12-30.
		dateOffset = MinimumDate.ToOADate();

		Visiting = new Hashtable();

		tokenList = new ArrayList(ErrorMessages.Length);
		// The list is a separate collection seeded with the same message strings, so adding to
		// tokenList leaves ErrorMessages unchanged.
		tokenList.AddRange(ErrorMessages);
	}

	public bool TryAddToken(string name, FormulaFunction function)
	{
		// Keys are stored in invariant upper case, so "sum" and "SUM" collide and the second
		// registration returns false without replacing the first.
		name = name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		if (GetFunctions()[name] == null)
		{
			GetFunctions().Add(name, function);
			return true;
		}
		return false;
	}

	public bool TryAddAlias(string name, string target)
	{
		name = name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		if (GetAliases()[name] == null)
		{
			GetAliases().Add(name, target);
			// Only sheet-qualified names have an effect in RegisterAlias; an unqualified name adds
			// nothing to Cache.
			RegisterAlias(name);
			return true;
		}
		return false;
	}

	private void RegisterVariant(string name)
	{
		// If CellKey has no '!' and the context has MethodNames, the key is prefixed with the
		// sheet name that TypeNames holds for CurrentNode.
		string key = CellKey;
		SymbolTables context = GetContext(CurrentNode);
		if (context.MethodNames != null && key.IndexOf(SheetSeparator) == -1)
		{
			string sheetName = context.TypeNames[CurrentNode] as string;
			key = sheetName + key;
		}

		// GetVariants maps each cell key to a Hashtable used as a set of names; a name that is
		// already present is skipped, so repeated calls for one cell add no duplicates.
		if (GetVariants().ContainsKey(key))
		{
			Hashtable variants = (Hashtable)GetVariants()[key];
			if (!variants.ContainsKey(name))
			{
				variants.Add(name, name);
			}
			return;
		}

		GetVariants().Add(key, new Hashtable());
		((Hashtable)GetVariants()[key]).Add(name, name);
	}

	public void Normalize(ref string text)
	{
		// Text is passed to Evaluate2 only when it is wrapped in QuoteChar with no QuoteChar
		// inside; for example, a quote, ab and a quote qualifies, but a quote, a, a quote, b and a
		// quote does not.
		if (text.Length > 1 && text[0] == QuoteChar && text[text.Length - 1] == QuoteChar
			&& text.Substring(1, text.Length - 2).IndexOf(QuoteChar) == -1)
		{
			text = Evaluate2(text);
		}

		// Then one layer is removed if the first and last characters both equal the first
		// character of delimiter; text of length 1 or less is never changed by either step.
		if (text.Length > 1 && text[0] == delimiter[0] && text[text.Length - 1] == delimiter[0])
		{
			text = text.Substring(1, text.Length - 2);
		}
	}

	// Cumulative binomial probability
	private double BinomialProbability2(int count, int limit, double probability)
	{
		double complement = 1 - probability;
		double sum = 0;
		// Starts at P(X=0) = (1-p)^count; if that underflows to 0, the recurrence could not build
		// later terms, so NaN is returned.
		double term = Math.Pow(complement, count);
		if (term == 0)
		{
			return Double.NaN;
		}

		for (int i = 0; i <= limit; i++)
		{
			sum += term;
			// Moves from P(X=i) to P(X=i+1) with the ratio p/(1-p)*(count-i)/(i+1). For count=2,
			// limit=1 and p=0.5: term 0.25, sum 0.25, then term 0.5, so the result is 0.75.
			term = term * probability / complement * (count - i) / (i + 1);
			// Guards against p=1, where dividing by a zero complement makes the term infinite or
			// NaN.
			if (double.IsInfinity(term) || double.IsNaN(term))
			{
				return Double.NaN;
			}
		}
		return sum;
	}

	private void RegisterAlias(string name)
	{
		int separatorIndex = name.IndexOf(SheetSeparator);
		if (separatorIndex > -1)
		{
			string reference = name.Substring(separatorIndex + 1);
			// Cache is keyed by the part after the first '!', so when two sheets define the same
			// name, the alias registered first is kept.
			if (!Cache.ContainsKey(reference))
			{
				Cache.Add(reference, GetAliases()[name]);
			}
		}
	}

	private bool TryResolve(string name, out string result)
	{
		result = "";
		bool found = false;
		// Builds a key of the form "!n!" from the node's integer value, for example "!3!", and
		// compares it with the values stored in ConstantNames.
		string sheetKey = string.Concat(SheetSeparator, ReadIntegerValue(CurrentNode).ToString(), SheetSeparator);
		SymbolTables context = GetContext(CurrentNode);
		if (context.ConstantNames == null)
		{
			return found;
		}

		foreach (string sheet in context.ConstantNames.Keys)
		{
			// Every matching sheet is checked, so when several match, the alias found last sets
			// result.
			if (context.ConstantNames[sheet].ToString() == sheetKey)
			{
				string qualified = string.Concat(sheet, SheetSeparator, name).ToUpper();
				if (GetAliases().ContainsKey(qualified))
				{
					result = ((string)GetAliases()[qualified]).ToUpper();
					found = true;
				}
			}
		}
		return found;
	}

	// Double accuracy judgment equality
	private bool AreClose(double x, double y)
	{
		if (Math.Abs(y) > Tolerance)
		{
			// Relative test unless y is within 1e-20 of zero. For example, 1000.5 against 1000
			// gives 0.0005, which is below 0.001, so the values count as close; near zero the
			// absolute difference is used instead.
			return Math.Abs((double)((x - y) / y)) < relativeTolerance;
		}
		return Math.Abs((double)(x - y)) < relativeTolerance;
	}

	// Chi-square distribution integrated by Gauss-Legendre quadrature
	private double IntegrateNormal(double x, double degrees)
	{
		double exponent = degrees / 2;
		// The normalizing factor 1/(2^(k/2)·Γ(k/2)), computed with exp(LogGamma) so that Γ itself
		// does not overflow for large k.
		double coefficient = 1 / (Math.Pow(2, exponent) * Math.Exp(LogGamma(exponent)));
		// The integrand is t^(k/2-1)·e^(-t/2), so the exponent is reduced by one after the
		// coefficient has used k/2.
		exponent--;
		double lower = 0;
		double upper = x;
		// The interval [0, x] is mapped to its midpoint and half-width, so each abscissa u gives
		// the two points middle ± u·halfWidth.
		double middle = (lower + upper) / 2;
		double halfWidth = (upper - lower) / 2;
		double sum = 0;
		for (int i = 0; i < GaussPointCount; i++)
		{
			double offset = gaussAbscissas[i] * halfWidth;
			sum += gaussWeights[i] * (Math.Pow(middle + offset, exponent) * Math.Exp(-(middle + offset) / 2) + Math.Pow(middle - offset, exponent) * Math.Exp(-(middle - offset) / 2));
		}
		return coefficient * sum * halfWidth;
	}

	// Inverse of the chi-square distribution by bisection
	private double InverseNormal(double probability, double degrees)
	{
		// The search looks for x at which the upper tail 1-CDF equals probability. Each attempt
		// halves the starting x, so the first attempt starts at probability/2.
		double x = probability;
		double step = x / 2;
		double epsilon = 1e-07;
		int iterations = 100;
		int attempts = 3;
		// Iterations reaching 100 means the previous attempt did not converge; after three such
		// attempts the method returns -1.
		while (iterations == 100)
		{
			if (attempts <= 0)
			{
				return -1;
			}
			attempts--;
			x /= 2;
			step = x / 2;
			for (iterations = 0; iterations < 100; iterations++)
			{
				double result = 1 - IntegrateNormal(x, degrees);
				if (Math.Abs((double)((result - probability) / probability)) < epsilon)
				{
					break;
				}
				// An upper tail above the target means x is too small, so x steps up by the
				// current step.
				if (result > probability)
				{
					x += step;
				}
				else
				{
					step /= 2;
					// The step is capped at half of x, so x stays positive while the step keeps
					// shrinking.
					if (x - step < 0)
					{
						step = x / 2;
					}
					x -= step;
				}
			}
		}
		return x;
	}
}
