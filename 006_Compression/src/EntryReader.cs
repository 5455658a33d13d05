using System;
using System.IO;
using Valrozo.Documents.Compression;

/// <summary>
/// Describes one zip entry: the reader hands one out for each entry it opens, and a writer is
/// given one, made from a name, for each entry it begins.
/// </summary>
internal class EntryReader
{
	private string fileName;
	private CompressionMethod compressionMethod = CompressionMethod.Deflated64;
	private CompressionLevel compressionLevel = CompressionLevel.Normal;
	private ZipEncryptionMethod encryptionMethod = ZipEncryptionMethod.Compatible;
	private string password;

	public EntryReader(string fileName)
	{
		this.fileName = fileName;
	}

	public EntryReader(ZipEntry entry)
	{
		if (entry == null)
			throw new ArgumentNullException("entry");
		this.fileName = entry.FileName;
		this.compressionLevel = entry.Level;
		this.encryptionMethod = entry.EncryptionMethod;
		switch (entry.CompressionMethod)
		{
			case CompressionMethod2.Stored:
				this.compressionMethod = CompressionMethod.Stored;
				break;
			case CompressionMethod2.Deflated64:
				this.compressionMethod = CompressionMethod.Deflated64;
				break;
			case CompressionMethod2.BZip2:
				this.compressionMethod = CompressionMethod.BZip2;
				break;
			case CompressionMethod2.Bwt:
				this.compressionMethod = CompressionMethod.BWT;
				break;
			default:
				this.compressionMethod = CompressionMethod.Deflated;
				break;
		}
	}

	public string FileName
	{
		get { return this.fileName; }
		set { this.fileName = value; }
	}

	public string f()
	{
		return this.fileName;
	}

	/// <summary>
	/// An entry whose name ends with a separator is a folder.
	/// </summary>
	public bool IsDirectory
	{
		get { return this.fileName != null && (this.fileName.EndsWith(Path.DirectorySeparatorChar.ToString()) || this.fileName.EndsWith("/")); }
	}

	public CompressionMethod CompressionMethod
	{
		get { return this.compressionMethod; }
		set { this.compressionMethod = value; }
	}

	public CompressionLevel CompressionLevel
	{
		get { return this.compressionLevel; }
		set { this.compressionLevel = value; }
	}

	public ZipEncryptionMethod EncryptionMethod
	{
		get { return this.encryptionMethod; }
		set { this.encryptionMethod = value; }
	}

	public string Password
	{
		get { return this.password; }
		set { this.password = value; }
	}
}

/// <summary>
/// Progress of reading an entry: the bytes read so far, and the entry's size where known.
/// </summary>
internal class EntryEventArgs : EventArgs
{
	public EntryEventArgs(EntryReader entry, long bytesRead) : this(entry, bytesRead, -1L)
	{
	}

	public EntryEventArgs(EntryReader entry, long bytesRead, long totalBytes)
	{
		this.Entry = entry;
		this.BytesRead = bytesRead;
		this.TotalBytes = totalBytes;
	}

	public EntryReader Entry { get; private set; }
	public long BytesRead { get; private set; }
	public long TotalBytes { get; private set; }
}

/// <summary>
/// Progress of writing an entry: the bytes written so far.
/// </summary>
internal class ProgressEventArgs : EventArgs
{
	public ProgressEventArgs(EntryReader entry, long bytesWritten)
	{
		this.Entry = entry;
		this.BytesWritten = bytesWritten;
	}

	public EntryReader Entry { get; private set; }
	public long BytesWritten { get; private set; }
}

/// <summary>
/// Asks for the password of an encrypted entry; Cancel stops the reader.
/// </summary>
internal class PasswordRequestEventArgs : EventArgs
{
	public PasswordRequestEventArgs(EntryReader entry)
	{
		this.Entry = entry;
		this.Cancel = true;
	}

	public EntryReader Entry { get; private set; }
	public string Password { get; set; }
	public bool Cancel { get; set; }
}
