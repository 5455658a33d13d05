using System;
using System.IO;
using Valrozo.Documents.Xls;

// Creates a workbook, writes a number and a text into its first sheet and saves it as o.xls in the folder given
// (default: the current folder). It prints what the library does, an exception included.
internal static class Program
{
	private static int Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : ".";
		try
		{
			XlsWorkbook book = new XlsWorkbook();
			XlsWorksheet sheet = book.Worksheets[0];
			sheet.SetDouble(1, 1, 2.5);
			sheet.SetText(1, 2, "x");
			string path = Path.Combine(folder, "o.xls");
			book.Save(path);
			Console.WriteLine("sheet {0}: A1 = {1}, B1 = {2}; saved {3} ({4} bytes)", sheet.Name, sheet.GetDouble(1, 1), sheet.GetString(1, 2), path, new FileInfo(path).Length);
			return 0;
		}
		catch (Exception error)
		{
			Console.WriteLine("{0}: {1}", error.GetType().Name, error.Message);
			return 1;
		}
	}
}
