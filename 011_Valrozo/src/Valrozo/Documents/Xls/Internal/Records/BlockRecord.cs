/*
 * Models a fixed-layout record of type 158 made of a header word, a flag word and two 10-byte
 * typed value blocks, each of which may carry a trailing string. TypedValue keeps its kind in byte
 * 0, a subtype in byte 1 and a shared value area from byte 2 that holds a boolean, an int, a
 * double or a string length, so writing one form overwrites the others. ReadFields and WriteFields
 * walk the same order: header, flags, primary block, secondary block, then the primary string and
 * then the secondary string. The six booleans live as separate fields and are folded into the flag
 * word only when the record is written.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Valrozo.Documents.Xls.Internal.Records
{
	internal class BlockRecord : RecordBase2, ICloneable
	{
		/// <summary>
		/// The value area overlaps itself: SetDouble writes bytes 2 to 9, which include the length
		/// byte 6 and byte 7 that SetText sets, while SetInt covers bytes 2 to 5.
		/// </summary>
		internal class TypedValue : ICloneable
		{
			internal enum ValueSubtype
			{
				Alpha = 2,
				Beta = 4,
				Gamma = 6,
				Delta = 1,
				Epsilon = 3,
				Zeta = 5
			}

			internal enum ValueKind
			{
				Boolean = 8,
				Empty = 0,
				Reserved = 12,
				Unknown = 14,
				Double = 4,
				Integer = 2,
				Bytes = 6
			}

			private const int KindOffset = 0;

			private const int SubtypeOffset = 1;

			private const int BufferSize = 10;

			private const int LengthOffset = 6;

			private const int ValueOffset = 2;

			private byte[] data = new byte[10];

			private string text = string.Empty;

			public object Clone()
			{
				// MemberwiseClone would share the byte array, so the copy gets a fresh array with
				// the same 10 bytes; the text string is shared, since strings are immutable.
				TypedValue copy = (TypedValue)MemberwiseClone();
				copy.data = new byte[10];
				Buffer.BlockCopy(this.data, 0, copy.data, 0, 10);
				return copy;
			}

			public int WriteData(BinaryAccessor accessor, int offset)
			{
				accessor.WriteBytesAdvance(offset, this.data);
				return 10;
			}

			public int ReadData(BinaryAccessor accessor, int offset)
			{
				// Only a Bytes block with a non-zero length byte has a trailing string; the return
				// value is the number of bytes consumed, which the caller uses to find the next
				// string, and 0 otherwise.
				if (this.IsGroupKind() && this.GetKind() == ValueKind.Bytes && this.GetLength() > 0)
				{
					int count;
					this.text = accessor.ReadEncodedString(offset, this.GetLength(), out count, false);
					return count;
				}
				return 0;
			}

			public int WriteBuffer(BinaryAccessor accessor, int offset)
			{
				if (accessor == null)
				{
					throw new ArgumentNullException(Module.Decode("", 8));
				}
				accessor.WriteByteRange(offset, this.data, 0, 10);
				return 10;
			}

			public int WriteString(BinaryAccessor accessor, int offset)
			{
				if (this.text == null || this.text.Length == 0)
				{
					return 0;
				}
				if (accessor == null)
				{
					throw new ArgumentNullException(Module.Decode("", 18));
				}
				if (offset < 0)
				{
					throw new ArgumentOutOfRangeException(Module.Decode("", 18));
				}
				// The accessor advances offset itself, so the bytes written are the difference
				// from the starting point; a null or empty text writes nothing and returns 0.
				int start = offset;
				accessor.WriteStringWithFlag(ref offset, this.text, true);
				return offset - start;
			}

			[SpecialName]
			public bool HasBoolFlag()
			{
				return this.data[3] != 0;
			}

			[SpecialName]
			public void SetBoolFlag(bool value)
			{
				this.SetKind(ValueKind.Boolean);
				// Byte 2 set to 1 marks a true boolean, which IsBoolKind checks, while SetByteFlag
				// stores 0 there for a raw byte value.
				this.data[2] = 1;
				this.data[3] = (byte)(value ? 1 : 0);
			}

			[SpecialName]
			public ValueSubtype GetSubtype()
			{
				return (ValueSubtype)this.data[1];
			}

			[SpecialName]
			public void SetSubtype(ValueSubtype value)
			{
				this.data[1] = (byte)value;
			}

			[SpecialName]
			public ValueKind GetKind()
			{
				return (ValueKind)this.data[0];
			}

			[SpecialName]
			public void SetKind(ValueKind value)
			{
				this.data[0] = (byte)value;
			}

			[SpecialName]
			public byte GetByteFlag()
			{
				return this.data[3];
			}

			[SpecialName]
			public void SetByteFlag(byte value)
			{
				this.SetKind(ValueKind.Boolean);
				this.data[2] = 0;
				this.data[3] = value;
			}

			[SpecialName]
			public bool IsGroupKind()
			{
				return this.GetKind() == ValueKind.Bytes;
			}

			[SpecialName]
			public bool IsBoolKind()
			{
				return this.GetKind() == ValueKind.Boolean && this.data[2] == 1;
			}

			[SpecialName]
			public int GetEncodedSize()
			{
				// Ten fixed bytes plus, when a string is present, two bytes per character and one
				// more byte; a length of 3 gives 10 + 7 = 17.
				return 10 + (this.GetLength() <= 0 ? 0 : this.GetLength() * 2 + 1);
			}

			[SpecialName]
			public double GetDouble()
			{
				return BitConverter.ToDouble(this.data, 2);
			}

			[SpecialName]
			public void SetDouble(double value)
			{
				this.SetKind(ValueKind.Double);
				BitConverter.GetBytes(value).CopyTo(this.data, 2);
			}

			[SpecialName]
			public int GetInt()
			{
				return BitConverter.ToInt32(this.data, 2);
			}

			[SpecialName]
			public void SetInt(int value)
			{
				this.SetKind(ValueKind.Integer);
				BitConverter.GetBytes(value).CopyTo(this.data, 2);
			}

			[SpecialName]
			public byte GetLength()
			{
				return this.data[6];
			}

			[SpecialName]
			public void SetLength(byte value)
			{
				// Setting a length also forces the kind to Bytes, which ReadData needs before it
				// will read a trailing string.
				this.SetKind(ValueKind.Bytes);
				this.data[6] = value;
			}

			[SpecialName]
			public string GetText()
			{
				return this.text;
			}

			[SpecialName]
			public void SetText(string value)
			{
				// The length byte is taken from the character count, so GetEncodedSize and
				// ReadData follow the new text.
				this.data[7] = 1;
				this.text = value;
				this.SetLength((byte)value.Length);
			}
		}

		private const int FixedSize = 24;

		private const int HeaderSize = 4;

		private const int StringOffset = 24;

		private const int SecondaryOffset = 14;

		private const int LevelMask = 65408;

		private const int LevelShift = 7;

		[FieldLayout(2, 0, FieldKind.Packed)]
		private bool notVisible;

		[FieldLayout(2, 6, FieldKind.Packed)]
		private bool marked;

		[FieldLayout(2, 2, FieldKind.Packed)]
		private bool readOnly;

		[FieldLayout(2, 3, FieldKind.Packed)]
		private bool sealedFlag;

		[FieldLayout(2, 5, FieldKind.Packed)]
		private bool dirty;

		[FieldLayout(2, 4, FieldKind.Packed)]
		private bool enabled;

		private BlockRecord.TypedValue primary;

		private BlockRecord.TypedValue secondary;
		[FieldLayout(0, 2)]
		private ushort headerWord;
		[FieldLayout(2, 2)]
		private ushort flagWord;
		public BlockRecord()
		{
			this.primary = new BlockRecord.TypedValue();
			this.secondary = new BlockRecord.TypedValue();
			base.SetRecordType(158);
		}

		public BlockRecord(int value) : base(value)
		{
			this.primary = new BlockRecord.TypedValue();
			this.secondary = new BlockRecord.TypedValue();
			base.SetRecordType(158);
		}

		public BlockRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
		{
			this.primary = new BlockRecord.TypedValue();
			this.secondary = new BlockRecord.TypedValue();
			base.SetRecordType(158);
		}

		public object Clone()
		{
			// Each block is replaced with its own clone so the copy does not share TypedValue
			// instances with this record.
			BlockRecord copy = (BlockRecord)base.Clone();
			if (this.primary != null)
			{
				copy.primary = (BlockRecord.TypedValue)this.primary.Clone();
			}
			if (this.secondary != null)
			{
				copy.secondary = (BlockRecord.TypedValue)this.secondary.Clone();
			}
			return copy;
		}

		internal override int GetSize(SerializationContext context)
		{
			// With no strings this is 4 + 10 + 10 = 24, the same figure GetFixedSize reports.
			return 4 + this.primary.GetEncodedSize() + this.secondary.GetEncodedSize();
		}

		public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			// The length is recomputed from the current strings before anything is written.
			this.recordLength = this.GetSize(SerializationContext.Default2);
			accessor.WriteUInt16(offset, this.headerWord);
			offset += 2;
			// The boolean fields are copied into flagWord here, so GetFlagWord shows setter
			// changes only after a write has run.
			SetBit(ref this.flagWord, this.notVisible, 0);
			SetBit(ref this.flagWord, this.readOnly, 2);
			SetBit(ref this.flagWord, this.sealedFlag, 3);
			SetBit(ref this.flagWord, this.enabled, 4);
			SetBit(ref this.flagWord, this.dirty, 5);
			SetBit(ref this.flagWord, this.marked, 6);
			accessor.WriteUInt16(offset, this.flagWord);
			offset += 2;
			offset += this.primary.WriteBuffer(accessor, offset);
			offset += this.secondary.WriteBuffer(accessor, offset);
			// Strings follow both fixed blocks, primary first, matching the order ReadFields
			// expects.
			offset += this.primary.WriteString(accessor, offset);
			offset += this.secondary.WriteString(accessor, offset);
		}

		public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
		{
			int start = offset;
			this.headerWord = accessor.ReadUInt16(offset);
			offset += 2;
			this.flagWord = accessor.ReadUInt16(offset);
			offset += 2;
			this.notVisible = RecordBase2.GetBit(this.flagWord, 0);
			this.readOnly = RecordBase2.GetBit(this.flagWord, 2);
			this.sealedFlag = RecordBase2.GetBit(this.flagWord, 3);
			this.enabled = RecordBase2.GetBit(this.flagWord, 4);
			this.dirty = RecordBase2.GetBit(this.flagWord, 5);
			this.marked = RecordBase2.GetBit(this.flagWord, 6);
			// The fixed blocks are located from the record start, at 4 and 14, not from the moving
			// offset.
			this.primary.WriteData(accessor, start + 4);
			this.secondary.WriteData(accessor, start + 14);
			// Strings begin at byte 24, after both blocks; the count consumed by the primary
			// string locates the secondary string.
			offset = start + 24;
			offset += this.primary.ReadData(accessor, offset);
			this.secondary.ReadData(accessor, offset);
		}

		[SpecialName]
		public BlockRecord.TypedValue GetPrimaryBlock()
		{
			return this.primary;
		}

		[SpecialName]
		public ushort GetHeaderWord()
		{
			return this.headerWord;
		}

		[SpecialName]
		public void SetHeaderWord(ushort value)
		{
			this.headerWord = value;
		}

		[SpecialName]
		public bool IsVisible()
		{
			return !this.notVisible;
		}

		[SpecialName]
		public void SetHidden(bool value)
		{
			this.notVisible = !value;
		}

		[SpecialName]
		public bool IsFirstKindPair()
		{
			// True only for a Reserved primary paired with an Empty secondary.
			if (this.GetPrimaryBlock().GetKind() == BlockRecord.TypedValue.ValueKind.Reserved)
			{
				return this.GetSecondaryBlock().GetKind() == BlockRecord.TypedValue.ValueKind.Empty;
			}
			return false;
		}

		[SpecialName]
		public bool IsSecondKindPair()
		{
			if (this.GetPrimaryBlock().GetKind() == BlockRecord.TypedValue.ValueKind.Unknown)
			{
				return this.GetSecondaryBlock().GetKind() == BlockRecord.TypedValue.ValueKind.Empty;
			}
			return false;
		}

		[SpecialName]
		public bool IsMarked()
		{
			return this.marked;
		}

		[SpecialName]
		public void SetMarked(bool value)
		{
			this.marked = value;
		}

		[SpecialName]
		public bool IsReadOnly()
		{
			return this.readOnly;
		}

		[SpecialName]
		public void SetReadOnly(bool value)
		{
			this.readOnly = value;
		}

		[SpecialName]
		public bool IsSealed()
		{
			return this.sealedFlag;
		}

		[SpecialName]
		public void SetSealed(bool value)
		{
			this.sealedFlag = value;
		}

		[SpecialName]
		public bool IsDirty()
		{
			return this.dirty;
		}

		[SpecialName]
		public void SetDirty(bool value)
		{
			this.dirty = value;
		}

		[SpecialName]
		public bool IsEnabled()
		{
			return this.enabled;
		}

		[SpecialName]
		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		[SpecialName]
		internal override int GetFixedSize()
		{
			return 24;
		}

		[SpecialName]
		internal override bool IsFixedSize()
		{
			return true;
		}

		[SpecialName]
		public ushort GetFlagWord()
		{
			return this.flagWord;
		}

		[SpecialName]
		public BlockRecord.TypedValue GetSecondaryBlock()
		{
			return this.secondary;
		}

		[SpecialName]
		public int GetLevel()
		{
			// The level occupies bits 7 to 15 of the flag word (mask 0xFF80); a flag word of
			// 0x0180 gives level 3.
			return RecordBase2.GetBits(this.flagWord, 65408) >> 7;
		}

		[SpecialName]
		public void SetLevel(int level)
		{
			// Levels 0 to 500 are accepted; 500 << 7 = 64000 still fits in the nine bits above bit
			// 6.
			if (level < 0 || level > 500)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("\u1268춿轨\ue248몳뼭ꋛ鷮⃱蟆᜕", 2));
			}
			RecordBase2.SetBits(ref this.flagWord, 65408, (ushort)(level << 7));
		}
	}
}
