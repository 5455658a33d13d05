/*
 * Parses a property set stream in the MS-OLEPS layout into sections of typed values. The
 * PropertySetHeader constructor checks the byte-order mark, skips the rest of the header and
 * passes each section's format id and offset, with the shared reader, to PropertySection.
 * PropertySection reads its id and offset table, finds the code page first, then decodes every
 * other property through ReadValue and ReadScalar, which follow the VT type codes and 4-byte
 * padding.
 */
using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// A property set stream (MS-OLEPS) as read: its format ids and sections (a()), each section
	/// with its typed values.
	/// </summary>
	internal class PropertySetHeader
	{
		private ItemList<PropertySection> sections = new ItemList<PropertySection>();

		public PropertySetHeader(Stream stream)
		{
			stream.Position = 0L;
			BinaryReader reader = new BinaryReader(stream);
			// 28 bytes is the fixed header up to and including the section count (2 + 2 + 4 + 16 +
			// 4). A shorter stream or a wrong byte-order mark throws InvalidEntryException.
			if (stream.Length < 28 || reader.ReadUInt16() != 0xFFFE)
			{
				throw new InvalidEntryException();
			}
			reader.ReadUInt16();
			reader.ReadUInt32();
			reader.ReadBytes(16);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Guid formatId = new Guid(reader.ReadBytes(16));
				uint offset = reader.ReadUInt32();
				// Saved and restored because the section constructor seeks to its own offset,
				// which would otherwise lose the place in the section list.
				long next = stream.Position;
				sections.Add(new PropertySection(formatId, reader, offset));
				stream.Position = next;
			}
		}

		public ItemList<PropertySection> a()
		{
			return sections;
		}
	}

	/// <summary>
	/// One section of a property set: its format id and its values by property id.
	/// </summary>
	internal class PropertySection
	{
		/// <summary>
		/// VT type codes; TypeVector is a flag bit combined with an element type.
		/// </summary>
		internal const ushort TypeI2 = 2;
		internal const ushort TypeI4 = 3;
		internal const ushort TypeR8 = 5;
		internal const ushort TypeBool = 11;
		internal const ushort TypeVariant = 12;
		internal const ushort TypeUI4 = 19;
		internal const ushort TypeString = 30;
		internal const ushort TypeUnicodeString = 31;
		internal const ushort TypeFileTime = 64;
		internal const ushort TypeBlob = 65;
		internal const ushort TypeClipboard = 71;
		internal const ushort TypeVector = 0x1000;

		/// <summary>
		/// FILETIME counts 100-nanosecond intervals from this date, the same unit as DateTime
		/// ticks, so AddTicks converts the value directly.
		/// </summary>
		internal static readonly DateTime FileTimeEpoch = new DateTime(1601, 1, 1);

		private Guid formatId;
		private PropertyValueList values = new PropertyValueList();
		private int codePage = 1252;

		internal PropertySection(Guid formatId, BinaryReader reader, uint offset)
		{
			this.formatId = formatId;
			Stream stream = reader.BaseStream;
			stream.Position = offset;
			reader.ReadUInt32();
			int count = reader.ReadInt32();
			int[] ids = new int[count];
			uint[] offsets = new uint[count];
			for (int i = 0; i < count; i++)
			{
				ids[i] = reader.ReadInt32();
				offsets[i] = reader.ReadUInt32();
			}
			// The code page comes first, as the strings are read with it.
			for (int i = 0; i < count; i++)
			{
				if (ids[i] == 1)
				{
					stream.Position = offset + offsets[i];
					object page = ReadValue(reader);
					if (page is short)
					{
						// The code page is stored as a signed 16-bit value and reinterpreted as
						// unsigned, so a stored -535 becomes 65001.
						codePage = (ushort)(short)page;
					}
				}
			}
			for (int i = 0; i < count; i++)
			{
				// Property 0 is the dictionary of names, which has no type.
				if (ids[i] == 0)
				{
					continue;
				}
				stream.Position = offset + offsets[i];
				values.Add(new PropertyValue(ids[i], null, ReadValue(reader)));
			}
		}

		public Guid FormatId
		{
			get { return formatId; }
		}

		public PropertyValueList a()
		{
			return values;
		}

		private object ReadValue(BinaryReader reader)
		{
			ushort type = reader.ReadUInt16();
			reader.ReadUInt16();
			// A vector is a count followed by that many elements of the base type. With
			// TypeVariant as the base, each element reads its own type header.
			if ((type & TypeVector) != 0)
			{
				int count = reader.ReadInt32();
				object[] items = new object[count];
				for (int i = 0; i < count; i++)
				{
					items[i] = ReadScalar(reader, (ushort)(type & ~TypeVector));
				}
				return items;
			}
			return ReadScalar(reader, type);
		}

		/// <summary>Reads one value of the type; types this code does not know give null.</summary>
		private object ReadScalar(BinaryReader reader, ushort type)
		{
			switch (type)
			{
			case TypeI2:
				short shortValue = reader.ReadInt16();
				reader.ReadUInt16();
				return shortValue;
			case TypeI4:
				return reader.ReadInt32();
			case TypeUI4:
				return reader.ReadUInt32();
			case TypeR8:
				return reader.ReadDouble();
			case TypeBool:
				bool flag = reader.ReadInt16() != 0;
				reader.ReadUInt16();
				return flag;
			case TypeVariant:
				return ReadValue(reader);
			case TypeString:
			{
				int size = reader.ReadInt32();
				byte[] bytes = reader.ReadBytes(size);
				Skip(reader, size);
				// Code page 1200 means UTF-16 and is decoded with Encoding.Unicode; trailing null
				// characters included in size are trimmed.
				string text = codePage == 1200 ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(codePage).GetString(bytes);
				return text.TrimEnd('\0');
			}
			case TypeUnicodeString:
			{
				int length = reader.ReadInt32();
				// The count here is in characters, so a length of 3 reads 6 bytes and then skips 2
				// padding bytes.
				byte[] bytes = reader.ReadBytes(length * 2);
				Skip(reader, length * 2);
				return Encoding.Unicode.GetString(bytes).TrimEnd('\0');
			}
			case TypeFileTime:
				return FileTimeEpoch.AddTicks(reader.ReadInt64());
			case TypeBlob:
			case TypeClipboard:
			{
				int size = reader.ReadInt32();
				byte[] bytes = reader.ReadBytes(size);
				Skip(reader, size);
				return bytes;
			}
			default:
				// The reader is left just after the type header. Other top-level properties are
				// unaffected because each one is read from its own offset.
				return null;
			}
		}

		/// <summary>Skips the padding that rounds a value up to 4 bytes.</summary>
		private static void Skip(BinaryReader reader, int size)
		{
			// Rounds up to the next multiple of 4: a size of 5 skips 3 bytes, and a size of 8
			// skips none.
			int padding = (4 - size % 4) % 4;
			reader.ReadBytes(padding);
		}
	}
}
