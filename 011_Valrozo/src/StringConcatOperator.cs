/*
 * Maps fourteen token kinds to their decoded text and looks them up in both directions through two
 * hashtables that the static constructor fills once. The constructors check a kind or a name
 * against those tables before storing both. The operator takes two operands. WriteEntries joins
 * strings on a shared stack, and SplitValues moves a text position past the token and its nested
 * operand.
 */
using System;
using System.Collections;

class StringConcatOperator : OperatorBase
{
	// @Field
	static readonly Hashtable NamesByKind;
	// @Field
	static readonly Hashtable KindsByName;
	// @Field
	static readonly CellDescriptor[] AllEntries;

	// @Method
	internal static CellDescriptor[] Entries()
	{
		return AllEntries;
	}

	// @Method
	static StringConcatOperator()
	{
		// The same key, 14, is passed to Module.Decode for every table entry.
		int size = 14;
		NamesByKind = new Hashtable(16);
		KindsByName = new Hashtable(16);
		CellDescriptor[] obj = new CellDescriptor[14];
		obj[0] = new CellDescriptor(TokenKind3.k, Module.Decode("d", size));
		obj[1] = new CellDescriptor(TokenKind3.aj, Module.Decode("r", size));
		obj[2] = new CellDescriptor(TokenKind3.bm, Module.Decode("_", size));
		obj[3] = new CellDescriptor(TokenKind3.cf, Module.Decode("\0", size));
		obj[4] = new CellDescriptor(TokenKind3.bx, Module.Decode("t", size));
		obj[5] = new CellDescriptor(TokenKind3.ai, Module.Decode("s", size));
		obj[6] = new CellDescriptor(TokenKind3.a2, Module.Decode("Z", size));
		obj[7] = new CellDescriptor(TokenKind3.a1, Module.Decode("X", size));
		obj[8] = new CellDescriptor(TokenKind3.al, Module.Decode("q", size));
		obj[9] = new CellDescriptor(TokenKind3.bt, Module.Decode("f\\", size));
		obj[10] = new CellDescriptor(TokenKind3.ay, Module.Decode("tZ", size));
		obj[11] = new CellDescriptor(TokenKind3.az, Module.Decode("`^", size));
		obj[12] = new CellDescriptor(TokenKind3.ag, Module.Decode("_W", size));
		obj[13] = new CellDescriptor(TokenKind3.af, Module.Decode("icenzlegrZ]", size));
		AllEntries = obj;
		// Hashtable.Add throws ArgumentException on a duplicate key, so every decoded text and
		// every kind in the table must be unique or the type initializer fails.
		for (int i = 0; i < AllEntries.Length; i++)
		{
			CellDescriptor obj31 = AllEntries[i];
			TokenKind3 a = obj31.GetKind();
			System.String b = obj31.GetText();
			KindsByName.Add(b, a);
			NamesByKind.Add(a, b);
		}
	}

	// @Constructor
	public StringConcatOperator()
	{
	}

	// @Constructor
	public StringConcatOperator(TokenKind3 A_0)
	{
		int size = 10;
		// Only kinds in the static table are accepted. The stored name is taken from the table, so
		// the name and the kind always match.
		if (!NamesByKind.Contains(A_0))
			throw new ArgumentException(Module.Decode("1>*3p'j77Y'97Y9", size), Module.Decode("1>*3p\'j\'7\'7Y\'97Y9", size));
		b(ToName(A_0));
		b(A_0);
	}

	// @Constructor
	public StringConcatOperator(System.String A_0)
	{
		int size = 10;
		if (A_0 == null)
			throw new ArgumentNullException(Module.Decode("8-5-8Y=-:Y-<[,.84Y!:39", size));
		if (A_0.Length == 0)
			throw new ArgumentException(Module.Decode("Eivre>VC?\x000f,\x000c5\x0011<\x0016NT4\x0014~\x0006 \x0005p\t#", size));
		// This membership check must run before FromName, because FromName does not check whether
		// the name exists.
		if (!KindsByName.Contains(A_0))
			throw new ArgumentException(Module.Decode("6'<'=[\'?[?", size), Module.Decode("6\'<\'=[\'?[?", size));
		b(A_0);
		b(FromName(A_0));
	}

	// @Constructor
	public StringConcatOperator(BinaryAccessor A_0, int A_1, SerializationContext A_2)
		: base(A_0, A_1, A_2)
	{
	}

	// @Method
	public override System.String[] SplitValues(System.String A_0, ref int A_1, ExcelReferenceParser A_2)
	{
		// A_1 is a position in A_0. It moves past the length of v()'s result, then past the
		// looked-up string, so it ends after the whole operand. For example, starting at 5 with
		// lengths 1 and 3, A_1 ends at 9.
		A_1 = A_1 + v().Length;
		System.String s = A_2.LookupNested(A_0, A_1, ToString());
		A_1 = A_1 + s.Length;
		System.String[] a = new System.String[1];
		a[0] = s;
		return a;
	}

	// @Method
	public override int GetSize(SerializationContext A_0)
	{
		// The size is 1 whatever the context.
		return 1;
	}

	// @Method
	public static TokenKind3 FromName(System.String A_0)
	{
		int size = 14;
		if (A_0 == null)
			throw new ArgumentNullException(Module.Decode("8-5-8Y=-:Y-<)/;8)\x00398=42)=&/34F%9$4%+)2=", size));
		if (A_0.Length == 0)
			throw new ArgumentException(Module.Decode("1>*3p\",#'*'3H*3(-8.44H15&34>|'~,4=5+.5", size));
		// A missing name gives null from the indexer, and unboxing null to TokenKind3 throws, so
		// callers must pass a known name.
		return (TokenKind3)KindsByName[A_0];
	}

	// @Method
	public static System.String ToName(TokenKind3 A_0)
	{
		// Hashtable's indexer returns null for a kind that is not in the table.
		return (System.String)NamesByKind[A_0];
	}

	// @Method
	public override void WriteEntries(ExcelReferenceParser A_0, System.Collections.Stack A_1, bool A_2)
	{
		// After the call, the top two items are joined as top + second, then placed after the
		// third. For example, a stack of X, Y, Z from the top becomes the single string Z + X + Y.
		ExcelReferenceParser.a(A_1, b(A_0));
		System.String size = (System.String)A_1.Pop() + (System.String)A_1.Pop();
		A_1.Push((System.String)A_1.Pop() + size);
	}

	// @Method
	public override void WriteEntries(ExcelReferenceParser A_0, System.Collections.Stack A_1, bool A_2, bool A_3)
	{
		if (A_3)
		{
			// The item that was on top before the call is popped first and put last. Later pops S,
			// then T, give T + S + P.
			System.String size = A_1.Pop().ToString();
			ExcelReferenceParser.a(A_1, b(A_0));
			System.String s = A_1.Pop().ToString();
			System.String s1 = A_1.Pop().ToString();
			A_1.Push(s1 + s + size);
			return;
		}
		WriteEntries(A_0, A_1, A_2);
	}

	// @Method
	protected override CellDescriptor[] GetEntries()
	{
		// Returns the shared static array rather than a copy, so writing to it changes the table
		// that Entries also returns.
		return AllEntries;
	}

	// @Method
	public override int GetOperandCount()
	{
		return 2;
	}

	// @Method
	public override Associativity GetState()
	{
		return Associativity.b;
	}
}
