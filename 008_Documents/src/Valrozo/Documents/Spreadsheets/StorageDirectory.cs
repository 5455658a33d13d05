/*
 * A name-keyed map of child streams and storages with a class id, keyed using NameComparer. Apply
 * calls Apply on every child, so nested storages apply recursively.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class StorageDirectory : BlockMap<string, IPrintable>, IPrintable
	{
		private Guid classId;

		private class NameComparer : IComparer<string>
		{
			public int Compare(string x, string y)
			{
				// Shorter names compare as smaller; names of equal length compare ordinally after
				// upper-casing. So "B" precedes "AA", and "ab" equals "AB".
				int num = x.Length.CompareTo(y.Length);
				if (num == 0)
				{
					return string.CompareOrdinal(x.ToUpper(), y.ToUpper());
				}
				return num;
			}
		}

		public StorageDirectory()
			: this(Guid.Empty)
		{
		}

		public StorageDirectory(Guid storageClassId)
			: base(new NameComparer())
		{
			ClassId = storageClassId;
		}

		public void Apply()
		{
			foreach (KeyValuePair<string, IPrintable> item in this)
			{
				item.Value.Apply();
			}
		}

		public void AddStream(string name, CommittableStream stream)
		{
			Add(name, stream);
		}

		public void AddStorage(string name, StorageDirectory storage)
		{
			Add(name, storage);
		}

		public CommittableStream GetStream(string name)
		{
			// Returns null when the child is a storage; GetStorage instead throws
			// InvalidCastException for a stream child.
			return this[name] as CommittableStream;
		}

		public StorageDirectory GetStorage(string name)
		{
			return (StorageDirectory)this[name];
		}

		public Guid ClassId
		{
			get
			{
				return classId;
			}
			set
			{
				classId = value;
			}
		}
	}
}
