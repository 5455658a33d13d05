/*
 * Wraps one horizontal page break record and reads its position from the record's range.
 */
using System;

namespace Valrozo.Documents.Xls
{
	public class XlsHPageBreak
	{
		private RangeReference record;

		internal RangeReference GetPageBreakRecord()
		{
			return this.record;
		}

		internal XlsHPageBreak(RangeReference record)
		{
			this.record = record;
		}

		/// <summary>
		/// Row is the range's FirstIndex. EndColumn comes from Stride, and StartColumn comes from
		/// LastIndex.
		/// </summary>
		public int Row
		{
			get
			{
				return this.record.Range().FirstIndex();
			}
		}

		public int EndColumn
		{
			get
			{
				return this.record.Range().Stride();
			}
		}

		public int StartColumn
		{
			get
			{
				return this.record.Range().LastIndex();
			}
		}
	}
}
