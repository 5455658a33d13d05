/*
 * Writes the first worksheet of a spreadsheet document as comma-separated text, with one line per
 * row and a comma after every cell. SaveToFile creates the file, or truncates an existing one, and
 * hands the stream to WriteCsv. Disposing WriteCsv's StreamWriter also closes the stream it was
 * given.
 */
using System;
using System.IO;
using Valrozo.Documents.Spreadsheets;

internal class CsvWriter : IDisposable
{
    private const string Separator = ",";

    private SpreadsheetDocument document;

    public SpreadsheetDocument GetDocument()
    {
        return this.document;
    }

    private void SetDocument(SpreadsheetDocument value)
    {
        this.document = value;
    }

    public CsvWriter(SpreadsheetDocument document)
    {
        this.SetDocument(document);
    }

    public void SaveToFile(string path)
    {
        using (FileStream fileStream = File.Create(path))
        {
            this.WriteCsv(fileStream);
        }
    }

    public void WriteCsv(Stream stream)
    {
        using (StreamWriter streamWriter = new StreamWriter(stream))
        {
            Worksheet worksheet = this.GetDocument().Workbook.Worksheets[0];
            // Example: cells a, null and b,c give the line a,,"b,c", followed by a comma. A null
            // cell writes no text but still gets its comma.
            foreach (Row row in worksheet.VisitRows())
            {
                foreach (Cell cell in row.VisitCells())
                {
                    if (cell.Text != null)
                    {
                        // A value that contains a comma, a quote or a line break is wrapped in quotes,
                        // and each inner quote is doubled. For example, a"b becomes "a""b".
                        if (cell.Text.Contains(",") || cell.Text.Contains("\"") || cell.Text.Contains("\n") || cell.Text.Contains("\r"))
                        {
                            streamWriter.Write("\"");
                            streamWriter.Write(cell.Text.Replace("\"", "\"\""));
                            streamWriter.Write("\"");
                        }
                        else
                        {
                            streamWriter.Write(cell.Text);
                        }
                    }
                    streamWriter.Write(",");
                }
                streamWriter.WriteLine();
            }
        }
    }

    /// <summary>
    /// The class holds no resources of its own, so there is nothing to release here, though callers
    /// may still wrap it in using.
    /// </summary>
    public void Dispose()
    {
    }
}
