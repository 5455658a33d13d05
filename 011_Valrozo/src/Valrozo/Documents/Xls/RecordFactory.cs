/*
 * Builds records from a buffer, keeping one record object per id and reusing that object for every
 * read of the same id.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	internal class RecordFactory
	{
		public RecordBase2 GetOrCreate(int id)
		{
			if (!records.TryGetValue(id, out RecordBase2 value))
			{
				value = RecordFactory2.Create(id);
				records.Add(id, value);
			}
			return value;
		}

		public RecordBase2 Read(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			if (accessor == null)
			{
				throw new System.ArgumentNullException("sourceBlock");
			}
			// Layout: a 2-byte id, then a 2-byte length, then length bytes of body, which the
			// record reads from offset + 4.
			int id = accessor.ReadInt16(offset);
			offset += 2;
			RecordBase2 record = GetOrCreate(id);
			int length = accessor.ReadInt16(offset);
			record.SetLength(length);
			offset += 2;
			record.Read(accessor, offset, length, context);
			return record;
		}

		private Dictionary<int, RecordBase2> records = new Dictionary<int, RecordBase2>();
	}
}
