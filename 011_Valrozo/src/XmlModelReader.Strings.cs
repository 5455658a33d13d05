internal partial class XmlModelReader
{
	/// <summary>The string table a piece of this reader took its element names and messages from, by offset. The table is not part of
	/// the sources, so each entry stays hidden like the <see cref="Module.Decode"/> literals of the other pieces.</summary>
	private static class StringTable
	{
		internal static class ByOffset
		{
			internal static string a(int offset)
			{
				return Module.Decode(string.Empty, offset);
			}
		}
	}
}
