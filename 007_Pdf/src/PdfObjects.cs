using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Base of every PDF object. An object writes itself with a(writer); a PdfReference writes "n 0 R"
/// and leaves the object it points to for the writer's object table.
/// </summary>
internal abstract class ContentEntry
{
	internal abstract void a(IStreamWriter writer);

	/// <summary>
	/// A copy whose containers are new and whose leaves and references are shared.
	/// </summary>
	internal virtual ContentEntry Copy()
	{
		return this;
	}

	public override string ToString()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			a(new Serializer(stream));
			return Serializer.Latin1.GetString(stream.ToArray());
		}
	}
}

/// <summary>
/// An object that stands in a document through the object it returns, such as an annotation through
/// its dictionary. A reference to it writes that object.
/// </summary>
internal interface IColorSpace
{
	ContentEntry GetContentEntry();
}

/// <summary>
/// Raised on a dictionary or stream just before the writer writes it.
/// </summary>
internal delegate void DataChangedHandler(object sender, WriterEventArgs e);

internal sealed class PdfNull : ContentEntry
{
	public static readonly PdfNull Value = new PdfNull();

	private PdfNull()
	{
	}

	internal override void a(IStreamWriter writer)
	{
		writer.Write("null");
	}
}

internal class PdfBoolean : ContentEntry
{
	private bool value;

	public PdfBoolean(bool value)
	{
		this.value = value;
	}

	public bool Value()
	{
		return value;
	}

	internal override void a(IStreamWriter writer)
	{
		writer.Write(value ? "true" : "false");
	}
}

/// <summary>
/// A PDF number. Integers keep their integer form; other values are written with up to five
/// decimals.
/// </summary>
internal class PdfInteger : ContentEntry
{
	private double value;
	private bool integral;

	public PdfInteger()
	{
		integral = true;
	}

	public PdfInteger(int value)
	{
		this.value = value;
		integral = true;
	}

	public PdfInteger(long value)
	{
		this.value = value;
		integral = true;
	}

	public PdfInteger(float value)
	{
		this.value = value;
	}

	public PdfInteger(double value)
	{
		this.value = value;
	}

	public int IntValue()
	{
		return (int)Math.Round(value);
	}

	public float FloatValue()
	{
		return (float)value;
	}

	public long Size
	{
		get { return (long)value; }
	}

	internal override void a(IStreamWriter writer)
	{
		if (integral || value == Math.Floor(value) && Math.Abs(value) < 1e15)
		{
			writer.Write((long)value);
		}
		else
		{
			writer.Write(Serializer.FormatNumber(value));
		}
	}
}

/// <summary>
/// A PDF name. Two names are equal when their values are; PdfName.b is the decompiled ==.
/// </summary>
internal class PdfName : ContentEntry
{
	private string value;

	public PdfName(string value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		this.value = value;
	}

	public PdfName(Enum value) : this(value.ToString())
	{
	}

	public string Value()
	{
		return value;
	}

	public static PdfName a(string value)
	{
		return new PdfName(value);
	}

	public static bool b(PdfName left, PdfName right)
	{
		if ((object)left == null)
		{
			return (object)right == null;
		}
		return left.Equals(right);
	}

	public override bool Equals(object obj)
	{
		PdfName other = obj as PdfName;
		return other != null && other.value == value;
	}

	public override int GetHashCode()
	{
		return value.GetHashCode();
	}

	internal override void a(IStreamWriter writer)
	{
		StringBuilder text = new StringBuilder("/");
		foreach (byte b in Serializer.Latin1.GetBytes(value))
		{
			if (b < 0x21 || b > 0x7e || "#()<>[]{}/%".IndexOf((char)b) >= 0)
			{
				text.Append('#').Append(b.ToString("X2"));
			}
			else
			{
				text.Append((char)b);
			}
		}
		writer.Write(text.ToString());
	}
}

/// <summary>
/// A PDF string. Text that PDFDocEncoding cannot hold is written as UTF-16BE with a byte order
/// mark; strings read from a file keep their bytes.
/// </summary>
internal class ByteEncoding : ContentEntry
{
	private byte[] data;
	private bool hex;

	public ByteEncoding(string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		bool wide = false;
		foreach (char ch in text)
		{
			if (ch > 0xff)
			{
				wide = true;
				break;
			}
		}
		if (wide)
		{
			byte[] bytes = Encoding.BigEndianUnicode.GetBytes(text);
			data = new byte[bytes.Length + 2];
			data[0] = 0xfe;
			data[1] = 0xff;
			bytes.CopyTo(data, 2);
			hex = true;
		}
		else
		{
			data = Serializer.Latin1.GetBytes(text);
		}
	}

	internal ByteEncoding(byte[] data, bool hex)
	{
		this.data = data;
		this.hex = hex;
	}

	/// <summary>
	/// The bytes of a string, one byte a character; "\r\n" gives 13, 10.
	/// </summary>
	public static byte[] ToBytes(string text)
	{
		return Serializer.Latin1.GetBytes(text);
	}

	internal byte[] GetBytes()
	{
		return data;
	}

	internal void SetBytes(byte[] value)
	{
		data = value;
	}

	/// <summary>
	/// The text of the string: UTF-16BE when it starts with a byte order mark, otherwise one
	/// character a byte.
	/// </summary>
	public string Text()
	{
		if (data.Length >= 2 && data[0] == 0xfe && data[1] == 0xff)
		{
			return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
		}
		return Serializer.Latin1.GetString(data);
	}

	internal override void a(IStreamWriter writer)
	{
		if (hex)
		{
			StringBuilder text = new StringBuilder("<");
			foreach (byte b in data)
			{
				text.Append(b.ToString("X2"));
			}
			writer.Write(text.Append('>').ToString());
			return;
		}
		MemoryStream output = new MemoryStream(data.Length + 2);
		output.WriteByte((byte)'(');
		foreach (byte b in data)
		{
			switch (b)
			{
			case (byte)'(':
			case (byte)')':
			case (byte)'\\':
				output.WriteByte((byte)'\\');
				output.WriteByte(b);
				break;
			case 13:
				output.WriteByte((byte)'\\');
				output.WriteByte((byte)'r');
				break;
			case 10:
				output.WriteByte((byte)'\\');
				output.WriteByte((byte)'n');
				break;
			default:
				output.WriteByte(b);
				break;
			}
		}
		output.WriteByte((byte)')');
		writer.Write(output.ToArray());
	}
}

/// <summary>
/// A PDF array.
/// </summary>
internal class PdfArray : ContentEntry, IEnumerable<ContentEntry>
{
	private List<ContentEntry> items = new List<ContentEntry>();

	public PdfArray()
	{
	}

	public PdfArray(PdfArray array)
	{
		if (array != null)
		{
			items.AddRange(array.items);
		}
	}

	public PdfArray(ContentEntry[] values)
	{
		items.AddRange(values);
	}

	public PdfArray(int[] values)
	{
		foreach (int value in values)
		{
			items.Add(new PdfInteger(value));
		}
	}

	public PdfArray(float[] values)
	{
		foreach (float value in values)
		{
			items.Add(new PdfInteger(value));
		}
	}

	public PdfArray(double[] values)
	{
		foreach (double value in values)
		{
			items.Add(new PdfInteger(value));
		}
	}

	/// <summary>
	/// Adds an element at the end.
	/// </summary>
	public void Add(ContentEntry entry)
	{
		items.Add(entry);
	}

	/// <summary>
	/// Inserts an element at an index.
	/// </summary>
	public void Insert(int index, ContentEntry entry)
	{
		items.Insert(index, entry);
	}

	/// <summary>
	/// Removes the first element equal to entry; references are equal when they point to the same
	/// object.
	/// </summary>
	public void Remove(ContentEntry entry)
	{
		items.Remove(entry);
	}

	/// <summary>
	/// Removes the element at an index.
	/// </summary>
	public void RemoveAt(int index)
	{
		items.RemoveAt(index);
	}

	public ContentEntry Get(int index)
	{
		return items[index];
	}

	/// <summary>
	/// Sets the element at an index.
	/// </summary>
	public void Set(int index, ContentEntry entry)
	{
		items[index] = entry;
	}

	public int Count()
	{
		return items.Count;
	}

	/// <summary>
	/// Removes every element.
	/// </summary>
	public void Clear()
	{
		items.Clear();
	}

	/// <summary>
	/// Drops repeated elements, keeping the first of each.
	/// </summary>
	public void RemoveDuplicates()
	{
		List<ContentEntry> distinct = new List<ContentEntry>();
		foreach (ContentEntry entry in items)
		{
			if (!distinct.Contains(entry))
			{
				distinct.Add(entry);
			}
		}
		items = distinct;
	}

	public int IndexOf(ContentEntry entry)
	{
		return items.IndexOf(entry);
	}

	/// <summary>
	/// Adds an element unless an equal one is already there.
	/// </summary>
	public void Include(ContentEntry entry)
	{
		if (!items.Contains(entry))
		{
			items.Add(entry);
		}
	}

	internal override ContentEntry Copy()
	{
		PdfArray copy = new PdfArray();
		foreach (ContentEntry entry in items)
		{
			copy.items.Add(entry == null ? null : entry.Copy());
		}
		return copy;
	}

	public IEnumerator<ContentEntry> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return items.GetEnumerator();
	}

	internal override void a(IStreamWriter writer)
	{
		writer.Write("[");
		for (int i = 0; i < items.Count; i++)
		{
			if (i > 0)
			{
				writer.Write(" ");
			}
			writer.Write(items[i] ?? PdfNull.Value);
		}
		writer.Write("]");
	}
}

/// <summary>
/// A PDF dictionary. Keys keep their insertion order. The handlers added with AddDataChanged(handler) run just
/// before the dictionary is written.
/// </summary>
internal class PdfDictionary : ContentEntry
{
	private Dictionary<PdfName, ContentEntry> items = new Dictionary<PdfName, ContentEntry>();
	private DataChangedHandler dataChanged;

	public PdfDictionary()
	{
	}

	public PdfDictionary(PdfDictionary dictionary)
	{
		foreach (KeyValuePair<PdfName, ContentEntry> item in dictionary.items)
		{
			items[item.Key] = item.Value;
		}
	}

	/// <summary>
	/// Sets an entry; a null value removes it.
	/// </summary>
	public void Set(string key, ContentEntry value)
	{
		if (value == null)
		{
			items.Remove(new PdfName(key));
			return;
		}
		items[new PdfName(key)] = value;
	}

	/// <summary>
	/// Sets an entry to an indirect reference to the object a wrapper stands for.
	/// </summary>
	public void Set(string key, IColorSpace value)
	{
		Set(key, value == null ? null : (ContentEntry)new PdfReference(value));
	}

	public void Set(string key, bool value)
	{
		Set(key, new PdfBoolean(value));
	}

	public void Set(string key, int value)
	{
		Set(key, new PdfInteger(value));
	}

	/// <summary>
	/// Sets or removes key in dictionary: a reference to the wrapper, or nothing when it is null.
	/// </summary>
	public static void a(PdfDictionary dictionary, string key, IColorSpace wrapper)
	{
		dictionary.Set(key, wrapper);
	}

	/// <summary>
	/// The entry under key as written, or null; a reference is not followed.
	/// </summary>
	public ContentEntry Get(string key)
	{
		ContentEntry value;
		items.TryGetValue(new PdfName(key), out value);
		return value;
	}

	public ContentEntry Get(PdfName key)
	{
		ContentEntry value;
		items.TryGetValue(key, out value);
		return value;
	}

	public bool ContainsKey(string key)
	{
		return items.ContainsKey(new PdfName(key));
	}

	public void Remove(string key)
	{
		items.Remove(new PdfName(key));
	}

	public IDictionary<PdfName, ContentEntry> Entries()
	{
		return items;
	}

	public ICollection<PdfName> Keys()
	{
		return new List<PdfName>(items.Keys);
	}

	public ICollection<ContentEntry> Values()
	{
		return new List<ContentEntry>(items.Values);
	}

	public void Set(string key, float value)
	{
		Set(key, new PdfInteger(value));
	}

	public void SetName(string key, string value)
	{
		Set(key, new PdfName(value));
	}

	public void SetString(string key, string value)
	{
		Set(key, new ByteEncoding(value));
	}

	public void SetValue(string key, int value)
	{
		Set(key, new PdfInteger(value));
	}

	/// <summary>
	/// Writes a date as a PDF date string, such as D:20261201093000+01'00'.
	/// </summary>
	public void SetValue(string key, DateTime value)
	{
		Set(key, new ByteEncoding(Serializer.FormatDate(value)));
	}

	/// <summary>
	/// Adds a handler that runs before the dictionary is written.
	/// </summary>
	public void AddDataChanged(DataChangedHandler handler)
	{
		dataChanged += handler;
	}

	internal void RaiseDataChanged(IStreamWriter writer)
	{
		if (dataChanged != null)
		{
			dataChanged(this, new WriterEventArgs(writer));
		}
	}

	internal override ContentEntry Copy()
	{
		PdfDictionary copy = new PdfDictionary();
		foreach (KeyValuePair<PdfName, ContentEntry> item in items)
		{
			copy.items[item.Key] = item.Value == null ? null : item.Value.Copy();
		}
		return copy;
	}

	internal override void a(IStreamWriter writer)
	{
		RaiseDataChanged(writer);
		WriteEntries(writer, items);
	}

	internal static void WriteEntries(IStreamWriter writer, IEnumerable<KeyValuePair<PdfName, ContentEntry>> entries)
	{
		writer.Write("<<");
		foreach (KeyValuePair<PdfName, ContentEntry> item in entries)
		{
			writer.Write(item.Key);
			writer.Write(" ");
			writer.Write(item.Value ?? PdfNull.Value);
			writer.Write(" ");
		}
		writer.Write(">>");
	}
}

/// <summary>
/// An indirect reference. It points either to an object held in memory (a ContentEntry or a
/// wrapper that stands for one) or to an object of a parsed file, which is read on first use.
/// PdfReference.a and PdfReference.b are the decompiled != and ==.
/// </summary>
internal class PdfReference : ContentEntry
{
	private object target;
	private PdfParser source;
	private int number;
	private int generation;

	public PdfReference(object target)
	{
		if (target == null)
		{
			throw new ArgumentNullException("target");
		}
		this.target = target;
	}

	internal PdfReference(PdfParser source, int number, int generation)
	{
		this.source = source;
		this.number = number;
		this.generation = generation;
	}

	/// <summary>
	/// The object the reference points to, or null for a free or missing object.
	/// </summary>
	public ContentEntry Target()
	{
		object key = Key();
		IColorSpace wrapper = key as IColorSpace;
		if (wrapper != null)
		{
			return wrapper.GetContentEntry();
		}
		return key as ContentEntry;
	}

	/// <summary>
	/// The object number in the file the reference was read from; 0 for an object in memory.
	/// </summary>
	public int ObjectNumber()
	{
		return number;
	}

	/// <summary>
	/// The identity of the target: the wrapper, the object, or the object read from the file.
	/// </summary>
	internal object Key()
	{
		if (target == null && source != null)
		{
			target = source.GetObject(number, generation);
		}
		return target;
	}

	public static bool a(PdfReference left, PdfReference right)
	{
		return !b(left, right);
	}

	public static bool b(PdfReference left, PdfReference right)
	{
		if ((object)left == null)
		{
			return (object)right == null;
		}
		return left.Equals(right);
	}

	public override bool Equals(object obj)
	{
		PdfReference other = obj as PdfReference;
		if (other == null)
		{
			return false;
		}
		if (source != null && other.source == source)
		{
			return number == other.number;
		}
		return ReferenceEquals(Identity(Key()), Identity(other.Key()));
	}

	public override int GetHashCode()
	{
		return source != null ? number : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Identity(Key()));
	}

	/// <summary>
	/// A layer is the content stream it holds, so a page's layer and the reference read from its
	/// Contents array are the same object.
	/// </summary>
	private static object Identity(object key)
	{
		Layer layer = key as Layer;
		return layer != null ? ((IColorSpace)layer).GetContentEntry() : key;
	}

	internal override void a(IStreamWriter writer)
	{
		object key = Key();
		if (key == null || writer.Settings == null)
		{
			writer.Write("null");
			return;
		}
		writer.Write(writer.Settings.RegisterObject(key));
		writer.Write(" 0 R");
	}
}

/// <summary>
/// Follows a reference to its object; any other object is returned as it is.
/// </summary>
internal class ObjectResolver
{
	public ObjectResolver()
	{
	}

	public ContentEntry Resolve(ContentEntry entry)
	{
		PdfReference reference = entry as PdfReference;
		if (reference != null)
		{
			return reference.Target();
		}
		return entry;
	}
}

/// <summary>
/// A PDF stream: a dictionary with data. The data is kept as stored, with the filters that /Filter
/// names; Decode() decodes it in place. A stream with no filter is compressed when the document is
/// written with compression.
/// </summary>
internal class ContentStream : PdfDictionary
{
	private MemoryStream data = new MemoryStream();

	public ContentStream()
	{
	}

	internal ContentStream(PdfDictionary dictionary, byte[] data) : base(dictionary)
	{
		this.data = new MemoryStream();
		this.data.Write(data, 0, data.Length);
	}

	/// <summary>
	/// The decoded data, ready to be appended to.
	/// </summary>
	public MemoryStream GetDataStream()
	{
		Decode();
		data.Seek(0, SeekOrigin.End);
		return data;
	}

	/// <summary>
	/// Empties the data and drops its filters.
	/// </summary>
	public void ResetData()
	{
		data = new MemoryStream();
		Remove("Filter");
		Remove("DecodeParms");
	}

	/// <summary>
	/// The data as stored now: decoded once Decode() has run.
	/// </summary>
	public byte[] GetData()
	{
		return data.ToArray();
	}

	/// <summary>
	/// Replaces the data with decoded bytes.
	/// </summary>
	public void SetData(byte[] value)
	{
		ResetData();
		data.Write(value, 0, value.Length);
	}

	public MemoryStream GetStoredDataStream()
	{
		return data;
	}

	/// <summary>
	/// Decodes the data in place through its filters, as far as they are known here. DCTDecode and
	/// the other image codecs stay on the stream.
	/// </summary>
	public void Decode()
	{
		List<string> filters = StreamFilter.Names(Get("Filter"));
		if (filters.Count == 0)
		{
			return;
		}
		List<ContentEntry> parms = StreamFilter.Parameters(Get("DecodeParms"), filters.Count);
		byte[] bytes = data.ToArray();
		int done = 0;
		while (done < filters.Count)
		{
			byte[] decoded = StreamFilter.Decode(filters[done], bytes, PdfHelpers.CastAs<PdfDictionary>(parms[done]));
			if (decoded == null)
			{
				break;
			}
			bytes = decoded;
			done++;
		}
		if (done == 0)
		{
			return;
		}
		data = new MemoryStream();
		data.Write(bytes, 0, bytes.Length);
		if (done == filters.Count)
		{
			Remove("Filter");
			Remove("DecodeParms");
		}
		else
		{
			PdfArray rest = new PdfArray();
			PdfArray restParms = new PdfArray();
			for (int k = done; k < filters.Count; k++)
			{
				rest.Add(new PdfName(filters[k]));
				restParms.Add(parms[k] ?? PdfNull.Value);
			}
			Set("Filter", rest);
			Set("DecodeParms", restParms);
		}
	}

	public static byte[] ReadAllBytes(Stream stream)
	{
		MemoryStream output = new MemoryStream();
		PdfHelpers.CopyStream(stream, output);
		return output.ToArray();
	}

	internal override ContentEntry Copy()
	{
		return this;
	}

	internal override void a(IStreamWriter writer)
	{
		Save(writer);
	}

	/// <summary>
	/// Writes the dictionary, with its Length, and the data.
	/// </summary>
	public virtual void Save(IStreamWriter writer)
	{
		RaiseDataChanged(writer);
		byte[] bytes = data.ToArray();
		Dictionary<PdfName, ContentEntry> entries = new Dictionary<PdfName, ContentEntry>(Entries());
		StreamFilter filter = writer.Settings == null ? null : writer.Settings.GetFilter();
		if (filter != null && filter.IsEnabled() && bytes.Length > 0 && !entries.ContainsKey(new PdfName("Filter")))
		{
			bytes = filter.Encode(bytes);
			entries[new PdfName("Filter")] = new PdfName("FlateDecode");
		}
		entries.Remove(new PdfName("Length"));
		entries[new PdfName("Length")] = new PdfInteger(bytes.Length);
		WriteEntries(writer, entries);
		writer.Write("\r\nstream\r\n");
		writer.Write(bytes);
		writer.Write("\r\nendstream");
	}
}
