/*
 * Keeps a set of stored items laid out back to back in one file, indexed in a sorted map by item
 * handle, and handles their writing, reading, removal and saving. A write is appended at the end
 * of the file when the layout is still contiguous and no other write is open. Otherwise it is sent
 * to a child folder from a queue, and Save merges the child's items back. Readers get streams
 * limited to one item's data, and one returned read stream is cached for reuse. Save either
 * patches headers in place and appends pending items, or rewrites the whole file. Batch update
 * calls are forwarded to a parent taken from the storage file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Valrozo.Documents.Compression;

internal abstract class CompressedFolder : IBatchUpdateable
{
	/// <summary>
	/// Number of item read streams handed out and not yet closed; IsIdle requires zero.
	/// </summary>
	private int temporaryReaders_;
	/// <summary>
	/// Underlying stream of the write in progress; while set, no second append can start and the
	/// folder is not idle.
	/// </summary>
	private Stream activeWriteStream_;
	/// <summary>
	/// One read stream handed back by a closed reader, reused by the next OpenItemStream.
	/// </summary>
	private Stream readStream_;
	/// <summary>
	/// Write stream kept open after a write completes, so the next write or Save can reuse it
	/// instead of reopening the file.
	/// </summary>
	private Stream updateStream_;
	private ArchiveHandler manager_;
	private bool modified_;
	/// <summary>
	/// Receiver of forwarded batch update calls; may be null, in which case those calls do nothing.
	/// </summary>
	private IBatchUpdateable parent_;
	private CompressedFile file_;
	/// <summary>
	/// Cleared when a removal leaves a hole or a new item's header length does not match its
	/// length; Save sets it back to true.
	/// </summary>
	private bool isContiguous_ = true;
	/// <summary>
	/// EndPosition treats the last entry in this comparer's order as the one that ends furthest
	/// into the file.
	/// </summary>
	private SortedList itemMap_ = new SortedList((IComparer)keyComparer_);
	/// <summary>
	/// Children that received writes this folder could not append; ReloadChildren merges them and
	/// DeleteQueuedChildren discards them.
	/// </summary>
	private Queue temporaryFolders_ = new Queue();
	private static StorageKeyComparer keyComparer_ = new StorageKeyComparer();

	protected abstract StorageItem CreateItem();

	public CompressedFolder(ArchiveHandler handler, CompressedFile storageFile)
	{
		if (handler == null)
		{
			throw new ArgumentNullException("handler");
		}
		if (storageFile == null)
		{
			throw new ArgumentNullException("storageFile");
		}
		this.manager_ = handler;
		this.file_ = storageFile;
		// Reads the storage file's non-public BatchUpdateable property; any failure, including a
		// missing property, falls back to the root folder.
		try
		{
			System.Reflection.PropertyInfo property = storageFile.GetType().GetProperty("BatchUpdateable", BindingFlags.Instance | BindingFlags.NonPublic);
			this.parent_ = (property.GetGetMethod(true).Invoke(storageFile, null) as IBatchUpdateable);
		}
		catch
		{
			this.parent_ = (storageFile.RootFolder_ as IBatchUpdateable);
		}
	}

	/// <summary>
	/// The item is placed at the current end: if the last entry sits at offset 100 with total
	/// length 50, the new item gets offset 150.
	/// </summary>
	protected virtual void AddItem(StorageItem item)
	{
		this.GetHost().UpdateBegin();
		try
		{
			item.Handle().Reset();
			item.Handle().SetOffset(this.EndPosition());
			item.Handle().SetParent(this);
			this.itemMap_.Add(item.Handle(), item);
		}
		finally
		{
			this.GetHost().UpdateEnd();
		}
	}

	public void BeginUpdate()
	{
		if (this.parent_ != null)
		{
			this.parent_.BeginUpdate();
		}
	}

	public void BeginUpdate(ArchiveEvents property, object value)
	{
		if (this.parent_ != null)
		{
			this.parent_.BeginUpdate(property, value);
		}
	}

	/// <summary>
	/// Depth first: each child empties its own queue, then drops its kept write stream without
	/// applying it, then deletes its file.
	/// </summary>
	public void DeleteQueuedChildren()
	{
		while (this.temporaryFolders_.Count > 0)
		{
			CompressedFolder child = this.temporaryFolders_.Dequeue() as CompressedFolder;
			child.DeleteQueuedChildren();
			child.CloseWriteStream(false);
			child.file_.Delete();
		}
	}

	/// <summary>
	/// With applyUpdate, OnLoadStream sees the kept stream before it is closed; clearing the field
	/// makes the next write open the file again.
	/// </summary>
	protected virtual void CloseWriteStream(bool applyUpdate)
	{
		using (this.GetHost().UpdateZone())
		{
			Stream stream = this.updateStream_;
			if (stream != null)
			{
				if (applyUpdate)
				{
					this.OnLoadStream(stream);
				}
				stream.Close();
				this.updateStream_ = null;
			}
		}
	}

	protected virtual void OnLoadStream(Stream destinationStream)
	{
	}

	public void EndUpdate()
	{
		if (this.parent_ != null)
		{
			this.parent_.EndUpdate();
		}
	}

	public void EndUpdate(ArchiveEvents property, object value)
	{
		if (this.parent_ != null)
		{
			this.parent_.EndUpdate(property, value);
		}
	}

	/// <summary>
	/// Closes only the cached read stream, here and in every child; open readers and write streams
	/// stay open.
	/// </summary>
	public void CloseAll()
	{
		if (this.readStream_ != null)
		{
			this.readStream_.Close();
			this.readStream_ = null;
		}
		foreach (CompressedFolder child in this.temporaryFolders_)
		{
			child.CloseAll();
		}
	}

	/// <summary>
	/// Reuses the first queued child that is idle and still contiguous; otherwise the host creates
	/// a new child, queued at the end.
	/// </summary>
	protected virtual CompressedFolder FindOrCreateChild()
	{
		foreach (CompressedFolder child in this.temporaryFolders_)
		{
			if (child.IsIdle() && child.IsContiguous())
			{
				return child;
			}
		}
		CompressedFolder folder = this.GetHost().CreateStorage();
		this.temporaryFolders_.Enqueue(folder);
		return folder;
	}

	protected void LoadItems(Stream output, CompressedFolder destinationStorage)
	{
		Stream stream = this.file_.OpenRead(FileShare.Read);
		try
		{
			if (!stream.CanSeek)
			{
				stream = new BufferedSeekStream(stream);
			}
			// The map is cloned and emptied, because items are re-added, with new offsets, to
			// destinationStorage, which may be this folder.
			SortedList sortedList = this.itemMap_.Clone() as SortedList;
			this.itemMap_.Clear();
			long runStart = 0L;
			long sourceOffset = 0L;
			long pending = 0L;
			foreach (StorageItem item in sortedList.Values)
			{
				// Items in the default state are not copied one by one but added to a run. The
				// run's source offset and output position are noted at its first item. Example: A
				// (offset 0, length 40) and B (offset 40, length 60) starting a run at output
				// position p get offsets p and p+40, and 100 bytes are copied once the run ends.
				if (item.State == default(ItemState))
				{
					if (pending == 0L)
					{
						sourceOffset = item.Handle().Offset();
						runStart = output.Position;
					}
					item.Handle().SetOffset(runStart + pending);
					item.Handle().SetParent(destinationStorage);
					destinationStorage.itemMap_.Add(item.Handle(), item);
					pending += item.Handle().TotalLength();
					continue;
				}
				if (pending != 0L)
				{
					// No seek is done for a run that starts at offset zero; the copy then reads
					// from the stream's current position.
					if (sourceOffset != 0L)
					{
						stream.Seek(sourceOffset, SeekOrigin.Begin);
					}
					StreamCopier.CopyStream(stream, output, pending);
					pending = 0L;
				}
				// Only New items are written out; any other non-default item, such as a
				// placeholder or a deleted item, is left out of the rebuilt map.
				if (item.State != ItemState.New)
				{
					continue;
				}
				// When the item already has data in the source, its header is rewritten and the
				// data is copied from just past the old header. Otherwise WriteHeader produces the
				// content, and its return value becomes the data length.
				if (item.Handle().DataLength() > 0L)
				{
					stream.Seek(item.Handle().Offset() + item.Handle().HeaderLength(), SeekOrigin.Begin);
				}
				item.Handle().SetOffset(output.Position);
				item.Handle().SetHeaderLength(item.WriteInPlace(output));
				if (item.Handle().DataLength() > 0L)
				{
					StreamCopier.CopyStream(stream, output, item.Handle().DataLength());
				}
				else
				{
					item.Handle().SetDataLength(item.WriteHeader(output));
				}
				item.Handle().SetFooterLength(item.WriteFooterPart(output));
				item.Handle().SetParent(destinationStorage);
				destinationStorage.itemMap_.Add(item.Handle(), item);
			}
			if (pending != 0L)
			{
				if (sourceOffset != 0L)
				{
					stream.Seek(sourceOffset, SeekOrigin.Begin);
				}
				StreamCopier.CopyStream(stream, output, pending);
			}
		}
		finally
		{
			stream.Close();
		}
		// Child folders are merged after this folder's items, into the same output and
		// destination.
		this.ReloadChildren(output, destinationStorage);
	}

	/// <summary>
	/// Each child's kept write stream is dropped without applying it before its items are copied,
	/// because LoadItems reads the child's file.
	/// </summary>
	protected virtual void ReloadChildren(Stream output, CompressedFolder destinationStorage)
	{
		foreach (CompressedFolder child in this.temporaryFolders_)
		{
			child.CloseWriteStream(false);
			child.LoadItems(output, destinationStorage);
		}
	}

	/// <summary>
	/// Returns the underlying stream to the cache if the slot is free, else closes it. The
	/// UpdateEnd pairs with the UpdateBegin held by OpenItemStream for each reader it returned.
	/// </summary>
	private void OnReadStreamClosed(object sender, ContentProvider e)
	{
		Stream stream = e.Value as Stream;
		try
		{
			using (this.GetHost().UpdateZone())
			{
				if (this.readStream_ == null)
				{
					this.readStream_ = stream;
					stream = null;
				}
				else
				{
					stream.Close();
				}
				this.temporaryReaders_--;
			}
		}
		finally
		{
			this.GetHost().UpdateEnd();
		}
	}

	private void OnWriteStreamClosed(object sender, ContentProvider e)
	{
		try
		{
			ArchiveStream archiveStream = sender as ArchiveStream;
			Stream stream = archiveStream.BaseStream();
			try
			{
				StorageItem item = e.Value as StorageItem;
				// The data length comes from where writing stopped: offset 200, header 16 and
				// position 1216 give 1000.
				item.Handle().SetDataLength(stream.Position - item.Handle().Offset() - item.Handle().HeaderLength());
				item.Handle().SetFooterLength(item.WriteFooterPart(stream));
				item.Handle().SetParent(this);
				this.itemMap_.Add(item.Handle(), item);
			}
			finally
			{
				stream.Close();
				// The stream noted when the write opened is kept as the update stream for reuse.
				this.updateStream_ = this.activeWriteStream_;
				this.activeWriteStream_ = null;
			}
		}
		finally
		{
			// Balances the extra UpdateBegin that OpenItemWrite takes just before it returns the
			// writer.
			this.GetHost().UpdateEnd();
		}
	}

	private void OnWriteStreamError(object sender, BufferSegment segment)
	{
	}

	protected virtual void OnSaveStream(Stream destination)
	{
	}

	protected virtual Stream WrapStream(Stream input)
	{
		return input;
	}

	protected virtual void OnItemStreamEvent(ArchiveStream stream, BufferSegment segment)
	{
	}

	public Stream OpenItemStream(StorageItem item)
	{
		if (!this.itemMap_.Contains(item.Handle()))
		{
			throw new StorageException("Item not found.");
		}
		this.GetHost().UpdateBegin();
		// A pending write stream is applied and closed first, so the file holds the data about to
		// be read.
		this.CloseWriteStream(true);
		try
		{
			long num = item.Handle().Offset() + item.Handle().HeaderLength();
			long num2 = item.Handle().DataLength();
			Stream stream = null;
			using (this.GetHost().UpdateZone())
			{
				this.temporaryReaders_++;
				if (this.readStream_ != null)
				{
					stream = this.readStream_;
					this.readStream_ = null;
					// A cached BufferedSeekStream already past the item's data start is discarded,
					// and a fresh stream is opened.
					if (stream is BufferedSeekStream && num < stream.Position)
					{
						stream.Close();
						stream = null;
					}
				}
			}
			if (stream == null)
			{
				try
				{
					// On CompressedItemException the open is retried with sharing Read, then None.
					stream = this.file_.OpenRead(FileShare.ReadWrite);
				}
				catch (CompressedItemException)
				{
					try
					{
						stream = this.file_.OpenRead(FileShare.Read);
					}
					catch (CompressedItemException)
					{
						stream = this.file_.OpenRead(FileShare.None);
					}
				}
			}
			try
			{
				if (!stream.CanSeek && !(stream is BufferedSeekStream))
				{
					stream = new BufferedSeekStream(stream);
				}
				if (stream.Position != num)
				{
					if (!stream.CanSeek && stream.Position >= num)
					{
						throw new StorageException("A non-seekable stream was open on a file, with a position already behind the target offset.");
					}
					stream.Seek(num, SeekOrigin.Begin);
				}
				// The returned stream covers only the item's data range; closing it routes the
				// underlying stream to OnReadStreamClosed.
				LimitedStream subStream = new LimitedStream(stream, num, num2);
				ArchiveStream result = new ArchiveStream(subStream, stream);
				result.SetAutoClose(true);
				result.SetCloseHandler(new ErrorHandler(this.OnReadStreamClosed));
				return result;
			}
			catch
			{
				stream.Close();
				throw;
			}
		}
		catch
		{
			// On any failure the reader count and the batch update are rolled back, so the begin
			// and end calls stay balanced.
			using (this.GetHost().UpdateZone())
			{
				this.temporaryReaders_--;
			}
			this.GetHost().UpdateEnd();
			throw;
		}
	}

	public virtual Stream OpenItemWrite(StorageItem item)
	{
		if (item.Handle().Parent() != this)
		{
			throw new StorageException("Opening invalid storage for writing.");
		}
		this.GetHost().UpdateBegin();
		try
		{
			Stream stream = null;
			// Removing an item that already has bytes leaves a placeholder and clears contiguity,
			// so rewriting such an item always goes to a child folder.
			this.RemoveItem(item);
			// Appending is tried in order: reuse the kept stream, open the existing non-empty
			// file, or create the file under a batch lock. Any exception leaves the stream null.
			if (this.isContiguous_ && this.activeWriteStream_ == null)
			{
				try
				{
					if (this.updateStream_ != null)
					{
						stream = this.updateStream_;
						this.updateStream_ = null;
					}
					else if (this.file_.Exists && this.file_.Size != 0L)
					{
						stream = this.file_.OpenWrite(false, FileShare.Read);
						// A compressed folder cannot append through a non-seekable stream, so the
						// write goes to a child instead.
						if (this.IsCompressed() && !stream.CanSeek)
						{
							stream.Close();
							stream = null;
						}
					}
					else
					{
						using (BatchUpdateLock batchLock = new BatchUpdateLock(this.parent_))
						{
							if (!this.file_.Exists)
							{
								this.file_.Create();
							}
							// Sharing starts at Read unless HostFile_ is set, and falls back to
							// None; if no stream could be opened, the newly created file is
							// removed.
							FileShare fileShare = (this.file_.HostFile_ == null) ? FileShare.Read : FileShare.None;
							try
							{
								try
								{
									stream = this.file_.OpenWrite(true, fileShare);
								}
								catch
								{
									if (fileShare == FileShare.None)
									{
										throw;
									}
									stream = this.file_.OpenWrite(true, FileShare.None);
								}
							}
							finally
							{
								if (stream == null)
								{
									try
									{
										this.file_.Delete();
									}
									catch
									{
									}
								}
							}
						}
					}
				}
				catch
				{
					stream = null;
				}
			}
			if (stream == null)
			{
				// The item is reset, marked New and added to the child, which becomes its parent,
				// so the child's own parent check passes.
				CompressedFolder child = this.FindOrCreateChild();
				item.Handle().Reset();
				item.State = ItemState.New;
				child.ApplyItemState(item);
				return child.OpenItemWrite(item);
			}
			long position = this.EndPosition();
			if (stream.CanSeek)
			{
				stream.Seek(position, SeekOrigin.Begin);
			}
			else if (!(stream is SeekEmulatingStream))
			{
				stream = new SeekEmulatingStream(stream, position);
			}
			else if (position != stream.Position)
			{
				throw new StorageException("Invalid position while writing item to a non-seekable stream.");
			}
			this.activeWriteStream_ = stream;
			stream = new CountingStream(stream);
			List<StorageItem> list = new List<StorageItem>();
			// New items that were added but never written (total length zero) are laid out before
			// this item, so offsets stay in order.
			foreach (StorageItem other in this.itemMap_.Values)
			{
				if (other.State == ItemState.New && other.Handle().TotalLength() == 0L)
				{
					list.Add(other);
				}
			}
			position = this.ShiftOffsets(list, stream, position);
			item.Handle().Reset();
			item.Handle().SetOffset(position);
			item.Handle().SetHeaderLength(item.WriteInPlace(stream));
			ArchiveStream archiveStream = new ArchiveStream(this.WrapStream(stream), item);
			archiveStream.SetAutoClose(true);
			archiveStream.SetErrorCallback(new ErrorCallback(this.OnWriteStreamError));
			archiveStream.SetCloseHandler(new ErrorHandler(this.OnWriteStreamClosed));
			// This extra UpdateBegin stays held until the writer closes; the finally below
			// balances the first one.
			this.GetHost().UpdateBegin();
			return archiveStream;
		}
		finally
		{
			this.GetHost().UpdateEnd();
		}
	}

	protected virtual StorageItem ReadItem(Stream sourceStream, ref bool endOfData)
	{
		StorageItem item = this.CreateItem();
		item.Handle().SetOffset(sourceStream.Position);
		item.Handle().SetHeaderLength(item.ReadFrom(sourceStream));
		// A header length of zero marks the end of the data: null is returned and the flag is set.
		if (item.Handle().HeaderLength() == 0L)
		{
			endOfData = true;
			return null;
		}
		return item;
	}

	public virtual void ReadAllItems(Stream source)
	{
		if (source == null)
		{
			throw new ArgumentNullException("source");
		}
		bool endOfData = false;
		while (!endOfData)
		{
			StorageItem item = this.ReadItem(source, ref endOfData);
			if (item == null)
			{
				continue;
			}
			// An override may return an item together with endOfData; that last item is added
			// without data and footer lengths.
			if (!endOfData)
			{
				item.Handle().SetDataLength(item.WriteFooter(source));
				item.Handle().SetFooterLength(item.WriteAppend(source));
			}
			item.Handle().SetParent(this);
			this.itemMap_.Add(item.Handle(), item);
			this.GetHost().UpdateCounter(item);
		}
	}

	/// <summary>
	/// An item that occupies bytes is replaced by a placeholder, so its range stays in the map,
	/// EndPosition stays correct, and the folder is marked non-contiguous.
	/// </summary>
	protected virtual void RemoveItem(StorageItem item)
	{
		this.GetHost().UpdateBegin();
		try
		{
			this.itemMap_.Remove(item.Handle());
			if (item.Handle().TotalLength() > 0L)
			{
				PlaceholderItem value = new PlaceholderItem(item);
				this.itemMap_.Add(value.Handle(), value);
				this.isContiguous_ = false;
			}
			item.State = ItemState.Detached;
			item.Handle().SetParent(null);
		}
		finally
		{
			this.GetHost().UpdateEnd();
		}
	}

	public void ApplyItemState(StorageItem item)
	{
		this.GetHost().UpdateBegin();
		try
		{
			this.modified_ = true;
			switch (item.State)
			{
			case ItemState.New:
				if (item.Handle().Parent() == null)
				{
					this.AddItem(item);
				}
				// A new item keeps the folder contiguous only if its header length is zero or
				// equals its Length.
				this.isContiguous_ &= (item.Handle().HeaderLength() == 0L || item.Handle().HeaderLength() == item.Length);
				break;
			case ItemState.Deleted:
				// Deleting an item that occupies bytes leaves a hole, so contiguity is lost.
				this.isContiguous_ &= (item.Handle().TotalLength() == 0L);
				this.RemoveItem(item);
				break;
			}
			this.GetHost().NotifyChanged();
		}
		finally
		{
			this.GetHost().UpdateEnd();
		}
	}

	public void Save()
	{
		Stream stream = null;
		try
		{
			if (this.isContiguous_)
			{
				// flag means there is something to write (children or New items). flag2 means a
				// New item already occupies bytes, so its header must be patched, which needs
				// seeking.
				bool flag = this.temporaryFolders_.Count > 0;
				bool flag2 = false;
				foreach (StorageItem item in this.itemMap_.Values)
				{
					if (item.State == ItemState.New)
					{
						flag = true;
						if (item.Handle().TotalLength() > 0L)
						{
							flag2 = true;
							break;
						}
					}
				}
				if (!flag)
				{
					this.CloseWriteStream(true);
					return;
				}
				if (this.updateStream_ != null)
				{
					stream = this.updateStream_;
					this.updateStream_ = null;
				}
				else
				{
					long size = 0L;
					if (!this.file_.Exists)
					{
						stream = this.file_.CreateWrite();
					}
					else
					{
						size = this.file_.Size;
						try
						{
							stream = this.file_.OpenWrite(false);
						}
						catch
						{
							stream = null;
						}
					}
					if (stream != null && !stream.CanSeek)
					{
						// An unknown size (-1), or existing compressed content behind a
						// non-seekable stream, rules out an in-place save. Otherwise seeking is
						// emulated from the current size.
						if (size == -1L || (size > 0L && this.IsCompressed()))
						{
							stream.Close();
							stream = null;
						}
						else
						{
							stream = new SeekEmulatingStream(stream, size);
						}
					}
				}
				if (stream != null && !stream.CanSeek && flag2)
				{
					stream.Close();
					stream = null;
				}
			}
			// With a usable stream, existing items are patched and the rest appended. Otherwise
			// the whole file is rewritten through a PendingFileWriter gated by the host.
			if (stream != null)
			{
				if (!stream.CanSeek && !(stream is SeekEmulatingStream))
				{
					stream = new SeekEmulatingStream(stream);
				}
				this.CompactInPlace(stream);
			}
			else
			{
				this.CloseWriteStream(true);
				stream = new PendingFileWriter(this.file_, this.GetHost().WriteGate()).OpenWrite(true);
				if (!stream.CanSeek)
				{
					stream = new SeekEmulatingStream(stream);
				}
				this.LoadItems(stream, this);
			}
			this.OnLoadStream(stream);
		}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
			this.modified_ = false;
			this.isContiguous_ = true;
		}
	}

	/// <summary>
	/// Each listed item is taken out of the map. New items are rewritten back to back from position
	/// and re-added, deleted items are dropped, and any other state throws. Example: position 500
	/// with totals 30 and 20 gives offsets 500 and 530 and returns 550.
	/// </summary>
	protected virtual long ShiftOffsets(List<StorageItem> items, Stream output, long position)
	{
		foreach (StorageItem item in items)
		{
			this.itemMap_.Remove(item.Handle());
			if (item.State == ItemState.New)
			{
				item.Handle().SetOffset(position);
				item.Handle().SetHeaderLength(item.WriteInPlace(output));
				item.Handle().SetDataLength(item.WriteHeader(output));
				item.Handle().SetFooterLength(item.WriteFooterPart(output));
				position += item.Handle().TotalLength();
				this.itemMap_.Add(item.Handle(), item);
			}
			else if (item.State != ItemState.Deleted)
			{
				throw new StorageException("Unexpected item state.");
			}
		}
		return position;
	}

	protected void CompactInPlace(Stream output)
	{
		List<StorageItem> list = new List<StorageItem>();
		long num = 0L;
		// New items that occupy bytes have their header, and their footer if present, rewritten at
		// their recorded offsets. Zero-length New items and deleted items are collected to be
		// appended. num ends up at the end of the last item in map order that occupies bytes.
		foreach (StorageItem item in this.itemMap_.Values)
		{
			if (item.State == ItemState.New)
			{
				if (item.Handle().TotalLength() == 0L)
				{
					list.Add(item);
				}
				else
				{
					output.Seek(item.Handle().Offset(), SeekOrigin.Begin);
					item.CheckInPlaceWrite(output, item.Handle().HeaderLength());
					if (item.Handle().FooterLength() > 0L)
					{
						output.Seek(item.Handle().DataLength(), SeekOrigin.Current);
						item.CheckFooterWrite(output, item.Handle().FooterLength());
					}
				}
			}
			else if (item.State == ItemState.Deleted)
			{
				list.Add(item);
			}
			if (item.Handle().TotalLength() > 0L)
			{
				num = item.Handle().Offset() + item.Handle().TotalLength();
			}
		}
		if (num > 0L)
		{
			if (output.CanSeek)
			{
				output.Seek(num, SeekOrigin.Begin);
			}
			else if (output.Position != num)
			{
				throw new StorageException("A non-seekable stream was used to update an archive in-place.");
			}
		}
		// The collected items are appended at num, and child folders follow them.
		this.ShiftOffsets(list, output, num);
		this.ReloadChildren(output, this);
	}

	public bool IsIdle()
	{
		return this.activeWriteStream_ == null && this.temporaryReaders_ == 0;
	}

	public bool IsContiguous()
	{
		return this.isContiguous_;
	}

	/// <summary>
	/// Walks the map in order and returns the first item, stopping at the first item that occupies
	/// bytes. It returns null for an empty map or when the first item's offset is above zero.
	/// </summary>
	public StorageItem FindGap()
	{
		StorageItem first = null;
		foreach (StorageItem item in this.itemMap_.Values)
		{
			if (item.Handle().Offset() > 0L)
			{
				return first;
			}
			if (first == null)
			{
				first = item;
			}
			if (item.Handle().TotalLength() > 0L)
			{
				return first;
			}
		}
		return first;
	}

	public ArchiveHandler GetHost()
	{
		return this.manager_;
	}

	/// <summary>
	/// When an override returns true, non-seekable streams over existing content are not used for
	/// appends or in-place saves.
	/// </summary>
	protected virtual bool IsCompressed()
	{
		return false;
	}

	/// <summary>
	/// Returns 0 for an empty map; otherwise the last entry's offset plus its total length, for
	/// example 300 + 20 = 320.
	/// </summary>
	private long EndPosition()
	{
		if (this.itemMap_.Count == 0)
		{
			return 0L;
		}
		StorageItem item = this.itemMap_.GetByIndex(this.itemMap_.Count - 1) as StorageItem;
		return item.Handle().Offset() + item.Handle().TotalLength();
	}
}
