/*
 * Reads and writes a fixed 16-byte record of type 4106: an int at 0, a color int at 4, a style
 * kind at 8, a type code at 10 whose low two bits also carry the visible and locked flags, then
 * background and font indexes at 12 and 14. ReadFields and WriteFields use the same offsets, and
 * the getters and setters only convert between the stored integers and Color or the enum types.
 */
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace Valrozo.Documents.Xls.Internal.Records
{
	internal class StyleRecord : RecordBase2
	{
		internal const int SizeBytes = 16;

		[FieldLayout(10, 0, FieldKind.Packed)]
		private bool visible;

		[FieldLayout(10, 1, FieldKind.Packed)]
		private bool locked;

		[FieldLayout(4, 4, true)]
		private int colorValue;

		[FieldLayout(0, 4, true)]
		private int offsetValue;
		[FieldLayout(14, 2)]
		private ushort fontIndex;
		[FieldLayout(12, 2)]
		private ushort backIndex;
		[FieldLayout(10, 2)]
		private ushort typeCode;
		[FieldLayout(8, 2)]
		private ushort styleKind;
		/// <summary>
		/// New records start out visible.
		/// </summary>
		public StyleRecord()
		{
			this.visible = true;
			base.SetRecordType(4106);
		}

		public StyleRecord(int value) : base(value)
		{
			this.visible = true;
			base.SetRecordType(4106);
		}

		public StyleRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
		{
			this.visible = true;
			base.SetRecordType(4106);
		}

		internal override int GetSize(SerializationContext context)
		{
			return 16;
		}

		public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			// Only the two low bits of the type code are kept, and the flags written next go into
			// those same bits, so the flags decide bits 0 and 1 of the stored word.
			this.typeCode &= 3;
			this.recordLength = this.GetSize(context);
			accessor.WriteInt32(offset, this.offsetValue);
			offset += 4;
			accessor.WriteInt32(offset, this.colorValue);
			offset += 4;
			accessor.WriteUInt16(offset, this.styleKind);
			offset += 2;
			accessor.WriteUInt16(offset, this.typeCode);
			accessor.WriteBool(offset, this.visible, 0);
			accessor.WriteBool(offset, this.locked, 1);
			offset += 2;
			accessor.WriteUInt16(offset, this.backIndex);
			offset += 2;
			accessor.WriteUInt16(offset, this.fontIndex);
		}

		public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
		{
			this.offsetValue = accessor.ReadInt32(offset);
			offset += 4;
			this.colorValue = accessor.ReadInt32(offset);
			offset += 4;
			this.styleKind = accessor.ReadUInt16(offset);
			offset += 2;
			this.typeCode = accessor.ReadUInt16(offset);
			// The flags are read from the same word as typeCode, which keeps them in its low bits.
			this.visible = accessor.HasBit(offset, 0);
			this.locked = accessor.HasBit(offset, 1);
			offset += 2;
			this.backIndex = accessor.ReadUInt16(offset);
			offset += 2;
			this.fontIndex = accessor.ReadUInt16(offset);
		}

		[SpecialName]
		public Color GetColor()
		{
			// FromArgb treats the stored top byte as alpha, so a color stored by SetColor comes
			// back with alpha 0.
			return Color.FromArgb(this.colorValue);
		}

		[SpecialName]
		public void SetColor(Color color)
		{
			// Only the red, green and blue bytes are kept; opaque red (0xFFFF0000) is stored as
			// 0x00FF0000.
			int rgb = color.ToArgb() & 16777215;
			if (rgb != this.colorValue)
			{
				this.colorValue = rgb;
			}
		}

		[SpecialName]
		public Alignment2 GetFontIndex()
		{
			return (Alignment2)this.fontIndex;
		}

		[SpecialName]
		public void SetFontIndex(Alignment2 value)
		{
			// The enum value is stored as its 16-bit code.
			ushort index = (ushort)value;
			if (index != this.fontIndex)
			{
				this.fontIndex = index;
			}
		}

		[SpecialName]
		public int GetOffset()
		{
			return this.offsetValue;
		}

		[SpecialName]
		public void SetOffset(int value)
		{
			if (value != this.offsetValue)
			{
				this.offsetValue = value;
			}
		}

		[SpecialName]
		public Alignment2 GetBackIndex()
		{
			return (Alignment2)this.backIndex;
		}

		[SpecialName]
		public void SetBackIndex(Alignment2 value)
		{
			ushort index = (ushort)value;
			if (index != this.backIndex)
			{
				this.backIndex = index;
			}
		}

		[SpecialName]
		internal override int GetMinSize()
		{
			return 16;
		}

		[SpecialName]
		internal override int GetFixedSize()
		{
			return 16;
		}

		[SpecialName]
		public ushort GetTypeCode()
		{
			return this.typeCode;
		}

		[SpecialName]
		public CellStyleKey GetStyleKind()
		{
			return (CellStyleKey)this.styleKind;
		}

		[SpecialName]
		public void SetStyleKind(CellStyleKey value)
		{
			this.styleKind = (ushort)value;
		}

		[SpecialName]
		public bool IsLocked()
		{
			return this.locked;
		}

		[SpecialName]
		public void SetLocked(bool value)
		{
			this.locked = value;
		}

		[SpecialName]
		public bool IsVisible()
		{
			return this.visible;
		}

		[SpecialName]
		public void SetVisible(bool value)
		{
			this.visible = value;
		}
	}
}
