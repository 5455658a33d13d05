// The binary infrastructure lives in Valrozo.Documents.Spreadsheets.Formats; the global files use it unqualified.
global using Valrozo.Documents.Spreadsheets.Formats;
// XmlFragment is the name some files give the element base.
global using XmlFragment = global::XmlNode;
// ExtensionList is the name the pivot-change element gives the x:extLst element.
global using ExtensionList = global::ExtensionListElement;
