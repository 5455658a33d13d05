// The binary infrastructure lives in Valrozo.Documents.Spreadsheets.Formats; the global files use it unqualified.
global using Valrozo.Documents.Spreadsheets.Formats;
// XmlFragment is the name some files give the element base.
global using XmlFragment = global::XmlNode;
