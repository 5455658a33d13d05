using System.Collections.Generic;
using System.IO;

/// <summary>
/// The directory of a compound file: its entries by id, the root first.
/// </summary>
internal class DirectoryEntryList
{
	private readonly List<DirectoryEntry> entries = new List<DirectoryEntry>();

	internal DirectoryEntryList()
	{
	}

	internal DirectoryEntryList(byte[] data)
	{
		for (int offset = 0; offset + DirectoryEntry.Size <= data.Length; offset += DirectoryEntry.Size)
		{
			this.entries.Add(new DirectoryEntry(data, offset, this.entries.Count));
		}
		foreach (DirectoryEntry entry in this.entries)
		{
			if (entry.g() == DirectoryEntry.EntryKind.Root || entry.g() == DirectoryEntry.EntryKind.Storage)
			{
				entry.LinkChildren(this.entries);
			}
		}
	}

	internal List<DirectoryEntry> a()
	{
		return this.entries;
	}

	internal void a(DirectoryEntry entry)
	{
		this.entries.Add(entry);
	}

	/// <summary>
	/// Writes the entries, padded with empty ones to a whole 512-byte sector.
	/// </summary>
	internal void a(MemoryStream stream)
	{
		BinaryWriter writer = new BinaryWriter(stream);
		foreach (DirectoryEntry entry in this.entries)
		{
			if (entry.g() == DirectoryEntry.EntryKind.Root || entry.g() == DirectoryEntry.EntryKind.Storage)
			{
				entry.BuildTree();
			}
		}
		foreach (DirectoryEntry entry in this.entries)
		{
			entry.Write(writer);
		}
		DirectoryEntry empty = new DirectoryEntry(string.Empty, DirectoryEntry.EntryKind.Empty, -1);
		for (int count = this.entries.Count; count % 4 != 0; count++)
		{
			empty.Write(writer);
		}
		writer.Flush();
	}
}
