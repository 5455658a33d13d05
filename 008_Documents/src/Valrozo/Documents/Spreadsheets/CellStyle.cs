/*
 * Holds a named cell style's attributes as nullable values, where null means unset. BuiltinId and
 * FormatId are internal and the rest are public; nothing is validated.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>A CellStyle defines a named style that can be applied to a range of cell.</summary>
	public class CellStyle
	{
		Nullable<uint> builtinId;
		Nullable<bool> customBuiltin;
		Nullable<uint> formatId;
		Nullable<bool> hidden;
		string name;
		Nullable<int> outlineLevel;

		public CellStyle()
		{
		}

		internal Nullable<uint> BuiltinId { get { return this.builtinId; } set { this.builtinId = value; } }
		public Nullable<bool> CustomBuiltin { get { return this.customBuiltin; } set { this.customBuiltin = value; } }
		/// <summary>
		/// An unsigned id, unlike the signed int? ids used by CellFormat.
		/// </summary>
		internal Nullable<uint> FormatId { get { return this.formatId; } set { this.formatId = value; } }
		public Nullable<bool> Hidden { get { return this.hidden; } set { this.hidden = value; } }
		public string Name { get { return this.name; } set { this.name = value; } }
		public Nullable<int> OutlineLevel { get { return this.outlineLevel; } set { this.outlineLevel = value; } }
	}
}
