/// <summary>
/// Adds entries to the shared FormatTreeBuilder's style property collection, each under key 0 with
/// an opcode and a node built from a raw operand, an interned string or character span, a buffer or
/// a new list. ReleaseSlot then exports the collected properties, bits and constraint into the
/// style at the stored slot, so every write must come before it.
/// </summary>
internal struct ResultWriter
{
	private FormatTreeBuilder writer;

	private int slot;

	internal ResultWriter(FormatTreeBuilder writer, int slot)
	{
		this.writer = writer;
		this.slot = slot;
	}

	public void WriteRaw(Opcode code, Operand box)
	{
		this.writer.StyleProperties.Add(0, code, box);
	}

	public void WriteResult(Opcode code, StringRef value)
	{
		this.writer.StyleProperties.Add(0, code, value.ToNode());
	}

	public void WriteString(Opcode code, string text)
	{
		StringRef fu = this.writer.InternString(false, text);
		this.writer.StyleProperties.Add(0, code, fu.ToNode());
	}

	public void WriteSegment(Opcode code, CharSegment segment)
	{
		StringRef fu = this.writer.InternChars(false, segment);
		this.writer.StyleProperties.Add(0, code, fu.ToNode());
	}

	public void WriteChars(Opcode code, char[] chars, int start, int length)
	{
		StringRef fu = this.writer.InternChars(false, new CharSegment(chars, start, length));
		this.writer.StyleProperties.Add(0, code, fu.ToNode());
	}

	public void WriteBuffer(Opcode code, ArrayRef buffer)
	{
		buffer.AddRef();
		this.writer.StyleProperties.Add(0, code, buffer.AsNode());
	}

	public void WriteOut(Opcode code, out NodeWriter nodeWriter)
	{
		// The new list is added as a property right away, and the caller fills it afterwards
		// through nodeWriter.
		ArrayRef fu = this.writer.CreateList(false, out nodeWriter);
		this.writer.StyleProperties.Add(0, code, fu.AsNode());
	}

	public void ReleaseSlot()
	{
		this.writer.StyleProperties.Export(out this.writer.Store.Styles[this.slot].Properties, out this.writer.Store.Styles[this.slot].Bits, out this.writer.Store.Styles[this.slot].Constraint);
	}
}
