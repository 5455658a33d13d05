/*
 * Holds one node record: a name, a flag byte, an optional child count and data size, a list of
 * child entries and a payload block. The constructors start every flag and count at zero, and
 * ReadFlags unpacks a flag byte into the separate flag fields. Render writes the record in the
 * order name length, flag byte, child count, data size, name bytes, children, payload, with the
 * flags choosing which optional parts appear. Equals compares name length, child count, name,
 * child entries and data size.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class NamedNode : SizedRecord {
	[FieldId(0uL)]
	public BitField NameLength;

	[FieldPosition(1u)]
	[FieldId(1uL)]
	[FieldOrder(1u)]
	public BitFlag IsUnicode;

	[FieldId(2uL)]
	[FieldPosition(1u)]
	public BitFlag HasAttributes;

	[FieldPosition(1u)]
	[FieldId(3uL)]
	public BitFlag HasOptionalData;

	[FieldId(4uL)]
	[FieldPosition(1u)]
	public BitFlag HasChildren;

	[FieldId(5uL)]
	[FieldPosition(4u)]
	public BitFlag Category;

	[FieldId(6uL)]
	public BitField ChildCount;

	[FieldId(7uL)]
	public Int32Value DataSize;

	[FieldId(8uL)]
	public List<ChildNode> Children;

	[FieldId(9uL)]
	public PayloadBlock Payload;

	private string name;

	public NamedNode()
		: this("")
	{
	}

	/// <summary>
	/// Starts with no children or payload; Render raises HasChildren itself when Children is
	/// non-empty, but writes the data size and payload only if HasOptionalData has been set to 1
	/// elsewhere.
	/// </summary>
	public NamedNode(string text)
	{
		NameLength = new BitField((ushort)text.Length);
		HasOptionalData = new BitFlag((byte?)0);
		IsUnicode = new BitFlag((byte?)0);
		HasChildren = new BitFlag((byte?)0);
		HasAttributes = new BitFlag((byte?)0);
		Category = new BitFlag((byte?)0);
		ChildCount = new BitField(0);
		DataSize = new Int32Value((int?)0);
		Children = null;
		Payload = null;
		SetName(text);
	}

	/// <summary>
	/// Same defaults as the string constructor, but NameLength comes from the value's GetLength
	/// rather than from the extracted text.
	/// </summary>
	public NamedNode(AsciiStringValue value)
	{
		NameLength = new BitField((ushort)value.GetLength());
		HasOptionalData = new BitFlag((byte?)0);
		IsUnicode = new BitFlag((byte?)0);
		HasChildren = new BitFlag((byte?)0);
		HasAttributes = new BitFlag((byte?)0);
		Category = new BitFlag((byte?)0);
		ChildCount = new BitField(0);
		DataSize = new Int32Value((int?)0);
		Children = null;
		Payload = null;
		SetName(value.GetText());
	}

	/// <summary>
	/// Counts the fixed header only: 2 for the name length, 1 for the flag byte, plus 2 for a
	/// child count and 4 for a data size that the flags say Render writes. With both, 2 + 1 + 2 + 4
	/// = 9. Name bytes, children and payload are not counted.
	/// </summary>
	public long ComputeSize()
	{
		long num = 0L;
		num += 2;
		num++;
		if (ChildCount != null && HasChildren.a() == 1)
		{
			if (ChildCount.Value().HasValue)
			{
				num += 2;
			}
		}
		if (DataSize != null && HasOptionalData.a() == 1 && DataSize.GetInt32().HasValue)
		{
			num += 4;
		}
		return num;
	}

	public override string ToString()
	{
		return GetName();
	}

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	/// <summary>
	/// Uses the name alone; Equals requires equal names, so equal nodes get equal hashes.
	/// </summary>
	public override int GetHashCode()
	{
		return GetName().GetHashCode();
	}

	/// <summary>
	/// Returns false at the first difference: name length and child count (a missing value differs
	/// from zero), then the name by string.Compare, then child entries, data size, and the payload
	/// when data size is positive.
	/// </summary>
	public override bool Equals(object obj)
	{
		NamedNode node = obj as NamedNode;
		if (node == null)
		{
			return false;
		}
		ushort? num = NameLength.Value();
		ushort? num2 = node.NameLength.Value();
		if (num.GetValueOrDefault() != num2.GetValueOrDefault() || num.HasValue != num2.HasValue)
		{
			return false;
		}
		if (ChildCount != null && node.ChildCount == null)
		{
			return false;
		}
		if (ChildCount == null && node.ChildCount != null)
		{
			return false;
		}
		if (ChildCount != null && node.ChildCount != null)
		{
			ushort? num3 = ChildCount.Value();
			ushort? num4 = node.ChildCount.Value();
			if (num3.GetValueOrDefault() != num4.GetValueOrDefault() || num3.HasValue != num4.HasValue)
			{
				return false;
			}
		}
		if (GetName() != null && node.GetName() == null)
		{
			return false;
		}
		if (GetName() == null && node.GetName() != null)
		{
			return false;
		}
		if (string.Compare(GetName(), node.GetName()) != 0)
		{
			return false;
		}
		// Children are compared up to ChildCount, not up to the list length; an other node whose
		// list holds fewer entries is not equal.
		ushort? num5 = ChildCount != null ? ChildCount.Value() : (ushort?)null;
		if (num5.GetValueOrDefault() > 0 && num5.HasValue && Children != null)
		{
			for (int index = 0; index < ChildCount.Value().Value; index++)
			{
				if (node.Children == null || index >= node.Children.Count)
				{
					return false;
				}
				ushort? num6 = Children[index].a.Value();
				ushort? num7 = node.Children[index].a.Value();
				if (num6.GetValueOrDefault() == num7.GetValueOrDefault() && num6.HasValue == num7.HasValue)
				{
					ushort? num8 = Children[index].b.Value();
					ushort? num9 = node.Children[index].b.Value();
					if (num8.GetValueOrDefault() == num9.GetValueOrDefault() && num8.HasValue == num9.HasValue)
					{
						continue;
					}
				}
				return false;
			}
		}
		if (DataSize != null && node.DataSize == null)
		{
			return false;
		}
		if (DataSize == null && node.DataSize != null)
		{
			return false;
		}
		if (DataSize != null && node.DataSize != null)
		{
			int? num10 = DataSize.GetInt32();
			int? num11 = node.DataSize.GetInt32();
			if (num10.GetValueOrDefault() != num11.GetValueOrDefault() || num10.HasValue != num11.HasValue)
			{
				return false;
			}
		}
		// The payload is compared only when this node's data size is above zero and its own
		// payload is set; a null payload here is never checked against the other node's.
		int? num12 = DataSize != null ? DataSize.GetInt32() : (int?)null;
		if (num12.GetValueOrDefault() > 0 && num12.HasValue && Payload != null && !Payload.Equals(node.Payload))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Splits the flag byte with the same position and width pairs Render uses to build it:
	/// positions 0 to 3 with width 1 for IsUnicode, HasAttributes, HasOptionalData and HasChildren,
	/// and position 4 with width 4 for Category.
	/// </summary>
	public void ReadFlags(BitFlag flags)
	{
		byte value;
		flags.a(out value, 0, 1);
		IsUnicode = new BitFlag((byte?)value);
		flags.a(out value, 1, 1);
		HasAttributes = new BitFlag((byte?)value);
		flags.a(out value, 2, 1);
		HasOptionalData = new BitFlag((byte?)value);
		flags.a(out value, 3, 1);
		HasChildren = new BitFlag((byte?)value);
		flags.a(out value, 4, 4);
		Category = new BitFlag((byte?)value);
	}

	public override void Render(RecordStreamWriter writer)
	{
		// The helper's result decides both the IsUnicode flag and the name's encoding; either way
		// NameLength holds characters, not bytes, so a two-character name written as UTF-16 takes
		// four bytes but records 2.
		bool flag = TextHelper.d(GetName());
		if (flag)
		{
			IsUnicode.a((byte?)1);
			NameLength.Value((ushort)GetName().Length);
		}
		else
		{
			IsUnicode.a((byte?)0);
			NameLength.Value((ushort)GetName().Length);
		}
		// HasChildren is raised and ChildCount replaced to match a non-empty list, but neither is
		// reset when the list is empty or null.
		if (Children != null && Children.Count > 0)
		{
			HasChildren.a((byte?)1);
			ChildCount = new BitField((ushort)Children.Count);
		}
		writer.Write(NameLength);
		BitFlag flags = new BitFlag((byte?)0);
		byte? value = IsUnicode.a();
		flags.a(value.Value, 0, 1);
		value = HasAttributes.a();
		flags.a(value.Value, 1, 1);
		value = HasOptionalData.a();
		flags.a(value.Value, 2, 1);
		value = HasChildren.a();
		flags.a(value.Value, 3, 1);
		value = Category.a();
		flags.a(value.Value, 4, 4);
		writer.Write(flags);
		value = HasChildren.a();
		if (value.GetValueOrDefault() == 1 && value.HasValue && ChildCount != null)
		{
			writer.Write(ChildCount);
		}
		value = HasOptionalData.a();
		// DataSize is written as stored; it is not recomputed from the payload.
		if (value.GetValueOrDefault() == 1 && value.HasValue && DataSize != null)
		{
			writer.Write(DataSize);
		}
		if (flag)
		{
			writer.Write(Encoding.Unicode.GetBytes(GetName()));
		}
		else
		{
			writer.Write(Encoding.ASCII.GetBytes(GetName()));
		}
		value = HasChildren.a();
		if (value.GetValueOrDefault() == 1 && value.HasValue && Children != null)
		{
			for (int index = 0; index < Children.Count; index++)
			{
				Children[index].Render(writer);
			}
		}
		value = HasOptionalData.a();
		if (value.GetValueOrDefault() == 1 && value.HasValue && Payload != null)
		{
			Payload.Render(writer);
		}
	}
}
