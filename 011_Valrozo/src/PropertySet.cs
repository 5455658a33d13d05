/*
 * Reads and writes one property-set section, made of a header with a size and a count, a directory
 * of PropertyOffset entries built from ids and positions relative to the section start, and values
 * that each start with a 4-byte VarEnum tag. The reading constructor loads the directory and takes
 * the code page from id 1, defaulting to 1252. It then takes names from the dictionary at id 0 and
 * puts every other readable value into entries. Serialize works the other way round: it reserves
 * header space, writes the dictionary, code page and entries while recording their positions, then
 * seeks back to write the header. Strings depend on the code page: 1200 uses UTF-16 with 4-byte
 * padding, and any other code page uses Encoding.GetEncoding with a byte count.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal class PropertySet {
    private const short DefaultCodePage = 1252;
    private const short UnicodeCodePage = 1200;
    private const int Alignment = 4;
    private const int DictionaryId = 0;
    private const int CodePageId = 1;
    /// <summary>
    /// Returned by GetObjectId; Serialize compares it with TertiaryFormatId to decide whether a
    /// dictionary is forced.
    /// </summary>
    private Guid formatId;
    /// <summary>
    /// Owned by this section and handed out live by GetEntries, so callers' additions and removals
    /// are what Serialize writes.
    /// </summary>
    private readonly PropertyEntryList entries;
    /// <summary>
    /// Either the constructor argument or the value read from property id 1; 1200 selects the
    /// UTF-16 string path throughout this class.
    /// </summary>
    private readonly int codePage;
    internal static Guid PrimaryFormatId;
    internal static Guid SecondaryFormatId;
    internal static Guid TertiaryFormatId;

    /// <summary>
    /// Shared setup for both public constructors; it leaves codePage at zero, which both of them
    /// then overwrite.
    /// </summary>
    private PropertySet(Guid formatId)
    {
        this.formatId = formatId;
        this.entries = new PropertyEntryList();
    }

    internal PropertySet(Guid formatId, int codePage) : this(formatId)
    {
        this.codePage = codePage;
    }

    /// <summary>
    /// Takes the reader's current position as the section start and adds each directory value to
    /// it, so the stream needs a settable Position and a Length, which ReadLength also uses.
    /// </summary>
    internal PropertySet(Guid formatId, BinaryReader reader) : this(formatId)
    {
        long position = reader.BaseStream.Position;
        // The leading section size is read only to get past it; values are then located through
        // the directory.
        reader.ReadInt32();
        int count = reader.ReadInt32();
        OffsetDirectory directory = new OffsetDirectory();
        int i = 0;
        while (i < count)
        {
            directory.Add(new PropertyOffset(reader));
            i++;
        }

        // Kept when the section has no id-1 entry.
        this.codePage = 1252;
        int codePageOffset = directory.FindOffset(1);
        if (codePageOffset != -1)
        {
            reader.BaseStream.Position = position + (long)codePageOffset;
            // Code page 0 is passed because the code-page property is read as a VT_I2, which
            // decodes no text; any other stored type makes the unbox to short throw.
            short codePageValue = (short)ReadValue(reader, 0);
            // Going through ushort keeps values above 32767 positive: 65001, which Serialize
            // writes as the short -535, reads back here as 65001.
            this.codePage = (ushort)codePageValue;
        }

        // Maps ids to names; the Hashtable indexer yields null for ids that have no dictionary
        // name, and PropertyEntry treats that as unnamed.
        Hashtable names = new Hashtable();
        int dictionaryOffset = directory.FindOffset(0);
        if (dictionaryOffset != -1)
        {
            reader.BaseStream.Position = position + (long)dictionaryOffset;
            // Decoded with the code page found above, so the code-page entry has to be handled
            // first.
            ReadDictionary(reader, names, this.codePage);
        }

        int j = 0;
        while (j < directory.Count)
        {
            int id = directory[j].ccc;
            // Ids 0 and 1 were already consumed above as the dictionary and the code page.
            if (id != 0 && id != 1)
            {
                reader.BaseStream.Position = position + (long)directory[j].b;
                object value = ReadValue(reader, this.codePage);
                // Values whose tag ReadValue does not handle come back null and are dropped.
                if (value != null)
                {
                    string name = (string)names[id];
                    this.entries.Add(new PropertyEntry(id, name, value));
                }
            }

            j++;
        }
    }

    /// <summary>
    /// Builds the section in memory with the values first and the header last, so every recorded
    /// position is known before the directory is written.
    /// </summary>
    internal byte[] Serialize()
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        // Reserves 16 bytes plus 8 per entry, and 8 more below for a dictionary; with two entries
        // and a dictionary that is 16 + 16 + 8 = 40, so values start at byte 40 and the header
        // written at position 0 must fit in that space.
        int headerSize = 16 + 8 * this.entries.Count;
        // A section with TertiaryFormatId always gets a dictionary, which holds a count of zero
        // when no entry is named.
        bool hasDictionary = this.entries.HasAnyNamed() || this.formatId.Equals(PropertySet.TertiaryFormatId);
        if (hasDictionary)
        {
            headerSize += 8;
        }

        // Skipping the reserved header lets each value be written at its final position;
        // MemoryStream zero-fills the gap when writing past its end.
        stream.Position = (long)headerSize;
        OffsetDirectory directory = new OffsetDirectory();
        if (hasDictionary)
        {
            directory.Add(new PropertyOffset(0, (int)stream.Position));
            WriteDictionary(writer, this.entries, this.codePage);
        }

        // The code page is always written, after the optional dictionary and before all entries.
        directory.Add(new PropertyOffset(1, (int)stream.Position));
        // Cast to short so that ReadValue returns a short the reading constructor can unbox; code
        // pages above 32767 wrap negative and are restored there through ushort.
        WriteValue(writer, (short)this.codePage, this.codePage, true);
        for (int i = 0; i < this.entries.Count; i++)
        {
            PropertyEntry entry = this.entries[i];
            // Each position is taken before the value is written, and WriteValue pads every value
            // to a multiple of 4.
            directory.Add(new PropertyOffset(entry.Id, (int)stream.Position));
            WriteValue(writer, entry.Value, this.codePage, true);
        }

        // Rewinds to fill the reserved header; Length now includes every value and its trailing
        // padding.
        stream.Position = 0L;
        writer.Write((int)stream.Length);
        writer.Write(directory.Count);
        for (int j = 0; j < directory.Count; j++)
        {
            // Directory entries go out in write order: dictionary, code page, then the entries as
            // listed.
            directory[j].a(writer);
        }

        return stream.ToArray();
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    internal PropertyEntryList GetEntries()
    {
        return this.entries;
    }

    internal Guid GetObjectId()
    {
        return this.formatId;
    }

    internal int GetCodePage()
    {
        return this.codePage;
    }

    /// <summary>
    /// Reads an int32 count and then that many id and name pairs; Hashtable.Add throws
    /// ArgumentException on a repeated id.
    /// </summary>
    private static void ReadDictionary(BinaryReader reader, Hashtable names, int codePage)
    {
        int count = reader.ReadInt32();
        int i = 0;
        while (i < count)
        {
            int key = reader.ReadInt32();
            string value = ReadString(reader, codePage);
            names.Add(key, value);
            i++;
        }
    }

    /// <summary>
    /// Writes CountNamed as the count and then an id and name for each entry that has a name, so
    /// the count always equals the number of pairs written; unnamed entries are skipped.
    /// </summary>
    private static void WriteDictionary(BinaryWriter writer, PropertyEntryList entries, int codePage)
    {
        writer.Write(entries.CountNamed());
        int i = 0;
        while (i < entries.Count)
        {
            PropertyEntry entry = entries[i];
            if (entry.HasName())
            {
                writer.Write(entry.Id);
                WriteString(writer, entry.Name, codePage);
            }

            i++;
        }
    }

    /// <summary>
    /// Integer ceiling for positive values: 10 / 4 gives 2 with remainder 2, so the result is 3,
    /// while an exact multiple such as 8 / 4 stays at 2; a divisor of zero throws
    /// DivideByZeroException.
    /// </summary>
    internal static int DivideRoundUp(long value, int divisor)
    {
        long result = value / (long)divisor;
        if (value % (long)divisor != 0L)
        {
            result += 1L;
        }

        return (int)result;
    }

    /// <summary>
    /// Example: 13 with multiple 4 becomes 4 times 4, which is 16.
    /// </summary>
    internal static int RoundUpToMultiple(long value, int multiple)
    {
        return DivideRoundUp(value, multiple) * multiple;
    }

    /// <summary>
    /// Moves to the next boundary and grows the stream with SetLength when that boundary lies past
    /// the end; a position already on a boundary stays where it is.
    /// </summary>
    internal static void AlignStream(Stream stream, int alignment)
    {
        long aligned = (long)RoundUpToMultiple(stream.Position, alignment);
        if (stream.Length < aligned)
        {
            stream.SetLength(aligned);
        }

        stream.Position = aligned;
    }

    /// <summary>
    /// Adds a fixed tick offset, and ToFileTime subtracts the same constant, so the two conversions
    /// round-trip exactly; ticks outside the DateTime range make the constructor throw, which
    /// ReadValue catches.
    /// </summary>
    internal static DateTime FromFileTime(long fileTime)
    {
        long ticks = fileTime + 504911232000000000L;
        return new DateTime(ticks);
    }

    /// <summary>
    /// Reads a tag and then the value it names, leaving the stream just after the value; unknown
    /// tags return null without reading further, and codePage matters only for strings and vectors.
    /// </summary>
    private static object ReadValue(BinaryReader reader, int codePage)
    {
        VarEnum type = (VarEnum)reader.ReadInt32();
        switch (type)
        {
            case VarEnum.VT_I2:
                return reader.ReadInt16();
            case VarEnum.VT_I4:
                return reader.ReadInt32();
            case VarEnum.VT_R8:
                return reader.ReadDouble();
            case VarEnum.VT_BOOL:
                // Any nonzero short is true; WriteValue writes true as -1.
                return reader.ReadInt16() != 0;
            case VarEnum.VT_UI4:
                return reader.ReadUInt32();
            case VarEnum.VT_LPSTR:
                return ReadCodePageString(reader, codePage);
            case VarEnum.VT_LPWSTR:
            {
                string text = ReadUnicodeString(reader);
                // Matches WriteString, which pads UTF-16 strings to a 4-byte boundary.
                AlignStream(reader.BaseStream, 4);
                return text;
            }

            case VarEnum.VT_FILETIME:
            {
                DateTime result;
                try
                {
                    long fileTime = reader.ReadInt64();
                    // Zero stands for no date and maps to DateTime.MinValue, mirroring WriteValue.
                    result = (fileTime != 0L) ? FromFileTime(fileTime) : DateTime.MinValue;
                }
                catch (Exception)
                {
                    // Any failure, whether a short read or ticks out of range, yields the current
                    // local time instead of an exception.
                    result = DateTime.Now;
                }

                return result;
            }

            case VarEnum.VT_BLOB:
            {
                // The length is checked against the bytes left, so a corrupt length throws
                // EndOfStreamException before anything is allocated.
                int length = ReadLength(reader, 1);
                byte[] data = reader.ReadBytes(length);
                return data;
            }

            case VarEnum.VT_VECTOR | VarEnum.VT_VARIANT:
            {
                // Each element needs at least its 4-byte tag, so 4 is the minimum per element for
                // the bounds check; elements are read recursively, each with its own tag.
                int length = ReadLength(reader, 4);
                object[] items = new object[length];
                for (int i = 0; i < length; i++)
                {
                    items[i] = ReadValue(reader, codePage);
                }

                return items;
            }

            case VarEnum.VT_VECTOR | VarEnum.VT_LPSTR:
                // An 8-bit string vector is never decoded as UTF-16: under code page 1200 it falls
                // back to 1252.
                return ReadStringVector(reader, (codePage != 1200) ? codePage : 1252);
            case VarEnum.VT_VECTOR | VarEnum.VT_LPWSTR:
                // Goes through ReadString with the section code page, so it is decoded as UTF-16
                // only when that code page is 1200.
                return ReadStringVector(reader, codePage);
            default:
                return null;
        }
    }

    /// <summary>
    /// Each string goes through ReadString, so whether padding follows each item depends on the
    /// code page.
    /// </summary>
    private static string[] ReadStringVector(BinaryReader reader, int codePage)
    {
        int count = ReadLength(reader, 4);
        string[] array = new string[count];
        for (int i = 0; i < count; i++)
        {
            array[i] = ReadString(reader, codePage);
        }

        return array;
    }

    internal static long ToFileTime(DateTime dateTime)
    {
        long fileTime = dateTime.Ticks - 504911232000000000L;
        return fileTime;
    }

    /// <summary>
    /// Writes the tag for the value's runtime type, using the same numbers as ReadValue's VarEnum
    /// cases, followed by the payload, and pads to 4 afterwards when align is set; a value of any
    /// other type writes nothing but can still be padded.
    /// </summary>
    private static void WriteValue(BinaryWriter writer, object value, int codePage, bool align)
    {
        if (value is string)
        {
            // Strings are tagged VT_LPWSTR only for code page 1200, so the tag always agrees with
            // the encoding WriteString picks.
            writer.Write((codePage != 1200) ? 30 : 31);
            WriteString(writer, Convert.ToString(value), codePage);
        }
        else if (value is short)
        {
            writer.Write(2);
            writer.Write(Convert.ToInt16(value));
        }
        else if (value is int)
        {
            writer.Write(3);
            writer.Write(Convert.ToInt32(value));
        }
        else if (value is uint)
        {
            writer.Write(19);
            writer.Write(Convert.ToUInt32(value));
        }
        else if (value is double)
        {
            writer.Write(5);
            writer.Write(Convert.ToDouble(value));
        }
        else if (value is bool)
        {
            writer.Write(11);
            bool flag = (bool)value;
            // True is stored with all bits set.
            writer.Write((short)(flag ? -1 : 0));
        }
        else if (value is DateTime)
        {
            writer.Write(64);
            DateTime dateTime = Convert.ToDateTime(value);
            // MinValue is written as zero, which ReadValue turns back into MinValue.
            if (dateTime != DateTime.MinValue)
            {
                writer.Write(ToFileTime(dateTime));
            }
            else
            {
                writer.Write(0L);
            }
        }
        else if (value is byte[])
        {
            writer.Write(65);
            byte[] data = (byte[])value;
            writer.Write(data.Length);
            writer.Write(data);
        }
        else if (value is string[])
        {
            // The vector tag follows the same code-page rule as single strings, and the count is
            // the number of strings, not bytes.
            writer.Write((codePage != 1200) ? 4126 : 4127);
            string[] strings = (string[])value;
            writer.Write(strings.Length);
            for (int i = 0; i < strings.Length; i++)
            {
                WriteString(writer, strings[i], codePage);
            }
        }
        else if (value is object[])
        {
            writer.Write(4108);
            object[] items = (object[])value;
            writer.Write(items.Length);
            for (int j = 0; j < items.Length; j++)
            {
                // Elements are written without padding between them, though UTF-16 strings still
                // pad themselves in WriteString; the outer call aligns the finished vector.
                WriteValue(writer, items[j], codePage, false);
            }
        }

        if (align)
        {
            AlignStream(writer.BaseStream, 4);
        }
    }

    /// <summary>
    /// Rejects negative counts and counts whose elements would need more than the bytes left: 10
    /// elements of size 4 with 36 bytes remaining throw EndOfStreamException; the product is
    /// computed in long, so large counts cannot overflow.
    /// </summary>
    private static int ReadLength(BinaryReader reader, int elementSize)
    {
        int count = reader.ReadInt32();
        Stream stream = reader.BaseStream;
        long remaining = stream.Length - stream.Position;
        if (count < 0 || (long)count * elementSize > remaining)
        {
            throw new EndOfStreamException();
        }

        return count;
    }

    private static string ReadCodePageString(BinaryReader reader, int codePage)
    {
        int count = ReadLength(reader, 1);
        byte[] bytes = reader.ReadBytes(count);
        // The byte count includes any trailing zero bytes, which decode to null characters.
        string text = Encoding.GetEncoding(codePage).GetString(bytes, 0, count);
        // new char[1] holds a single '\0', so trailing nulls are stripped: the bytes for AB
        // followed by two zeros give AB.
        text = text.TrimEnd(new char[1]);
        return text;
    }

    private static void WriteCodePageString(BinaryWriter writer, string text, int codePage)
    {
        // The text from Module.Decode is appended before encoding, so the byte count written
        // covers it too; no padding follows on this path.
        text += Module.Decode("\u0031\u0032\u0035\u0036\u0033\u0031\u0032\u0030\u0030\u0030", 10);
        byte[] bytes = Encoding.GetEncoding(codePage).GetBytes(text);
        writer.Write(bytes.Length);
        writer.Write(bytes);
    }

    private static string ReadUnicodeString(BinaryReader reader)
    {
        // The stored count is in UTF-16 units and includes the terminator, so it is doubled to get
        // bytes: a count of 3 reads 6 bytes and decodes 4 of them, giving two characters.
        int length = ReadLength(reader, 2) * 2;
        byte[] bytes = reader.ReadBytes(length);
        // Dropping the last two bytes removes the terminator; a count of zero makes this length
        // negative, and GetString rejects it with an exception.
        return Encoding.Unicode.GetString(bytes, 0, length - 2);
    }

    private static void WriteUnicodeString(BinaryWriter writer, string text)
    {
        // The count includes the terminator written below, which ReadUnicodeString leaves out when
        // decoding.
        writer.Write(text.Length + 1);
        writer.Write(Encoding.Unicode.GetBytes(text));
        writer.Write((short)0);
    }

    private static string ReadString(BinaryReader reader, int codePage)
    {
        string result;
        // Code page 1200 reads UTF-16 and then pads to 4 bytes; any other code page reads a
        // byte-counted string with no padding.
        if (codePage == 1200)
        {
            result = ReadUnicodeString(reader);
            AlignStream(reader.BaseStream, 4);
        }
        else
        {
            result = ReadCodePageString(reader, codePage);
        }

        return result;
    }

    private static void WriteString(BinaryWriter writer, string text, int codePage)
    {
        // Mirrors ReadString, so each read consumes exactly what this method wrote, including the
        // UTF-16 padding.
        if (codePage == 1200)
        {
            WriteUnicodeString(writer, text);
            AlignStream(writer.BaseStream, 4);
        }
        else
        {
            WriteCodePageString(writer, text, codePage);
        }
    }

    /// <summary>
    /// Sets the three format ids once before the class is first used; Serialize compares against
    /// TertiaryFormatId.
    /// </summary>
    static PropertySet()
    {
        PropertySet.PrimaryFormatId = new Guid(Module.Decode("\u00D8\u00F9\u00F5\u00F8\u00FE\u00E9\u00F1\u00F1\u00FD\u00F1\u00F4\u00F4\u00E9\u00F6\u00F8\u00F5\u00F9\u00E7\u00F0\u00F2\u00E9\u00F5\u00FC\u00EE\u00E9\u00FA\u00ED\u00FB\u00F7\u00FD\u00F3\u00FD\u00F1\u00F0\u00F5\u00E9\u00FD\u00F4\u00FD\u00FC\u00F8\u00ED\u00F4\u00FC\u00FC\u00F8\u00F4\u00F7\u00EC\u00ED\u00ED\u00FC\u00F8\u00FB\u00E9", 10));
        PropertySet.SecondaryFormatId = new Guid(Module.Decode("\u00D8\u00F9\u00F5\u00F8\u00FE\u00E9\u00F1\u00F1\u00FD\u00F1\u00F4\u00F4\u00E9\u00F6\u00F8\u00F5\u00F9\u00E7\u00F0\u00F2\u00E9\u00F5\u00FC\u00EE\u00E9\u00FA\u00ED\u00FB\u00F7\u00FD\u00F3\u00FD\u00F1\u00F0\u00F5\u00E9\u00FF\u00FD\u00F3\u00F8\u00FA\u00F8\u00EE\u00F3\u00ED\u00EE\u00FA\u00E9", 10));
        PropertySet.TertiaryFormatId = new Guid(Module.Decode("\u00D8\u00F9\u00F5\u00F8\u00FE\u00E9\u00F1\u00F1\u00FD\u00F1\u00F4\u00F4\u00E9\u00F6\u00F8\u00F5\u00F9\u00E7\u00F0\u00F2\u00E9\u00F5\u00FC\u00EE\u00E9\u00FA\u00ED\u00FB\u00F7\u00FD\u00F3\u00FD\u00F1\u00F0\u00F5\u00E9\u00FF\u00F4\u00F8\u00F2\u00FA\u00F7\u00FD\u00EE", 10));
    }
}
