/*
 * Collects storages and streams under a root directory and writes them as one compound file,
 * building the whole file in memory before copying it to the output. Write numbers the directory
 * entries depth-first and packs small streams into a mini stream with its own chain table. It then
 * puts large streams, the mini stream, the mini table and the directory into whole sectors.
 * Finally it sizes the allocation table and sets the header, whose fields are filled only once
 * every start sector and count is known.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Writes streams and storages as a compound file (MS-CFB version 3, 512-byte sectors).
	/// Streams under the 4096-byte cutoff go into the mini stream; the rest take whole sectors.
	/// </summary>
	internal class CompoundFileWriter : IDisposable
	{
		private StorageDirectory root;

		public CompoundFileWriter(Guid classId)
		{
			root = new StorageDirectory(classId);
		}

		public StorageDirectory Root
		{
			get { return root; }
		}

		public void AddStream(string name, CommittableStream stream)
		{
			root.AddStream(name, stream);
		}

		public void Save(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				Save(stream);
			}
		}

		public void Save(Stream output)
		{
			// Apply runs before anything is laid out. The output stream is written to but is not
			// closed here.
			root.Apply();
			MemoryStream file = new MemoryStream();
			Write(file);
			file.Position = 0L;
			file.WriteTo(output);
		}

		private class Node
		{
			internal DirectoryEntry Entry;
			internal byte[] Data;
		}

		private void Write(MemoryStream file)
		{
			CompoundFile compound = new CompoundFile();
			CompoundFileHeader header = compound.ci();
			int sectorSize = header.m();
			int miniSize = header.MiniSectorSize;

			List<Node> nodes = new List<Node>();
			Node rootNode = new Node();
			rootNode.Entry = new DirectoryEntry("Root Entry", true, root.ClassId);
			nodes.Add(rootNode);
			// The root is entry 0 and every other entry is appended depth-first, so a node's index
			// in nodes is its directory id.
			rootNode.Entry.ChildId = AddChildren(root, nodes);

			// Mini stream: the small streams, each from a fresh 64-byte mini sector.
			List<uint> miniTable = new List<uint>();
			MemoryStream mini = new MemoryStream();
			foreach (Node node in nodes)
			{
				if (node.Data == null || node.Data.Length >= header.MiniStreamCutoff)
				{
					continue;
				}
				node.Entry.StartSector = node.Data.Length == 0 ? CompoundFileHeader.EndOfChain : (uint)miniTable.Count;
				// Example with 64-byte mini sectors: a 100-byte stream needs (100 + 63) / 64 = 2
				// mini sectors. If three are already used, it starts at 3 and chains 3 to 4 to end
				// of chain. An empty stream gets no mini sectors at all.
				int count = (node.Data.Length + miniSize - 1) / miniSize;
				for (int i = 0; i < count; i++)
				{
					miniTable.Add(i == count - 1 ? CompoundFileHeader.EndOfChain : (uint)(miniTable.Count + 1));
				}
				mini.Write(node.Data, 0, node.Data.Length);
				// Pads the mini stream to whole mini sectors so the next stream starts on a fresh
				// one. SetLength leaves Position at the end of the data, which is why Position is
				// moved explicitly to the new end.
				mini.SetLength((long)miniTable.Count * miniSize);
				mini.Position = mini.Length;
			}

			// Regular sectors: big streams, the mini stream, the mini table, the directory.
			List<uint> table = new List<uint>();
			List<byte[]> blocks = new List<byte[]>();
			foreach (Node node in nodes)
			{
				if (node.Data != null && node.Data.Length >= header.MiniStreamCutoff)
				{
					node.Entry.StartSector = AddBlock(node.Data, table, blocks, sectorSize);
				}
			}
			rootNode.Entry.StreamSize = mini.Length;
			// The root entry describes the mini stream itself: its size and, when the mini stream
			// is not empty, its first regular sector.
			rootNode.Entry.StartSector = mini.Length == 0 ? CompoundFileHeader.EndOfChain : AddBlock(mini.ToArray(), table, blocks, sectorSize);
			if (miniTable.Count > 0)
			{
				header.FirstMiniFatSector = AddBlock(TableBytes(miniTable, sectorSize), table, blocks, sectorSize);
				header.MiniFatSectorCount = (miniTable.Count * 4 + sectorSize - 1) / sectorSize;
			}
			MemoryStream directory = new MemoryStream();
			BinaryWriter directoryWriter = new BinaryWriter(directory);
			int perSector = sectorSize / DirectoryEntry.EntrySize;
			// Rounds up so the last directory sector is filled with empty entries; with 128-byte
			// entries and 512-byte sectors, 5 nodes give 8 entries.
			int entryCount = (nodes.Count + perSector - 1) / perSector * perSector;
			for (int i = 0; i < entryCount; i++)
			{
				(i < nodes.Count ? nodes[i].Entry : new DirectoryEntry()).WriteTo(directoryWriter);
			}
			directoryWriter.Flush();
			header.FirstDirectorySector = AddBlock(directory.ToArray(), table, blocks, sectorSize);

			// The allocation table covers itself and its extension sectors too.
			int entriesPerSector = sectorSize / 4;
			int fatCount = 0;
			int difatCount = 0;
			// Repeats until the counts are stable, because the allocation table sectors and
			// extension sectors need table entries of their own. With 128 entries per sector and
			// 1020 in use: 8 table sectors are needed, then 1028 entries need 9, then 1029 still
			// need 9, so fatCount ends at 9.
			while (true)
			{
				int total = table.Count + fatCount + difatCount;
				int neededFat = (total + entriesPerSector - 1) / entriesPerSector;
				int neededDifat = neededFat > 109 ? (neededFat - 109 + header.q() - 1) / header.q() : 0;
				if (neededFat == fatCount && neededDifat == difatCount)
				{
					break;
				}
				fatCount = neededFat;
				difatCount = neededDifat;
			}
			uint firstFat = (uint)table.Count;
			for (int i = 0; i < fatCount; i++)
			{
				table.Add(CompoundFileHeader.FatSector);
			}
			for (int i = 0; i < difatCount; i++)
			{
				table.Add(CompoundFileHeader.DifatSector);
			}
			header.FatSectorCount = fatCount;

			file.SetLength(0L);
			// A zeroed sector is reserved ahead of sector 0, so block n of the table starts at
			// byte (n + 1) times the sector size.
			file.Write(new byte[sectorSize], 0, sectorSize);
			foreach (byte[] block in blocks)
			{
				file.Write(block, 0, block.Length);
			}
			byte[] tableBytes = TableBytes(table, sectorSize);
			file.Write(tableBytes, 0, fatCount * sectorSize);
			uint difatStart;
			int difatSectors;
			compound.cm().WriteSectors(file, firstFat, fatCount, out difatStart, out difatSectors);
			header.FirstDifatSector = difatStart;
			header.DifatSectorCount = difatSectors;
			header.Write(file);
		}

		/// <summary>
		/// Adds the entries of a storage, sorted as the format orders names, as a balanced tree;
		/// returns the id of the tree's root.
		/// </summary>
		private uint AddChildren(StorageDirectory storage, List<Node> nodes)
		{
			List<int> ids = new List<int>();
			foreach (KeyValuePair<string, IPrintable> item in storage)
			{
				Node node = new Node();
				StorageDirectory child = item.Value as StorageDirectory;
				if (child != null)
				{
					node.Entry = new DirectoryEntry(item.Key, false, child.ClassId);
					node.Entry.StartSector = 0u;
				}
				else
				{
					// Every value that is not a StorageDirectory must be a MemoryStream; anything
					// else makes this cast throw.
					MemoryStream stream = (MemoryStream)item.Value;
					node.Data = stream.ToArray();
					node.Entry = new DirectoryEntry(item.Key, ObjectKind.Stream, node.Data.Length);
				}
				// The id is taken before the node is added and before any recursion, so a
				// storage's id is lower than the ids of all its descendants.
				ids.Add(nodes.Count);
				nodes.Add(node);
				if (child != null)
				{
					node.Entry.ChildId = AddChildren(child, nodes);
				}
			}
			return Tree(ids, 0, ids.Count - 1, nodes);
		}

		private static uint Tree(List<int> ids, int first, int last, List<Node> nodes)
		{
			if (first > last)
			{
				return DirectoryEntry.NoStreamId;
			}
			// Takes the middle of the range as the subtree root. For example, ids 5 to 9 put 7 at
			// the top, with 5 (and its right child 6) on the left and 8 (and its right child 9) on
			// the right. An empty range returns NoStreamId.
			int middle = (first + last) / 2;
			DirectoryEntry entry = nodes[ids[middle]].Entry;
			entry.LeftSiblingId = Tree(ids, first, middle - 1, nodes);
			entry.RightSiblingId = Tree(ids, middle + 1, last, nodes);
			return (uint)ids[middle];
		}

		/// <summary>
		/// Appends data as whole sectors chained one after the other; returns the first sector.
		/// </summary>
		private static uint AddBlock(byte[] data, List<uint> table, List<byte[]> blocks, int sectorSize)
		{
			uint first = (uint)table.Count;
			// Even empty data takes one sector. Example: 1300 bytes with 512-byte sectors and 10
			// entries already in use take sectors 10 to 12, chained 10, 11, 12, end, in a
			// zero-padded 1536-byte block.
			int count = Math.Max(1, (data.Length + sectorSize - 1) / sectorSize);
			for (int i = 0; i < count; i++)
			{
				table.Add(i == count - 1 ? CompoundFileHeader.EndOfChain : (uint)(table.Count + 1));
			}
			byte[] block = new byte[count * sectorSize];
			Buffer.BlockCopy(data, 0, block, 0, data.Length);
			blocks.Add(block);
			return first;
		}

		/// <summary>The entries of a table, then free entries to the end of its last sector.</summary>
		private static byte[] TableBytes(List<uint> entries, int sectorSize)
		{
			int count = Math.Max(1, (entries.Count * 4 + sectorSize - 1) / sectorSize);
			byte[] bytes = new byte[count * sectorSize];
			for (int i = 0; i < bytes.Length / 4; i++)
			{
				uint value = i < entries.Count ? entries[i] : CompoundFileHeader.FreeSector;
				bytes[4 * i] = (byte)value;
				bytes[4 * i + 1] = (byte)(value >> 8);
				bytes[4 * i + 2] = (byte)(value >> 16);
				bytes[4 * i + 3] = (byte)(value >> 24);
			}
			return bytes;
		}

		public void Dispose()
		{
		}
	}
}
