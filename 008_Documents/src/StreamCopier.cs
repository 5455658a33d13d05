using System.IO;
namespace Valrozo.Documents.Spreadsheets.Formats {

internal static class StreamCopier
{
	/// <summary>Copies input from its position to its end into output at its position.</summary>
	public static void Copy(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		int count;
		while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
		{
			output.Write(buffer, 0, count);
		}
	}
}
}
