/*
 * Serializes named property values into a one-section property set stream. a gathers values by id
 * into a sorted map and settles the code page in property 1. It then writes each writable value
 * into a memory buffer while noting its offset. Only after that can it write the headers and the
 * id/offset table, since the section size and offsets depend on the buffer length. CanWrite vets
 * values, and WriteValue, TypeOf and WriteScalar lay them out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Writes a property set stream (MS-OLEPS) of one section from values keyed by name. Each
	/// value is written by its id, with a type chosen from its CLR type; values of other types
	/// are left out. Strings are written in the code page of property 1, by default 1252 (1200 when
	/// a string does not fit in 1252).
	/// </summary>
	internal class PropertySetWriter
	{
		internal static readonly Guid SummaryInformation = new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9");

		internal static readonly Guid DocumentSummaryInformation = new Guid("D5CDD502-2E9C-101B-9397-08002B2CF9AE");

		/// <summary>
		/// Written as the section's format id; set only by a constructor.
		/// </summary>
		private Guid formatId;

		public PropertySetWriter()
			: this(DocumentSummaryInformation)
		{
		}

		public PropertySetWriter(Guid formatId)
		{
			this.formatId = formatId;
		}

		/// <summary>
		/// Writes at the stream's position and leaves it open, since the BinaryWriter is flushed
		/// but never disposed; null or empty properties yield a section holding only property 1,
		/// set to 1252.
		/// </summary>
		public void a(Stream stream, BlockMap<string, PropertyValue> properties)
		{
			SortedDictionary<int, object> values = new SortedDictionary<int, object>();
			if (properties != null)
			{
				foreach (KeyValuePair<string, PropertyValue> item in properties)
				{
					// Skips null values and ids below 2; for a repeated id the entry enumerated
					// last wins.
					if (item.Value != null && item.Value.Value != null && item.Value.Id > 1)
					{
						values[item.Value.Id] = item.Value.Value;
					}
				}
				foreach (KeyValuePair<string, PropertyValue> item in properties)
				{
					// Property 1 is kept only when it is a short; otherwise the code page is
					// chosen below.
					if (item.Value != null && item.Value.Id == 1 && item.Value.Value is short)
					{
						values[1] = item.Value.Value;
					}
				}
			}
			if (!values.ContainsKey(1))
			{
				// The code page read is not kept by the property names, so it is chosen anew:
				// 1252 when every string is written in it as it is, else Unicode (1200).
				values[1] = (short)(Array.TrueForAll(new List<object>(values.Values).ToArray(), FitsWestern) ? 1252 : 1200);
			}
			// Read as unsigned, so a stored -535 becomes 65001, while 1252 and 1200 pass
			// unchanged.
			int codePage = (ushort)(short)values[1];

			MemoryStream body = new MemoryStream();
			BinaryWriter bodyWriter = new BinaryWriter(body);
			List<KeyValuePair<int, long>> offsets = new List<KeyValuePair<int, long>>();
			int count = 0;
			// Counted first because the table size decides where the first value lands.
			foreach (KeyValuePair<int, object> item in values)
			{
				if (!CanWrite(item.Value))
				{
					continue;
				}
				count++;
			}
			// 8 bytes of section size and count plus 8 per id/offset pair: with 3 values the first
			// starts at 8 + 24 = 32.
			long start = 8 + 8 * count;
			foreach (KeyValuePair<int, object> item in values)
			{
				if (!CanWrite(item.Value))
				{
					continue;
				}
				// Taken before writing, so each offset points at the value's type field, measured
				// from the section start.
				offsets.Add(new KeyValuePair<int, long>(item.Key, start + body.Length));
				WriteValue(bodyWriter, item.Value, codePage);
			}
			bodyWriter.Flush();

			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write((ushort)0xFFFE);
			writer.Write((ushort)0);
			writer.Write(0x00020006u);
			writer.Write(new byte[16]);
			writer.Write(1);
			writer.Write(formatId.ToByteArray());
			// The section begins right after this 48-byte header: 28 bytes of fields above, 16 for
			// the format id and 4 for this offset.
			writer.Write(48u);
			writer.Write((uint)(start + body.Length));
			writer.Write(count);
			foreach (KeyValuePair<int, long> item in offsets)
			{
				writer.Write(item.Key);
				writer.Write((uint)item.Value);
			}
			writer.Write(body.ToArray());
			writer.Flush();
		}

		/// <summary>
		/// True only when every string, also inside nested object arrays, survives a round trip
		/// through code page 1252; non-strings always fit.
		/// </summary>
		private static bool FitsWestern(object value)
		{
			object[] items = value as object[];
			if (items != null)
			{
				return Array.TrueForAll(items, FitsWestern);
			}
			string text = value as string;
			if (text == null)
			{
				return true;
			}
			Encoding western = Encoding.GetEncoding(1252);
			return western.GetString(western.GetBytes(text)) == text;
		}

		/// <summary>
		/// Empty arrays are writable; a null item matches no type, so it makes its whole array
		/// unwritable.
		/// </summary>
		private static bool CanWrite(object value)
		{
			if (value is object[])
			{
				foreach (object item in (object[])value)
				{
					if (!CanWrite(item))
					{
						return false;
					}
				}
				return true;
			}
			return value is short || value is int || value is uint || value is double || value is bool || value is string || value is DateTime || value is byte[];
		}

		private static void WriteValue(BinaryWriter writer, object value, int codePage)
		{
			object[] items = value as object[];
			if (items != null)
			{
				// A vector of strings keeps the string type; a mixed vector holds variants.
				bool strings = Array.TrueForAll(items, item => item is string);
				// An empty array counts as all strings and becomes a string vector of count 0.
				writer.Write((ushort)(PropertySection.TypeVector | (strings ? PropertySection.TypeString : PropertySection.TypeVariant)));
				writer.Write((ushort)0);
				writer.Write(items.Length);
				foreach (object item in items)
				{
					if (strings)
					{
						WriteScalar(writer, item, codePage);
					}
					else
					{
						// Variant items get their own type header, so a nested array becomes a
						// nested vector.
						WriteValue(writer, item, codePage);
					}
				}
				return;
			}
			writer.Write(TypeOf(value));
			writer.Write((ushort)0);
			WriteScalar(writer, value, codePage);
		}

		private static ushort TypeOf(object value)
		{
			if (value is short) return PropertySection.TypeI2;
			if (value is int) return PropertySection.TypeI4;
			if (value is uint) return PropertySection.TypeUI4;
			if (value is double) return PropertySection.TypeR8;
			if (value is bool) return PropertySection.TypeBool;
			if (value is string) return PropertySection.TypeString;
			if (value is DateTime) return PropertySection.TypeFileTime;
			// After CanWrite, only byte[] reaches this line.
			return PropertySection.TypeBlob;
		}

		private static void WriteScalar(BinaryWriter writer, object value, int codePage)
		{
			// Data stays a multiple of 4 bytes: 2-byte values, shorts and bools, get 2 zero bytes
			// after them.
			if (value is short)
			{
				writer.Write((short)value);
				writer.Write((ushort)0);
			}
			else if (value is int)
			{
				writer.Write((int)value);
			}
			else if (value is uint)
			{
				writer.Write((uint)value);
			}
			else if (value is double)
			{
				writer.Write((double)value);
			}
			else if (value is bool)
			{
				// True is written as -1, false as 0.
				writer.Write((short)((bool)value ? -1 : 0));
				writer.Write((ushort)0);
			}
			else if (value is string)
			{
				Encoding encoding = codePage == 1200 ? Encoding.Unicode : Encoding.GetEncoding(codePage);
				// The length counts encoded bytes including the added NUL: "ab" gives 3 bytes plus
				// 1 padding byte in 1252, and 6 bytes plus 2 padding bytes in 1200.
				byte[] bytes = encoding.GetBytes((string)value + "\0");
				writer.Write(bytes.Length);
				writer.Write(bytes);
				writer.Write(new byte[(4 - bytes.Length % 4) % 4]);
			}
			else if (value is DateTime)
			{
				DateTime time = (DateTime)value;
				// 100-nanosecond ticks since FileTimeEpoch; times at or before it become 0 instead
				// of a negative count.
				writer.Write(time <= PropertySection.FileTimeEpoch ? 0L : (time - PropertySection.FileTimeEpoch).Ticks);
			}
			else
			{
				byte[] bytes = (byte[])value;
				writer.Write(bytes.Length);
				writer.Write(bytes);
				writer.Write(new byte[(4 - bytes.Length % 4) % 4]);
			}
		}
	}
}
