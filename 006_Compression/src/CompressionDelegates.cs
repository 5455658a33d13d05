using System;
using Valrozo.Documents.Compression;

internal delegate void ErrorHandler(object sender, ContentProvider e);

internal delegate void ErrorCallback(object sender, BufferSegment segment);

internal delegate void DataWriteHandler(object sender, BufferSegment segment);

internal delegate void ChangeHandler(object sender, EventArgs e);

/// <summary>
/// An object that reports its changes to the handlers added with a and removed with b.
/// </summary>
internal interface IChangeSource
{
	void a(ChangeHandler handler);
	void b(ChangeHandler handler);
}

/// <summary>
/// An object whose changes can be batched between BeginUpdate and EndUpdate.
/// </summary>
internal interface IBatchUpdateable
{
	void BeginUpdate();
	void EndUpdate();
	void BeginUpdate(ArchiveEvents events, object userData);
	void EndUpdate(ArchiveEvents events, object userData);
}

internal interface ICompress
{
	int Compress(byte[] buffer, int offset, int count, bool dataEnded, out byte[] outputBuffer);
}

internal interface IDecompress
{
	int Decompress(byte[] dataIn, int inOffset, int inLength, ref bool streamEnd, out byte[] dataOut, out int unusedInput);
}
