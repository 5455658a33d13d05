/*
 * Wraps one directory entry of a compound file and reaches its children by name, matched
 * case-insensitively. Streams and storages opened or created here are kept in two lists, and g
 * walks them recursively to write every changed stream back through the CompoundFile. An
 * EntryStream writes to the file only when flushed, and only if it was written to or resized since
 * its last write.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A storage of a compound file (the root, or a storage under it): its streams and storages by name.
/// Streams are read into memory when opened and written back to the file when flushed or disposed.
/// </summary>
internal class RootStorage : IResourceTree
{
	private readonly CompoundFile file;
	private readonly DirectoryEntry entry;
	private readonly List<EntryStream> openStreams = new List<EntryStream>();
	private readonly List<RootStorage> openTrees = new List<RootStorage>();

	internal RootStorage(CompoundFile file, string name, int index)
	{
		this.file = file;
		// Builds a fresh Root entry; the other constructor wraps an entry that already exists.
		this.entry = new DirectoryEntry(name, DirectoryEntry.EntryKind.Root, index);
	}

	internal RootStorage(CompoundFile file, DirectoryEntry entry)
	{
		this.file = file;
		this.entry = entry;
	}

	/// <summary>
	/// The directory entry of this storage.
	/// </summary>
	internal DirectoryEntry d()
	{
		return this.entry;
	}

	/// <summary>
	/// Writes every stream opened under this storage back to the file.
	/// </summary>
	internal void g()
	{
		// Streams are flushed before the walk descends into child storages. The lists are never
		// emptied, so a later call flushes the same objects again, which writes nothing for
		// unchanged streams.
		foreach (EntryStream stream in this.openStreams)
		{
			stream.Flush();
		}
		foreach (RootStorage tree in this.openTrees)
		{
			tree.g();
		}
	}

	public void Dispose()
	{
		this.g();
	}

	public string Name()
	{
		return this.entry.Name;
	}

	public string[] TreeNames()
	{
		return this.NamesOf(DirectoryEntry.EntryKind.Storage);
	}

	public string[] StreamNames()
	{
		return this.NamesOf(DirectoryEntry.EntryKind.Stream);
	}

	private string[] NamesOf(DirectoryEntry.EntryKind kind)
	{
		List<string> names = new List<string>();
		foreach (DirectoryEntry child in this.entry.Children)
		{
			if (child.g() == kind)
			{
				names.Add(child.Name);
			}
		}
		return names.ToArray();
	}

	private DirectoryEntry Find(string name, DirectoryEntry.EntryKind kind)
	{
		foreach (DirectoryEntry child in this.entry.Children)
		{
			// Empty acts as a wildcard that matches any child whose kind is not Empty, so Contains
			// and the Create methods see streams and storages alike.
			if ((kind == DirectoryEntry.EntryKind.Empty ? child.g() != kind : child.g() == kind)
				&& string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
			{
				return child;
			}
		}
		return null;
	}

	public bool Contains(string name)
	{
		return this.Find(name, DirectoryEntry.EntryKind.Empty) != null;
	}

	public IResourceTree OpenTree(string name)
	{
		DirectoryEntry child = this.Find(name, DirectoryEntry.EntryKind.Storage);
		if (child == null)
		{
			// A missing storage throws IOException instead of returning null.
			throw new IOException("No storage '" + name + "' in the compound file.");
		}
		RootStorage tree = new RootStorage(this.file, child);
		this.openTrees.Add(tree);
		return tree;
	}

	public ArchiveStream OpenStream(string name)
	{
		DirectoryEntry child = this.Find(name, DirectoryEntry.EntryKind.Stream);
		if (child == null)
		{
			throw new IOException("No stream '" + name + "' in the compound file.");
		}
		EntryStream stream = new EntryStream(this.file, child, this.file.OpenEntryStream(child));
		this.openStreams.Add(stream);
		return stream;
	}

	public void RemoveTree(string name)
	{
		this.Remove(this.Find(name, DirectoryEntry.EntryKind.Storage));
	}

	public void RemoveStream(string name)
	{
		this.Remove(this.Find(name, DirectoryEntry.EntryKind.Stream));
	}

	private void Remove(DirectoryEntry child)
	{
		// A null child, meaning the name was not found, is ignored, so removing a missing name
		// does nothing.
		if (child != null)
		{
			this.entry.Children.Remove(child);
			this.file.FreeEntry(child);
		}
	}

	public void AddStream(ArchiveStream stream)
	{
		// Disposing the new stream flushes the copied bytes to the file before this returns.
		using (ArchiveStream target = this.CreateStream(stream.StreamName))
		{
			stream.CopyContentsTo(target);
		}
	}

	public void AddTree(IResourceTree tree)
	{
		using (IResourceTree target = this.CreateTree(tree.Name()))
		{
			// Copies the streams first, then the storages recursively, disposing each opened
			// source and target as it goes.
			foreach (string name in tree.StreamNames())
			{
				using (ArchiveStream stream = tree.OpenStream(name))
				{
					target.AddStream(stream);
				}
			}
			foreach (string name in tree.TreeNames())
			{
				using (IResourceTree child = tree.OpenTree(name))
				{
					target.AddTree(child);
				}
			}
		}
	}

	public IResourceTree CreateTree(string name)
	{
		// Replaces any child of the same name, even one of the other kind, so a storage can
		// replace a stream.
		this.Remove(this.Find(name, DirectoryEntry.EntryKind.Empty));
		DirectoryEntry child = this.file.CreateEntry(name, DirectoryEntry.EntryKind.Storage);
		this.entry.Children.Add(child);
		RootStorage tree = new RootStorage(this.file, child);
		this.openTrees.Add(tree);
		return tree;
	}

	public ArchiveStream CreateStream(string name)
	{
		this.Remove(this.Find(name, DirectoryEntry.EntryKind.Empty));
		DirectoryEntry child = this.file.CreateEntry(name, DirectoryEntry.EntryKind.Stream);
		this.entry.Children.Add(child);
		// Starts empty and clean, so a stream that is created but never written adds no data when
		// flushed.
		EntryStream stream = new EntryStream(this.file, child, new MemoryStream());
		this.openStreams.Add(stream);
		return stream;
	}

	/// <summary>
	/// A stream of the compound file, held in memory.
	/// </summary>
	private sealed class EntryStream : ArchiveStream
	{
		private readonly CompoundFile file;
		private readonly DirectoryEntry entry;
		private readonly Stream data;
		/// <summary>
		/// Set only by Write and SetLength; Read, Seek and Position never set it.
		/// </summary>
		private bool dirty;

		internal EntryStream(CompoundFile file, DirectoryEntry entry, Stream data)
			: base(entry.Name)
		{
			this.file = file;
			this.entry = entry;
			this.data = data;
		}

		public override bool CanRead
		{
			get { return true; }
		}

		public override bool CanSeek
		{
			get { return true; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override long Length
		{
			get { return this.data.Length; }
		}

		public override long Position
		{
			get { return this.data.Position; }
			set { this.data.Position = value; }
		}

		public override void Flush()
		{
			if (this.dirty)
			{
				// Clearing the flag after writing makes repeated flushes of an unchanged stream do
				// nothing.
				this.file.WriteEntryData(this.entry, this.data);
				this.dirty = false;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return this.data.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return this.data.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			this.data.SetLength(value);
			this.dirty = true;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			this.data.Write(buffer, offset, count);
			this.dirty = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Flushes only on explicit disposal, not when disposing is false.
				this.Flush();
			}
			base.Dispose(disposing);
		}
	}
}
