/*
 * A fixed 12-byte record of six 16-bit fields: two kinds, two values, then a third kind and value.
 * Each constructor passes 4099 to z. GetSize, GetMinSize and GetFixedSize all return 12. The kind
 * fields are exposed as OptionCode and the value fields as raw ushort.
 */
using System.Runtime.CompilerServices;
using System.IO;

internal class SixFieldRecord : RecordBase2
{
   internal const int ByteSize = 12;

   /// <summary>
   /// Field declaration order does not match byte order. The FieldLayout offsets give the layout (0
   /// firstKind, 2 secondKind, 4 firstValue, 6 secondValue, 8 thirdKind, 10 thirdValue).
   /// WriteFields and ReadFields must follow the same order.
   /// </summary>
   [FieldLayout(8, 2)]
   private ushort thirdKind;

   [FieldLayout(10, 2)]
   private ushort thirdValue;

   [FieldLayout(4, 2)]
   private ushort firstValue;

   [FieldLayout(0, 2)]
   private ushort firstKind;

   [FieldLayout(2, 2)]
   private ushort secondKind;

   [FieldLayout(6, 2)]
   private ushort secondValue;

   public SixFieldRecord()
   {
      this.z(4099);
   }

   public SixFieldRecord(int size) : base(size)
   {
      this.z(4099);
   }

   public SixFieldRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
   {
      this.z(4099);
   }

   internal override int GetSize(SerializationContext context)
   {
      return 12;
   }

   public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
   {
      // GetSize always returns 12, so dataSize is set to the whole record before any field is
      // written.
      this.dataSize = ((RecordBase2)this).GetSize(context);
      // The offset advances by 2 after each field, ending at the start offset plus 10 for
      // thirdValue.
      accessor.WriteUInt16(offset, this.firstKind);
      offset += 2;
      accessor.WriteUInt16(offset, this.secondKind);
      offset += 2;
      accessor.WriteUInt16(offset, this.firstValue);
      offset += 2;
      accessor.WriteUInt16(offset, this.secondValue);
      offset += 2;
      accessor.WriteUInt16(offset, this.thirdKind);
      offset += 2;
      accessor.WriteUInt16(offset, this.thirdValue);
   }

   public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
   {
      // Reads in the same order WriteFields writes, so a written record reads back field for
      // field. length is not checked.
      this.firstKind = accessor.ReadUInt16(offset);
      offset += 2;
      this.secondKind = accessor.ReadUInt16(offset);
      offset += 2;
      this.firstValue = accessor.ReadUInt16(offset);
      offset += 2;
      this.secondValue = accessor.ReadUInt16(offset);
      offset += 2;
      this.thirdKind = accessor.ReadUInt16(offset);
      offset += 2;
      this.thirdValue = accessor.ReadUInt16(offset);
   }

   public SixFieldRecord.OptionCode ThirdKind
   {
      get
      {
         // The cast does not validate the value. A stored 7 comes back as OptionCode 7, which
         // matches no named member.
         return (SixFieldRecord.OptionCode)this.thirdKind;
      }
      set
      {
         // The value is truncated to 16 bits. The named codes 0 to 3 fit without loss.
         this.thirdKind = (ushort)((int)value);
      }
   }

   public ushort ThirdValue
   {
      get
      {
         return this.thirdValue;
      }
      set
      {
         this.thirdValue = value;
      }
   }

   public ushort FirstValue
   {
      get
      {
         return this.firstValue;
      }
      set
      {
         this.firstValue = value;
      }
   }

   internal override int GetMinSize()         {
         return 12;
      }

   internal override int GetFixedSize()         {
         return 12;
      }

   public SixFieldRecord.OptionCode FirstKind
   {
      get
      {
         return (SixFieldRecord.OptionCode)this.firstKind;
      }
      set
      {
         this.firstKind = (ushort)((int)value);
      }
   }

   public SixFieldRecord.OptionCode SecondKind
   {
      get
      {
         return (SixFieldRecord.OptionCode)this.secondKind;
      }
      set
      {
         this.secondKind = (ushort)((int)value);
      }
   }

   public ushort SecondValue
   {
      get
      {
         return this.secondValue;
      }
      set
      {
         this.secondValue = value;
      }
   }

   /// <summary>
   /// Codes stored in the three kind fields; the values are the raw numbers written to the record.
   /// </summary>
   internal enum OptionCode
   {
      First = 0,
      Second = 1,
      Third = 2,
      Fourth = 3
   }
}
