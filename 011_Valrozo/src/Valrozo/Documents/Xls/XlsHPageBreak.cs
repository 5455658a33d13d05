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

		public int Row
		{
			get
			{
				return this.record.Range().GetRow();
			}
		}

		public int EndColumn
		{
			get
			{
				return this.record.Range().GetEndColumn();
			}
		}

		public int StartColumn
		{
			get
			{
				return this.record.Range().GetStartColumn();
			}
		}
	}
}
