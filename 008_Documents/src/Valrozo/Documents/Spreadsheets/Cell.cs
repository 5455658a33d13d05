using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a Cell within a Worksheet.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("({CellReference},{Text})")]
	public class Cell : IRange
	{
		#region Private Members

		private string mCellReference;
		private CellFormat mCellFormat;
		private int? mColumnIndex;
		private int? mRowIndex;
		private FieldDefinition mCellFormula;
		private int? mCellMetaIndex;
		private CellValueType? mDataType;
		private bool? mShowPhonetic;
		private int? mStyleIndex;
		private TextCell mCellValue;
		private Stylesheet2 mStylesheet = null;
		private uint? mValueMetaIndex;
		private RowCells mRowCells = null;
		
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance of the Cell class.
		/// </summary>
		public Cell()
		{
			CellValue = new TextCell();
		}

		/// <summary>
		/// Creates a new instance of the Cell class.
		/// </summary>
		/// <param name="cellReference">the string represenation of the cell position ie 'A1'</param>
		internal Cell(string cellReference)
		{
			CellReference = cellReference;

			CellValue = new TextCell();
		}

		/// <summary>
		/// Creates a new instance of the Cell class with the specified row and column indices.
		/// </summary>
		/// <param name="rowIndex">the unsigned integer row index</param>
		/// <param name="columnIndex">the unsigned integer row index</param>
		internal Cell(uint rowIndex, uint columnIndex)
		{
			// The reference is written to the field directly, and the row index is stored so that
			// RowIndex has a value before the cell joins a row.
			mCellReference = CellAddress.GetReference(rowIndex, columnIndex);
			mRowIndex = (int)rowIndex;
			// Setting ColumnIndex calls InvalidateReference, which clears the reference just
			// computed; it is rebuilt lazily from RowIndex and ColumnIndex.
			ColumnIndex = (int)columnIndex;

			CellValue = new TextCell();
		}

		internal Cell(int rowIndex, int columnIndex)
		{
			mCellReference = CellAddress.GetReference(rowIndex, columnIndex);
			mRowIndex = rowIndex;
			ColumnIndex = columnIndex;

			CellValue = new TextCell();
		}
		#endregion

		#region Internal Properties

		internal int? CellMetaIndex
		{
			get { return mCellMetaIndex; }
			set { mCellMetaIndex = value; }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The string representation of the position of the cell ie 'A1'.
		/// </summary>
		public string CellReference
		{
			get
			{
				if (null == mCellReference)
				{
					// Rebuilds the reference after an invalidation; RowIndex.Value throws if the
					// cell has neither a row nor a stored row index.
					mCellReference = CellAddress.GetReference(RowIndex.Value, ColumnIndex.Value);
				}
				return mCellReference;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new System.ArgumentException("value");

				// The comparison ignores case, so "b3" over "B3" keeps the existing text and
				// indices.
				if (string.Compare(value, mCellReference, true) != 0)
				{
					uint rowIndex;
					uint columnIndex;
					CellAddress.GetIndices(value, out rowIndex, out columnIndex);

					mCellReference = value;
					// The row is written to the field because RowIndex has no setter; a parent
					// row, when present, still overrides it.
					this.mRowIndex = (int) rowIndex;
					// ColumnIndex invalidates the reference when the column changes, so a later
					// read rebuilds it in the canonical form instead of keeping the value just
					// assigned.
					ColumnIndex = (int) columnIndex;
				}
			}
		}

		/// <summary>
		/// The datatype of the value. Describes the way that the value specified should be represented when rendered or calculated.
		/// </summary>
		public CellValueType? DataType
		{
			get { return mDataType; }
			set { mDataType = value; }
		}

		/// <summary>
		/// Specifies whether to show phonetic (also known as furigana) when rendered.
		/// </summary>
		internal bool? ShowPhonetic
		{
			get { return mShowPhonetic; }
			set { mShowPhonetic = value; }
		}

		/// <summary>
		/// 1 based zero index to the CellFormat which applies to the cell.
		/// </summary>
		internal int? StyleIndex
		{
			get { return mStyleIndex; }
			set { mStyleIndex = value; }
		}

		/// <summary>
		/// Gets or sets the CellFormat for this Cell.
		/// </summary>
		/// <seealso cref="CellFormat"/>
		public CellFormat CellFormat
		{						
			get
			{
				if (null == mCellFormat)
				{
					// Built lazily from StyleIndex and the stylesheet, so a stylesheet assigned
					// after the first read is not picked up.
					mCellFormat = new CellFormat(StyleIndex, Stylesheet);
				}
				return mCellFormat;
			}
			set
			{
				mCellFormat = value;
			}
		}

		/// <summary>
		/// 1 based zero index to value contained in the valueMetaData part.
		/// </summary>
		internal uint? ValueMetaIndex
		{
			get { return mValueMetaIndex; }
			set { mValueMetaIndex = value; }
		}

		/// <summary>
		/// Gets or sets the CellFormula for this Cell.
		/// </summary>
		/// <seealso cref="FieldDefinition"/>
		internal FieldDefinition CellFormula
		{
			get
			{
				if (null == mCellFormula)
				{
					// Reading Formula creates an empty definition, so afterwards IsBlank reports
					// false even when no formula was set.
					mCellFormula = new FieldDefinition();
				}
				return mCellFormula;
			}
			set
			{
				mCellFormula = value;
			}
		}

		/// <summary>
		/// Gets or sets the Spreadsheet compatible Formula for the Cell.
		/// </summary>
		/// <remarks>
		/// The Formula is textual representation of an Excel compatible statement.
		/// <para>
		/// For example a formula could be <br/>
		/// =MIN(A1:B4) or <br/>
		/// =COUNTIF(Sheet1:Sheet3!A1,">10")<br/>
		/// =F20/3 <br/>
		/// </para>
		/// </remarks>
		public string Formula
		{
			get { return CellFormula.GetLabel(); }
			set { CellFormula.SetLabel(value); }
		}

		/// <summary>
		/// Gets or sets the CellValue.
		/// </summary>
		/// <seealso cref="TextCell"/>
		internal TextCell CellValue
		{
			get { return mCellValue; }
			set { mCellValue = value; }
		}

		/// <summary>
		/// Gets or sets the 0 zero based Column index.
		/// </summary>
		/// <remarks>
		/// This property is virtual and may not reference the underlying xml markup directly.
		/// </remarks>
		public int? ColumnIndex
		{
			get { return mColumnIndex; }
			internal set
			{
				// A null value throws here, because value.Value is read whenever a column index is
				// already stored.
				if (mColumnIndex == null || mColumnIndex.Value != value.Value)
				{
					mColumnIndex = value;
					InvalidateReference();
				}
			}
		}

		/// <summary>
		/// Gets the 0 zero based Row index.
		/// </summary>
		public int? RowIndex
		{
			get
			{
				// A cell in a row takes its row index from that row, so moving the row renumbers
				// the cell without touching mRowIndex.
				if (RowCells != null) 
					return RowCells.Row.RowIndex;
				else
					return mRowIndex;
			}
		}

		/// <summary>
		/// Gets or sets the string value of the cell to be rendered.
		/// </summary>
		/// <remarks>
		/// RichText formatted spans are not displayed by calling this method. Use RichText to access the formatted text.
		/// </remarks>
		public string Text
		{
			get { return CellValue.GetText(); }
			set
			{
				if(value == null)
				{
					CellValue.SetText(null);
					CellValue.SetRichTextValue(null);
				}
				else
				{
					CellValue.SetText(value);
					// Text and rich text are kept in step; the plain text is also wrapped as a
					// single-span RichText.
					CellValue.SetRichTextValue(new RichText(value));
				}
				DataType = CellValueType.String;
			}
		}

		/// <summary>
		/// Get or set a RichText representation of the value of the cell.
		/// </summary>
		/// <remarks>
		/// RichText represents a collection of string spans which have visual attributes such as font name, color, bold and italic.
		/// </remarks>
		public RichText RichText
		{
			get { return CellValue.GetRichTextValue(); }
			set
			{
				if(value == null)
				{
					CellValue.SetText(null);
					CellValue.SetRichTextValue(null);
				}
				else
				{
					CellValue.SetText(value.GetPlainText() );
					CellValue.SetRichTextValue(value);
				}
				DataType = CellValueType.String;
			}
		}

		/// <summary>
		/// Gets or sets the numeric value of this cell. If the value is not a valid number or if there is no value contained in the cell, the value returned will be null.
		/// </summary>
		public double? Number
		{
			get
			{
				double value;
				// TryParse uses the invariant culture, as ToString does in the setter.
				if (double.TryParse(CellValue.GetText(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				if (value == null)
					CellValue.SetText(null);
				else
					CellValue.SetText(value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) );

				DataType = CellValueType.Number;
			}
		}

		/// <summary>
		/// Gets or sets the bool value for this cell. If the value is not a valid bool or if there is no value contained in the cell, the value returned will be null.
		/// </summary>
		public bool? Boolean
		{
			get
			{
				try
				{
					// Any positive integer reads as true; a non-numeric or empty value lands in
					// the catch and returns null.
					return int.Parse( CellValue.GetText() ) > 0;
				}
				catch
				{
					return null;
				}
			}

			set
			{
				if (value == null)
					CellValue.SetText(null);
				else
					CellValue.SetText(value.Value == false ? "0" : "1");

				DataType = CellValueType.Boolean;
			}
		}

		/// <summary>
		/// Gets or sets the TimeSpan value for this cell. If the value is not a valid TimeSpan or if there is no value contained in the cell, the value returned will be null.
		/// </summary>
		public TimeSpan? TimeSpan
		{
			get
			{
				TimeSpan value;
				if (System.TimeSpan.TryParse(CellValue.GetText(), out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				if (value == null)
					CellValue.SetText(null);
				else
					CellValue.SetText(value.ToString());

				// A TimeSpan is stored in its string form but flagged as Date; the DateTime getter
				// cannot parse that string and returns null.
				DataType = CellValueType.Date;
			}
		}

		/// <summary>
		/// Gets or sets the DateTime value for this cell. If the value is not a valid DateTime or if there is no value contained in the cell, the value returned will be null.
		/// </summary>
		public DateTime? DateTime
		{
			get
			{
				try
				{
					// Values too large or otherwise invalid for OLE Automation dates also end in
					// the catch and give null.
					return FromExcelDate( double.Parse(CellValue.GetText(), System.Globalization.CultureInfo.InvariantCulture) );
				}
				catch
				{
					return null;
				}
			}
			set
			{
				if (null == value)
					CellValue.SetText(null);
				else
					CellValue.SetText(ToExcelDate(value.Value).ToString(System.Globalization.CultureInfo.InvariantCulture) );

				DataType = CellValueType.Date;
			}
		}
		#endregion
		#region Internal Types
		internal Stylesheet2 Stylesheet
		{
			get { return mStylesheet; }
			set { mStylesheet = value; }
		}

		internal bool IsFormatDirty()
		{
			if (null == mCellFormat)
				return false;
			return mCellFormat.IsDirty;
		}

		internal static double ToExcelDate(DateTime date)
		{
			// Serials under 61 are shifted down one day. Example: 1900-03-01 has OA date 61 and is
			// left as is, while 1900-01-01, OA date 2, becomes 1.
			double oaDate = date.ToOADate();
			if (oaDate < 61d)
				oaDate = oaDate - 1d;
			return oaDate;
		}

		internal static DateTime FromExcelDate(double date)
		{
			// Undoes the shift applied in ToExcelDate, so serial 1 reads back as OA date 2, which
			// is 1900-01-01.
			if (date < 61d)
				date = date + 1d;
			return System.DateTime.FromOADate(date);
		}
		#endregion
		#region IEnumerable<Cell> Members

		/// <summary>
		/// Gets an enumerator for the Cell.
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.IEnumerator<Cell> GetEnumerator()
		{
			// A single cell is enumerable as a range holding just itself.
			yield return this;
		}

		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Gets an enumerator for the Cell.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			yield return this;
		}

		#endregion

		#region Methods

		internal void SetValue(string value, CellValueType? dataType)
		{
			CellValue.SetText(value);
			DataType = dataType;
		}

		/// <summary>
		/// Sets the CellFormat for this Cell.
		/// </summary>
		/// <param name="format">the cell format</param>
		public void SetCellFormat(CellFormat format)
		{
			if(format == null)
				throw new ArgumentNullException("format");

			//clone the cell format so that the value cannot to changed externally
			mCellFormat = format.Copy();
		}

		internal RowCells RowCells
		{
			get { return mRowCells; }
			set { mRowCells = value; }
		}

		internal void InvalidateReference()
		{
			mCellReference = null;
		}

		/// <summary>
		/// Tests if the cell is empty.
		/// </summary>
		/// <returns>True if the cell value contains a empty String value and has no style or other format attributes set, otherwise false.</returns>
		public bool IsBlank()
		{
			// StyleIndex and mCellFormat are not checked, so a formatted cell with no value or
			// formula counts as blank.
			return (CellValue.GetText() == null && mCellFormula == null);
		}

		/// <summary>
		/// Tests if the cell contains a formula.
		/// </summary>
		/// <returns>True if the cell contains a formula statement, otherwise false.</returns>
		/// <seealso cref="Formula"/>
		public bool HasFormula()
		{
			return (mCellFormula != null && mCellFormula.GetLabel() != null);
		}

		/// <summary>
		/// Clears the contents of the cell including formula, style, value and any other type of formatting.
		/// </summary>
		/// <seealso cref="Text"/>
		/// <seealso cref="Formula"/>
		/// <seealso cref="RichText"/>
		/// <seealso cref="Number"/>
		/// <seealso cref="DateTime"/>
		/// <seealso cref="TimeSpan"/>
		/// <seealso cref="Boolean"/>
		/// <seealso cref="CellFormat"/>
		public void Clean()
		{
			CellValue.SetText(null);
			// The text, rich text, formula, style index and format object are cleared.
			CellValue.SetRichTextValue(null);
			mCellFormula = null;
			mStyleIndex = null;
			mCellFormat = null;
		}

		internal static void CopyAttributes(Cell source, Cell target)
		{
			if (source.CellMetaIndex != null)
			{
				target.CellMetaIndex = source.CellMetaIndex;
			}

			if (source.CellReference != null)
			{
				// Reading CellReference throws when the source has no reference and no row and
				// column indices.
				target.CellReference = source.CellReference;
			}

			if (source.DataType != null)
			{
				target.DataType = source.DataType;
			}
			if (source.ShowPhonetic != null)
			{
				target.ShowPhonetic = source.ShowPhonetic;
			}
			if (source.StyleIndex != null)
			{
				target.StyleIndex = source.StyleIndex;
			}
			if (source.ValueMetaIndex != null)
			{
				target.ValueMetaIndex = source.ValueMetaIndex;
			}

			//copy the formula
			if (source.HasFormula())
			{
				// The formula is copied before the text so that a copy always has both when the
				// source does.
				target.Formula = source.Formula;
			}

			//Copy the value markup
			if (source.Text != null )
			{
				// Setting Text rebuilds rich text as a single span and sets DataType to String,
				// so the source type is restored afterwards; spans are not copied.
				target.Text = source.Text;
				if (source.DataType != null)
					target.DataType = source.DataType;
			}
		}

		/// <summary>
		/// Applies default hyperlink styling to a Cell.
		/// </summary>
		public void ApplyDefaultHyperlinkStyle()
		{
			//tell the cell to include an extra style for a hyperlink
			this.CellFormat.Font.Color = new ThemeColor() { ThemeIndex = 10 };
			this.CellFormat.Font.Underline = UnderlineType.Single;
		}

		/// <summary>
		/// Copies Cell properties to another Cell.
		/// </summary>
		/// <param name="cell">the target cell to apply the properties to</param>
		public void CopyTo(Cell cell)
		{
			if (cell == null)
				throw new ArgumentNullException("cell");

			// Only attributes, formula and text are copied; the CellFormat object is not.
			CopyAttributes(this, cell);
		}

		/// <summary>
		/// Makes a cell blank
		/// </summary>
		public void SetBlank()
		{
			CellValue.SetText(null);
			mCellFormula = null;
		}

		/// <summary>
		/// Inserts a new comment with the specified text and author for the cell. The cell must be added to a row before calling this method.
		/// </summary>
		/// <param name="comment">the text of the comment</param>
		/// <param name="author">the author of the comment or license holder name</param>
		public void InsertComment(string comment, string author)
		{
			if (comment == null)
				throw new ArgumentNullException("comment");

			if (author == null)
				throw new ArgumentNullException("author");

			// The reference is read before the row check, so a cell lacking row and column indices
			// throws from the reference lookup first.
			string cellReference = CellReference;

			if (RowCells == null || RowCells.Row == null || RowCells.Row.Parent == null)
				throw new ArgumentException("Cannot add comments to a cell which does not belong to a worksheet.");

			RowCells.Row.Parent.GetCommentsPart().InsertComment(cellReference, comment, author);
		}

		/// <summary>
		/// Inserts a new comment with the specified text for the cell.
		/// </summary>
		/// <param name="comment">the text of the comment</param>
		/// <remarks>The cell must be added to a row before calling this method.</remarks>
		public void InsertComment(string comment)
		{
			// Passes an empty author rather than null, which the two-argument overload rejects.
			InsertComment(comment, string.Empty);
		}

		/// <summary>
		/// Enables the Wrap Text attribute for the specificed cell
		/// </summary>
		public void WrapText()
		{
			// Reading CellFormat here may create the format, which marks the cell as having its
			// own formatting.
			this.CellFormat.Alignment.WrapText = true;
		}

		/// <summary>
		/// Sets or removes the Wrap Text attribute for the specificed cell
		/// </summary>
		/// <param name="value">proridedto add or remove the wrap text parameter</param>
		public void WrapText(bool value)
		{
			this.CellFormat.Alignment.WrapText = value;
		}
		#endregion
	}
}
