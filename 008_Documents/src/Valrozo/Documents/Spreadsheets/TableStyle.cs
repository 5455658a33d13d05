using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a table style.
	/// </summary>
	public class TableStyle : System.Collections.Generic.List<TableStyleElement>
	{
		private string name;
		private System.Nullable<bool> pivot;
		private System.Nullable<bool> table;

		/// <summary>
		/// Gets or sets a <see cref="System.String"/> that represents the name of the table style.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="System.Nullable{Boolean}"/> value that 
		/// indicates whether the current instance is <b>PivotTable</b> style.
		/// </summary>
		public System.Nullable<bool> Pivot
		{
			// Null means the flag was not specified; this is kept apart from false.
			get { return this.pivot; }
			set { this.pivot = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="System.Nullable{Boolean}"/> value that 
		/// indicates whether the current instance is <b>Table</b> style.
		/// </summary>
		public System.Nullable<bool> Table
		{
			get { return this.table; }
			set { this.table = value; }
		}
	}
}
