using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// Base class of the files and folders of the Compression component, whether they stand on
	/// disk, in a stream or inside an archive. Each public member calls the matching Do member of
	/// the concrete item.
	/// </summary>
	public abstract class CompressedItem
	{
		internal CompressedItem()
		{
		}

		/// <summary>
		/// Gets or sets the name of the file or folder.
		/// </summary>
		public string Name
		{
			get { return this.DoName; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				this.DoName = value;
			}
		}

		/// <summary>
		/// Gets whether the file or folder exists.
		/// </summary>
		public bool Exists { get { return this.DoExists; } }

		/// <summary>
		/// Gets the fully qualified name of the file or folder.
		/// </summary>
		public string FullName { get { return this.DoFullName; } }

		/// <summary>
		/// Gets or sets the attributes of the file or folder.
		/// </summary>
		public FileAttributes Attributes
		{
			get { return this.DoAttributes; }
			set { this.DoAttributes = value; }
		}

		/// <summary>
		/// Gets or sets the last write date and time in local time.
		/// </summary>
		public DateTime LastWriteDateTime
		{
			get { return this.DoLastWriteDateTime; }
			set { this.DoLastWriteDateTime = value; }
		}

		/// <summary>
		/// Gets or sets the creation date and time in local time.
		/// </summary>
		public DateTime CreationDateTime
		{
			get { return this.DoCreationDateTime; }
			set { this.DoCreationDateTime = value; }
		}

		/// <summary>
		/// Gets or sets the last access date and time in local time.
		/// </summary>
		public DateTime LastAccessDateTime
		{
			get { return this.DoLastAccessDateTime; }
			set { this.DoLastAccessDateTime = value; }
		}

		public bool HasAttributes { get { return this.DoHasAttributes; } }
		public bool HasLastWriteDateTime { get { return this.DoHasLastWriteDateTime; } }
		public bool HasCreationDateTime { get { return this.DoHasCreationDateTime; } }
		public bool HasLastAccessDateTime { get { return this.DoHasLastAccessDateTime; } }

		internal CompressedDirectory ParentFolder_ { get { return this.DoParentFolder; } }

		internal CompressedDirectory RootFolder_ { get { return this.DoRootFolder; } }

		/// <summary>
		/// The file that holds this item, or null for an item that stands on its own.
		/// </summary>
		internal virtual CompressedFile HostFile_ { get { return null; } }

		/// <summary>
		/// The object that batches the updates of this item, or null.
		/// </summary>
		internal virtual IBatchUpdateable BatchUpdateable { get { return null; } }

		/// <summary>
		/// Creates the file or folder.
		/// </summary>
		public void Create()
		{
			this.Create(ArchiveEvents.Instance, null);
		}

		internal void Create(ArchiveEvents events, object userData)
		{
			this.DoCreate(events.CreateJob(this, userData));
		}

		/// <summary>
		/// Deletes the file or folder.
		/// </summary>
		public void Delete()
		{
			this.Delete(ArchiveEvents.Instance, null);
		}

		internal void Delete(ArchiveEvents events, object userData)
		{
			this.DoDelete(events.CreateJob(this, userData));
		}

		/// <summary>
		/// Reads the item again from where it is stored.
		/// </summary>
		public void Refresh()
		{
			this.Refresh(ArchiveEvents.Instance, null);
		}

		internal void Refresh(ArchiveEvents events, object userData)
		{
			this.DoRefresh(events.CreateJob(this, userData));
		}

		internal virtual void DoApplyPropertiesFrom(CompressionJob session, CompressedItem sourceItem)
		{
		}

		internal virtual void DoApplyPropertiesTo(CompressionJob session, CompressedItem targetItem)
		{
		}

		internal abstract void DoCreate(CompressionJob session);
		internal abstract void DoDelete(CompressionJob session);
		internal abstract void DoRefresh(CompressionJob session);
		internal abstract bool IsPathRooted(string path);
		internal abstract bool IsSameAs(CompressedItem target);

		internal abstract bool DoExists { get; }
		internal abstract string DoFullName { get; }
		internal abstract string DoName { get; set; }
		internal abstract CompressedDirectory DoParentFolder { get; }
		internal abstract CompressedDirectory DoRootFolder { get; }

		// An item keeps no attributes and no dates unless it overrides these: the getters give the
		// plain values and the setters refuse.

		internal virtual FileAttributes DoAttributes
		{
			get { return this is CompressedDirectory ? FileAttributes.Directory : FileAttributes.Normal; }
			set { throw this.NotSupported("attributes"); }
		}

		internal virtual DateTime DoCreationDateTime
		{
			get { return DateTime.MinValue; }
			set { throw this.NotSupported("a CreationDateTime"); }
		}

		internal virtual DateTime DoLastAccessDateTime
		{
			get { return DateTime.MinValue; }
			set { throw this.NotSupported("a LastAccessDateTime"); }
		}

		internal virtual DateTime DoLastWriteDateTime
		{
			get { return DateTime.MinValue; }
			set { throw this.NotSupported("a LastWriteDateTime"); }
		}

		internal virtual bool DoHasAttributes { get { return false; } }
		internal virtual bool DoHasCreationDateTime { get { return false; } }
		internal virtual bool DoHasLastAccessDateTime { get { return false; } }
		internal virtual bool DoHasLastWriteDateTime { get { return false; } }

		private CompressedItemException NotSupported(string what)
		{
			return new CompressedItemException("A " + this.GetType().Name + " does not support " + what + ".", this);
		}
	}
}
