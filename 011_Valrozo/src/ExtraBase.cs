using System.IO;

/// <summary>
/// Base of records whose length depends on the file format (BOF, DBCELL): a base length and the
/// length in the record's own format.
/// </summary>
internal abstract class ExtraBase : RecordBase2
{
	protected ExtraBase()
	{
	}

	protected ExtraBase(int length)
		: base(length)
	{
	}

	protected ExtraBase(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
	}

	/// <summary>Whether the length must be given before the record is read.</summary>
	internal virtual bool RequiresSize
	{
		get { return false; }
	}

	/// <summary>Whether data may follow the fixed fields.</summary>
	internal virtual bool HasTrailingData
	{
		get { return true; }
	}

	internal virtual int GetBaseSize
	{
		get { return 0; }
	}

	/// <summary>The length in the record's own format; 0 when it varies with the data.</summary>
	internal virtual int GetVariableSize
	{
		get { return this.GetBaseSize; }
	}

	internal override int GetSize(SerializationContext context)
	{
		int size = this.GetVariableSize;
		return size > 0 ? size : base.GetSize(context);
	}

	/// <summary>The payload length read or written.</summary>
	internal int GetLength()
	{
		return this.dataSize;
	}
}
