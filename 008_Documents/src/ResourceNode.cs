/*
 * Wraps an ObjectBlock and streams its records as one flat BiffRecord sequence. The constructor
 * builds optional child and info wrappers, and EnumerateEntryChunks yields the block's own records
 * around theirs. The sealed and dirty flags let one extra cursor record be inserted a single time,
 * and Tag picks a field value in the icon record.
 */
using Valrozo.Documents.Spreadsheets;
using System;
using System.Collections.Generic;

internal class ResourceNode : IDataSetView
{
    private ObjectBlock source;

    private Children group;

    private ResourceInfoBlock link;

    private bool isSealed;

    private bool isDirty;

    private object tag;

    [System.Runtime.CompilerServices.SpecialName]
    public ObjectBlock Source()
	{
		return source;
	}

    [System.Runtime.CompilerServices.SpecialName]
    private void SetSource(ObjectBlock value)
	{
		source = value;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public Children Group()
	{
		return group;
	}

    [System.Runtime.CompilerServices.SpecialName]
    private void SetGroup(Children value)
	{
		group = value;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public ResourceInfoBlock Link()
	{
		return link;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public void SetLink(ResourceInfoBlock value)
	{
		link = value;
	}

    /// <summary>
    /// block must be non-null; Group and Link stay null when Attach or Data is null, which is why
    /// enumeration checks both before using them.
    /// </summary>
    public ResourceNode(ObjectBlock block)
	{
		SetSource(block);
		if (block.Attach != null)
		{
			SetGroup(new Children(block.Attach));
		}
		if (block.Data != null)
		{
			ResourceInfoBlock info = new ResourceInfoBlock(block.Data);
			info.a(this);
			SetLink(info);
		}
	}

	/// <summary>
	/// Being an iterator, this runs lazily: context.a runs on the first MoveNext, and context.b
	/// only if the caller reads the sequence to its end.
	/// </summary>
	public IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 context)
	{
		context.a(this);
		yield return Source().Id;
		yield return Source().Name;
		yield return Source().Position;
		if (Group() != null)
		{
			foreach (BiffRecord childItem in Group().aw(context))
			{
				yield return childItem;
			}
		}
		if (Link() != null)
		{
			foreach (BiffRecord tailItem in Link().aw(context))
			{
				yield return tailItem;
			}
		}
		yield return Source().Flags;
		if (Source().Anchor != null)
		{
			if (Source().Anchor.ffr != null)
			{
				yield return Source().Anchor.ffr;
			}
			if (Source().Anchor.ffq != null)
			{
				yield return Source().Anchor.ffq;
			}
		}
		if (Source().Runs != null)
		{
			foreach (ContinuedNode listItem in Source().Runs)
			{
				yield return listItem;
			}
		}
		// The cursor record is added only while sealed and not dirty; marking dirty afterwards
		// keeps later enumerations from repeating it, but only if the consumer asks for the item
		// after it.
		if (IsSealed() && !IsDirty())
		{
			yield return CreateCursorChunk(context);
			SetIsDirty(true);
		}
		yield return Source().Terminator;
		context.b();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Level12 GetTypeIds()
	{
		return Level12.g;
	}

	/// <summary>
	/// Builds from a fixed 16-byte buffer, passing array.Length - 4 (here 12) as the second
	/// argument, then parses it so its specification fields can be set.
	/// </summary>
	public BiffRecord CreateIconChunk(Filter2 context)
	{
		byte[] array = new byte[16]
		{
			82, 8, 12, 0, 82, 8, 0, 0, 4, 0,
			0, 0, 0, 0, 0, 0
		};
		BiffRecord record = new BiffRecord(2130, array.Length - 4, array, 0L, 0L, array.Length);
		record.EnsureParsed();
		RecordAttributes a = (RecordAttributes)record.GetSpecification();
		a.eer.a((ushort)9);
		// ees becomes 1 when Tag holds a SectionEmitter and 0 for any other value, including null.
		if (Tag() is SectionEmitter)
		{
			a.ees.a((ushort)1);
		}
		else
		{
			a.ees.a((ushort)0);
		}
		return record;
	}

	public BiffRecord CreateCursorChunk(Filter2 context)
	{
		byte[] array = new byte[16]
		{
			83, 8, 12, 0, 83, 8, 0, 0, 9, 0,
			0, 0, 0, 0, 0, 0
		};
		// Unlike the icon record, this one is returned unparsed and unchanged, and context is not
		// used.
		return new BiffRecord(2131, array.Length - 4, array, 0L, 0L, array.Length);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsSealed()
	{
		return isSealed;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetIsSealed(bool value)
	{
		isSealed = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDirty()
	{
		return isDirty;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetIsDirty(bool value)
	{
		isDirty = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public object Tag()
	{
		return tag;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetTag(object value)
	{
		tag = value;
	}
}
