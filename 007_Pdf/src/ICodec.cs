using System.IO;

/// <summary>
/// A stream codec. LzwCodec is the one implementation; Kind tells which codec it is.
/// </summary>
internal interface ICodec
{
	byte[] DecompressBytes(byte[] data);
	Stream DecompressStream(Stream data);
	byte[] DecompressText(string data);
	Stream CompressStream(Stream data);
	byte[] CompressBytes(byte[] data);
	byte[] CompressText(string data);
	string Label();
	ScrollMode Kind();
}
