/*
 * Holds one compound file directory entry, either parsed from its 128-byte slot or built in
 * memory, and writes it back in the same layout. After loading, LinkChildren turns the raw sibling
 * and child indexes into the children list. Before writing, BuildTree turns that list back into a
 * sorted, balanced red-black sibling tree whose root becomes the child link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// One 128-byte entry of the compound file directory [MS-CFB 2.6]: a storage, a stream or the root.
/// </summary>
internal class DirectoryEntry
{
	internal enum EntryKind
	{
		Empty = 0,
		Storage = 1,
		Stream = 2,
		Root = 5
	}

	internal const int Size = 128;
	internal const int NoStream = -1;

	private string name;
	private EntryKind kind;
	private int index;
	/// <summary>
	/// Color 1 is black and 0 is red; new entries start black.
	/// </summary>
	private byte color = 1;
	private int left = NoStream;
	private int right = NoStream;
	private int child = NoStream;
	private Guid clsid;
	private uint stateBits;
	private long created;
	private long modified;
	private int startSector = -2;
	private uint size;
	private readonly List<DirectoryEntry> children = new List<DirectoryEntry>();

	/// <summary>
	/// The last sector reached when writing at an offset, and the stream position just past it.
	/// </summary>
	internal int flq = -1;
	internal int flp;

	internal DirectoryEntry(string name, EntryKind kind, int index)
	{
		this.name = name;
		this.kind = kind;
		this.index = index;
	}

	internal DirectoryEntry(byte[] data, int offset, int index)
	{
		this.index = index;
		// The stored length counts bytes including the 2-byte terminator; dropping the terminator
		// and clamping to 0..62 keeps the read inside the name field, so a stored 10 gives 8
		// bytes, which is four characters.
		int nameLength = BitConverter.ToUInt16(data, offset + 64);
		nameLength = Math.Min(Math.Max(nameLength - 2, 0), 62);
		this.name = Encoding.Unicode.GetString(data, offset, nameLength);
		this.kind = (EntryKind)data[offset + 66];
		this.color = data[offset + 67];
		this.left = BitConverter.ToInt32(data, offset + 68);
		this.right = BitConverter.ToInt32(data, offset + 72);
		this.child = BitConverter.ToInt32(data, offset + 76);
		byte[] guid = new byte[16];
		Buffer.BlockCopy(data, offset + 80, guid, 0, 16);
		this.clsid = new Guid(guid);
		this.stateBits = BitConverter.ToUInt32(data, offset + 96);
		this.created = BitConverter.ToInt64(data, offset + 100);
		this.modified = BitConverter.ToInt64(data, offset + 108);
		this.startSector = BitConverter.ToInt32(data, offset + 116);
		this.size = BitConverter.ToUInt32(data, offset + 120);
	}

	internal string Name
	{
		get { return this.name; }
	}

	internal int Index
	{
		get { return this.index; }
	}

	/// <summary>
	/// The entries of a storage, in no particular order; the sibling tree is built when written.
	/// </summary>
	internal List<DirectoryEntry> Children
	{
		get { return this.children; }
	}

	internal int a()
	{
		return this.startSector;
	}

	/// <summary>
	/// A new start sector makes the remembered write position stale, so flq and flp are reset.
	/// </summary>
	internal void a(int sector)
	{
		this.startSector = sector;
		this.flq = -1;
		this.flp = 0;
	}

	internal void a(uint length)
	{
		this.size = length;
	}

	internal uint m()
	{
		return this.size;
	}

	internal EntryKind g()
	{
		return this.kind;
	}

	internal void a(EntryKind value)
	{
		this.kind = value;
	}

	internal void a(DateTime time)
	{
		this.created = time.ToFileTime();
	}

	internal void b(DateTime time)
	{
		this.modified = time.ToFileTime();
	}

	/// <summary>
	/// Links the children read from a directory into the entries' lists.
	/// </summary>
	internal void LinkChildren(List<DirectoryEntry> entries)
	{
		Stack<int> pending = new Stack<int>();
		HashSet<int> seen = new HashSet<int>();
		pending.Push(this.child);
		while (pending.Count > 0)
		{
			int id = pending.Pop();
			// Bad links, NoStream included, are skipped and each index is taken only once, so a
			// cycle in a damaged file cannot loop forever.
			if (id < 0 || id >= entries.Count || !seen.Add(id))
			{
				continue;
			}
			DirectoryEntry entry = entries[id];
			this.children.Add(entry);
			pending.Push(entry.left);
			pending.Push(entry.right);
		}
	}

	/// <summary>
	/// Builds a balanced red-black tree of the children, ordered as [MS-CFB 2.6.4] asks, and sets the
	/// child link to its root.
	/// </summary>
	internal void BuildTree()
	{
		List<DirectoryEntry> sorted = new List<DirectoryEntry>(this.children);
		sorted.RemoveAll(e => e.kind == EntryKind.Empty);
		sorted.Sort(Compare);
		int depth = 0;
		// Depth is the bit length of the count: 5 gives 5, 2, 1 and so depth 3, and a perfect tree
		// of that depth needs 7 entries.
		for (int count = sorted.Count; count > 0; count >>= 1)
		{
			depth++;
		}
		bool perfect = sorted.Count == (1 << depth) - 1;
		// A perfect tree never reaches level int.MaxValue and is all black; otherwise only the
		// partly filled bottom level is red, which keeps the black count equal on all paths. No
		// children gives depth 0, a perfect tree and a child link of NoStream.
		this.child = Link(sorted, 0, sorted.Count - 1, 1, perfect ? int.MaxValue : depth);
	}

	private static int Link(List<DirectoryEntry> sorted, int first, int last, int level, int redLevel)
	{
		if (first > last)
		{
			return NoStream;
		}
		// Takes the upper middle: for 0..4 the root is 2, then 1 and 4 below it, and 0 and 3 sit
		// red at level 3.
		int middle = (first + last + 1) / 2;
		DirectoryEntry entry = sorted[middle];
		entry.color = (byte)(level == redLevel ? 0 : 1);
		entry.left = Link(sorted, first, middle - 1, level + 1, redLevel);
		entry.right = Link(sorted, middle + 1, last, level + 1, redLevel);
		return entry.index;
	}

	internal static int Compare(DirectoryEntry x, DirectoryEntry y)
	{
		// Shorter names sort first, and equal lengths compare ordinally after upper-casing, so B
		// comes before AA.
		int result = x.name.Length.CompareTo(y.name.Length);
		if (result != 0)
		{
			return result;
		}
		return string.CompareOrdinal(x.name.ToUpperInvariant(), y.name.ToUpperInvariant());
	}

	internal void Write(BinaryWriter writer)
	{
		byte[] nameBytes = new byte[64];
		int nameLength = 0;
		if (this.kind != EntryKind.Empty)
		{
			// 31 characters fit the 64-byte field along with the terminator, which the zero-filled
			// buffer supplies; the written length counts it.
			string text = this.name.Length > 31 ? this.name.Substring(0, 31) : this.name;
			nameLength = Encoding.Unicode.GetBytes(text, 0, text.Length, nameBytes, 0) + 2;
		}
		writer.Write(nameBytes);
		writer.Write((ushort)nameLength);
		writer.Write((byte)this.kind);
		if (this.kind == EntryKind.Empty)
		{
			writer.Write((byte)0);
			writer.Write(NoStream);
			writer.Write(NoStream);
			writer.Write(NoStream);
			writer.Write(new byte[52]);
			return;
		}
		// Streams write NoStream as their child and zero for both times.
		bool storage = this.kind != EntryKind.Stream;
		writer.Write(this.color);
		writer.Write(this.left);
		writer.Write(this.right);
		writer.Write(storage ? this.child : NoStream);
		writer.Write(this.clsid.ToByteArray());
		writer.Write(this.stateBits);
		writer.Write(storage ? this.created : 0L);
		writer.Write(storage ? this.modified : 0L);
		writer.Write(this.startSector);
		writer.Write((ulong)this.size);
	}
}
