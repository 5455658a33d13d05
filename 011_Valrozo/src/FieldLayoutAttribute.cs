/*
 * Marks a record field with its byte offset, a length, a signed flag and a kind, all read back
 * through properties. Every constructor chains to the four-argument one, which compares the kind
 * against each FieldKind it knows and sets the matching flag.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
internal sealed class FieldLayoutAttribute : Attribute {
	// Fields
	private bool isBooleanKind;

	private bool isDoubleKind;

	private bool isKindE;

	private bool isKindF;

	private bool isKindC;

	private bool isKindD;

	private bool isSigned;

	private int offset;

	private int length;

	// Constructors
	public FieldLayoutAttribute(int offset, FieldKind kind): this(offset, 0, false, kind) { }

	public FieldLayoutAttribute(int offset, int length): this(offset, length, false) { }

	public FieldLayoutAttribute(int offset, int length, FieldKind kind): this(offset, length, false, kind) { }

	public FieldLayoutAttribute(int offset, int length, bool signed): this(offset, length, signed, FieldKind.None) { }

	/// <summary>
	/// For FieldKind.Packed the length argument holds a bit index: in ConfigRecord, (10, 4, Packed)
	/// marks bit 4 of byte 10. For Double it is 8, the size in bytes. IsKindD is set from
	/// FieldKind.Unicode2.
	/// </summary>
	public FieldLayoutAttribute(int offset, int length, bool signed, FieldKind kind) {
		this.offset = offset;
		this.length = length;
		this.isSigned = signed;
		this.isBooleanKind = (kind == FieldKind.Packed);
		this.isKindC = (kind == FieldKind.KindC);
		this.isKindD = (kind == FieldKind.Unicode2);
		this.isKindE = (kind == FieldKind.KindE);
		this.isKindF = (kind == FieldKind.KindF);
		this.isDoubleKind = (kind == FieldKind.Double);
	}

	// Methods
	public bool IsBooleanKind
	{
		get
		{
			return this.isBooleanKind;
		}
	}

	public bool IsDoubleKind
	{
		get
		{
			return this.isDoubleKind;
		}
	}

	public bool IsKindE
	{
		get
		{
			return this.isKindE;
		}
	}

	public bool IsKindF
	{
		get
		{
			return this.isKindF;
		}
	}

	public bool IsSigned
	{
		get
		{
			return this.isSigned;
		}
	}

	public bool IsKindC
	{
		get
		{
			return this.isKindC;
		}
	}

	public bool IsKindD
	{
		get
		{
			return this.isKindD;
		}
	}

	public int Offset
	{
		get
		{
			return this.offset;
		}
	}

	public int Length
	{
		get
		{
			return this.length;
		}
	}
}
