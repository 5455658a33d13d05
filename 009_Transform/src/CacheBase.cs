/// <summary>
/// Source of the header and footer pieces that a font table callback writes.
/// </summary>
internal abstract class CacheBase
{
	internal abstract Record GetRecord(int index);
	internal abstract string GetText(int index);
	internal abstract Slot GetEntry(int index);
	internal abstract string GetLabel(int index);
	internal abstract string ReadName();
	internal abstract int ReadChars(int index, char[] buffer, int offset, int count);
	internal abstract void SetFlags(int index, bool writeName, bool writeValue);
	internal abstract void SetEnabled(bool writeAttributes);
}
