using FillCollection = Valrozo.Documents.Spreadsheets.Stylesheet2;
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a column in a spreadsheet.
	/// </summary>
	public class Column
	{
		#region Fields

		private CellFormat format;
		private System.Nullable<bool> bestFit;
		private System.Nullable<bool> collapsed;
		private System.Nullable<bool> customWidth;
		private System.Nullable<bool> hidden;
		private System.Nullable<int> max;
		private System.Nullable<int> min;
		private System.Nullable<byte> outlineLevel;
		private System.Nullable<bool> phonetic;
		private System.Nullable<int> styleIndex;
		private FillCollection cellStyle;
		private System.Nullable<double> width;

		#endregion

		#region Construnctors & Destrcutors

		/// <summary>
		/// Constructs a new instance of <see cref="Column"/> class.
		/// </summary>
		public Column()
		{
			// Every new column shares the same static style collection until it is given another.
			StyleSheet = FillCollection.dgw;
			// The default width is given in character units.
			this.Width = 9.140625d;
		}

		#endregion Construnctors & Destrcutors

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the column width is set to a <b>true width</b>
		/// (when the application is <b>false</b>) or to <b>best fit column width</b> (when <b>true</b>).
		/// </summary>
		public System.Nullable<bool> BestFit
		{
			get { return this.bestFit; }
			set { this.bestFit = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the column is collapsed.
		/// </summary>
		public System.Nullable<bool> Collapsed
		{
			get { return this.collapsed; }
			set { this.collapsed = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="System.Nullable&lt;Boolean&gt;"/> indicating whether the
		/// column width was set by the user. When this value is <b>false</b>, it indicates
		/// that the column width was loaded from the spreadsheet; this differs from the value
		/// <b>true</b>, which indicates that the width was once set by user.
		/// </summary>
		public System.Nullable<bool> CustomWidth
		{
			get { return this.customWidth; }
			set { this.customWidth = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the column is hidden.
		/// </summary>
		public System.Nullable<bool> Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Int32&gt;"/> value that specifies the index
		/// of the column this instance controls. Setting it sets both
		/// <see cref="Max"/> and <see cref="Min"/>.
		/// </summary>
		public System.Nullable<int> ColumnIndex
		{
			// The getter reads Max only; a column spanning a range reports its last index.
			get { return Max; }
			set
			{
				Max = value;
				Min = value;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Int32&gt;"/> value that specifies the last
		/// field in the range of columns this instance controls.
		/// </summary>
		public System.Nullable<int> Max
		{
			get { return this.max; }
			set { this.max = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Int32&gt;"/> value that specifies the first
		/// field in the range of columns this instance controls.
		/// </summary>
		public System.Nullable<int> Min
		{
			get { return this.min; }
			set { this.min = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Byte&gt;"/>
		/// indicating the grouping level of the column this instance controls.
		/// </summary>
		public System.Nullable<byte> OutlineLevel
		{
			get { return this.outlineLevel; }
			set { this.outlineLevel = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;Boolean&gt;"/>
		/// indicating whether to show phonetic information for this column in the spreadsheet view.
		/// </summary>
		public System.Nullable<bool> Phonetic
		{
			get { return this.phonetic; }
			set { this.phonetic = value; }
		}

		internal System.Nullable<int> StyleIndex
		{
			get { return this.styleIndex; }
			set { this.styleIndex = value; }
		}

		internal FillCollection StyleSheet
		{
			get { return this.cellStyle; }
			set { this.cellStyle = value; }
		}

		/// <summary>
		/// Gets or sets the cell format of the current instance.
		/// </summary>
		public CellFormat CellFormat
		{
			get
			{
				if (format == null)
				{
					format = new CellFormat(StyleIndex, StyleSheet);
				}
				return this.format;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				this.format = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the column.
		/// </summary>
		public System.Nullable<double> Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		#endregion Properties

		#region Methods
		internal bool IsSameFormat(Column col)
		{
			// Two nullable values match only if both their values and their HasValue flags agree,
			// so null and false count as different. Width is compared the same way on the return
			// line.
			if (this.BestFit.GetValueOrDefault() == col.BestFit.GetValueOrDefault() && this.BestFit.HasValue == col.BestFit.HasValue && this.Collapsed.GetValueOrDefault() == col.Collapsed.GetValueOrDefault() && this.Collapsed.HasValue == col.Collapsed.HasValue && this.CustomWidth.GetValueOrDefault() == col.CustomWidth.GetValueOrDefault() && this.CustomWidth.HasValue == col.CustomWidth.HasValue && this.Hidden.GetValueOrDefault() == col.Hidden.GetValueOrDefault() && this.Hidden.HasValue == col.Hidden.HasValue && this.OutlineLevel.GetValueOrDefault() == col.OutlineLevel.GetValueOrDefault() && this.OutlineLevel.HasValue == col.OutlineLevel.HasValue && this.Phonetic.GetValueOrDefault() == col.Phonetic.GetValueOrDefault() && this.Phonetic.HasValue == col.Phonetic.HasValue && this.StyleIndex.GetValueOrDefault() == col.StyleIndex.GetValueOrDefault() && this.StyleIndex.HasValue == col.StyleIndex.HasValue && (double)this.Width.GetValueOrDefault() == (double)col.Width.GetValueOrDefault())
				return this.Width.HasValue == col.Width.HasValue;
			else
			{
				return false;
			}
		}

		internal bool IsFormatDirty()
		{
			// A format that was never created counts as unchanged.
			if (format == null)
				return false;
			else
				return format.IsDirty;
		}

		#endregion Methods
	}
}
