/*
 * Record element whose parent-only constructor sets the default value 15 through i; the byte-array
 * constructors leave that to the base.
 */
namespace Valrozo.Documents.Xls
{
	internal class FrameElement : ElementBase
	{
		private const int DefaultFlags = 15;

		public FrameElement(Record A_0)
			: base(A_0)
		{
			i(DefaultFlags);
		}

		public FrameElement(Record A_0, byte[] A_1, int A_2)
			: base(A_0, A_1, A_2)
		{
		}

		public FrameElement(Record A_0, byte[] A_1, int A_2, FrameOptions A_3)
			: base(A_0, A_1, A_2, A_3)
		{
		}
	}
}
