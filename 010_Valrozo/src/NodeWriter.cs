/*
 * Builds one array slot: operands and builder-interned strings go to the builder's Pending list,
 * and Commit stores Pending.ToArray() as the slot's Items.
 */
using System;
using System.Reflection;

[DefaultMember("Item")]
internal struct NodeWriter
{
	private FormatTreeBuilder writer;

	private int slot;

	internal NodeWriter(FormatTreeBuilder writer, int slot)
	{
		this.writer = writer;
		this.slot = slot;
	}

	public int Count()
	{
		return this.writer.Pending.Count;
	}

	public Operand GetNode(int index)
	{
		return this.writer.Pending[index];
	}

	public void Add(Operand node)
	{
		this.writer.Pending.Add(node);
	}

	public void AddEntry(StringRef entry)
	{
		this.writer.Pending.Add(entry.ToNode());
	}

	public void AddString(string value)
	{
		StringRef entry = this.writer.InternString(false, value);
		this.writer.Pending.Add(entry.ToNode());
	}

	public void AddChars(char[] buffer, int offset, int count)
	{
		StringRef entry = this.writer.InternChars(false, new CharSegment(buffer, offset, count));
		this.writer.Pending.Add(entry.ToNode());
	}

	/// <summary>
	/// Pending belongs to the builder and is left filled, so call Flush before the next slot.
	/// </summary>
	public void Commit()
	{
		this.writer.Slots.Arrays[this.slot].Items = this.writer.Pending.ToArray();
	}

	public void Flush()
	{
		this.writer.Pending.Clear();
	}
}
