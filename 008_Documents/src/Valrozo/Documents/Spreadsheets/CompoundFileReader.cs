using System;
using System.Collections.Generic;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Reads a compound file into memory: Streams is the root storage, holding each stream (a
	/// MemoryStream) and each storage by name.
	/// </summary>
	internal class CompoundFileReader : IDisposable
	{
		private StorageDirectory streams;

		public StorageDirectory Streams
		{
			get { return streams; }
		}

		public void Load(Stream stream)
		{
			CompoundFile file = new CompoundFile();
			file.Load(stream);
			StorageNode node = new StorageNode(file);
			DirectoryEntry root = file.Directory.RootEntry;
			streams = new StorageDirectory(root.ClassId);
			AddChildren(file, node, streams, root.ChildId, new HashSet<uint>());
			// Every stream is filled with its data here, while the source is still open.
			streams.Apply();
		}

		/// <summary>
		/// Walks the red-black tree of a storage's children in order: left siblings, the entry,
		/// right siblings.
		/// </summary>
		private void AddChildren(CompoundFile file, StorageNode node, StorageDirectory storage, uint id, HashSet<uint> visited)
		{
			DirectoryEntry entry = file.Directory.Entries.GetAt(id);
			if (entry == null || !visited.Add(id))
			{
				return;
			}
			AddChildren(file, node, storage, entry.LeftSiblingId, visited);
			if (entry.ObjectKind == ObjectKind.Stream && !storage.ContainsKey(entry.Name))
			{
				PropertyStream data = new PropertyStream();
				data.Entry = entry;
				data.Storage = node;
				storage.AddStream(entry.Name, data);
			}
			else if (entry.ObjectKind == ObjectKind.Storage && !storage.ContainsKey(entry.Name))
			{
				StorageDirectory child = new StorageDirectory(entry.ClassId);
				AddChildren(file, node, child, entry.ChildId, visited);
				storage.AddStorage(entry.Name, child);
			}
			AddChildren(file, node, storage, entry.RightSiblingId, visited);
		}

		public void Dispose()
		{
			streams = null;
		}
	}
}
