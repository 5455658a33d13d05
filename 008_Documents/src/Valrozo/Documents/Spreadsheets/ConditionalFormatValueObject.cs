/*
 * Holds one conditional formatting value object as three independently settable fields, with no
 * validation or conversion of them.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a conditioanl formating value object.
	/// </summary>
	public class ConditionalFormatValueObject
	{
		/// <summary>
		/// Nullable, so leaving the flag unset stays distinct from setting it to false.
		/// </summary>
		private Boolean? _greaterThanOrEqual;
		private ConditionalFormatValueObjectType? _type;
		private String _value;

		public Boolean? GreaterThanOrEqual
		{
			get { return _greaterThanOrEqual; }
			set { _greaterThanOrEqual = value; }
		}

		public ConditionalFormatValueObjectType? Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public String Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
