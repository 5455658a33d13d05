using System.Drawing;

/// <summary>
/// 0x0868 FEAT [MS-XLS 2.4.112] of the formula-error feature (isf ISFFEC2): the areas of a sheet where the listed
/// kinds of formula errors are ignored (<see cref="Valrozo.Documents.Xls.Region2"/>, keyed by the error kinds,
/// <see cref="Valrozo.Documents.Xls.CellFormat3"/>). A FEAT of another feature is kept as read.
/// </summary>
internal class Entry2 : RecordBase2
{
	private const ushort FormulaErrorFeature = 3;
	private const int HeaderSize = 27;

	private ushort feature = FormulaErrorFeature;
	private CellFormat3 kinds;
	private Rectangle[] areas = new Rectangle[0];

	public Entry2()
	{
		this.z(0x0868);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.feature = accessor.ReadUInt16(offset + 12);
		if (this.feature != FormulaErrorFeature)
		{
			base.ReadFields(accessor, offset, length, context);
			return;
		}
		int count = accessor.ReadUInt16(offset + 19);
		this.areas = new Rectangle[count];
		int position = offset + HeaderSize;
		for (int i = 0; i < count; i++)
		{
			int firstRow = accessor.ReadUInt16(position);
			int lastRow = accessor.ReadUInt16(position + 2);
			int firstColumn = accessor.ReadUInt16(position + 4);
			int lastColumn = accessor.ReadUInt16(position + 6);
			this.areas[i] = Rectangle.FromLTRB(firstColumn, firstRow, lastColumn, lastRow);
			position += 8;
		}
		this.kinds = (CellFormat3)accessor.ReadInt32(position);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		if (this.feature != FormulaErrorFeature)
		{
			base.WriteFields(accessor, offset, context);
			return;
		}
		accessor.WriteUInt16(offset, 0x0868);
		accessor.WriteUInt16(offset + 2, 0);
		accessor.WriteInt64(offset + 4, 0L);
		accessor.WriteUInt16(offset + 12, FormulaErrorFeature);
		accessor.WriteByte(offset + 14, 0);
		accessor.WriteInt32(offset + 15, 0);
		accessor.WriteUInt16(offset + 19, (ushort)this.areas.Length);
		accessor.WriteInt32(offset + 21, 0);
		accessor.WriteUInt16(offset + 25, 0);
		int position = offset + HeaderSize;
		foreach (Rectangle area in this.areas)
		{
			accessor.WriteUInt16(position, (ushort)area.Top);
			accessor.WriteUInt16(position + 2, (ushort)area.Bottom);
			accessor.WriteUInt16(position + 4, (ushort)area.Left);
			accessor.WriteUInt16(position + 6, (ushort)area.Right);
			position += 8;
		}
		accessor.WriteInt32(position, (int)this.kinds);
		this.dataSize = HeaderSize + 8 * this.areas.Length + 4;
	}

	internal override int GetSize(SerializationContext context)
	{
		if (this.feature != FormulaErrorFeature)
		{
			return base.GetSize(context);
		}
		return HeaderSize + 8 * this.areas.Length + 4;
	}

	/// <summary>The kinds of errors ignored.</summary>
	internal void a(CellFormat3 value)
	{
		this.kinds = value;
	}

	/// <summary>The areas, as a region's rectangles (0-based, last row and column included) give them.</summary>
	internal void a(Region2 region)
	{
		this.areas = (Rectangle[])region.GetRectangles().ToArray(typeof(Rectangle));
	}

	/// <summary>The region the feature covers, or null for a feature of another kind.</summary>
	internal Region2 b()
	{
		if (this.feature != FormulaErrorFeature || this.areas.Length == 0)
		{
			return null;
		}
		Region2 region = new Region2(this.areas[0], this.kinds);
		for (int i = 1; i < this.areas.Length; i++)
		{
			region.MergeRectangle(this.areas[i]);
		}
		return region;
	}
}
