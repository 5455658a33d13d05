/*
 * Defines a StringConcatOperator variant whose descriptor table holds a single Reference-kind
 * entry. Its string constructor accepts any non-empty text and pairs it with TokenKind3.Reference.
 * FormatText ignores every argument except the parser.
 */
using System;

class SingleTokenOperator : StringConcatOperator
{
	// @Method
	internal static CellDescriptor[] Entries()
	{
		return new CellDescriptor[1] { new CellDescriptor(TokenKind3.Reference, Module.Decode("\"#&=DGCF+\"#&=DGCF", 14)) };
	}

	// @Constructor
	public SingleTokenOperator()
	{
	}

	// @Constructor
	public SingleTokenOperator(System.String A_0)
	{
		int size = 8;
		if (A_0 == null)
			throw new ArgumentNullException(Module.Decode("/*0*/X045X2+\no}i\x00162<84=Rw2*beR83k6214(?", size));
		if (A_0.Length == 0)
			throw new ArgumentException(Module.Decode("5 73X?./XB']}~X3 9 73X?./XB'", size));
		// Unlike the base string constructor, this one does no name-table lookup, so any non-empty
		// text is accepted.
		b(A_0);
		b(TokenKind3.Reference);
	}

	// @Constructor
	public SingleTokenOperator(BinaryAccessor A_0, int A_1, SerializationContext A_2)
		: base(A_0, A_1, A_2)
	{
	}

	// @Method
	public override System.String FormatText(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3)
	{
		// The two position arguments and the flag are unused, so the result depends only on the
		// parser passed to a.
		return a(A_0);
	}
}
