/*
 * A record of type 155 that carries no body: its length is set to zero before writing and its
 * fixed size is 0.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace Valrozo.Documents.Xls.Internal.Records
{
	internal class EmptyRecord : RecordBase
	{
		public EmptyRecord()
		{
			base.SetRecordType(155);
		}

		public EmptyRecord(int value) : base(value)
		{
			base.SetRecordType(155);
		}

		public EmptyRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
		{
			base.SetRecordType(155);
		}

		public override void Prepare(SerializationContext context)
		{
			this.recordLength = 0;
		}

		/// <summary>
		/// Nothing needs restoring, since the record keeps no fields.
		/// </summary>
		public override void Restore()
		{
		}

		[SpecialName]
		internal override int GetFixedSize()
		{
			return 0;
		}
	}
}
