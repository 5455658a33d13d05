/*
 * Writer contract: opens entries and streams with out results, writes records or byte ranges, then
 * Flush and Close.
 */
using System.IO;

internal interface IPackageWriter
{
	void Flush();

	void OpenEntry(string name, BodyKind kind, out Step step);

	void WriteRecord(MimeEntity entity);

	void ResolveEntry(MimeContext context, string name, out Visibility visibility);

	void WriteBytes(byte[] buffer, int offset, int count);

	void Close();

	void OpenStream(bool create, string name, out Rank rank, out Stream stream);
}
