/// <summary>
/// Writes either a range, given as four ints and a Toggle, or a single index.
/// </summary>
internal interface IRangeWriter
{
	void WriteRange(int first, int second, int third, int fourth, Toggle toggle);
	void WriteIndex(int index);
}
