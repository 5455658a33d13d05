using System;
using System.IO;
using System.Collections;
using Valrozo.Documents.Compression;

/// <summary>
/// Represent an item of a directory.
/// This type
///    - provides a locking mechanism for thread-safe accesses
///    - controls the enabled state of item
///    - determine all actual item's names
/// </summary>
internal abstract class ArchiveItem
{
	#region Shared fiels

	// thread synchronization
	private ArchiveHandler handler;

	// the underlying storage item
	protected StorageItem storage;

	// a collection of child items.
	private IDictionary children;

	// flag indicates if the item is enabled
	private bool enabled;

	// flag indicates if the item is currently opened for writing
	private bool writing;

	// the current number of this item name is duplicated.
	private int duplicateCounter;

	// name collision support
	private string baseName;
	private string directoryPrefix;
	private string nameFormat;

	#endregion

	#region CTORs & DTORs

	protected ArchiveItem( ArchiveHandler handler , bool isEnabled )
	{
		this.children = new System.Collections.Generic.Dictionary<string, ArchiveItem>();
		if( handler == null ) {
			throw new ArgumentNullException( "handler" ) ;
		}

		this.handler = handler ;
		this.enabled     = isEnabled ;
	}

    protected ArchiveItem(ArchiveHandler handler, StorageItem archiveItem)
    {
		// This collection ignores case, while the other constructor, CloneChildren and CopyTo use
		// case-sensitive dictionaries, so lookups behave differently depending on how the item was
		// built.
		this.children = new SortedList(System.Collections.CaseInsensitiveComparer.DefaultInvariant);
        if (handler == null)
        {
            throw new ArgumentNullException("handler");
        }
        if (archiveItem == null)
        {
            throw new ArgumentNullException("item");
        }

        this.handler  = handler ;
        this.storage = archiveItem;
        this.enabled      = true;
    }

	#endregion

	#region Other methods

	public void AddChild( ArchiveItem item ) {
		string name = item.FullPath ;
		// Keys are full paths; an existing child with the same path is replaced, and its stored
		// data is marked deleted first when it has content.
		if( children.Contains( name ) ) {
			ArchiveItem insert = children[ name ] as ArchiveItem ;
			if( insert.HasContent ) {
				insert.Storage.State = ItemState.Deleted ;
			}
			children.Remove( name ) ;
		}
		children.Add( name , item ) ;
	}

	/// <summary>
	/// Create this item as a new item in the on-disk archive.
	/// Notice this item must not exists already.
	/// </summary>
	public void Create()
	{
		if( this.IsCreated ) {
			throw new StorageException( "Trying to create an already existing item." );
		}

		this.Owner.UpdateBegin();
		try
		{
			try
			{
				// Enabled is set before OnCreate so that IsCreated is true inside it and in
				// Initialize; on failure it is reset and the exception rethrown.
				this.enabled =  true;
							
				// actually create the item. 
				this.OnCreate();

				this.Initialize();
			}
			catch
			{
				this.enabled = false;
				throw;
			}
		}
		finally
		{
			this.Owner.UpdateEnd();
		}
	}

	/// <summary>
	/// Delete this item from to the on-disk archive.
	/// Notice this item must exists already.
	/// </summary>
	public void Delete()
	{
		if( !this.IsCreated ) {
			throw new StorageException( "Trying to delete a non-existing item." );
		}

		this.Owner.UpdateBegin();
		try
		{
			// Cleared before OnDelete so that Initialize sees the item as not created and marks
			// the storage as deleted.
			this.enabled = false;
			this.OnDelete();
			this.Initialize();
		}
		finally
		{
			this.Owner.UpdateEnd();
		}
	}

	/// <summary>
	/// Rename this item.
	/// It changes the archive item's name.
	/// Caller's responsibility is renaming this item in
	/// the parent container.
	/// </summary>
	public void Rename( string name )
	{
		this.Storage.Key = name;
	}

	/// <summary>
	/// Add the child items to the collection.
	/// </summary>
	/// <param name="container">the collection to fill</param>
	/// <param name="createdOnly">if true, only created child items are added</param>
	public void CollectChildren( ArrayList container , bool createdOnly )
	{
		foreach( ArchiveItem child in this.children.Values ) {
			if( createdOnly && !child.IsCreated ) {
				continue ;
			}
			container.Add( child );
		}
	}

	/// <summary>
	/// Returns a unique filename to use to save this item.
	/// </summary>
	public string GenerateUniqueName()
	{
		if( this.duplicateCounter == 0x00 ) {
			this.duplicateCounter     = 0x02 ;
			// Runs once, on the first call; the prefix keeps the trailing separator (or is empty
			// at the root), and the counter persists so later calls continue from where this one
			// stopped.
			this.directoryPrefix = FullPath.Substring(0x00, FullPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+0x01);
			this.baseName   = System.IO.Path.GetFileNameWithoutExtension(FileName);
			// Braces are doubled so the format string keeps literal braces around the counter,
			// e.g. "{{{0}}}.txt" formats 2 as "{2}.txt".
			this.nameFormat   = "{{{0}}}" + System.IO.Path.GetExtension(FileName);
		}

		string s;
		for( ; ; )
		{
			// Each pass takes the next counter value, so the first candidate is "{2}" plus the
			// extension, e.g. "report{2}.txt", then "report{3}.txt" if the owner reports that one.
			string suffix = string.Format( this.nameFormat , this.duplicateCounter++ );
			s = this.baseName + suffix;
			// While the candidate is too long to store (IsNameFree is true then), the base name is
			// cut by one character and retried with the same suffix; when the name is empty an
			// exception is thrown instead of looping forever.
			while( this.IsNameFree( this.directoryPrefix , s ) )
			{
				if( this.baseName.Length == 0x00 ) {
					throw new CompressedItemException( "Duplicate filename too long." , null ) ;
				}
				this.baseName = this.baseName.Substring( 0x00 , this.baseName.Length - 0x01 );
				s = this.baseName + suffix;
			}
			if( !this.Owner.b( this.directoryPrefix + s ) ) {
				return this.directoryPrefix + s;
			}
		}
	}

    #endregion

	#region Statics

	/// <summary>
	/// Returns a name of parent directory of an item, that is terminated by the
	/// directory separator.
	/// </summary>
	/// <param name="item">the full name of the item</param>
	public static string GetParentPath( string item )
	{
		string name;
		try
		{
			// Trailing separators are trimmed first so a directory path returns its parent; the
			// result always ends with one separator.
			name = System.IO.Path.GetDirectoryName(item.TrimEnd(System.IO.Path.DirectorySeparatorChar)).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
		}
		catch(PathTooLongException ex)
		{
			throw new CompressionIOException("The parent's full name is too long for item : " + item, null, ex);
		}

		return name;
	}

	#endregion

	#region Stream events

	private void OnStreamEvent( object sender , ContentProvider content )
	{
		this.Owner.UpdateBegin();
		try
		{
			using( Stream stream = content.Value as Stream )
			{
				this.OnStreamLoaded( sender as ArchiveStream , stream );
			}
		}
		finally
		{
			// The writing flag is cleared and the lock released even if reading the content or
			// OnStreamLoaded throws.
			this.writing = false;
			this.Owner.UpdateEnd();
		}
	}

	private void OnStreamEvent( object sender , BufferSegment segment )
	{
		this.OnEntryLoaded( sender as ArchiveStream , segment );
	}

	#endregion

	#region Abstacts

	protected abstract bool IsNameFree( string directory , string name );

	public abstract bool CanOpen { get; }

	public abstract bool IsHidden { get; }

	protected virtual void OnStreamLoaded( ArchiveStream toWrite , Stream toRead )
	{}

	protected virtual void OnCreate()
	{
	}

	/// <summary>
	/// Deletes this item from to the on-disk archive.
	/// </summary>
	protected virtual void OnDelete()
	{
	}

	protected virtual Stream WrapReadStream( Stream toRead )
	{
		return toRead;
	}

	protected virtual Stream WrapWriteStream( Stream toWrite )
	{
		return toWrite;
	}

	protected virtual void OnEntryLoaded( ArchiveStream toWrite , BufferSegment manager )
	{}

	public virtual Stream OpenRead( CompressionJob request , FileShare access )
	{
		Stream toRead;
		if( !IsCreated ) {
			throw new StorageException("Trying to open a non-existing item.");
		}
		// An item whose handle reports zero returns an empty stream without taking the owner's
		// lock.
		if( Storage.Handle().TotalLength() == 0L ) {
			return Stream.Null;
		}

		Owner.UpdateBegin();
		try {
			Stream stream = Storage.Handle().Parent().OpenItemStream( Storage ) ;
			try {
				toRead = this.WrapReadStream( stream ) ;
			} catch {
				// The raw stream is closed only if wrapping fails; on success ownership passes to
				// the caller with the wrapper.
				stream.Close() ;
				throw ;
			}
		} finally {
			Owner.UpdateEnd();
		}
		return toRead ;
	}

	public virtual Stream OpenWrite( CompressionJob request )
	{
		Stream toWrite;
		Stream stream;
		ArchiveStream reader;
		if( !IsCreated ) {
			throw new StorageException("Trying to open a non-existing item.");
		}
		// Only one writer at a time; the flag is cleared by the close callback in OnStreamEvent or
		// when setting up the stream fails.
		if( this.writing ) {
			throw new CompressedItemException( "Cannot open this file for writing more than once.", null );
		}

		Owner.UpdateBegin();
		// Runs before the try block, so an exception here skips the finally and leaves the owner's
		// lock taken.
		Initialize();
		try
		{
			Stream local_2 = Storage.Handle().Parent().OpenItemWrite( Storage );
			this.writing = true;
			try {
				stream = new CountingStream(local_2);
				reader = new ArchiveStream( WrapWriteStream( stream ) , local_2 );
				reader.SetErrorCallback(new ErrorCallback(this.OnStreamEvent));
				reader.SetCloseHandler(new ErrorHandler(this.OnStreamEvent));
				toWrite = reader;
			} catch {
				local_2.Close();
				this.writing = false;
				throw ;
			}
		} finally {
			Owner.UpdateEnd();
		}
		return toWrite ;
	}

	#endregion
	
	#region Commons
	
	/// <summary>
	/// Change the name of a child item in this item's collection.
	/// I need this method to rename an archive item, because
	/// SortedList and HashTable don't support the rename operation.
	/// </summary>
	/// <param name="item">the child item</param>
	/// <param name="oldName">the old name of the child item</param>
	/// <param name="newName">the new name of the child item</param>
	public void RekeyChild(ArchiveItem item, string oldName, string newName)
	{
		this.children.Remove( oldName );
		this.children.Add( newName , item );
	}

	/// <summary>
	/// Move this item to the specified full name, if it differs from the current one.
	/// </summary>
	/// <param name="name">the new full name of this item</param>
	public void Attach(string name)
	{
		// The comparison is case-sensitive, so a change that only alters case still moves the
		// item.
		if( FullPath != name ) {
			Owner.UpdateBegin();
			try {
				ArchiveItem res = Owner.b( this.ParentPath , false ) ;
				this.CopyTo( res , name ) ;
			} finally {
				Owner.UpdateEnd();
			}
		}
	}
	
	/// <summary>
	/// Adoption this item to an archive item.
	/// For every kind of items, notifies this adoption to the parent and itself.
	/// </summary>
	/// <param name="parent">de-serialized item or compression root</param>
	/// <param name="name">the new full name of this item</param>
	protected void CopyTo( ArchiveItem parent, string name )
	{
		string oldName = Storage.Key;
		try
		{
			Storage.Key = name;
			Owner.a( this , oldName , name );
			parent.RekeyChild( this , oldName , name );

			// this item notifies it adoption to child items.
			System.Collections.IDictionary children = new System.Collections.Generic.Dictionary<string, ArchiveItem>( (System.Collections.Generic.IDictionary<string, ArchiveItem>)this.children );
			foreach( ArchiveItem child in children.Values ) {
				// Child names are rebuilt from the new path; "name" is expected to end with a
				// separator, and children that CanOpen get one appended too.
				string childName = name + child.FileName;
				if( child.CanOpen ) {
					childName = childName + System.IO.Path.DirectorySeparatorChar;
				}
				child.CopyTo( this , childName );
			}

			Initialize();
		}
		catch
		{
			// restore the old state
			Storage.Key = oldName;
			throw ;
		}
	}

	public void CloneChildren( ArchiveItem item )
	{ 
		// Copies the other item's children into a new case-sensitive dictionary; later changes to
		// either collection do not affect the other.
		this.children = new System.Collections.Generic.Dictionary<string,ArchiveItem>( (System.Collections.Generic.IDictionary<string, ArchiveItem>)item.children ); 
	}

	/// <summary>
	/// Refresh the this item's metadata.
	/// </summary>
	protected virtual void Initialize()
	{
		CompressedFolder manager = Storage.Handle().Parent();
		if( IsCreated ) {
			Storage.State = ItemState.New;
			if( manager == null ) {
				manager = Owner.Storage();
			}
			manager.ApplyItemState( Storage );
		} else if( manager != null ) {
			Storage.State = ItemState.Deleted;
			manager.ApplyItemState( Storage );
		}
	}

	#endregion

	#region Property Getters

	public bool IsCreated
	{ get { return this.enabled ; } }

	public string FullPath
	{ get { return this.storage.Key; } }

	public ArchiveHandler Owner
	{ get { return this.handler ; } }

	public StorageItem Storage
	{ get { return this.storage; } }

	public string FileName
	{ get { return System.IO.Path.GetFileName( FullPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) ); } }

	public virtual string ParentPath
	{ get { return GetParentPath( FullPath ) ; } }

	public bool HasContent
	{ get { return this.Storage.Handle().Parent() != null; } }

	public long Size
	{ get { return this.storage.Handle().DataLength(); } }
    #endregion
}

internal class ItemScope : IDisposable
{
	bool disposed;
	ArchiveItem item;
	
	public ItemScope(ArchiveItem item)
	{
		this.item = item ;
		this.item.Owner.UpdateBegin() ;
	}

	#region IDisposable Members

	void IDisposable.Dispose()
	{
		// Disposing more than once releases the owner's lock only once.
		lock( this.item ) {
			if (!disposed) {
				disposed = true;
				this.item.Owner.UpdateEnd() ;
			}
		}
	}

	#endregion

	#region Property Getters

	public ArchiveItem Target()
	{
		{
			ArchiveItem u;
			lock (this.item)
			{
				if (disposed)
				{
					throw new ObjectDisposedException( this.GetType().Name );
				}
				u = this.item;
			}

			return u;
		}
	}

	#endregion
}
