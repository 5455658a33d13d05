using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// AutoFilter is the filtering range in worksheet. 
	/// </summary>
	public class XlsAutoFilter
	{
		private Worksheet _range;

		private XlsAutoFilter() { }

		internal XlsAutoFilter(Worksheet range) => this._range = range;

		#region Properties

		/// <summary>
		/// Filter range in worksheet.
		/// </summary>
		public string Range
		{
			get
			{
				if (this._range.DataBinding().h() == null)
					return string.Empty;
				return this._range.DataBinding().h().SheetQualifiedAddress();
			}
			set => this._range.DataBinding().a(this._range.FindRangeByName(value));
		}

		#endregion
	}
}
