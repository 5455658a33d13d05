using Path = System.IO.Path;
using FillCollection = Valrozo.Documents.Spreadsheets.Stylesheet2;
using System;
using System.Collections.Generic;
using System.IO;

using System.Web;

using Valrozo.Documents;
using Valrozo.Documents.Drawing;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a spreadsheet workbook.
	/// </summary>
	/// <remarks>
	/// A <b>Workbook</b> object is a member of the
	/// <see cref="SpreadsheetDocument"/> class.<br/>
	/// <br/>
	/// The <b>Workbook</b> object allows you to group
	/// together the features of a workbook.
	/// These include global defined names,
	/// workbook-level properties such as calcualtion settings,
	/// workbook protections, etc.
	/// <br/>
	/// You can open a spreadsheet using the
	/// <see cref="Workbook(String)"/> or <see cref="Workbook(String, String)"/>
	/// constructors.
	/// </remarks>
	public class Workbook
	{
		#region Fields

		private System.Nullable<bool> showBorderUnselectedTables, showInkAnnotation, showPivotChartFilter;
		private System.Nullable<bool> allowRefreshQuery;
		private System.Nullable<bool> autoCompressPictures;
		private System.Nullable<bool> backupFile;
		private System.Nullable<ObjectDisplayType> showObjects;
		private Chartsheets chartsheets;
		private System.Nullable<bool> checkCompatibility;
		private string codeName;
		private System.Nullable<bool> date1904;
		private System.Nullable<bool> dateCompatibility;
		private DefinedNames definedNames;
		private System.Nullable<int> defaultThemeVersion;
		private SpreadsheetDocument document;
		private double maxDigitWidth;
		private System.Nullable<bool> filterPrivacy;
		private FontStyle2 fileRecoveryProperties;
		private FormatSettings fileSharing;
		private FileVersion fileVersion;
		private NoteList functionGroups;
		private System.Nullable<bool> hidePivotFieldList;
		private System.Nullable<bool> publishItems;
		private Sheets sheets;
		private System.Nullable<bool> promptedSolutions;
		private System.Nullable<bool> refreshAllConnections;
		private System.Nullable<bool> saveExternalLinkValues;
		private System.Nullable<Alignment2> updateLinks;
		private WorkbookProtection protection;
		private BookViews views;
		private FormatOptions calculationProperties;
		private string password;
		private OleSize2 oleSize;
		private ObjectOptionsList customWorkbookViews;
		private SharedStringList sharedStringTable;
		private FillCollection style;
		private Theme theme;
		private SheetElementList sheetList;
		private Worksheets worksheets;

		#endregion

		#region Construnctors & Destrcutors

		/// <summary>
		/// Builds a fresh workbook with empty sheet, worksheet and chartsheet collections, a new
		/// style collection and default protection, and binds it to the given document.
		/// </summary>
		internal Workbook(SpreadsheetDocument document)
		{
			this.document = document;
			this.sheets = new Sheets(this);
			this.worksheets = new Worksheets(this);
			this.chartsheets = new Chartsheets(this);
			this.style = new FillCollection();
			this.protection = new WorkbookProtection();
		}

		/// <summary>
		/// Takes over the collections and style of the workbook the document already holds,
		/// repoints them to this instance and then replaces the document's workbook with it. The
		/// int argument is never read; it only tells this overload apart from the one above.
		/// </summary>
		internal Workbook(SpreadsheetDocument document, int maintainChild)
		{
			this.document = document;
			// The document's existing workbook must already be set here, because its fields are
			// read before the swap.
			this.sheets = document.Workbook.sheets;
			this.sheets.SetWorkbook(this);
			this.worksheets = document.Workbook.worksheets;
			this.worksheets.SetWorkbook(this);
			this.chartsheets = document.Workbook.chartsheets;
			this.chartsheets.SetWorkbook(this);
			this.style = document.Workbook.style;
			// This assignment comes last, since the lines above still read the old workbook
			// through document.Workbook.
			document.Workbook = this;
		}

		/// <summary>
		/// Creates a new instance of <see cref="Workbook"/> that represents the specified spreadsheet.
		/// </summary>
		public Workbook()
			: this(new SpreadsheetDocument(), 0)
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="Workbook"/> class with specified file name.
		/// </summary>
		/// <param name="path">The file to be opened.</param>
		public Workbook(string path)
			: this(SpreadsheetDocument.Open(path), 0)
		{

		}

		/// <summary>
		/// Creates new instance of <see cref="Workbook"/> class with the specified file name and password.
		/// </summary>
		/// <param name="path">The file to be opened.</param>
		/// <param name="password">The password of the file.</param>
		public Workbook(string path, string password)
			: this(SpreadsheetDocument.Open(path, password), 0)
		{
			// The password is kept after the document has opened, so it can be read later through
			// Password.
			this.Password = password;
		}

		/// <summary>
		/// Creates an instance of <see cref="Workbook"/> class with the specified file name.
		/// </summary>
		/// <param name="path">The file to be opened.</param>
		/// <param name="formatType">The format of the file to be opened. The format can be Excel 97-2003 or Excel 2007+.</param>
		public Workbook(string path, SpreadsheetFormatType formatType)
			: this(SpreadsheetDocument.Open(path, formatType), 0)
		{

		}

		/// <summary>
		/// Creates a new instance of <see cref="Workbook"/> class with specified number of sheets.
		/// </summary>
		/// <param name="sheetCount">The number of sheets that <see cref="Workbook"/> is initialized to.</param>
		public Workbook(int sheetCount)
			: this(new SpreadsheetDocument(sheetCount), 0)
		{

		}

		#endregion Construnctors & Destrcutors

		#region Properties

		/// <summary>
		/// Gets the spreadsheet document;
		/// </summary>
		public SpreadsheetDocument Document
		{
			get { return this.document; }
			internal set { this.document = value; }
		}

		internal Sheets Sheets
		{
			get { return this.sheets; }
			private set { this.sheets = value; }
		}

		/// <summary>
		/// Gets the theme of the workbook.
		/// </summary>
		public Theme Theme
		{
			get { return this.theme; }
			internal set { this.theme = value; }
		}

		/// <summary>
		/// Gets the <see cref="Worksheets"/> of the current instance.
		/// </summary>
		public Worksheets Worksheets
		{
			get { return this.worksheets; }
			private set { this.worksheets = value; }
		}

		/// <summary>
		/// Gets the <see cref="Chartsheets"/> of the current instance.
		/// </summary>
		public Chartsheets Chartsheets
		{
			get { return this.chartsheets; }
			private set { this.chartsheets = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="FileVersion"/> object.
		/// </summary>
		public FileVersion FileVersion
		{
			get { return this.fileVersion; }
			set { this.fileVersion = value; }
		}

		internal FormatSettings FileSharing
		{
			get { return this.fileSharing; }
			set { this.fileSharing = value; }
		}

		internal System.Nullable<bool> AllowRefreshQuery
		{
			get { return this.allowRefreshQuery; }
			set { this.allowRefreshQuery = value; }
		}

		internal System.Nullable<bool> AutoCompressPictures
		{
			get { return this.autoCompressPictures; }
			set { this.autoCompressPictures = value; }
		}

		internal System.Nullable<bool> BackupFile
		{
			get { return this.backupFile; }
			set { this.backupFile = value; }
		}

		internal System.Nullable<bool> CheckCompatibility
		{
			get { return this.checkCompatibility; }
			set { this.checkCompatibility = value; }
		}

		/// <summary>
		/// Gets or sets the name of the Microsoft Visual Basic for
		/// Applications (VBA) object for the workbook.
		/// </summary>
		/// <remarks>
		/// Changing the value of this property requires code be written
		/// that matches the new name.
		/// </remarks>
		public string CodeName
		{
			get { return this.codeName; }
			set { this.codeName = value; }
		}

		/// <summary>
		/// Gets or sets a flag indicating whether the workbook uses the 1904 date system.
		/// </summary>
		/// <remarks>
		/// Setting the <see cref="Date1904"/> property to the
		/// opposite of its current setting does not convert
		/// the <see cref="Date1904"/> values used in the spreadsheet.
		/// <br/>
		/// When used in an expression, the <see cref="Date1904"/> property returns <b>true</b> if the workbook
		/// uses the 1904 date system, and returns <b>false</b>
		/// if the workbook uses the 1900 date system.
		/// </remarks>
		public System.Nullable<bool> Date1904
		{
			get { return this.date1904; }
			set { this.date1904 = value; }
		}

		internal System.Nullable<bool> DateCompatibility
		{
			get { return this.dateCompatibility; }
			set { this.dateCompatibility = value; }
		}

		/// <summary>
		/// Gets or sets the version of the workbook theme.
		/// </summary>
		public System.Nullable<int> DefaultThemeVersion
		{
			get { return this.defaultThemeVersion; }
			set { this.defaultThemeVersion = value; }
		}

		internal System.Nullable<bool> FilterPrivacy
		{
			get { return this.filterPrivacy; }
			set { this.filterPrivacy = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="System.Boolean"/> indicating whether the <b>Field List</b> pane
		/// is hidden for the spreadsheet.
		/// </summary>
		public System.Nullable<bool> HidePivotFieldList
		{
			get { return this.hidePivotFieldList; }
			set { this.hidePivotFieldList = value; }
		}

		internal System.Nullable<bool> PromptedSolutions
		{
			get { return this.promptedSolutions; }
			set { this.promptedSolutions = value; }
		}

		/// <summary>
		/// Specifies the publish permission.
		/// </summary>
		public System.Nullable<bool> PublishItems
		{
			get { return this.publishItems; }
			set { this.publishItems = value; }
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		public string Password
		{
			get { return this.password; }
			set { this.password = value; }
		}

		internal System.Nullable<bool> RefreshAllConnections
		{
			get { return this.refreshAllConnections; }
			set { this.refreshAllConnections = value; }
		}

		internal System.Nullable<bool> SaveExternalLinkValues
		{
			get { return this.saveExternalLinkValues; }
			set { this.saveExternalLinkValues = value; }
		}

		internal System.Nullable<bool> ShowBorderUnselectedTables
		{
			get { return this.showBorderUnselectedTables; }
			set { this.showBorderUnselectedTables = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Boolean&gt;"/> indicating whether a pen calibration
		/// warning is shown when inverted pen data is found on the object.
		/// </summary>
		public System.Nullable<bool> ShowInkAnnotation
		{
			get { return this.showInkAnnotation; }
			set { this.showInkAnnotation = value; }
		}

		/// <summary>
		/// Specifies how objects are displayed.
		/// </summary>
		public System.Nullable<ObjectDisplayType> ShowObjects
		{
			get { return this.showObjects; }
			set { this.showObjects = value; }
		}

		internal System.Nullable<bool> ShowPivotChartFilter
		{
			get { return this.showPivotChartFilter; }
			set { this.showPivotChartFilter = value; }
		}

		internal System.Nullable<Alignment2> UpdateLinks
		{
			get { return this.updateLinks; }
			set { this.updateLinks = value; }
		}

		/// <summary>
		/// Gets or sets the protection information of the workbook.
		/// </summary>
		public WorkbookProtection WorkbookProtection
		{
			get { return this.protection; }
			set { this.protection = value; }
		}

		/// <summary>
		/// Gets or sets the collection of <see cref="WorkbookView"/>.
		/// </summary>
		public BookViews BookViews
		{
			get { return this.views; }
			set { this.views = value; }
		}

		internal SheetElementList SheetList
		{
			get { return this.sheetList; }
			set { this.sheetList = value; }
		}

		internal NoteList FunctionGroups
		{
			get { return this.functionGroups; }
			set { this.functionGroups = value; }
		}

		/// <summary>
		/// Gets or sets a collection of defined names.
		/// </summary>
		public DefinedNames DefinedNames
		{
			get
			{
				// The collection is created on first read, so this getter never returns null.
				if (this.definedNames == null)
				{
					this.definedNames = new DefinedNames();
				}
				return this.definedNames;
			}
			set
			{
				// Null is rejected so that the lazily created collection can never be cleared back
				// to null.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.definedNames = value;
			}
		}

		internal FormatOptions CalculationProperties
		{
			get { return this.calculationProperties; }
			set { this.calculationProperties = value; }
		}

		internal OleSize2 OleSize
		{
			get { return this.oleSize; }
			set { this.oleSize = value; }
		}

		internal ObjectOptionsList CustomWorkbookViews
		{
			get { return this.customWorkbookViews; }
			set { this.customWorkbookViews = value; }
		}

		internal FontStyle2 FileRecoveryProperties
		{
			get { return this.fileRecoveryProperties; }
			set { this.fileRecoveryProperties = value; }
		}

		internal SharedStringList SharedStringTable
		{
			get { return this.sharedStringTable; }
			set { this.sharedStringTable = value; }
		}

		internal FillCollection StyleSheeet
		{
			get { return this.style; }
			set { this.style = value; }
		}

		#endregion Properties

		#region Method

		/// <summary>
		/// Combines the worksheets in the specified workbook to the current instance.
		/// </summary>
		/// <param name="workbook">A <see cref="Workbook"/> object that represents the workbook to be combined.</param>
		public void Combine(Workbook workbook)
		{
			if (workbook == null)
			{
				throw new ArgumentNullException("workbook");
			}

			// Each worksheet of the other workbook is added to this one; the sheet objects are
			// added as they are, not copied.
			foreach (Worksheet sheet in workbook.Worksheets)
			{
				// On a name clash a numeric suffix is tried from 1 upward until it is free. For
				// example, if "Data" and "Data(1)" are taken, the sheet is renamed "Data(2)".
				if (this.Worksheets.ContainsSheetName(sheet.Name))
				{
					int i = 1;
					string name;

					do
					{
						// The suffix is appended to the whole existing name, so a sheet already
						// named "Data(1)" that clashes becomes "Data(1)(1)".
						name = string.Format(sheet.Name + "({0})", i);
						i++;

					} while (this.Worksheets.ContainsSheetName(name));

					sheet.Name = name;
					this.Worksheets.Add(sheet);
				}
				else
				{
					this.Worksheets.Add(sheet);
				}
			}
		}

		/// <summary>
		/// Protects workbook with the specified password.
		/// </summary>
		/// <param name="password">The password used to protect workbook.</param>
		public void Protect(string password)
		{
			this.Protect(password, false);
		}

		/// <summary>
		/// Protects workbook with the specified password and mode.
		/// </summary>
		/// <param name="password">The password used to protect workbook.</param>
		/// <param name="readOnlyRecommended">Specifies whether to recommend opening the workbook in read-only mode.</param>
		public void Protect(string password, bool readOnlyRecommended)
		{
			// An empty password is rejected the same way as null, with ArgumentNullException.
			if (string.IsNullOrEmpty(password))
			{
				throw new ArgumentNullException("password");
			}
			if (this.FileSharing == null)
			{
				FileSharing = new FormatSettings();
			}
			// The iteration count is stored before hashing, because the hash call reads it back
			// from FileSharing. Changing it here changes the hash that is written out.
			this.FileSharing.FontSize(new uint?(100000u));
			this.FileSharing.FontName("SHA-512");
			// A fresh salt is generated on every call, so protecting twice with the same password
			// yields different stored hashes.
			byte[] salt = CryptoUtilities.GenerateSalt();
			byte[] hash = CryptoUtilities.HashPassword(password, salt, this.FileSharing.FontSize().Value);
			// Salt and hash are stored as Base64 text so they can be written as attribute values.
			this.FileSharing.Comment(Convert.ToBase64String(salt));
			this.FileSharing.NumberFormat(Convert.ToBase64String(hash));
			this.FileSharing.FontSize((System.Nullable<bool>)readOnlyRecommended);
		}

		/// <summary>
		/// Unprotects the protected workbook.
		/// </summary>
		public void Unprotect()
		{
			// Removing protection replaces the whole settings object, which also discards every
			// other value it held.
			this.fileSharing = new FormatSettings();
		}

		internal System.Nullable<int> GetFillIndex(Fill fill)
		{
			return this.style.a(fill);
		}

		internal System.Nullable<int> GetBorderIndex(CellBorder border)
		{
			return this.style.a(border);
		}

		/// <summary>
		/// Saves <see cref="Workbook"/> into the specified stream in Excel format.
		/// </summary>
		/// <param name="stream">The stream used to saving <see cref="Workbook"/>.</param>
		public void Save(Stream stream)
		{
			this.Document.Save(stream);
		}

		/// <summary>
		/// Saves <see cref="Workbook"/> with the specified name in Excel format.
		/// </summary>
		/// <param name="fileName">The name of the workbook to save the document as.</param>
		public void Save(string fileName)
		{
			this.Document.Save(fileName);
		}

		/// <summary>
		/// Saves <see cref="Workbook"/> to a specified location using the description provided.
		/// </summary>
		/// <param name="fileName">The full path and name of the document.</param>
		/// <param name="response">The <see cref="HttpResponse"/> object that applies to the spreadsheet document.</param>
		public void Save(string fileName, HttpResponse response)
		{
			// Both checks run before the response is touched, so a bad argument leaves the
			// response unchanged.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (response == null)
			{
				throw new ArgumentNullException("response");
			}

			// The headers are always written for the 2010 format, whatever format the document
			// itself is in.
			Save(fileName, response, ContentDispositionType.Attachment, SpreadsheetFormatType.Excel2010);
			// The body is written only after the headers are set, because setting them clears the
			// response first.
			Save(response.OutputStream);
			response.Flush();
		}

		private static void Save(string fileName, HttpResponse response, ContentDispositionType dispositionMode, SpreadsheetFormatType formatType)
		{
			string contentType = GetMimeType(formatType);
			// Only the file name part goes into the header, so no server directory path is sent to
			// the client.
			fileName = Path.GetFileName(fileName);

			// Clear discards any output already buffered, so only the workbook is sent in the
			// body.
			response.Clear();
			response.ContentType = contentType;
			response.AddHeader("Content-Disposition", string.Format("{0}; filename={1};", dispositionMode, fileName));
		}

		private static string GetMimeType(SpreadsheetFormatType formatType)
		{
			switch (formatType)
			{
				case SpreadsheetFormatType.Csv:
					return "text/csv";
				case SpreadsheetFormatType.Excel95:
				case SpreadsheetFormatType.Excel2003:
					return "Application/x-msexcel";
				case SpreadsheetFormatType.Excel2007:
				case SpreadsheetFormatType.Excel2010:
				// Any unlisted format falls back to the Open XML spreadsheet type.
				default:
					return "Application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
			}
		}

		/// <summary>
		/// Saves <see cref="Workbook"/> with the specified name and file format.
		/// </summary>
		/// <param name="fileName">The name of the workbook to save the document as.</param>
		/// <param name="formatType">The format of the file.</param>
		public void Save(string fileName, SpreadsheetFormatType formatType)
		{
			Document.Save(fileName, formatType);
		}

		/// <summary>
		/// Saves <see cref="Workbook"/> into the specified stream with the specified file format.
		/// </summary>
		/// <param name="stream">The stream used to saving <see cref="Workbook"/>.</param>
		/// <param name="formatType">The format of the file.</param>
		public void Save(Stream stream, SpreadsheetFormatType formatType)
		{
			Document.Save(stream, formatType);
		}

		#endregion



		#region UserDefinedFunctions

		internal double GetMaxDigitWidth()
		{
			// The width is measured once and cached. Zero or less means it has not been measured
			// yet.
			if (this.maxDigitWidth <= 0)
			{
				System.Drawing.Font font = null;
				// The font is measured only when Normal differs from the default font; otherwise
				// the fixed value 7 is used.
				if (TryGetNormalFont(out font))
				{
					// The drawing font is disposed as soon as it has been measured.
					using (font)
					{
						this.maxDigitWidth = MeasureMaxDigitWidth(font);
					}
				}
				else
				{
					this.maxDigitWidth = 7;
				}
			}
			return this.maxDigitWidth;
		}

		internal double CharsToPixelsTruncated(double val)
		{
			double num = this.GetMaxDigitWidth();
			// This adds half a digit width, rounded down to whole 256ths, and then truncates to
			// whole pixels. With a digit width of 7 and val 8: Truncate(128/7)=18, and
			// (2048+18)/256*7 = 56.49, which truncates to 56.
			return (Math.Truncate((256 * val + Math.Truncate(128 / num)) / 256 * num));
		}

		internal int ScaleWidthUnits(int val)
		{
			// The value is in 1/256 character units. It is scaled to characters, converted, and
			// scaled back with truncation.
			return (int)(this.CharsToPixels(val / 256.0) * 256);
		}

		internal double CharsToPixels(double val)
		{
			double num = this.GetMaxDigitWidth();
			// Up to one character, the 5 padding pixels are scaled in proportion to the value
			// rather than added in full.
			if (val <= 1)
				return val * (num + 5) / num * 256 / 256;
			// The trailing *256/256 leaves the value unchanged.
			return (val * num + 5) / num * 256 / 256;
		}

		internal int NormalizeWidthUnits(int val)
		{
			// The width is rounded through whole pixels and back, so it lands on a width that fits
			// exactly into pixels.
			double dVal = this.CharsToPixelsTruncated(val / 256.0);
			return (int)(this.PixelsToCharacters(dVal) * 256);
		}

		internal double PixelsToCharacters(double val)
		{
			double num = this.GetMaxDigitWidth();
			// At or below one character plus padding (num+5 pixels), the value is mapped
			// proportionally. Above that, 5 padding pixels are removed first. This is the inverse
			// of CharsToPixels.
			if (val <= num + 5)
				return val / (num + 5);
			return (val - 5) / num;
		}

		internal int CharsToPixelCount(double val)
		{
			double dVal = this.CharsToPixels(val);
			return (int)(this.CharsToPixelsTruncated(dVal));
		}

		/// <summary>
		/// These fonts are shared by all instances. defaultFont is the reference for the comparison
		/// in TryGetNormalFont.
		/// </summary>
		private static Font defaultFont = Font.CreateDefault();
		private static System.Drawing.Font defaultDrawingFont = new System.Drawing.Font("Calibri", 11);
		internal System.Drawing.Font GetNormalFont()
		{
			CellStyle xf = null;
			for (int i = 0; i < this.StyleSheeet.g().Count; i++)
			{
				// The first style named exactly "Normal" is used.
				if (this.StyleSheeet.g()[i].Name == "Normal")
				{
					xf = this.StyleSheeet.g()[i];
					break;
				}
			}

			if (xf != null)
			{
				if (xf.FormatId != null)
				{
					// The index is bounds-checked. A missing style or an out-of-range index falls
					// back to the default font.
					if (this.StyleSheeet.b().Count > xf.FormatId.Value)
					{
						var cellFormat = this.StyleSheeet.b()[(int)xf.FormatId.Value];
						return cellFormat.Font.ToDrawingFont();
					}
				}
			}

			// A clone is returned so the caller can dispose it without disposing the shared static
			// font.
			return (System.Drawing.Font)defaultDrawingFont.Clone();
		}

		internal bool TryGetNormalFont(out System.Drawing.Font font)
		{
			font = null;

			CellStyle xf = null;
			for (int i = 0; i < this.StyleSheeet.g().Count; i++)
			{
				if (this.StyleSheeet.g()[i].Name == "Normal")
				{
					xf = this.StyleSheeet.g()[i];
					break;
				}
			}

			if (xf != null)
			{
				if (xf.FormatId != null)
				{
					if (this.StyleSheeet.b().Count > xf.FormatId.Value)
					{
						CellFormat xf1 = this.StyleSheeet.b()[(int)xf.FormatId.Value];
						// Returns false when Normal matches the default font, so the caller uses
						// the fixed width 7 instead of measuring.
						if (xf1.Font.IsMatchingStyle(defaultFont))
						{
							return false;
						}
						else
						{
							font = xf1.Font.ToDrawingFont();
							return true;
						}
					}
				}
			}

			return false;
		}

		#region MeasureMaxDigitWidth
		internal double MeasureMaxDigitWidth(System.Drawing.Font font)
		{
			// Typographic format with a single measured range at index 1 measures only the second
			// character of each two-character string.
			System.Drawing.StringFormat format2 = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
			format2.Alignment = System.Drawing.StringAlignment.Near;
			System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[] { new System.Drawing.CharacterRange(1, 1) };
			format2.SetMeasurableCharacterRanges(ranges);
			System.Drawing.RectangleF layoutRect = new System.Drawing.RectangleF(0f, 0f, 1000f, 1000f);
			double num = 0.0;
			for (int i = 0; i < 10; i++)
			{
				// Each digit is measured after a leading "0", so the result is the width of digits
				// 0 to 9 and the widest one is kept.
				System.Drawing.Region[] regionArray = UnitConverter.Instance.GetGraphics().MeasureCharacterRanges("0" + i.ToString(), font, layoutRect, format2);
				// The measured bounds are kept separately, so layoutRect stays the same layout box
				// for every measurement.
				System.Drawing.RectangleF bounds = regionArray[0].GetBounds(UnitConverter.Instance.GetGraphics());
				if (bounds.Width > num)
				{
					num = bounds.Width;
				}
			}
			return num;
		}
		#endregion
		#endregion UserDefinedFunctions
	}
}
