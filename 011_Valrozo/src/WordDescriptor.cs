/*
 * Turns a stored cell span into a resolved one. Each edge is shifted by the row or column offset
 * only when that edge's own flag is set and the document is not at the matching edge. The
 * orientation is then copied onto the new span. Orientations map to and from codes 1 to 3, and
 * Left and Right are read and written as 16-bit values.
 */
using System;

internal class WordDescriptor : GridSpan
{
	internal static CellDescriptor[] CreateDefaultOrientations()
	{
		CellDescriptor[] result;

		CellDescriptor[] descriptors = new CellDescriptor[3];
		descriptors[0] = new CellDescriptor(TokenKind3.y);
		descriptors[1] = new CellDescriptor(TokenKind3.z);
		descriptors[2] = new CellDescriptor(TokenKind3.x);
		result = descriptors;

		return result;
	}

	public WordDescriptor()
	{
	}

	public WordDescriptor(string text, Document2 document) : base(text, document)
	{
	}

	public WordDescriptor(BinaryAccessor accessor, int offset, SerializationContext context) : base(accessor, offset, context)
	{
	}

	/// <summary>
	/// Maps x to 1, y to 2 and z to 3. Any other kind throws.
	/// </summary>
	public static int OrientationToCode(TokenKind3 kind)
	{
		if (kind == TokenKind3.x)
		{
			return 1;
		}

		if (kind == TokenKind3.y)
		{
			return 2;
		}

		if (kind == TokenKind3.z)
		{
			return 3;
		}

		throw new ArgumentOutOfRangeException(Module.Decode("", 11));
	}

	public override FormulaToken BuildResult(Document2 document, int rowOffset, int columnOffset)
	{
		bool atLeftEdge = IsAtLeftEdge(document);
		bool atBottomEdge = IsAtBottomEdge(document);

		int left;
		// Left and Right use separate flags, so one column edge can shift while the other stays
		// fixed.
		if (IsBit64Set() && !atLeftEdge)
		{
			left = columnOffset + Left();
		}
		else
		{
			left = Left();
		}

		int top;
		if (IsBit128Set() && !atBottomEdge)
		{
			top = rowOffset + this.Top();
		}
		else
		{
			top = this.Top();
		}

		int right;
		if (this.IsSecondaryBit64Set() && !atLeftEdge)
		{
			right = columnOffset + this.Right();
		}
		else
		{
			right = this.Right();
		}

		int bottom;
		if (this.IsSecondaryBit128Set() && !atBottomEdge)
		{
			bottom = rowOffset + Bottom();
		}
		else
		{
			bottom = Bottom();
		}

		// In format 0 the columns keep only their low 8 bits, so a column of 300 becomes 44.
		if (document.FileFormat() == 0)
		{
			left = (byte)left;
			right = (byte)right;
		}

		FormulaToken result = new GridSpan(top, left, bottom, right, Secondary(), Tertiary());
		int code = OrientationToCode(GetKind());
		result.SetOrientation(GridSpan.IntToKind(code));

		return result;
	}

	public static TokenKind3 IntToKind(int code)
	{
		switch (code)
		{
			case 1:
			{
				return TokenKind3.x;
			}

			case 2:
			{
				return TokenKind3.y;
			}

			case 3:
			{
				return TokenKind3.z;
			}
		}

		throw new ArgumentOutOfRangeException(Module.Decode("", 13));
	}

	public short Left()
	{
		// Returns the low 16 bits as a signed value, so a stored 65535 reads as -1.
		return (short)(ushort)base.Left();
	}

	public void Offset(short value)
	{
		// Stores the short's bits as unsigned, so -1 is kept as 65535 and reads back as -1.
		base.SetLeft((int)(ushort)value);
	}

	public short Right()
	{
		return (short)(ushort)base.Right();
	}

	public void Size(short value)
	{
		this.SetRight((int)(ushort)value);
	}
}
