/*
 * A MemoryStream with an Apply hook that does nothing by default; PropertyStream overrides it.
 */
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	internal class CommittableStream : MemoryStream, IPrintable
	{
		public CommittableStream()
		{
		}

		public CommittableStream(int capacity)
			: base(capacity)
		{
		}

		public CommittableStream(byte[] buffer)
			: base(buffer)
		{
		}

		public virtual void Apply()
		{
		}
	}
}
