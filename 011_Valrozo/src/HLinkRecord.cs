/*
 * Reads and writes the body of the HLINK record. The body holds the cell rectangle, the Hyperlink
 * Object's class id and stream version, and a flag word, then the display text, moniker and
 * location, each only when its flag is set. Flags derives the flag word from the kind and from
 * which strings are set. GetSize and WriteFields both follow that word, so their field sizes must
 * stay in step. ReadFields instead chooses the kind from the flags and from the moniker's class
 * id.
 */
using System;
using System.Text;

/// <summary>
/// 0x01B8 HLINK [MS-XLS 2.4.140]: a hyperlink of a range of cells: the cells, then a Hyperlink Object
/// [MS-OSHARED 2.3.7.1]: its display text, its target (a URL moniker, a file moniker, or a path kept as text)
/// and the location inside the target. The kinds (AlignmentKind2): b a URL, c a file, d a path kept as text,
/// e a link with no target outside (its display text names it).
/// </summary>
internal class HLinkRecord : RecordBase2
{
	/// <summary>
	/// Class ids written before the Hyperlink Object, a URL moniker and a file moniker. ReadFields
	/// compares against the URL one to choose between a URL and a file.
	/// </summary>
	private static readonly Guid LinkClass = new Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B");
	private static readonly Guid UrlMoniker = new Guid("79EAC9E0-BAF9-11CE-8C82-00AA004BA90B");
	private static readonly Guid FileMoniker = new Guid("00000303-0000-0000-C000-000000000046");

	/// <summary>
	/// Bits of the Hyperlink Object flag word; Flags builds the word and ReadFields tests it.
	/// </summary>
	private const int HasMoniker = 0x01;
	private const int IsAbsolute = 0x02;
	private const int SiteGaveDisplayName = 0x04;
	private const int HasLocation = 0x08;
	private const int HasDisplayName = 0x10;
	private const int MonikerSavedAsText = 0x100;

	private ushort firstRow;
	private ushort lastRow;
	private ushort firstColumn;
	private ushort lastColumn;
	/// <summary>
	/// New records start as URL links; ReadFields resets the kind to e before reading.
	/// </summary>
	private AlignmentKind2 kind = AlignmentKind2.b;
	private string displayName;
	private string url;
	private string path;
	private string savedPath;
	private string location;
	/// <summary>
	/// Only matters for file links: when it is false, IsAbsolute is left out of the flags.
	/// </summary>
	private bool absolute = true;

	public HLinkRecord()
	{
		this.SetRecordType(440);
	}

	internal void e(ushort value) { this.firstRow = value; }
	internal void b(ushort value) { this.firstColumn = value; }
	internal void c(ushort value) { this.lastRow = value; }
	internal void d(ushort value) { this.lastColumn = value; }
	internal ushort y() { return this.firstRow; }
	internal ushort am() { return this.firstColumn; }
	internal ushort ae() { return this.lastRow; }
	internal ushort k() { return this.lastColumn; }

	internal AlignmentKind2 aq() { return this.kind; }
	internal void a(AlignmentKind2 value) { this.kind = value; }

	/// <summary>The display text.</summary>
	internal void a(string value) { this.displayName = value; }
	internal string an() { return this.displayName; }
	internal void g(string value) { this.url = value; }
	internal string au() { return this.url; }
	internal void f(string value) { this.path = value; }
	internal string l() { return this.path; }
	internal void k(bool value) { this.absolute = value; }
	internal void b(string value) { this.savedPath = value; }
	internal string ag() { return this.savedPath; }
	internal void c(string value) { this.location = value; }
	internal string aj() { return this.location; }

	/// <summary>
	/// Kind e sets no moniker bits, so only the string bits can appear. Example: a file link with
	/// absolute false, display text and a location gives 0x01 | 0x10 | 0x04 | 0x08 = 0x1D.
	/// </summary>
	private int Flags()
	{
		int flags = 0;
		if (this.kind == AlignmentKind2.b || this.kind == AlignmentKind2.c || this.kind == AlignmentKind2.d)
		{
			flags |= HasMoniker;
			if (this.kind != AlignmentKind2.c || this.absolute)
			{
				flags |= IsAbsolute;
			}
			if (this.kind == AlignmentKind2.d)
			{
				flags |= MonikerSavedAsText;
			}
		}
		if (this.displayName != null)
		{
			flags |= HasDisplayName | SiteGaveDisplayName;
		}
		if (this.location != null)
		{
			flags |= HasLocation;
		}
		return flags;
	}

	/// <summary>
	/// A 4-byte character count plus UTF-16 characters and the ending null: "abc" takes 4 + 2 * 4 =
	/// 12 bytes.
	/// </summary>
	private static int TextSize(string text)
	{
		return 4 + 2 * (text.Length + 1);
	}

	internal override int GetSize(SerializationContext context)
	{
		int flags = this.Flags();
		// Cell rectangle (8 bytes), class id (16), then stream version and flags (4 bytes each).
		int size = 8 + 16 + 8;
		if ((flags & HasDisplayName) != 0)
		{
			size += TextSize(this.displayName);
		}
		if ((flags & HasMoniker) != 0)
		{
			if (this.kind == AlignmentKind2.d)
			{
				size += TextSize(this.savedPath ?? string.Empty);
			}
			else if (this.kind == AlignmentKind2.b)
			{
				// URL moniker: class id, a 4-byte byte length, then the UTF-16 text with its null.
				size += 16 + 4 + 2 * ((this.url ?? string.Empty).Length + 1);
			}
			else
			{
				// File moniker: class id, up-level count, ANSI length, ANSI text with its null,
				// two fixed 16-bit values, 20 reserved bytes and a zero Unicode size. That is 22
				// bytes plus the ANSI text plus 28, as WriteFields writes.
				size += 16 + 2 + 4 + RecordBase2.GetEncoding().GetByteCount(FilePath()) + 1 + 2 + 2 + 20 + 4;
			}
		}
		if ((flags & HasLocation) != 0)
		{
			size += TextSize(this.location);
		}
		return size;
	}

	private string FilePath()
	{
		return this.path ?? string.Empty;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int start = offset;
		int flags = this.Flags();
		accessor.WriteRectFields(offset, new Bounds(this.firstRow, this.firstColumn, this.lastRow, this.lastColumn));
		offset += 8;
		accessor.WriteByteRange(offset, LinkClass.ToByteArray(), 0, 16);
		// Stream version 2 goes at offset 16, with the flag word right after it.
		accessor.WriteUInt32(offset + 16, 2);
		accessor.WriteInt32(offset + 20, flags);
		offset += 24;
		if ((flags & HasDisplayName) != 0)
		{
			offset = WriteText(accessor, offset, this.displayName);
		}
		if ((flags & HasMoniker) != 0)
		{
			if (this.kind == AlignmentKind2.d)
			{
				offset = WriteText(accessor, offset, this.savedPath ?? string.Empty);
			}
			else if (this.kind == AlignmentKind2.b)
			{
				byte[] chars = Encoding.Unicode.GetBytes((this.url ?? string.Empty) + "\0");
				accessor.WriteByteRange(offset, UrlMoniker.ToByteArray(), 0, 16);
				accessor.WriteInt32(offset + 16, chars.Length);
				accessor.WriteByteRange(offset + 20, chars, 0, chars.Length);
				offset += 20 + chars.Length;
			}
			else
			{
				byte[] ansi = RecordBase2.GetEncoding().GetBytes(FilePath() + "\0");
				accessor.WriteByteRange(offset, FileMoniker.ToByteArray(), 0, 16);
				// The up-level count is always written as 0, so any "..\" prefixes stay inside the
				// ANSI path text.
				accessor.WriteUInt16(offset + 16, 0);
				accessor.WriteInt32(offset + 18, ansi.Length);
				accessor.WriteByteRange(offset + 22, ansi, 0, ansi.Length);
				offset += 22 + ansi.Length;
				accessor.WriteUInt16(offset, 0xFFFF);
				accessor.WriteUInt16(offset + 2, 0xDEAD);
				accessor.WriteByteRange(offset + 4, new byte[20], 0, 20);
				// A Unicode size of zero means no Unicode path follows.
				accessor.WriteInt32(offset + 24, 0);
				offset += 28;
			}
		}
		if ((flags & HasLocation) != 0)
		{
			offset = WriteText(accessor, offset, this.location);
		}
		// dataSize records the number of bytes written from start.
		this.dataSize = offset - start;
	}

	/// <summary>A HyperlinkString: the character count with the ending null, then the characters.</summary>
	private static int WriteText(BinaryAccessor accessor, int offset, string text)
	{
		// The count is in characters, including the null. The URL moniker, by contrast, stores a
		// byte length.
		byte[] chars = Encoding.Unicode.GetBytes(text + "\0");
		accessor.WriteInt32(offset, text.Length + 1);
		accessor.WriteByteRange(offset + 4, chars, 0, chars.Length);
		return offset + 4 + chars.Length;
	}

	/// <summary>
	/// Reads count UTF-16 characters, trims trailing nulls and moves offset past all of them.
	/// </summary>
	private static string ReadText(BinaryAccessor accessor, ref int offset)
	{
		int count = accessor.ReadInt32(offset);
		string text = accessor.ReadString(offset + 4, 2 * count, Encoding.Unicode, true).TrimEnd('\0');
		offset += 4 + 2 * count;
		return text;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		Bounds cells = accessor.ReadRectFields(offset);
		this.firstRow = (ushort)cells.Top;
		this.lastRow = (ushort)cells.Bottom;
		this.firstColumn = (ushort)cells.Left;
		this.lastColumn = (ushort)cells.Right;
		// The flags follow the 8-byte rectangle, the 16-byte class id and the 4-byte version,
		// hence offset + 28; reading resumes at offset + 32.
		int flags = accessor.ReadInt32(offset + 28);
		offset += 32;
		// Kind e stands unless a moniker bit is set.
		this.kind = AlignmentKind2.e;
		this.displayName = (flags & HasDisplayName) != 0 ? ReadText(accessor, ref offset) : null;
		// A string under bit 0x80 is read and dropped so that the later fields line up.
		if ((flags & 0x80) != 0)
		{
			ReadText(accessor, ref offset);
		}
		if ((flags & HasMoniker) != 0 && (flags & MonikerSavedAsText) != 0)
		{
			this.kind = AlignmentKind2.d;
			this.savedPath = ReadText(accessor, ref offset);
		}
		else if ((flags & HasMoniker) != 0)
		{
			byte[] id = new byte[16];
			accessor.WriteBytes(offset, id, 0, 16);
			offset += 16;
			// For a URL moniker, size is a byte length, not a character count.
			if (new Guid(id) == UrlMoniker)
			{
				this.kind = AlignmentKind2.b;
				int size = accessor.ReadInt32(offset);
				this.url = accessor.ReadString(offset + 4, size, Encoding.Unicode, true).TrimEnd('\0');
				offset += 4 + size;
			}
			else
			{
				this.kind = AlignmentKind2.c;
				// The absolute setting is taken from the flag only for file links.
				this.absolute = (flags & IsAbsolute) != 0;
				int up = accessor.ReadUInt16(offset);
				int size = accessor.ReadInt32(offset + 2);
				this.path = accessor.ReadString(offset + 6, size, RecordBase2.GetEncoding(), false).TrimEnd('\0');
				// Each up-level step puts "..\" in front of the path. Example: a count of 2 and
				// "a.xls" give "..\..\a.xls".
				for (int i = 0; i < up; i++)
				{
					this.path = "..\\" + this.path;
				}
				// Skips the ANSI text, the two fixed 16-bit values and the 20 reserved bytes.
				offset += 6 + size + 24;
				int unicodeSize = accessor.ReadInt32(offset);
				offset += 4;
				// A Unicode path, when present, replaces the ANSI path, including any "..\"
				// prefixes added above. Its text starts 6 bytes in, after a 4-byte byte count and
				// a 2-byte field.
				if (unicodeSize > 0)
				{
					int bytes = accessor.ReadInt32(offset);
					this.path = accessor.ReadString(offset + 6, bytes, Encoding.Unicode, true);
					offset += unicodeSize;
				}
			}
		}
		this.location = (flags & HasLocation) != 0 ? ReadText(accessor, ref offset) : null;
	}
}
