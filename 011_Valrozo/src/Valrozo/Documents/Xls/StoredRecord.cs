/*
 * Holds a record made of four layout integers, a 16-bit word with two flag bits, an entry count
 * and a list of formula tokens, and moves it to and from a BinaryAccessor in a Short or a Long
 * layout. The instance ReadFields and WriteFields handle the whole body, and each uses the static
 * method of the opposite name for the four layout values. Those values go through IPageLayout
 * members that map to differently named fields. The tokens are kept both decoded in tokens and
 * encoded in payload, with the encoded length in dataLength.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal class StoredRecord : RecordBase2, IPageLayout, ICloneable, IEntryCollection
	{
		private const int RecordSize = 14;

		private const int BaseSize = 14;

		private byte[] payload;

		private FormulaToken[] tokens;

		[FieldLayout(6, 0, FieldKind.Packed)]
		private bool locked;

		[FieldLayout(6, 1, FieldKind.Packed)]
		private bool hidden;

		[FieldLayout(4, 1)]
		private int top;

		[FieldLayout(0, 2)]
		private int depth;

		[FieldLayout(5, 1)]
		private int weight;

		[FieldLayout(2, 2)]
		private int recordOffset;

		[FieldLayout(8, 4, true)]
		private int entries;

		[FieldLayout(12, 2)]
		private ushort dataLength;

		[FieldLayout(6, 2)]
		private ushort width;

		public StoredRecord()
		{
			SetRecordType(545);
		}

		public StoredRecord(int id)
			: base(id)
		{
			SetRecordType(545);
		}

		public StoredRecord(Stream stream, out int bytesRead)
			: base(stream, out bytesRead)
		{
			SetRecordType(545);
		}

		/// <summary>
		/// Copies the arrays so the clone shares neither payload nor tokens with this record.
		/// </summary>
		public object Clone()
		{
			StoredRecord copy = (StoredRecord)base.Clone();
			copy.payload = DeepCopyHelper.CopyByteArray(payload);
			copy.tokens = DeepCopyHelper.DeepCloneValueArray(tokens);
			return copy;
		}

		public override bool Equals(object obj)
		{
			StoredRecord other = obj as StoredRecord;
			if (other == null)
			{
				return base.Equals(obj);
			}
			// Compares top, depth, weight, recordOffset and the tokens; width, the flags, entries
			// and payload are not compared.
			if (other.Top() != Top())
			{
				return false;
			}
			if (other.Depth() != Depth())
			{
				return false;
			}
			if (other.Weight() != Weight())
			{
				return false;
			}
			if (other.Offset() != Offset())
			{
				return false;
			}
			return FormulaToken.AreEqual(other.tokens, tokens);
		}

		internal override int GetMinSize()
		{
			// XOR of the hash codes of the same four values that Equals compares.
			return Top().GetHashCode() ^ Depth().GetHashCode() ^ Weight().GetHashCode() ^ Offset().GetHashCode();
		}

		internal override int GetSize(SerializationContext context)
		{
			// In Short, the fixed fields take 14 bytes (2+2+1+1 for the layout, then 2+4+2), plus
			// the encoded tokens; Long widens the layout to four ints, which adds 10 bytes.
			int num = 14 + RecordTable3.ComputeSize(tokens, context, true);
			if (context != SerializationContext.Short)
			{
				num += 10;
			}
			return num;
		}

		public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			// entries is always written as 0, and the tokens are encoded again so that payload and
			// dataLength match them in this context.
			entries = 0;
			int length = default(int);
			payload = ExcelReferenceParser.EncodeTokens(tokens, out length, context);
			dataLength = (ushort)length;
			// Static ReadFields writes the four layout values and returns the position after them.
			int position = ReadFields(this, accessor, offset, context);
			accessor.WriteUInt16(position, width);
			// The flags are written after width, into bits 0 and 1 of the same 2 bytes, so they
			// override those bits of width.
			accessor.WriteBool(position, locked, 0);
			accessor.WriteBool(position, hidden, 1);
			position += 2;
			accessor.WriteInt32(position, entries);
			position += 4;
			accessor.WriteUInt16(position, dataLength);
			position += 2;
			// WrittenLength counts the fixed part first and then adds the payload bytes.
			base.WrittenLength = position - offset;
			int num = payload.Length;
			accessor.WriteByteRange(position, payload, 0, num);
			base.WrittenLength += num;
		}

		/// <summary>
		/// Reads the four layout values in the order that static ReadFields writes them. For a
		/// StoredRecord, Top(int) sets depth and Height(int) sets recordOffset, then Left and Width
		/// set top and weight. Any context other than Short or Long throws.
		/// </summary>
		internal static int WriteFields(IPageLayout layout, BinaryAccessor accessor, int offset, SerializationContext context)
		{
			if (context == SerializationContext.Short)
			{
				layout.Top(accessor.ReadUInt16(offset));
				offset += 2;
				layout.Height(accessor.ReadUInt16(offset));
				offset += 2;
				layout.Left(accessor.ReadByte(offset));
				offset++;
				layout.Width(accessor.ReadByte(offset));
				offset++;
				return offset;
			}
			if (context == SerializationContext.Long)
			{
				layout.Top(accessor.ReadInt32(offset));
				offset += 4;
				layout.Height(accessor.ReadInt32(offset));
				offset += 4;
				layout.Left(accessor.ReadInt32(offset));
				offset += 4;
				layout.Width(accessor.ReadInt32(offset));
				offset += 4;
				return offset;
			}
			throw new ArgumentOutOfRangeException(Module.Decode("", 9));
		}

		public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
		{
			// Reads the layout values first; width then holds all 16 bits, flag bits included.
			offset = WriteFields(this, accessor, offset, context);
			width = accessor.ReadUInt16(offset);
			locked = accessor.HasBit(offset, 0);
			hidden = accessor.HasBit(offset, 1);
			offset += 2;
			entries = accessor.ReadInt32(offset);
			offset += 4;
			dataLength = accessor.ReadUInt16(offset);
			offset += 2;
			int end = default(int);
			// The tokens are decoded from dataLength bytes, and end is where decoding stopped.
			// payload is sized to end - offset bytes and handed to WriteBytesAdvance at the start
			// of the tokens.
			tokens = ExcelReferenceParser.DecodeTokens(accessor, offset, dataLength, out end, context);
			payload = new byte[end - offset];
			accessor.WriteBytesAdvance(offset, payload);
		}

		internal static int ReadFields(IPageLayout layout, BinaryAccessor accessor, int offset, SerializationContext context)
		{
			if (context == SerializationContext.Short)
			{
				// For a StoredRecord these getters return depth, recordOffset, top and weight, the
				// same order that static WriteFields reads back. In Short, the casts keep only the
				// low 16 or 8 bits.
				accessor.WriteUInt16(offset, (ushort)layout.Top());
				offset += 2;
				accessor.WriteUInt16(offset, (ushort)layout.Height());
				offset += 2;
				accessor.WriteByte(offset, (byte)layout.Entries());
				offset++;
				accessor.WriteByte(offset, (byte)layout.Width());
				offset++;
				return offset;
			}
			if (context == SerializationContext.Long)
			{
				accessor.WriteInt32(offset, layout.Top());
				offset += 4;
				accessor.WriteInt32(offset, layout.Height());
				offset += 4;
				accessor.WriteInt32(offset, layout.Entries());
				offset += 4;
				accessor.WriteInt32(offset, layout.Width());
				offset += 4;
				return offset;
			}
			throw new ArgumentOutOfRangeException(Module.Decode("", 15));
		}

		public byte[] Payload()
		{
			return payload;
		}

		public void Payload(byte[] value)
		{
			payload = value;
			// Sets the raw bytes without touching tokens; null gives a length of 0.
			dataLength = ((value != null) ? ((ushort)value.Length) : ((ushort)0));
		}

		public ushort DataLength()
		{
			return dataLength;
		}

		public int Top()
		{
			return top;
		}

		/// <summary>
		/// These interface members map to other fields: Entries() returns top, Top() returns depth,
		/// Height() returns recordOffset and Width() returns weight.
		/// </summary>
		int IPageLayout.Entries()
		{
			return Top();
		}

		public void Left(int value)
		{
			top = value;
		}

		public int Depth()
		{
			return depth;
		}

		int IPageLayout.Top()
		{
			return Depth();
		}

		public void Height(int value)
		{
			depth = value;
		}

		void IPageLayout.Top(int value)
		{
			Height(value);
		}

		public FormulaToken[] Entries2()
		{
			return tokens;
		}

		FormulaToken[] IPageLayout.Columns()
		{
			return Entries2();
		}

		FormulaToken[] IEntryCollection.Entries()
		{
			return Entries2();
		}

		public void Entries(FormulaToken[] value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			// Always encodes in the Long context, whatever context the record is later written in;
			// WriteFields encodes again at that point.
			payload = ExcelReferenceParser.EncodeTokens(value, out int length, SerializationContext.Long);
			dataLength = (ushort)length;
			tokens = value;
		}

		public bool IsLocked()
		{
			return locked;
		}

		public void IsLocked(bool value)
		{
			locked = value;
		}

		public bool IsHidden()
		{
			return hidden;
		}

		public void IsHidden(bool value)
		{
			hidden = value;
		}

		public int Weight()
		{
			return weight;
		}

		int IPageLayout.Width()
		{
			return Weight();
		}

		public void Width(int value)
		{
			weight = value;
		}

		public int Offset()
		{
			return recordOffset;
		}

		int IPageLayout.Height()
		{
			return Offset();
		}

		public void Top(int value)
		{
			recordOffset = value;
		}

		void IPageLayout.Height(int value)
		{
			Top(value);
		}

		internal override int GetFixedSize()
		{
			return 14;
		}

		public ushort Width()
		{
			return width;
		}

		/// <summary>
		/// The count read from the buffer; WriteFields resets it to 0.
		/// </summary>
		public int Entries()
		{
			return entries;
		}
	}
}
