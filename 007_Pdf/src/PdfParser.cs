/*
 * Parses a PDF held as a byte array into objects on demand, and wraps the result as an editable
 * document whose page tree is flattened into an ordered list. The PdfParser constructor walks the
 * cross-reference chain back from the last startxref, falls back to scanning "n g obj" headers,
 * and then builds a security handler from the trailer's Encrypt entry. GetObject reads each object
 * lazily and caches it, and the shared loading set stops reference cycles. Objects inside object
 * streams are read by a child parser that shares the owner's xref, cache and loading maps.
 * PdfDocument opens a parser, takes the catalog and loads every leaf page into LoadedPageList,
 * copying inherited attributes onto each page; BuildCatalog later writes a fresh single-level page
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reads the objects of a PDF file held in memory: the cross-reference tables and streams (with
/// their /Prev chain), object streams, and the standard security handler (RC4 and AES-128). A file
/// whose cross-reference data cannot be read is indexed by scanning for "n g obj".
/// </summary>
internal class PdfParser
{
	/// <summary>
	/// The bytes being parsed; every offset and the position cursor index into this array. A child
	/// parser holds a decoded object stream's content here instead.
	/// </summary>
	private byte[] data;
	/// <summary>
	/// Cursor shared by the tokenizer and every read method, all of which move it, so callers set
	/// it before reading.
	/// </summary>
	private int position;
	/// <summary>
	/// Object number to location. Readers only add numbers that are not present yet, so the first
	/// entry read for a number wins.
	/// </summary>
	private Dictionary<int, XrefEntry> xref = new Dictionary<int, XrefEntry>();
	/// <summary>
	/// Holds failed reads as null as well, so an object that could not be read is not tried again.
	/// </summary>
	private Dictionary<int, ContentEntry> cache = new Dictionary<int, ContentEntry>();
	/// <summary>
	/// Numbers whose read is in progress; a nested request for one of them gets null, which breaks
	/// reference cycles.
	/// </summary>
	private Dictionary<int, bool> loading = new Dictionary<int, bool>();
	private PdfDictionary trailer;
	/// <summary>
	/// Stays null for a file without an Encrypt entry.
	/// </summary>
	private SecurityHandler security;

	private struct XrefEntry
	{
		/// <summary>
		/// 0 is free, 1 is at Offset in the file, and 2 is compressed, where Offset holds the
		/// number of the containing object stream.
		/// </summary>
		public int Type;
		public long Offset;
		/// <summary>
		/// For type 2 entries this holds the third cross-reference field instead of a generation.
		/// </summary>
		public int Generation;
	}

	public PdfParser(byte[] data, string password)
	{
		this.data = data;
		try
		{
			// Any exception while reading cross-reference data discards the partial results so
			// that reconstruction starts from an empty map.
			ReadXref();
		}
		catch (Exception)
		{
			xref.Clear();
			trailer = null;
		}
		// A trailer without Root also triggers the header scan.
		if (trailer == null || trailer.Get("Root") == null)
		{
			Reconstruct();
		}
		if (trailer == null)
		{
			// Reached only when neither the cross-reference data nor the scan produced a trailer.
			throw new Valrozo.Documents.Pdf.PdfException("The file is not a PDF document.");
		}
		PdfDictionary encrypt = PdfHelpers.CastAs<PdfDictionary>(trailer.Get("Encrypt"));
		if (encrypt != null)
		{
			// The Encrypt dictionary's own object number is passed on so Decrypt can leave that
			// object's strings unchanged; -1 when the dictionary is direct.
			int encryptNumber = trailer.Get("Encrypt") is PdfReference ? ((PdfReference)trailer.Get("Encrypt")).ObjectNumber() : -1;
			// A null password is tried as the empty password.
			security = new SecurityHandler(encrypt, trailer, password ?? string.Empty, encryptNumber);
		}
	}

	public PdfDictionary Trailer
	{
		get { return trailer; }
	}

	/// <summary>
	/// The object with a number, read on first use; null for a free or missing object.
	/// </summary>
	public ContentEntry GetObject(int number, int generation)
	{
		// The cache is checked by number alone; the generation argument is never compared.
		ContentEntry value;
		if (cache.TryGetValue(number, out value))
		{
			return value;
		}
		XrefEntry entry;
		// Free entries, unknown numbers and requests made while the same object is loading all
		// return null, and these results are not cached.
		if (!xref.TryGetValue(number, out entry) || entry.Type == 0 || loading.ContainsKey(number))
		{
			return null;
		}
		// Marked before reading, so a reference back to this object reached during the read
		// returns null instead of recursing.
		loading[number] = true;
		try
		{
			// Type 1 is read at its file offset; any other non-zero type is looked up in an object
			// stream.
			value = entry.Type == 1 ? ReadIndirect(number, entry) : ReadCompressed(number, entry);
		}
		catch (Exception)
		{
			// A malformed object becomes null and is cached that way.
			value = null;
		}
		finally
		{
			loading.Remove(number);
		}
		cache[number] = value;
		return value;
	}

	private ContentEntry ReadIndirect(int number, XrefEntry entry)
	{
		// Offset points at "n g obj"; the two number tokens are skipped unchecked and only the
		// keyword is verified.
		position = (int)entry.Offset;
		ReadToken();
		ReadToken();
		if (ReadToken() != "obj")
		{
			throw new InvalidContentException("Object " + number + " not found.");
		}
		// The object's number and generation are passed down so the strings inside it are
		// decrypted.
		ContentEntry value = ReadObject(number, entry.Generation);
		SkipWhite();
		// A dictionary followed by the "stream" keyword becomes a stream carrying the raw bytes
		// that follow.
		if (value is PdfDictionary && Matches("stream"))
		{
			value = ReadStreamData((PdfDictionary)value, number, entry.Generation);
		}
		return value;
	}

	private ContentEntry ReadCompressed(int number, XrefEntry entry)
	{
		// The container is fetched through GetObject with generation 0, so it is cached and
		// decrypted like any other stream.
		ContentStream container = GetObject((int)entry.Offset, 0) as ContentStream;
		if (container == null)
		{
			return null;
		}
		// The container is decoded before its N and First entries and header pairs are read.
		container.Decode();
		byte[] content = container.GetData();
		// The stream starts with N pairs of "object offset"; First is where the objects begin. For
		// example N=2, First=12 and header "7 0 9 15" put object 9 at byte 27.
		int count = PdfHelpers.CastAs<PdfInteger>(container.Get("N")).IntValue();
		int first = PdfHelpers.CastAs<PdfInteger>(container.Get("First")).IntValue();
		// The child parser shares the maps but leaves its security handler null, so nothing it
		// reads is decrypted a second time.
		PdfParser inner = new PdfParser(this, content);
		for (int i = 0; i < count; i++)
		{
			int objectNumber = int.Parse(inner.ReadToken(), CultureInfo.InvariantCulture);
			int offset = int.Parse(inner.ReadToken(), CultureInfo.InvariantCulture);
			if (objectNumber == number)
			{
				inner.position = first + offset;
				// Read with number -1, so strings inside compressed objects pass through
				// unchanged.
				return inner.ReadObject(-1, 0);
			}
		}
		// A number that is missing from the container's header yields null.
		return null;
	}

	/// <summary>
	/// Child parser over a decoded object stream; it shares the owner's xref, cache, loading set
	/// and trailer.
	/// </summary>
	private PdfParser(PdfParser owner, byte[] content)
	{
		data = content;
		xref = owner.xref;
		cache = owner.cache;
		loading = owner.loading;
		trailer = owner.trailer;
		ownerParser = owner;
	}

	private PdfParser ownerParser;

	private PdfParser Root
	{
		// References built by a child parser are bound to the top-level parser rather than to the
		// short-lived child.
		get { return ownerParser ?? this; }
	}

	private ContentStream ReadStreamData(PdfDictionary dictionary, int number, int generation)
	{
		// Skips the 6-byte "stream" keyword, then an optional CR and an optional LF, so CRLF, LF
		// or CR may end the keyword line.
		position += 6;
		if (position < data.Length && data[position] == 13)
		{
			position++;
		}
		if (position < data.Length && data[position] == 10)
		{
			position++;
		}
		int start = position;
		int length = -1;
		// Length may be direct or indirect; an indirect length is resolved through the reference
		// and counts as unknown when it is not an integer.
		ContentEntry lengthValue = dictionary.Get("Length");
		PdfInteger direct = lengthValue as PdfInteger;
		if (direct != null)
		{
			length = direct.IntValue();
		}
		else if (lengthValue is PdfReference)
		{
			PdfInteger indirect = ((PdfReference)lengthValue).Target() as PdfInteger;
			length = indirect == null ? -1 : indirect.IntValue();
		}
		// The declared length is used only if "endstream" follows it after white space. Otherwise
		// the data runs up to the next "endstream", less trailing CR and LF bytes: with start 100
		// and "endstream" at 120 after CRLF, length is 18.
		if (length < 0 || start + length > data.Length || !EndStreamAt(start + length))
		{
			// IndexOf returns data.Length when the keyword is absent, so the stream then takes the
			// rest of the data.
			length = IndexOf("endstream", start) - start;
			while (length > 0 && (data[start + length - 1] == 10 || data[start + length - 1] == 13))
			{
				length--;
			}
		}
		byte[] bytes = new byte[Math.Max(0, length)];
		Array.Copy(data, start, bytes, 0, bytes.Length);
		// Cross-reference streams, and streams read with number -1, are not decrypted.
		if (security != null && number >= 0 && !IsXrefStream(dictionary))
		{
			bytes = security.Decrypt(bytes, number, generation);
		}
		// Leaves the cursor just after the raw data.
		position = start + bytes.Length;
		return new ContentStream(dictionary, bytes);
	}

	private static bool IsXrefStream(PdfDictionary dictionary)
	{
		PdfName type = dictionary.Get("Type") as PdfName;
		return type != null && type.Value() == "XRef";
	}

	private bool EndStreamAt(int index)
	{
		// Skips any white space after the data before looking for the keyword.
		while (index < data.Length && PdfHelpers.IsWhiteSpace(data[index]))
		{
			index++;
		}
		return MatchesAt(index, "endstream");
	}

	private int IndexOf(string text, int from)
	{
		// Forward search that returns data.Length rather than -1 when the text is absent.
		byte[] pattern = Serializer.Latin1.GetBytes(text);
		for (int i = from; i <= data.Length - pattern.Length; i++)
		{
			int k = 0;
			while (k < pattern.Length && data[i + k] == pattern[k])
			{
				k++;
			}
			if (k == pattern.Length)
			{
				return i;
			}
		}
		return data.Length;
	}

	private int LastIndexOf(string text)
	{
		byte[] pattern = Serializer.Latin1.GetBytes(text);
		// Searches backward, so the last occurrence wins, such as the final startxref after
		// incremental updates.
		for (int i = data.Length - pattern.Length; i >= 0; i--)
		{
			int k = 0;
			while (k < pattern.Length && data[i + k] == pattern[k])
			{
				k++;
			}
			if (k == pattern.Length)
			{
				return i;
			}
		}
		return -1;
	}

	private bool Matches(string text)
	{
		return MatchesAt(position, text);
	}

	private bool MatchesAt(int index, string text)
	{
		if (index + text.Length > data.Length)
		{
			return false;
		}
		for (int i = 0; i < text.Length; i++)
		{
			// Compares each byte with the character code, so the text is expected to be ASCII.
			if (data[index + i] != text[i])
			{
				return false;
			}
		}
		return true;
	}

	private void ReadXref()
	{
		int start = LastIndexOf("startxref");
		if (start < 0)
		{
			return;
		}
		// 9 is the length of "startxref"; the offset token follows it.
		position = start + 9;
		long offset = long.Parse(ReadToken(), CultureInfo.InvariantCulture);
		HashSet<long> seen = new HashSet<long>();
		// The chain stops at offset 0, at an offset outside the data, or at an offset already
		// seen, so a cyclic chain ends.
		while (offset > 0 && offset < data.Length && seen.Add(offset))
		{
			position = (int)offset;
			PdfDictionary section;
			SkipWhite();
			// A classic table starts with the "xref" keyword; anything else is read as a
			// cross-reference stream object.
			if (Matches("xref"))
			{
				section = ReadXrefTable();
				// In a hybrid file the table's XRefStm names a stream whose entries are read after
				// the table's, so the table's entries take precedence.
				PdfInteger hybrid = section.Get("XRefStm") as PdfInteger;
				if (hybrid != null && seen.Add(hybrid.IntValue()))
				{
					position = hybrid.IntValue();
					ReadXrefStream();
				}
			}
			else
			{
				section = ReadXrefStream();
			}
			// The first section read supplies the trailer; the trailers of later sections in the
			// chain only provide the next link.
			if (trailer == null)
			{
				trailer = section;
			}
			PdfInteger previous = section.Get("Prev") as PdfInteger;
			offset = previous == null ? 0 : previous.Size;
		}
	}

	private PdfDictionary ReadXrefTable()
	{
		// Skips the "xref" keyword.
		ReadToken();
		while (true)
		{
			string token = ReadToken();
			if (token == "trailer")
			{
				return (PdfDictionary)ReadObject(-1, 0);
			}
			// Subsections are "first count" headers, each followed by count triples of offset,
			// generation and "n" or "f".
			int first = int.Parse(token, CultureInfo.InvariantCulture);
			int count = int.Parse(ReadToken(), CultureInfo.InvariantCulture);
			for (int i = 0; i < count; i++)
			{
				long offset = long.Parse(ReadToken(), CultureInfo.InvariantCulture);
				int generation = int.Parse(ReadToken(), CultureInfo.InvariantCulture);
				string kind = ReadToken();
				// An entry already present is kept, so earlier-read sections take precedence over
				// later ones.
				if (!xref.ContainsKey(first + i))
				{
					XrefEntry entry = new XrefEntry();
					entry.Type = kind == "n" ? 1 : 0;
					entry.Offset = offset;
					entry.Generation = generation;
					xref[first + i] = entry;
				}
			}
		}
	}

	private PdfDictionary ReadXrefStream()
	{
		// Skips the "n g obj" header of the stream object.
		ReadToken();
		ReadToken();
		ReadToken();
		PdfDictionary dictionary = (PdfDictionary)ReadObject(-1, 0);
		SkipWhite();
		// Read with number -1, so the cross-reference stream is never decrypted.
		ContentStream stream = ReadStreamData(dictionary, -1, 0);
		stream.Decode();
		byte[] bytes = stream.GetData();
		PdfArray widths = (PdfArray)stream.Get("W");
		int[] w = new int[3];
		for (int i = 0; i < 3; i++)
		{
			w[i] = ((PdfInteger)widths.Get(i)).IntValue();
		}
		int size = ((PdfInteger)stream.Get("Size")).IntValue();
		// Without Index, one subsection covers objects 0 to Size - 1.
		PdfArray index = stream.Get("Index") as PdfArray ?? new PdfArray(new int[] { 0, size });
		int at = 0;
		for (int pair = 0; pair + 1 < index.Count(); pair += 2)
		{
			int first = ((PdfInteger)index.Get(pair)).IntValue();
			int count = ((PdfInteger)index.Get(pair + 1)).IntValue();
			// Stops early when fewer bytes remain than one entry needs.
			for (int i = 0; i < count && at + w[0] + w[1] + w[2] <= bytes.Length; i++)
			{
				long[] field = new long[3];
				for (int f = 0; f < 3; f++)
				{
					for (int b = 0; b < w[f]; b++)
					{
						// Fields are big-endian and a field of width 0 reads as 0. For example, W
						// [1 2 1] and bytes 01 00 1A 00 give type 1, offset 26, generation 0.
						field[f] = (field[f] << 8) | bytes[at++];
					}
				}
				if (!xref.ContainsKey(first + i))
				{
					XrefEntry entry = new XrefEntry();
					// When the type field has width 0, every entry is taken as type 1.
					entry.Type = w[0] == 0 ? 1 : (int)field[0];
					entry.Offset = field[1];
					// Free entries get generation 0; in-use and compressed entries get the third
					// field.
					entry.Generation = entry.Type == 1 ? (int)field[2] : 0;
					if (entry.Type == 2)
					{
						entry.Generation = (int)field[2];
					}
					xref[first + i] = entry;
				}
			}
		}
		return stream;
	}

	/// <summary>
	/// Indexes the file by its "n g obj" headers and takes the last trailer, or the catalog when
	/// there is none.
	/// </summary>
	private void Reconstruct()
	{
		xref.Clear();
		cache.Clear();
		for (int i = 0; i < data.Length - 5; i++)
		{
			// Finds "obj" preceded by white space, then walks backward over white space,
			// generation digits, white space and object-number digits.
			if (data[i] == 'o' && MatchesAt(i, "obj") && i > 0 && (PdfHelpers.IsWhiteSpace(data[i - 1])))
			{
				int end = i - 1;
				while (end > 0 && PdfHelpers.IsWhiteSpace(data[end]))
				{
					end--;
				}
				int genStart = end;
				while (genStart > 0 && data[genStart - 1] >= '0' && data[genStart - 1] <= '9')
				{
					genStart--;
				}
				int numEnd = genStart - 1;
				while (numEnd > 0 && PdfHelpers.IsWhiteSpace(data[numEnd]))
				{
					numEnd--;
				}
				int numStart = numEnd;
				while (numStart > 0 && data[numStart - 1] >= '0' && data[numStart - 1] <= '9')
				{
					numStart--;
				}
				// Requires white space between the two digit runs. For "12 0 obj" at offset 50 the
				// number spans 50 to 51 and the generation starts at 53, so the entry is object 12
				// at offset 50.
				if (numEnd >= numStart && end >= genStart && numEnd < genStart - 1)
				{
					int number;
					if (int.TryParse(Serializer.Latin1.GetString(data, numStart, numEnd - numStart + 1), out number))
					{
						XrefEntry entry = new XrefEntry();
						entry.Type = 1;
						// Offset points at the first digit, and a later header for the same number
						// replaces the earlier one, so the last copy in the file wins.
						entry.Offset = numStart;
						xref[number] = entry;
					}
				}
			}
		}
		// The last "trailer" keyword is used; 7 is its length.
		int trailerAt = LastIndexOf("trailer");
		if (trailerAt >= 0)
		{
			position = trailerAt + 7;
			trailer = ReadObject(-1, 0) as PdfDictionary;
		}
		if (trailer == null || trailer.Get("Root") == null)
		{
			// Objects are tried in the map's key order, and the first dictionary whose Type is
			// Catalog becomes Root of a trailer built for the purpose.
			foreach (int number in new List<int>(xref.Keys))
			{
				PdfDictionary candidate = GetObject(number, 0) as PdfDictionary;
				PdfName type = candidate == null ? null : candidate.Get("Type") as PdfName;
				if (type != null && type.Value() == "Catalog")
				{
					trailer = new PdfDictionary();
					trailer.Set("Root", new PdfReference(this, number, 0));
					break;
				}
			}
		}
	}

	private void SkipWhite()
	{
		// A "%" comment runs to the end of its line and is skipped like white space.
		while (position < data.Length)
		{
			byte b = data[position];
			if (PdfHelpers.IsWhiteSpace(b))
			{
				position++;
			}
			else if (b == '%')
			{
				while (position < data.Length && data[position] != 10 && data[position] != 13)
				{
					position++;
				}
			}
			else
			{
				break;
			}
		}
	}

	private static bool IsDelimiter(byte b)
	{
		// The delimiter set; ReadToken returns each of these as a one-character token.
		return "()<>[]{}/%".IndexOf((char)b) >= 0;
	}

	/// <summary>
	/// The next keyword or number as text, or a delimiter; "" at the end of the data.
	/// </summary>
	private string ReadToken()
	{
		SkipWhite();
		if (position >= data.Length)
		{
			return string.Empty;
		}
		byte first = data[position];
		if (IsDelimiter(first))
		{
			// "<<" and ">>" are single tokens, while a lone "<" starts a hex string.
			if ((first == '<' || first == '>') && position + 1 < data.Length && data[position + 1] == first)
			{
				position += 2;
				return first == '<' ? "<<" : ">>";
			}
			position++;
			return ((char)first).ToString();
		}
		// A regular token runs until white space or a delimiter; for "12/Type" the token is "12".
		int start = position;
		while (position < data.Length && !PdfHelpers.IsWhiteSpace(data[position]) && !IsDelimiter(data[position]))
		{
			position++;
		}
		return Serializer.Latin1.GetString(data, start, position - start);
	}

	/// <summary>
	/// Reads one object; number and generation, when known, decrypt its strings.
	/// </summary>
	private ContentEntry ReadObject(int number, int generation)
	{
		string token = ReadToken();
		switch (token)
		{
		case "<<":
			{
				PdfDictionary dictionary = new PdfDictionary();
				while (true)
				{
					SkipWhite();
					// An unterminated dictionary returns the entries read so far.
					if (position >= data.Length)
					{
						return dictionary;
					}
					if (Matches(">>"))
					{
						position += 2;
						return dictionary;
					}
					ContentEntry key = ReadObject(number, generation);
					PdfName name = key as PdfName;
					ContentEntry value = ReadObject(number, generation);
					// The value is always read, but entries with a non-name key or a null value
					// are dropped.
					if (name != null && !(value is PdfNull))
					{
						dictionary.Entries()[name] = value;
					}
				}
			}
		case "[":
			{
				PdfArray array = new PdfArray();
				while (true)
				{
					SkipWhite();
					// An unterminated array returns the items read so far.
					if (position >= data.Length)
					{
						return array;
					}
					if (data[position] == ']')
					{
						position++;
						return array;
					}
					array.Add(ReadObject(number, generation));
				}
			}
		case "(":
			return DecryptString(ReadLiteral(), false, number, generation);
		case "<":
			return DecryptString(ReadHex(), true, number, generation);
		case "/":
			return new PdfName(ReadName());
		case "true":
			return new PdfBoolean(true);
		case "false":
			return new PdfBoolean(false);
		case "null":
		// The empty token at the end of the data reads as null.
		case "":
			return PdfNull.Value;
		default:
			{
				double value;
				// Tokens that are neither numbers nor known keywords read as null.
				if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					if (token.StartsWith("--") && double.TryParse(token.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					{
					}
					else
					{
						return PdfNull.Value;
					}
				}
				bool integral = token.IndexOf('.') < 0;
				// A non-negative integer may begin "n g R", so two tokens are read ahead and the
				// cursor is restored when they do not form a reference. "5 0 R" becomes a
				// reference, while in "[5 6 7]" the 5 stays an integer.
				if (integral && value >= 0)
				{
					int saved = position;
					string second = ReadToken();
					int secondValue;
					if (int.TryParse(second, NumberStyles.None, CultureInfo.InvariantCulture, out secondValue))
					{
						string third = ReadToken();
						if (third == "R")
						{
							return new PdfReference(Root, (int)value, secondValue);
						}
					}
					position = saved;
				}
				return integral && Math.Abs(value) <= long.MaxValue ? new PdfInteger((long)value) : new PdfInteger(value);
			}
		}
	}

	private ContentEntry DecryptString(byte[] bytes, bool hex, int number, int generation)
	{
		// Strings read with number -1, such as those in trailers, cross-reference sections and
		// object streams, are left as read.
		if (security != null && number >= 0)
		{
			bytes = security.Decrypt(bytes, number, generation);
		}
		return new ByteEncoding(bytes, hex);
	}

	private string ReadName()
	{
		StringBuilder name = new StringBuilder();
		List<byte> bytes = new List<byte>();
		while (position < data.Length && !PdfHelpers.IsWhiteSpace(data[position]) && !IsDelimiter(data[position]))
		{
			byte b = data[position++];
			// A "#xx" escape gives one byte, so "/A#20B" reads as "A B"; a "#" without two hex
			// digits is kept as is.
			if (b == '#' && position + 1 < data.Length)
			{
				int value;
				if (int.TryParse(Serializer.Latin1.GetString(data, position, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				{
					bytes.Add((byte)value);
					position += 2;
					continue;
				}
			}
			bytes.Add(b);
		}
		return Serializer.Latin1.GetString(bytes.ToArray());
	}

	private byte[] ReadLiteral()
	{
		MemoryStream output = new MemoryStream();
		// Balanced parentheses may appear unescaped inside a string; only the unmatched ")" ends
		// it, and that parenthesis is not stored.
		int depth = 0;
		while (position < data.Length)
		{
			byte b = data[position++];
			if (b == '\\' && position < data.Length)
			{
				byte next = data[position++];
				switch ((char)next)
				{
				case 'n': output.WriteByte(10); break;
				case 'r': output.WriteByte(13); break;
				case 't': output.WriteByte(9); break;
				case 'b': output.WriteByte(8); break;
				case 'f': output.WriteByte(12); break;
				// A backslash before a line end is a line continuation and adds no bytes.
				case '\r':
					if (position < data.Length && data[position] == 10)
					{
						position++;
					}
					break;
				case '\n':
					break;
				default:
					// Up to three octal digits make one byte; "\101" writes 65, and larger values
					// keep their low 8 bits.
					if (next >= '0' && next <= '7')
					{
						int value = next - '0';
						for (int i = 0; i < 2 && position < data.Length && data[position] >= '0' && data[position] <= '7'; i++)
						{
							value = value * 8 + (data[position++] - '0');
						}
						output.WriteByte((byte)value);
					}
					else
					{
						// Any other escaped character, such as a backslash or a parenthesis, is
						// written as itself.
						output.WriteByte(next);
					}
					break;
				}
				continue;
			}
			if (b == '(')
			{
				depth++;
			}
			else if (b == ')')
			{
				if (depth == 0)
				{
					break;
				}
				depth--;
			}
			output.WriteByte(b);
		}
		return output.ToArray();
	}

	private byte[] ReadHex()
	{
		int start = position;
		// The opening "<" was consumed by ReadToken; the text up to ">" is decoded as hex.
		while (position < data.Length && data[position] != '>')
		{
			position++;
		}
		byte[] text = new byte[position - start];
		Array.Copy(data, start, text, 0, text.Length);
		// Steps over the closing ">".
		position++;
		return StreamFilter.Decode("ASCIIHexDecode", text, null);
	}

	/// <summary>
	/// The standard security handler, revisions 2 to 4: RC4 with keys of 40 to 128 bits, and
	/// AES-128 (AESV2).
	/// </summary>
	private class SecurityHandler
	{
		/// <summary>
		/// The 32 fixed bytes that fill out short passwords and feed the user-password check.
		/// </summary>
		private static readonly byte[] Padding = {
			0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
			0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A };
		/// <summary>
		/// The file key from ComputeKey; Decrypt derives every object's key from it.
		/// </summary>
		private byte[] key;
		private bool aes;
		private int encryptNumber;

		public SecurityHandler(PdfDictionary encrypt, PdfDictionary trailer, string password, int encryptNumber)
		{
			this.encryptNumber = encryptNumber;
			PdfName filter = encrypt.Get("Filter") as PdfName;
			// R defaults to 2; only the Standard filter with revisions up to 4 is accepted.
			int revision = Number(encrypt, "R", 2);
			if (filter == null || filter.Value() != "Standard" || revision > 4)
			{
				throw new Valrozo.Documents.Pdf.PdfException("The encryption of this document is not supported.");
			}
			int version = Number(encrypt, "V", 0);
			// Key length in bits: 40 for V 1, otherwise Length, defaulting to 40.
			int length = version == 1 ? 40 : Number(encrypt, "Length", 40);
			if (version == 4)
			{
				PdfDictionary filters = PdfHelpers.CastAs<PdfDictionary>(encrypt.Get("CF"));
				PdfName streamFilter = encrypt.Get("StmF") as PdfName;
				PdfDictionary method = filters == null || streamFilter == null ? null : PdfHelpers.CastAs<PdfDictionary>(filters.Get(streamFilter.Value()));
				PdfName cfm = method == null ? null : method.Get("CFM") as PdfName;
				aes = cfm != null && cfm.Value() == "AESV2";
				// With V 4 the crypt filter named by StmF decides between AES and RC4 and sets the
				// key length from its Length in bytes times 8, or 128 bits when absent.
				length = method != null && method.ContainsKey("Length") ? Number(method, "Length", 16) * 8 : 128;
				if (length <= 16 * 8 && length < 40)
				{
					length *= 8;
				}
			}
			// O and U were read before any handler existed, so they hold their stored bytes.
			byte[] owner = ((ByteEncoding)encrypt.Get("O")).GetBytes();
			byte[] user = ((ByteEncoding)encrypt.Get("U")).GetBytes();
			int permissions = Number(encrypt, "P", 0);
			PdfArray ids = PdfHelpers.CastAs<PdfArray>(trailer.Get("ID"));
			// The first ID string enters the key, or nothing when the trailer has none.
			byte[] id = ids != null && ids.Count() > 0 && ids.Get(0) is ByteEncoding ? ((ByteEncoding)ids.Get(0)).GetBytes() : new byte[0];
			PdfBoolean metadata = encrypt.Get("EncryptMetadata") as PdfBoolean;
			bool encryptMetadata = metadata == null || metadata.Value();
			int bytes = length / 8;
			byte[] passwordBytes = Serializer.Latin1.GetBytes(password);
			// The password is first tried as the user password; if that check fails it is taken as
			// the owner password, the user password is recovered from O, and the check is
			// repeated.
			key = ComputeKey(passwordBytes, owner, permissions, id, revision, bytes, encryptMetadata);
			if (!CheckUser(key, user, id, revision))
			{
				byte[] userPassword = OwnerToUser(passwordBytes, owner, revision, bytes);
				key = ComputeKey(userPassword, owner, permissions, id, revision, bytes, encryptMetadata);
				if (!CheckUser(key, user, id, revision))
				{
					throw new Valrozo.Documents.Pdf.PdfException("The password is not correct.");
				}
			}
		}

		private static int Number(PdfDictionary dictionary, string key, int fallback)
		{
			PdfInteger value = PdfHelpers.CastAs<PdfInteger>(dictionary.Get(key));
			return value == null ? fallback : value.IntValue();
		}

		private static byte[] Pad(byte[] password)
		{
			// Up to 32 bytes of password followed by the start of the padding, so a 5-byte
			// password is followed by 27 padding bytes.
			byte[] padded = new byte[32];
			int count = Math.Min(32, password.Length);
			Array.Copy(password, padded, count);
			Array.Copy(Padding, 0, padded, count, 32 - count);
			return padded;
		}

		private static byte[] ComputeKey(byte[] password, byte[] owner, int permissions, byte[] id, int revision, int length, bool encryptMetadata)
		{
			using (MD5 md5 = MD5.Create())
			{
				MemoryStream input = new MemoryStream();
				input.Write(Pad(password), 0, 32);
				// MD5 input: padded password, up to 32 bytes of O, P as 4 bytes in BitConverter's
				// byte order, then the ID.
				input.Write(owner, 0, Math.Min(32, owner.Length));
				input.Write(BitConverter.GetBytes(permissions), 0, 4);
				input.Write(id, 0, id.Length);
				if (revision >= 4 && !encryptMetadata)
				{
					input.Write(new byte[] { 0xff, 0xff, 0xff, 0xff }, 0, 4);
				}
				byte[] hash = md5.ComputeHash(input.ToArray());
				if (revision >= 3)
				{
					// Revision 3 and above rehash the first length bytes 50 more times.
					for (int i = 0; i < 50; i++)
					{
						hash = md5.ComputeHash(hash, 0, length);
					}
				}
				// Revision 2 keys are always 5 bytes; later revisions use the computed length.
				byte[] result = new byte[revision == 2 ? 5 : length];
				Array.Copy(hash, result, result.Length);
				return result;
			}
		}

		private static bool CheckUser(byte[] key, byte[] user, byte[] id, int revision)
		{
			if (revision == 2)
			{
				// Revision 2: U must equal the padding encrypted with the key.
				byte[] expected = Rc4(key, Padding);
				return Same(expected, user, 32);
			}
			using (MD5 md5 = MD5.Create())
			{
				MemoryStream input = new MemoryStream();
				input.Write(Padding, 0, 32);
				input.Write(id, 0, id.Length);
				// Revision 3 and above: MD5 of padding and ID is encrypted, then passed through 19
				// more RC4 passes with the key XORed by 1 to 19; only the first 16 bytes are
				// compared.
				byte[] value = Rc4(key, md5.ComputeHash(input.ToArray()));
				for (int i = 1; i <= 19; i++)
				{
					value = Rc4(XorKey(key, i), value);
				}
				return Same(value, user, 16);
			}
		}

		private static byte[] OwnerToUser(byte[] password, byte[] owner, int revision, int length)
		{
			using (MD5 md5 = MD5.Create())
			{
				// The owner key is the MD5 of the padded owner password, rehashed 50 times from
				// revision 3.
				byte[] hash = md5.ComputeHash(Pad(password));
				if (revision >= 3)
				{
					for (int i = 0; i < 50; i++)
					{
						hash = md5.ComputeHash(hash);
					}
				}
				byte[] key = new byte[revision == 2 ? 5 : length];
				Array.Copy(hash, key, key.Length);
				byte[] value = owner;
				if (revision == 2)
				{
					return Rc4(key, value);
				}
				// Passes run from 19 down to 0, the reverse of the user check's order, to recover
				// the padded user password from O.
				for (int i = 19; i >= 0; i--)
				{
					value = Rc4(XorKey(key, i), value);
				}
				return value;
			}
		}

		private static byte[] XorKey(byte[] key, int value)
		{
			byte[] result = new byte[key.Length];
			for (int k = 0; k < key.Length; k++)
			{
				result[k] = (byte)(key[k] ^ value);
			}
			return result;
		}

		private static bool Same(byte[] a, byte[] b, int count)
		{
			// Arrays shorter than count never match.
			if (a.Length < count || b.Length < count)
			{
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Decrypts the bytes of a string or stream of object number.
		/// </summary>
		public byte[] Decrypt(byte[] bytes, int number, int generation)
		{
			// The Encrypt dictionary's own strings pass through unchanged.
			if (number == encryptNumber)
			{
				return bytes;
			}
			using (MD5 md5 = MD5.Create())
			{
				MemoryStream input = new MemoryStream();
				// Object key input: file key, low three bytes of the number, low two of the
				// generation, plus four fixed bytes for AES. A 5-byte file key gives a 10-byte
				// object key, and 16 bytes is the maximum.
				input.Write(key, 0, key.Length);
				input.WriteByte((byte)number);
				input.WriteByte((byte)(number >> 8));
				input.WriteByte((byte)(number >> 16));
				input.WriteByte((byte)generation);
				input.WriteByte((byte)(generation >> 8));
				if (aes)
				{
					input.Write(new byte[] { 0x73, 0x41, 0x6c, 0x54 }, 0, 4);
				}
				byte[] hash = md5.ComputeHash(input.ToArray());
				byte[] objectKey = new byte[Math.Min(key.Length + 5, 16)];
				Array.Copy(hash, objectKey, objectKey.Length);
				if (!aes)
				{
					return Rc4(objectKey, bytes);
				}
				// AES data needs a 16-byte IV plus at least one block and a length that is a
				// multiple of 16; anything else decrypts to an empty array.
				if (bytes.Length < 32 || bytes.Length % 16 != 0)
				{
					return new byte[0];
				}
				using (Aes cipher = Aes.Create())
				{
					cipher.Key = objectKey;
					byte[] iv = new byte[16];
					// The first 16 bytes are the IV; the rest is decrypted and its PKCS7 padding
					// removed.
					Array.Copy(bytes, iv, 16);
					cipher.IV = iv;
					cipher.Mode = CipherMode.CBC;
					cipher.Padding = PaddingMode.PKCS7;
					using (ICryptoTransform decryptor = cipher.CreateDecryptor())
					{
						return decryptor.TransformFinalBlock(bytes, 16, bytes.Length - 16);
					}
				}
			}
		}

		/// <summary>
		/// RC4: the key schedules a 256-byte state, whose stream is XORed over the data.
		/// </summary>
		private static byte[] Rc4(byte[] key, byte[] data)
		{
			byte[] s = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				s[i] = (byte)i;
			}
			for (int i = 0, j = 0; i < 256; i++)
			{
				// Key schedule: swaps driven by the key bytes, repeating the key as needed.
				j = (j + s[i] + key[i % key.Length]) & 255;
				byte t = s[i];
				s[i] = s[j];
				s[j] = t;
			}
			byte[] result = new byte[data.Length];
			for (int n = 0, i = 0, j = 0; n < data.Length; n++)
			{
				i = (i + 1) & 255;
				j = (j + s[i]) & 255;
				byte t = s[i];
				s[i] = s[j];
				s[j] = t;
				// Output stage; XOR is symmetric, so this both encrypts and decrypts.
				result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
			}
			return result;
		}
	}
}

/// <summary>
/// A PDF document read from a file or stream. Its pages can be read, drawn on, removed, and joined
/// with pages of other documents; writing it gives a new file with a new page tree.
/// </summary>
internal partial class PdfDocument : Document2
{
	private PdfParser parser;
	private PdfDictionary catalog;
	private LoadedPageList pages;
	/// <summary>
	/// The stream the document was read from, kept only so Save() can write back to it.
	/// </summary>
	private Stream source;
	private string fileName;

	public PdfDocument(Stream stream) : this(stream, (string)null)
	{
	}

	public PdfDocument(string fileName) : this(fileName, null)
	{
	}

	public PdfDocument(string fileName, string password)
	{
		if (fileName == null)
		{
			throw new ArgumentNullException("fileName");
		}
		// Stored as a full path so Save() later targets the same file even if the current
		// directory changes.
		this.fileName = Path.GetFullPath(fileName);
		Open(File.ReadAllBytes(this.fileName), password);
	}

	public PdfDocument(Stream stream, string password)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		source = stream;
		// Seekable streams are read from the start; others are read from their current position.
		if (stream.CanSeek)
		{
			stream.Position = 0;
		}
		Open(ContentStream.ReadAllBytes(stream), password);
	}

	private void Open(byte[] bytes, string password)
	{
		parser = new PdfParser(bytes, password);
		// Root is resolved to the catalog dictionary; without one the document cannot open.
		catalog = PdfHelpers.CastAs<PdfDictionary>(parser.Trailer.Get("Root"));
		if (catalog == null)
		{
			throw new Valrozo.Documents.Pdf.PdfException("The document has no catalog.");
		}
		pages = new LoadedPageList(this);
		PdfDictionary tree = PdfHelpers.CastAs<PdfDictionary>(catalog.Get("Pages"));
		if (tree != null)
		{
			// The seen set stops a page tree whose nodes refer back to each other.
			pages.Load(tree, new HashSet<PdfDictionary>());
		}
		SetCompression(Corner.Center);
	}

	protected override DocumentInfo CreateInfo()
	{
		DocumentInfo info = new DocumentInfo();
		PdfDictionary found = PdfHelpers.CastAs<PdfDictionary>(parser.Trailer.Get("Info"));
		if (found != null)
		{
			info.Load(found);
		}
		return info;
	}

	public LoadedPageList GetPages()
	{
		return pages;
	}

	/// <summary>
	/// The catalog dictionary.
	/// </summary>
	public PdfDictionary GetCatalog()
	{
		return catalog;
	}

	/// <summary>
	/// The outline root, or null.
	/// </summary>
	public PdfDictionary GetOutlines()
	{
		return PdfHelpers.CastAs<PdfDictionary>(catalog.Get("Outlines"));
	}

	/// <summary>
	/// Adds an empty outline root.
	/// </summary>
	public void AddOutlines()
	{
		PdfDictionary outlines = new PdfDictionary();
		outlines.SetName("Type", "Outlines");
		outlines.Set("Count", 0);
		catalog.Set("Outlines", new PdfReference(outlines));
	}

	/// <summary>
	/// Appends copies of the pages first to last of source.
	/// </summary>
	public void AppendPages(PdfDocument source, int first, int last)
	{
		LoadedPageList from = source.GetPages();
		// Both bounds are inclusive and must lie within the source's pages, with first no greater
		// than last.
		if (first < 0 || last >= from.GetCount() || first > last)
		{
			throw new ArgumentOutOfRangeException("first");
		}
		for (int i = first; i <= last; i++)
		{
			pages.AddCopy(source, from.GetItem(i));
		}
	}

	/// <summary>
	/// Saves back to where the document came from: its file, or its stream when that can be
	/// written.
	/// </summary>
	public void Save()
	{
		if (fileName != null)
		{
			Save(fileName);
		}
		else if (source != null && source.CanWrite && source.CanSeek)
		{
			// Truncated first so that shorter output leaves no old bytes behind it.
			source.SetLength(0);
			Save(source);
		}
	}

	public void Save(string path)
	{
		// The whole file is built in memory and written in one call, so an error while writing the
		// document leaves the target file untouched.
		using (MemoryStream buffer = new MemoryStream())
		{
			Save(buffer);
			File.WriteAllBytes(path, buffer.ToArray());
		}
	}

	public void Close()
	{
		Dispose(true);
	}

	public override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		// Dropping the stream makes a later Save() with no path write nothing unless the document
		// came from a file.
		source = null;
	}

	protected override PdfDictionary BuildCatalog()
	{
		// A copy of the catalog gets a new single-level page tree holding every current page in
		// order, with Count equal to the page count.
		PdfDictionary root = new PdfDictionary(catalog);
		PdfDictionary tree = new PdfDictionary();
		tree.SetName("Type", "Pages");
		PdfArray kids = new PdfArray();
		for (int i = 0; i < pages.GetCount(); i++)
		{
			Page page = pages.GetItem(i);
			HostContext host = page as HostContext;
			if (host != null)
			{
				// HostContext pages link themselves to the tree; other pages get their Parent set
				// directly.
				host.Prepare(tree);
			}
			else
			{
				page.Dictionary.Set("Parent", new PdfReference(tree));
			}
			kids.Add(new PdfReference(page));
		}
		tree.Set("Kids", kids);
		tree.Set("Count", pages.GetCount());
		root.Set("Pages", new PdfReference(tree));
		return root;
	}
}

/// <summary>
/// The pages of a loaded document, in order. Pages taken from another document are copies of their
/// dictionaries.
/// </summary>
internal class LoadedPageList
{
	private PdfDocument document;
	private List<Page> pages = new List<Page>();

	public LoadedPageList(PdfDocument document)
	{
		this.document = document;
	}

	internal void Load(PdfDictionary node, HashSet<PdfDictionary> seen)
	{
		// A node seen before is skipped.
		if (!seen.Add(node))
		{
			return;
		}
		PdfArray kids = PdfHelpers.CastAs<PdfArray>(node.Get("Kids"));
		PdfName type = node.Get("Type") as PdfName;
		// A node without Kids, or with Type Page, is taken as a leaf page even if it has Kids.
		if (kids == null || type != null && type.Value() == "Page")
		{
			// The entries a page inherits from its parents are set on the page itself, so the
			// page reads the same wherever it is written or read; each page gets its own copy,
			// so adding to one page's resources leaves its siblings as they were.
			foreach (string key in new string[] { "Resources", "MediaBox", "CropBox", "Rotate" })
			{
				if (!node.ContainsKey(key))
				{
					ContentEntry inherited = Document2.Inherited(node, key);
					if (inherited != null)
					{
						node.Set(key, inherited.Copy());
					}
				}
			}
			pages.Add(new LoadedPage(document, node));
			return;
		}
		// Children are visited in order, so pages are listed depth-first in document order.
		foreach (ContentEntry kid in kids)
		{
			PdfDictionary child = PdfHelpers.CastAs<PdfDictionary>(kid);
			if (child != null)
			{
				Load(child, seen);
			}
		}
	}

	public int GetCount()
	{
		return pages.Count;
	}

	public Page GetItem(int index)
	{
		return pages[index];
	}

	public int IndexOf(Page page)
	{
		return pages.IndexOf(page);
	}

	/// <summary>
	/// Appends a copy of a page of source (which may be this document) and returns it.
	/// </summary>
	public Page AddCopy(PdfDocument source, Page page)
	{
		// The copy holds a copy of the page dictionary, so changing it leaves the source page as
		// it was.
		LoadedPage copy = new LoadedPage(document, Document2.CopyPageDictionary(page.Dictionary));
		pages.Add(copy);
		return copy;
	}

	public void Remove(Page page)
	{
		pages.Remove(page);
	}

	/// <summary>
	/// Inserts the pages of a new section at index.
	/// </summary>
	public void InsertSection(PageBox section, int index)
	{
		foreach (HostContext page in section.Pages)
		{
			// The index is clamped to the list's length and advances per page, keeping the
			// section's order; index 10 in a 3-page list appends.
			pages.Insert(Math.Min(index++, pages.Count), page);
		}
	}
}
