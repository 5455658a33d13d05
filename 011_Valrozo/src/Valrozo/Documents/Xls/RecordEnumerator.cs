/*
 * Walks the records of a BinaryTableReader by offset, where an index of -1 means there is no
 * current record. MoveNext moves to offset 0 first, then asks the table for each next offset until
 * it reaches the record limit. Current builds an object for the record at that offset through the
 * RecordFactory, and the other Current methods read single fields at that offset.
 */
using System;
using System.Collections;

namespace Valrozo.Documents.Xls
{
	internal class RecordEnumerator : IEnumerator
	{
		private int index;

		private RecordFactory factory;

		private BinaryTableReader table;

		/// <summary>
		/// Doesn't check index. The factory reuses one instance per record id, so a later Current
		/// can overwrite the object it returned before.
		/// </summary>
		object IEnumerator.Current => factory.Read(table.GetBuffer(), index, table.GetContext());

		private RecordEnumerator()
		{
			index = -1;
		}

		public RecordEnumerator(BinaryTableReader reader, RecordFactory recordFactory)
		{
			index = -1;
			if (reader == null)
			{
				throw new ArgumentNullException("workbook");
			}
			if (recordFactory == null)
			{
				throw new ArgumentNullException("recordFactory");
			}
			table = reader;
			factory = recordFactory;
		}

		public StoredRecord CurrentRecord()
		{
			// Each Current method throws while index is -1, which holds before the first MoveNext
			// and after the last one.
			if (index == -1)
			{
				throw new CryptoException(Module.Decode("", 14));
			}
			return table.ReadItem(index);
		}

		public string CurrentKey()
		{
			if (index == -1)
			{
				throw new CryptoException(Module.Decode("", 0));
			}
			return table.ReadString(index);
		}

		public bool MoveNext()
		{
			// An empty table never yields a record.
			if (table.GetRecordLimit() == 0)
			{
				return false;
			}
			if (index == -1)
			{
				index = 0;
				return true;
			}
			int num = table.NextRecordOffset(index);
			if (num == table.GetRecordLimit())
			{
				// Going back to -1 means a further MoveNext starts again at offset 0.
				index = -1;
				return false;
			}
			index = num;
			return true;
		}

		public void Reset()
		{
			index = -1;
		}

		public int CurrentId()
		{
			if (index == -1)
			{
				throw new CryptoException(Module.Decode("", 0));
			}
			return table.ReadPointer(index);
		}

		public int CurrentOffset()
		{
			if (index == -1)
			{
				throw new CryptoException(Module.Decode("", 18));
			}
			return table.ReadOffset(index);
		}

		public int CurrentSize()
		{
			if (index == -1)
			{
				throw new CryptoException(Module.Decode("", 6));
			}
			return table.ReadHeaderWord(index, false);
		}
	}
}
