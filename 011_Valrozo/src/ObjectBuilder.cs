using System;
using System.Collections;
using System.IO;

/// <summary>
/// 0xF011 OfficeArtClientData [MS-XLS 2.5.193]: an empty record after which the drawing is cut and
/// the OBJ record of the shape (<see cref="ElementList2"/>) follows in the BIFF stream.
/// </summary>
internal class ObjectBuilder : Record
{
	private ElementList2 entry;

	public ObjectBuilder(Record parent)
		: base(parent)
	{
	}

	/// <summary>The OBJ record of the shape.</summary>
	internal ElementList2 a()
	{
		return this.entry;
	}

	internal void b(RecordBase2 record)
	{
		this.entry = (ElementList2)record;
	}

	public override void ReloadEntries()
	{
		RecordBase2[] loaded = this.v()();
		if (loaded == null)
		{
			throw new ArgumentException(Module.Decode("", 3));
		}
		this.entry = loaded.Length > 0 ? loaded[0] as ElementList2 : null;
	}

	public override void WriteBody(Stream stream, int position, ArrayList offsets, ArrayList records)
	{
		this.dataSize = 0;
		if (offsets != null && records != null)
		{
			ArrayList following = new ArrayList(1);
			if (this.entry != null)
			{
				following.Add(this.entry);
			}
			offsets.Add(position);
			records.Add(following);
		}
	}

	protected override object CreateCopy()
	{
		ObjectBuilder copy = (ObjectBuilder)base.CreateCopy();
		copy.entry = this.entry == null ? null : (ElementList2)this.entry.Clone();
		return copy;
	}
}
