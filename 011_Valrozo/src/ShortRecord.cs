/*
 * A record holding a single 16-bit value at byte offset 0. Every constructor passes 4170 to z, and
 * both size methods report 2 bytes.
 */
using System.Runtime.CompilerServices;
using System.IO;

internal class ShortRecord : RecordBase2
{
   internal const int ByteSize = 2;

   [FieldLayout(0, 2)]
   private ushort storedValue;

   public ShortRecord()
   {
      this.z(4170);
   }

   public ShortRecord(int size) : base(size)
   {
      this.z(4170);
   }

   public ShortRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
   {
      this.z(4170);
   }

   public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
   {
      accessor.WriteUInt16(offset, this.storedValue);
      // After writing, dataSize is set to the 2 bytes just written.
      dataSize = 2;
   }

   public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
   {
      // length is not checked. The two bytes at offset are read whatever length says.
      this.storedValue = accessor.ReadUInt16(offset);
   }

   internal override int GetMinSize()         {
         return 2;
      }

   internal override int GetFixedSize()         {
         return 2;
      }

   public ushort Value
   {
      get
      {
         return this.storedValue;
      }
      set
      {
         this.storedValue = value;
      }
   }
}
