using System;
using System.IO;
using Valrozo.Documents.Spreadsheets;

// Creates a workbook from the template, fills and formats a sheet, saves it as .xlsx, .csv and .xls,
// then opens the .xlsx and the .xls again and prints what it holds, in the folder given (default: current).
class Program
{
	static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : ".";
		Directory.CreateDirectory(folder);

		SpreadsheetDocument document = SpreadsheetDocument.Create();
		Worksheet sheet = document.Workbook.Worksheets[0];
		sheet["A1"].Text = "Item";
		sheet["B1"].Text = "Price";
		sheet["A1"].CellFormat.Font.Bold = true;
		sheet["B1"].CellFormat.Font.Bold = true;
		sheet["A2"].Text = "Tea";
		sheet["B2"].Number = 3.5;
		sheet["A3"].Text = "Cake, large";
		sheet["B3"].Number = 12;
		sheet["A4"].Text = "Total";
		sheet["B4"].Formula = "SUM(B2:B3)";
		sheet.Columns[0].Width = 16;
		document.Workbook.Protect("secret");

		string xlsx = Path.Combine(folder, "prices.xlsx");
		document.Save(xlsx);
		document.Save(Path.Combine(folder, "prices.csv"), SpreadsheetFormatType.Csv);
		string xls = Path.Combine(folder, "prices.xls");
		document.Save(xls, SpreadsheetFormatType.Excel2003);

		foreach (string path in new[] { xlsx, xls })
		foreach (Worksheet worksheet in SpreadsheetDocument.Open(path).Workbook.Worksheets)
		{
			Console.WriteLine("{0}:", worksheet.Name);
			foreach (Cell cell in worksheet.VisitCells())
				Console.WriteLine("  {0} = {1}", cell.CellReference, cell.Formula != null ? "=" + cell.Formula : cell.Number != null ? cell.Number.ToString() : cell.Text);
		}
	}
}
