// The binary infrastructure lives in Valrozo.Documents.Spreadsheets.Formats; the global files use it unqualified.
global using Valrozo.Documents.Spreadsheets.Formats;
