using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

/// <summary>
/// A block of conditional formatting (CONDFMT, [MS-XLS] 2.4.56): the areas it applies to and its rules
/// (<see cref="CellFormat2"/>, one CF record each). Areas are kept 0-based with the last row and column
/// included.
/// </summary>
internal partial class Cursor : ProxyWrapper, IValueConverter
{
	private List<Rectangle> areas = new List<Rectangle>();
	private ArrayList rules = new ArrayList();
	private ushort id;

	internal Cursor(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}

	/// <summary>A block with the areas and the rules of another.</summary>
	internal Cursor(OwnerContext owner, object parent, Cursor source)
		: this(owner, parent)
	{
		this.areas.AddRange(source.areas);
		this.id = source.id;
		for (int i = 0; i < source.rules.Count; i++)
		{
			this.rules.Add(((CellFormat2)source.rules[i]).DeepCopy(this));
		}
	}

	/// <summary>A block read from a CONDFMT record and the CF records after it.</summary>
	internal Cursor(OwnerContext owner, object parent, ItemHandle header, IList records)
		: this(owner, parent)
	{
		this.ReadHeader(header.a4());
		RecordBase2[] list = new RecordBase2[records.Count];
		records.CopyTo(list, 0);
		int index = 0;
		while (index < list.Length)
		{
			this.rules.Add(new CellFormat2(owner, this, list, ref index));
		}
	}

	public object Convert(object parent)
	{
		return new Cursor(this.Owner(), parent, this);
	}

	/// <summary>Reads the areas of a CONDFMT payload: ccf, flags, bounds, then the cell areas.</summary>
	private void ReadHeader(byte[] payload)
	{
		if (payload == null || payload.Length < 14)
		{
			return;
		}
		this.id = BitConverter.ToUInt16(payload, 2);
		int count = BitConverter.ToUInt16(payload, 12);
		for (int i = 0, offset = 14; i < count && offset + 8 <= payload.Length; i++, offset += 8)
		{
			int firstRow = BitConverter.ToUInt16(payload, offset);
			int lastRow = BitConverter.ToUInt16(payload, offset + 2);
			int firstColumn = BitConverter.ToUInt16(payload, offset + 4);
			int lastColumn = BitConverter.ToUInt16(payload, offset + 6);
			this.areas.Add(Rectangle.FromLTRB(firstColumn, firstRow, lastColumn, lastRow));
		}
	}

	private byte[] WriteHeader()
	{
		byte[] payload = new byte[14 + this.areas.Count * 8];
		int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
		for (int i = 0; i < this.areas.Count; i++)
		{
			Rectangle r = this.areas[i];
			top = Math.Min(top, r.Top);
			left = Math.Min(left, r.Left);
			bottom = Math.Max(bottom, r.Bottom);
			right = Math.Max(right, r.Right);
			Cursor.WriteUInt16(payload, 14 + i * 8, r.Top);
			Cursor.WriteUInt16(payload, 16 + i * 8, r.Bottom);
			Cursor.WriteUInt16(payload, 18 + i * 8, r.Left);
			Cursor.WriteUInt16(payload, 20 + i * 8, r.Right);
		}
		Cursor.WriteUInt16(payload, 0, this.rules.Count);
		Cursor.WriteUInt16(payload, 2, this.id);
		Cursor.WriteUInt16(payload, 4, this.areas.Count == 0 ? 0 : top);
		Cursor.WriteUInt16(payload, 6, bottom);
		Cursor.WriteUInt16(payload, 8, this.areas.Count == 0 ? 0 : left);
		Cursor.WriteUInt16(payload, 10, right);
		Cursor.WriteUInt16(payload, 12, this.areas.Count);
		return payload;
	}

	private static void WriteUInt16(byte[] buffer, int offset, int value)
	{
		buffer[offset] = (byte)value;
		buffer[offset + 1] = (byte)(value >> 8);
	}

	/// <summary>Number of rules.</summary>
	internal int Count
	{
		get { return this.rules.Count; }
	}

	internal object e(int index)
	{
		return this.rules[index];
	}

	/// <summary>Adds a new rule and returns it.</summary>
	internal ICellProperties c1()
	{
		CellFormat2 rule = new CellFormat2(this.Owner(), this);
		this.rules.Add(rule);
		return rule;
	}

	/// <summary>Drops the areas, before new ones are set.</summary>
	internal void g()
	{
		this.areas.Clear();
	}

	/// <summary>Whether the block applies to no area any more.</summary>
	internal bool d()
	{
		return this.areas.Count == 0;
	}

	/// <summary>Sets the areas to the cells of a range.</summary>
	internal void a(CellRange range)
	{
		this.b(Rectangle.FromLTRB(range.FirstColumn() - 1, range.FirstRow() - 1, range.GetColumnEnd() - 1, range.GetRowStart() - 1));
	}

	internal void b(Rectangle area)
	{
		this.areas.Add(area);
	}

	/// <summary>Whether the block applies to every one of the given areas.</summary>
	internal bool b(Rectangle[] others)
	{
		for (int i = 0; i < others.Length; i++)
		{
			bool found = false;
			for (int j = 0; j < this.areas.Count && !found; j++)
			{
				found = this.areas[j] == others[i];
			}
			if (!found)
			{
				return false;
			}
		}
		return others.Length == this.areas.Count;
	}

	/// <summary>Takes the rules of an equal block.</summary>
	internal void b(Cursor other)
	{
		for (int i = 0; i < other.rules.Count; i++)
		{
			this.rules.Add(other.rules[i]);
		}
	}

	/// <summary>Removes the cells of the given areas from the block's areas.</summary>
	internal void a(Rectangle[] removed)
	{
		for (int i = this.areas.Count - 1; i >= 0; i--)
		{
			for (int j = 0; j < removed.Length; j++)
			{
				if (Rectangle.Intersect(Cursor.Open(this.areas[i]), Cursor.Open(removed[j])) == Cursor.Open(this.areas[i]))
				{
					this.areas.RemoveAt(i);
					break;
				}
			}
		}
	}

	private static Rectangle Open(Rectangle area)
	{
		return new Rectangle(area.Left, area.Top, area.Width + 1, area.Height + 1);
	}

	/// <summary>Marks the cell formats the rules use.</summary>
	internal void a(bool[] flags)
	{
		for (int i = 0; i < this.rules.Count; i++)
		{
			((CellFormat2)this.rules[i]).SetFlags(flags);
		}
	}

	/// <summary>Renumbers the names the rules' formulas use.</summary>
	internal void a(int[] indices)
	{
		for (int i = 0; i < this.rules.Count; i++)
		{
			((CellFormat2)this.rules[i]).ApplyIndices(indices);
		}
	}

	/// <summary>
	/// Moves or copies the part of the block inside a source area by an offset; returns the block made for
	/// the target (null when nothing lay inside), and cut leaves the moved part out of this block.
	/// </summary>
	internal Cursor a(int sourceRow, int sourceColumn, int rowCount, int columnCount, bool cut, int rowOffset, int columnOffset, KeyedItemList target)
	{
		Rectangle source = new Rectangle(sourceColumn - 1, sourceRow - 1, columnCount, rowCount);
		Cursor moved = null;
		for (int i = this.areas.Count - 1; i >= 0; i--)
		{
			Rectangle part = Rectangle.Intersect(Cursor.Open(this.areas[i]), source);
			if (part.IsEmpty)
			{
				continue;
			}
			if (moved == null)
			{
				moved = new Cursor(this.Owner(), target, this);
				moved.areas.Clear();
			}
			moved.areas.Add(Rectangle.FromLTRB(part.Left + columnOffset, part.Top + rowOffset, part.Right - 1 + columnOffset, part.Bottom - 1 + rowOffset));
			if (cut && part == Cursor.Open(this.areas[i]))
			{
				this.areas.RemoveAt(i);
			}
		}
		return moved;
	}

	/// <summary>The areas as text: A1:B2 C3.</summary>
	internal string GetRange()
	{
		StringBuilder text = new StringBuilder();
		for (int i = 0; i < this.areas.Count; i++)
		{
			Rectangle r = this.areas[i];
			if (i > 0)
			{
				text.Append(' ');
			}
			text.Append(CellRange2.FormatRangeAddress(r.Top + 1, r.Left + 1, r.Bottom + 1, r.Right + 1));
		}
		return text.ToString();
	}

	/// <summary>Adds the CONDFMT and CF records for saving.</summary>
	internal void a(ItemCollection2 records)
	{
		if (this.areas.Count == 0 || this.rules.Count == 0)
		{
			return;
		}
		ItemHandle header = new ItemHandle();
		header.b(this.WriteHeader());
		records.AddItem((IArchiveWriter)header);
		for (int i = 0; i < this.rules.Count; i++)
		{
			((CellFormat2)this.rules[i]).WriteTo(records);
		}
	}
}
