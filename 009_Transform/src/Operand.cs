using System;
using Valrozo.Documents.Transform;

/// <summary>
/// One property value of the format tree: a kind and an integer. Lengths are held in twips, colours
/// as a PackedColor, strings and lists as the index of their entry in the store (FormatTreeStore).
/// </summary>
internal struct Operand
{
	/// <summary>
	/// The value of an unset property.
	/// </summary>
	internal static readonly Operand Unset = default(Operand);

	private ValueKind kind;

	private int value;

	public Operand(ValueKind kind, int value)
	{
		this.kind = kind;
		this.value = value;
	}

	public Operand(RtfValueType type, int value)
	{
		this.kind = (ValueKind)(byte)type;
		this.value = value;
	}

	public Operand(bool value)
	{
		this.kind = ValueKind.Bool;
		this.value = value ? 1 : 0;
	}

	public Operand(PackedColor color)
	{
		this.kind = ValueKind.Color;
		this.value = (int)color.Value();
	}

	public Operand(Enum value)
	{
		this.kind = ValueKind.Enum;
		this.value = Convert.ToInt32(value);
	}

	public ValueKind Kind()
	{
		return this.kind;
	}

	public bool IsEmpty()
	{
		return this.kind == ValueKind.Null;
	}

	public bool IsBool()
	{
		return this.kind == ValueKind.Bool;
	}

	public bool GetBool()
	{
		return this.value != 0;
	}

	public bool IsString()
	{
		return this.kind == ValueKind.Mono;
	}

	public bool IsMulti()
	{
		return this.kind == ValueKind.Gray;
	}

	public bool IsRefCounted()
	{
		return this.kind == ValueKind.Mono || this.kind == ValueKind.Gray;
	}

	public bool IsAdditive()
	{
		return this.kind == ValueKind.Emf;
	}

	public bool IsEnum()
	{
		return this.kind == ValueKind.Enum;
	}

	public bool IsColor()
	{
		return this.kind == ValueKind.Color;
	}

	public PackedColor GetColor()
	{
		return new PackedColor((uint)this.value);
	}

	/// <summary>
	/// The value is a length (in twips).
	/// </summary>
	public bool IsLength()
	{
		return this.kind == ValueKind.Twips;
	}

	public bool IsHtmlFontUnits()
	{
		return this.kind == ValueKind.HtmlFontUnits;
	}

	public bool IsRelativeHtmlFontUnits()
	{
		return this.kind == ValueKind.RelativeHtmlFontUnits;
	}

	public int ToInt32()
	{
		return this.value;
	}

	public int RawValue()
	{
		return this.value;
	}

	public int Amount()
	{
		return this.value;
	}

	/// <summary>
	/// A length in pixels (15 twips or three quarters of a point to the pixel); other values as
	/// they are.
	/// </summary>
	public int ToPixels()
	{
		switch (this.kind)
		{
		case ValueKind.Twips:
			return (this.value + 7) / 15;
		case ValueKind.Points:
			return this.value * 4 / 3;
		default:
			return this.value;
		}
	}

	/// <summary>
	/// A length in points (20 twips to the point).
	/// </summary>
	public int ToPoints()
	{
		switch (this.kind)
		{
		case ValueKind.Twips:
			return this.value / 20;
		case ValueKind.Pixels:
			return this.value * 3 / 4;
		default:
			return this.value;
		}
	}

	/// <summary>
	/// A length in twips; other values as they are.
	/// </summary>
	public int ToTwips()
	{
		switch (this.kind)
		{
		case ValueKind.Points:
			return this.value * 20;
		case ValueKind.Pixels:
			return this.value * 15;
		default:
			return this.value;
		}
	}

	/// <summary>
	/// The value is a length in any unit (twips, points or pixels).
	/// </summary>
	public bool IsAnyLength()
	{
		return this.kind == ValueKind.Twips || this.kind == ValueKind.Points || this.kind == ValueKind.Pixels;
	}

	/// <summary>
	/// The HTML font size (1 to 7) nearest to a size in twips.
	/// </summary>
	public static int HtmlFontUnitsFromTwips(int twips)
	{
		int[] limits = new int[] { 190, 230, 270, 330, 430, 590 };
		int size = 1;
		while (size <= limits.Length && twips >= limits[size - 1])
		{
			size++;
		}
		return size;
	}
}
