namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The method accessors of BitField's 16-bit value. They sit below BitField so that its property
/// Value and these methods Value() and Value(v) can be called on one object.
/// </summary>
internal abstract class BitFieldBase : StoredValue
{
	public ushort? Value()
	{
		return ((BitField)this).Value;
	}

	public void Value(ushort? value)
	{
		((BitField)this).Value = value;
	}

	public void Value(ushort value)
	{
		((BitField)this).Value = value;
	}

	/// <summary>Wider values keep their low 16 bits.</summary>
	public void Value(int value)
	{
		((BitField)this).Value = (ushort)value;
	}

	public ushort? a()
	{
		return ((BitField)this).Value;
	}

	public void a(ushort? value)
	{
		((BitField)this).Value = value;
	}

	public ushort? Get()
	{
		return ((BitField)this).Value;
	}

	/// <summary>The value for the field descriptors; BitField's own GetValue() is typed.</summary>
	public override object GetValue()
	{
		return ((BitField)this).Value;
	}
}
}
