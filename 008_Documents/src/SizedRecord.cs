namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Base of the binary records and structures: a body read from a RecordReader and written to a
/// RecordStreamWriter, with the offset it was read at and the number of bytes it took.
/// </summary>
internal abstract class SizedRecord : IRenderer
{
	private ulong offset;
	private ulong size;

	protected SizedRecord()
	{
		this.InitializeDefaults();
	}

	/// <summary>
	/// Reads the body from the reader's position; the size covers every byte read.
	/// </summary>
	protected SizedRecord(RecordReader reader)
		: this()
	{
		this.SetOffset(reader.GetPosition());
		this.ReadBody(reader);
		this.SetSize(reader.GetPosition() - this.GetOffset());
	}

	/// <summary>
	/// Reads the fields. The subclasses override it under one of three names: ReadBody,
	/// ReadFields or Read, each calling the next by default.
	/// </summary>
	public virtual void ReadBody(RecordReader reader)
	{
		this.ReadFields(reader);
	}

	public virtual void ReadFields(RecordReader reader)
	{
		this.Read(reader);
	}

	public virtual void Read(RecordReader reader)
	{
	}

	/// <summary>
	/// Writes the fields. The subclasses override it under one of three names: Render,
	/// WriteFields or Write, each calling the next by default.
	/// </summary>
	public virtual void Render(RecordStreamWriter writer)
	{
		this.WriteFields(writer);
	}

	public virtual void WriteFields(RecordStreamWriter writer)
	{
		this.Write(writer);
	}

	public virtual void Write(RecordStreamWriter writer)
	{
	}

	/// <summary>
	/// Sets up the field descriptors of the record. The subclasses override it under one of three
	/// names: InitializeDefaults, DescribeFields or DefineFields, each calling the next by default.
	/// </summary>
	public virtual void InitializeDefaults()
	{
		this.DescribeFields();
	}

	public virtual void DescribeFields()
	{
		this.DefineFields();
	}

	public virtual void DefineFields()
	{
	}

	public virtual bool IsValid()
	{
		return true;
	}

	public ulong GetOffset()
	{
		return this.offset;
	}

	public void SetOffset(ulong value)
	{
		this.offset = value;
	}

	public ulong GetSize()
	{
		return this.size;
	}

	public void SetSize(ulong value)
	{
		this.size = value;
	}
}
}
