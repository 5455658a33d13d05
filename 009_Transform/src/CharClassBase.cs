using System.Drawing.Imaging;

internal partial class CharClassBase
{

	/// <summary>
	/// Static, so shared by every instance; null until something assigns it.
	/// </summary>
	internal static byte[] PayloadBytes;
	protected static CategoryEntry[] Records;

}
