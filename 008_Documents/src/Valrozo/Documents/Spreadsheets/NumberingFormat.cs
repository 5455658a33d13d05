/*
 * Describes a number format by id and format code. It can start as a copy of a prototype, after
 * which IsChanged compares the two, using equality on the id and a case-insensitive format code,
 * so "General" and "general" match.
 */
using System;
using System.Diagnostics;

namespace Valrozo.Documents.Spreadsheets
{
	[DebuggerDisplay ("{FormatCode}")]
	public class NumberingFormat
	{
		private int? numberFormatId;
		private string formatCode;
		private bool predefined = false;
		private int? tempNumberFormatId;
		private NumberingFormat prototype;

		public NumberingFormat ()
		{
		}

		/// <summary>
		/// Prototype is assigned before the copy call because that call takes this.Prototype as its
		/// source.
		/// </summary>
		internal NumberingFormat (uint numberFormatId, NumberingFormat prototype)
		{
			this.numberFormatId = (int)numberFormatId;
			this.Prototype = prototype;

			SheetXmlConverter.CopyNumberingFormat (this.Prototype, this);
		}

		public string FormatCode {
			get { return this.formatCode; }
			set { this.formatCode = value; }
		}

		public bool Predefined {
			get { return this.predefined; }
			internal set { this.predefined = value; }
		}

		/// <summary>
		/// Backed by tempNumberFormatId, not by the numberFormatId field that the internal
		/// constructor writes, and this value drives Equals and collection keys.
		/// </summary>
		internal int? NumberFormatId {
			get { return this.tempNumberFormatId; }
			set { this.tempNumberFormatId = value; }
		}

		internal NumberingFormat Prototype {
			get { return this.prototype; }
			private set { this.prototype = value; }
		}

		/// <summary>
		/// With no prototype, Equals(null) returns false, so such an instance always reports
		/// changed.
		/// </summary>
		internal bool IsChanged {
			get { return !Equals (Prototype); }
		}

		public override bool Equals (object obj)
		{
			NumberingFormat other = obj as NumberingFormat;
			if (other == null)
				return false;
			if (NumberFormatId != other.NumberFormatId)
				return false;
			if (string.Compare (FormatCode, other.FormatCode, true) != 0)
				return false;

			return true;
		}

		internal bool MatchesFormat (NumberingFormat format)
		{
			return this.Equals (format);
		}
	}
}
