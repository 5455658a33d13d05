/// <summary>
/// The base of a writer that puts data into a record longer than one record holds (<see cref="ItemBase"/>),
/// such as <see cref="BlockWriter"/>. A subclass writes the data of the current record with <c>targetRecord.a(recordPosition, ...)</c>
/// and <c>d(count)</c>; <c>f()</c> begins a continuing record and <c>d()</c> ends it: the first record's data
/// stays the payload of <see cref="targetRecord"/>, each continuing record goes to its continueRecords, with the kind
/// given to <c>b(kind)</c>.
/// </summary>
internal abstract class ContinuedRecordWriter
{
	/// <summary>The record the data goes to.</summary>
	protected readonly ItemBase targetRecord;

	/// <summary>The write position in the data of the current record.</summary>
	protected int recordPosition;

	/// <summary>The most data a continuing record holds after its header.</summary>
	protected int chunkCapacity;

	private RecordKind2 nextKind = RecordKind2.b1;

	private byte[] first;

	private bool open;

	protected ContinuedRecordWriter(ItemBase owner)
	{
		this.targetRecord = owner;
		this.chunkCapacity = this.ChunkSize();
	}

	/// <summary>Writes the data; returns the number of continuing records begun.</summary>
	public abstract int Write(byte[] buffer, int offset, int count);

	/// <summary>The most data one record holds.</summary>
	public virtual int ChunkSize()
	{
		return 8224;
	}

	/// <summary>The kind of the first record.</summary>
	protected void a(RecordKind2 kind)
	{
		this.targetRecord.SetRecordType((int)kind);
	}

	/// <summary>The kind of the continuing records.</summary>
	protected void b(RecordKind2 kind)
	{
		this.nextKind = kind;
	}

	/// <summary>Whether <paramref name="count"/> more bytes overflow the current record.</summary>
	protected bool b(int count)
	{
		return this.recordPosition + count > 8224;
	}

	protected void d(int count)
	{
		this.recordPosition += count;
	}

	/// <summary>Begins a continuing record.</summary>
	protected void f()
	{
		if (this.first == null)
		{
			byte[] data = this.targetRecord.a4();
			this.first = new byte[this.recordPosition];
			if (data != null)
			{
				System.Buffer.BlockCopy(data, 0, this.first, 0, System.Math.Min(this.recordPosition, data.Length));
			}
		}
		this.targetRecord.b(null);
		this.recordPosition = 0;
		this.open = true;
	}

	/// <summary>Ends the continuing record begun by <see cref="f"/>.</summary>
	protected void d()
	{
		if (!this.open)
		{
			return;
		}
		byte[] data = new byte[this.recordPosition];
		System.Buffer.BlockCopy(this.targetRecord.a4(), 0, data, 0, this.recordPosition);
		BinaryRecord record = new BinaryRecord();
		record.SetRecordType((int)this.nextKind);
		record.a(data);
		record.a(data.Length);
		this.targetRecord.continueRecords.Add(record);
		this.targetRecord.b(this.first);
		this.recordPosition = this.first.Length;
		this.open = false;
	}
}
