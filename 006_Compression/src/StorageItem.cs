/*
 * Serves as the abstract base for items kept in a compressed folder. Subclasses supply reading,
 * footer and in-place writing, length and key, while the other write steps default to writing
 * nothing. Each item owns its own StorageHandle. Constructing an item with a folder registers that
 * folder on the handle and marks the item Attached. The check methods rewrite a part and throw
 * StorageException when the number of bytes written differs from the expected count.
 */
using Valrozo.Documents.Compression;
using System;
using System.IO;

abstract class StorageItem
{
    readonly StorageHandle handle;
    ItemState state;

    #region Public methods

    public abstract long ReadFrom(Stream stream);

    public abstract long WriteFooter(Stream stream);

    public abstract long WriteInPlace(Stream stream);

    public abstract long Length { get; }

    public abstract string Key { get; set; }

    /// <summary>
    /// Write steps return the number of bytes written, so an item that doesn't override one reports
    /// 0.
    /// </summary>
    public virtual long WriteAppend(Stream stream)
        => 0L;

    public virtual long WriteHeader(Stream stream)
        => 0L;

    public virtual long WriteFooterPart(Stream stream)
        => 0L;

    public virtual void CheckFooterWrite(Stream stream, long value)
    {
        // This check calls WriteFooterPart rather than WriteFooter, so an expected count of 12
        // with a default override that writes 0 bytes throws.
        if (this.WriteFooterPart(stream) != value)
        {
            throw new StorageException("An update in place did not write the expected number of bytes.");
        }
    }

    public virtual void CheckInPlaceWrite(Stream stream, long value)
    {
        if (this.WriteInPlace(stream) != value)
        {
            throw new StorageException("An update in place did not write the expected number of bytes.");
        }
    }

    #endregion

    #region Protected constructors

    protected StorageItem()
    {
        this.handle = new StorageHandle();
        this.state = ItemState.Detached;
    }

    protected StorageItem(CompressedFolder storage)
    {
        this.handle = new StorageHandle();
        this.state = ItemState.Detached;
        if (storage == null)
        {
            throw new ArgumentNullException(nameof(storage));
        }
        // A null folder throws before this line, so the item is never constructed. Otherwise the
        // folder is registered on the handle before the state becomes Attached.
        this.handle.Add(storage);
        this.state = ItemState.Attached;
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Gets the storage handle.
    /// </summary>
    public virtual StorageHandle Handle()
        => this.handle;

    /// <summary>
    /// Gets or sets the item state.
    /// </summary>
    public virtual ItemState State
    {
        get { return this.state; }
        set { this.state = value; }
    }

    #endregion
}
