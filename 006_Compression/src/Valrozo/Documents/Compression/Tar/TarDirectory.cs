using System;
using System.Collections;
using System.IO;

namespace Valrozo.Documents.Compression.Tar
{
	/// <summary>
	/// Represents a folder of a tar archive. Its full name ends with a separator; the root folder
	/// is the separator alone.
	/// </summary>
	public class TarDirectory : CompressedDirectory
	{
		private TarConstants handler;
		private string fullPath;

		internal TarDirectory(TarConstants handler, string fullPath)
		{
			if (handler == null)
				throw new ArgumentNullException("handler");
			if (fullPath == null)
				throw new ArgumentNullException("fullPath");
			this.handler = handler;
			this.fullPath = fullPath;
		}

		internal TarConstants TarHandler { get { return this.handler; } }

		private bool IsRoot { get { return this.fullPath == Path.DirectorySeparatorChar.ToString(); } }

		/// <summary>
		/// Gets the offset of the folder's header in the archive.
		/// </summary>
		public long StorageOffset { get { return this.handler.StorageOffset(this.fullPath); } }

		/// <summary>
		/// Gets the file of the given name in this folder; it need not exist.
		/// </summary>
		public override CompressedFile GetFile(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			return new TarFile(this.handler, this.fullPath + name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// Gets the folder of the given name in this folder; it need not exist.
		/// </summary>
		public TarDirectory GetFolder(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			name = name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
			return new TarDirectory(this.handler, this.fullPath + name + Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Gets the files and folders of this folder in the order they stand in the archive.
		/// Folders that only hold entries, with no header of their own, are listed too.
		/// </summary>
		public CompressedItem[] GetItems()
		{
			ArrayList pairs = new ArrayList();
			using (ArchiveItemWrapper folder = this.handler.a(this.fullPath))
			{
				ArrayList children = new ArrayList();
				folder.Entry.CollectChildren(children, false);
				foreach (ArchiveNode child in children)
				{
					if (child.CanOpen)
						pairs.Add(new ItemPair(new TarDirectory(this.handler, child.FullPath), null));
					else if (child.IsCreated)
						pairs.Add(new ItemPair(new TarFile(this.handler, child.FullPath), null));
				}
			}
			pairs.Sort(StorageOffsetComparer.Instance);
			CompressedItem[] result = new CompressedItem[pairs.Count];
			for (int index = 0; index < result.Length; index++)
				result[index] = ((ItemPair)pairs[index]).Item;
			return result;
		}

		internal override void DoCreate(CompressionJob session)
		{
			this.handler.Create(this, this.fullPath, "folder");
		}

		internal override void DoDelete(CompressionJob session)
		{
			if (this.IsRoot)
				throw new CompressedItemException("The root folder of an archive cannot be deleted.", this);
			this.handler.Delete(this, this.fullPath, "folder");
		}

		internal override void DoRefresh(CompressionJob session)
		{
		}

		internal override bool IsPathRooted(string path)
		{
			return path.StartsWith(Path.DirectorySeparatorChar.ToString());
		}

		internal override bool IsSameAs(CompressedItem target)
		{
			TarDirectory folder = target as TarDirectory;
			return folder != null && (object)folder.handler == (object)this.handler && folder.fullPath == this.fullPath;
		}

		internal override DateTime DoLastWriteDateTime
		{
			get { return this.handler.GetModifiedTime(this.fullPath); }
			set { this.handler.SetModifiedTime(this.fullPath, value); }
		}

		internal override bool DoExists { get { return this.IsRoot || this.handler.Exists(this.fullPath); } }

		internal override string DoFullName { get { return this.fullPath; } }
		internal override bool DoHasLastWriteDateTime { get { return !this.IsRoot; } }

		internal override string DoName
		{
			get { return Path.GetFileName(this.fullPath.TrimEnd(Path.DirectorySeparatorChar)); }
			set
			{
				if (this.IsRoot)
					throw new CompressedItemException("The root folder of an archive cannot be renamed.", this);
				this.fullPath = this.handler.Rename(this.fullPath, value + Path.DirectorySeparatorChar);
			}
		}

		internal override CompressedDirectory DoParentFolder
		{
			get { return this.IsRoot ? null : new TarDirectory(this.handler, ArchiveItem.GetParentPath(this.fullPath)); }
		}

		internal override CompressedDirectory DoRootFolder
		{
			get { return new TarDirectory(this.handler, Path.DirectorySeparatorChar.ToString()); }
		}

		internal override CompressedFile HostFile_ { get { return this.handler.HostFile(); } }

		internal override IBatchUpdateable BatchUpdateable { get { return this.handler; } }
	}
}
