/*
 * Builds PDF objects for embedded files and for a few page and document settings. AttachmentImpl
 * keeps a file's name, bytes, type, description and dates, and turns them into a file
 * specification with an embedded file stream. AttachmentListImpl gathers attachments and writes
 * the EmbeddedFiles name tree that refers to each of them. The remaining types hold page
 * transitions, annotation lists, viewer preferences and elements, each producing its own
 * dictionary entries or data when asked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// A file embedded in a document: a file specification with its embedded file stream.
/// </summary>
internal class AttachmentImpl : IColorSpace
{
	private string fileName;
	private byte[] data = new byte[0];
	private string description;
	private string mimeType;
	/// <summary>
	/// Both dates default to the moment the object is created.
	/// </summary>
	private DateTime creationDate = DateTime.Now;
	private DateTime modificationDate = DateTime.Now;

	public AttachmentImpl(string fileName)
	{
		SetFileName(fileName);
	}

	public AttachmentImpl(string fileName, byte[] data) : this(fileName)
	{
		SetData(data);
	}

	public AttachmentImpl(string fileName, Stream stream) : this(fileName)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		SetData(ContentStream.ReadAllBytes(stream));
	}

	public string GetFileName()
	{
		return fileName;
	}

	public void SetFileName(string value)
	{
		// An empty name is refused too, with the same ArgumentNullException as null.
		if (string.IsNullOrEmpty(value))
		{
			throw new ArgumentNullException("fileName");
		}
		fileName = value;
	}

	public byte[] GetData()
	{
		return data;
	}

	public void SetData(byte[] value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("data");
		}
		data = value;
	}

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}

	public string GetMimeType()
	{
		return mimeType;
	}

	public void SetMimeType(string value)
	{
		mimeType = value;
	}

	public DateTime GetCreationDate()
	{
		return creationDate;
	}

	public void SetCreationDate(DateTime value)
	{
		creationDate = value;
	}

	public DateTime GetModificationDate()
	{
		return modificationDate;
	}

	public void SetModificationDate(DateTime value)
	{
		modificationDate = value;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		ContentStream file = new ContentStream();
		file.SetData(data);
		file.SetName("Type", "EmbeddedFile");
		// Without a MIME type, the stream is tagged as generic binary data.
		file.SetName("Subtype", string.IsNullOrEmpty(mimeType) ? "application/octet-stream" : mimeType);
		PdfDictionary parameters = new PdfDictionary();
		parameters.Set("Size", data.Length);
		parameters.SetValue("CreationDate", creationDate);
		parameters.SetValue("ModDate", modificationDate);
		using (MD5 md5 = MD5.Create())
		{
			// The checksum is the MD5 of the embedded bytes, written as a byte string.
			parameters.Set("CheckSum", new ByteEncoding(md5.ComputeHash(data), true));
		}
		file.Set("Params", parameters);
		PdfDictionary embedded = new PdfDictionary();
		// F and UF in both dictionaries point at the same stream and the same name, so a reader
		// that looks up either key finds it.
		embedded.Set("F", new PdfReference(file));
		embedded.Set("UF", new PdfReference(file));
		PdfDictionary specification = new PdfDictionary();
		specification.SetName("Type", "Filespec");
		specification.Set("F", new ByteEncoding(fileName));
		specification.Set("UF", new ByteEncoding(fileName));
		specification.Set("EF", embedded);
		// Only null leaves the description out; an empty string is still written.
		if (description != null)
		{
			specification.Set("Desc", new ByteEncoding(description));
		}
		return specification;
	}
}

/// <summary>
/// The attachments of a document, written as the EmbeddedFiles name tree (names sorted).
/// </summary>
internal class AttachmentListImpl : IColorSpace
{
	private List<AttachmentImpl> items = new List<AttachmentImpl>();

	public void Add(AttachmentImpl item)
	{
		if (item == null)
		{
			throw new ArgumentNullException("item");
		}
		items.Add(item);
	}

	public void Insert(int index, AttachmentImpl item)
	{
		if (item == null)
		{
			throw new ArgumentNullException("item");
		}
		items.Insert(index, item);
	}

	public void Remove(AttachmentImpl item)
	{
		items.Remove(item);
	}

	public void RemoveAt(int index)
	{
		items.RemoveAt(index);
	}

	public void Clear()
	{
		items.Clear();
	}

	internal int Count
	{
		get { return items.Count; }
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		List<AttachmentImpl> sorted = new List<AttachmentImpl>(items);
		// Sorting a copy leaves the list's own order as added. CompareOrdinal ranks by character
		// code, so 'Z.txt' comes before 'a.txt'. List.Sort is not stable, so attachments with
		// equal names may come out in either order.
		sorted.Sort(delegate(AttachmentImpl x, AttachmentImpl y) { return string.CompareOrdinal(x.GetFileName(), y.GetFileName()); });
		PdfArray names = new PdfArray();
		foreach (AttachmentImpl item in sorted)
		{
			names.Add(new ByteEncoding(item.GetFileName()));
			// Each name is paired with a reference to its attachment, giving a flat [name ref name
			// ref ...] array; with no attachments the array is empty.
			names.Add(new PdfReference(item));
		}
		PdfDictionary tree = new PdfDictionary();
		tree.Set("Names", names);
		return tree;
	}
}

/// <summary>
/// The annotations a page setup hands to its pages.
/// </summary>
internal class AnnotationList : ArrayList
{
	/// <summary>
	/// Overridden so that the copy is an AnnotationList rather than a plain ArrayList; the
	/// annotations themselves are shared, not copied.
	/// </summary>
	public override object Clone()
	{
		AnnotationList copy = new AnnotationList();
		copy.AddRange(this);
		return copy;
	}
}

/// <summary>
/// The conformance a new document is written for.
/// </summary>
internal enum ConformanceLevel
{
	None,
	PdfA1B
}

/// <summary>
/// The viewer preferences of a new document: the page mode, written as /PageMode.
/// </summary>
internal class ViewerPreferencesImpl
{
	private InputKind pageMode = InputKind.a;

	internal InputKind PageMode
	{
		get { return pageMode; }
		set { pageMode = value; }
	}

	internal void WriteTo(PdfDictionary catalog)
	{
		// At the initial page mode InputKind.a nothing is written, so the catalog gets no
		// /PageMode entry.
		if (pageMode != InputKind.a)
		{
			catalog.SetName("PageMode", PageModeNames.ToName(pageMode));
		}
	}
}

/// <summary>
/// The transition of a page: its style, dimension, motion, direction and duration, written as the
/// page's /Trans dictionary.
/// </summary>
internal class PageTransitionDictionary : IColorSpace
{
	internal int Style;
	internal int Dimension;
	internal int Motion;
	internal int Direction;
	internal float Duration = 1f;
	internal bool IsSet;

	private static readonly string[] Styles = { "Split", "Blinds", "Box", "Wipe", "Dissolve", "Glitter", "R", "Fly", "Push", "Cover", "Uncover", "Fade" };

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary transition = new PdfDictionary();
		transition.SetName("Type", "Trans");
		// Style is clamped into the table: 15 picks the last entry and -3 the first.
		transition.SetName("S", Styles[Math.Max(0, Math.Min(Styles.Length - 1, Style))]);
				// Any non-zero Dimension or Motion gives the second choice, V or O.
				transition.SetName("Dm", Dimension == 0 ? "H" : "V");
		transition.SetName("M", Motion == 0 ? "I" : "O");
		transition.Set("Di", Direction);
		transition.Set("Dur", new PdfInteger(Duration));
		return transition;
	}
}

/// <summary>
/// The owner of elements: the elements it holds.
/// </summary>
internal class ElementHost
{
	private System.Collections.Generic.List<Element> elements = new System.Collections.Generic.List<Element>();

	/// <summary>
	/// The live list is returned, so callers add and remove elements on it directly.
	/// </summary>
	internal System.Collections.Generic.List<Element> Elements
	{
		get { return elements; }
	}
}
