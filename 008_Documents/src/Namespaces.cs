// Namespaces that files name in a using directive but that hold no type of this assembly.
namespace Valrozo.Documents.Spreadsheets.Office.O12 { }
namespace Valrozo.Documents.Spreadsheets.Office.Powerpoint.O12 { }
namespace Valrozo.Documents.Spreadsheets.Office.Vml { }
namespace Valrozo.Documents.Spreadsheets.Office.Vml.O12 { }
namespace Valrozo.Documents.Spreadsheets.Office.Word.JWord { }
namespace Valrozo.Documents.Spreadsheets.Office.Word.O12 { }
namespace Valrozo.Documents.Spreadsheets.Office.Word.Wx { }
namespace Valrozo.Documents.Spreadsheets.Office.Word.WX { }
namespace Valrozo.Documents.Spreadsheets.Office.Word.X2006 { }
namespace Valrozo.Documents.Spreadsheets.Office.Visio.JV { }
namespace Valrozo.Features.Documents { }
namespace Valrozo.Documents.Xml { }
namespace Valrozo.Documents.Archives { }
namespace Valrozo.Documents.Spreadsheets.Xls97 { }
