/*
 * Carries one unsigned 16-bit value as a record of type 157 whose body is always 2 bytes.
 * WriteFields writes the value and sets the length to 2, ReadFields reads it back from the same
 * offset, and the size overrides report a fixed 2.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace Valrozo.Documents.Xls.Internal.Records
{
	internal class WordRecord5 : RecordBase2
	{
		private const int DataSize = 2;

		[FieldLayout(0, 2)]
		private ushort value;

		public WordRecord5()
		{
			base.SetRecordType(157);
		}

		public WordRecord5(int value) : base(value)
		{
			base.SetRecordType(157);
		}

		public WordRecord5(Stream stream, out int bytesRead) : base(stream, out bytesRead)
		{
			base.SetRecordType(157);
		}

		public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			accessor.WriteUInt16(offset, this.value);
			// The length is fixed and does not depend on the context.
			this.recordLength = 2;
		}

		public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
		{
			this.value = accessor.ReadUInt16(offset);
		}

		[SpecialName]
		public ushort GetValue()
		{
			return this.value;
		}

		[SpecialName]
		public void SetValue(ushort value)
		{
			this.value = value;
		}

		[SpecialName]
		internal override int GetMinSize()
		{
			return 2;
		}

		[SpecialName]
		internal override int GetFixedSize()
		{
			return 2;
		}

		[SpecialName]
		internal override bool IsFixedSize()
		{
			return true;
		}
	}
}
