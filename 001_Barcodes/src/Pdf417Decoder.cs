internal partial class Pdf417Decoder : SymbolDecoder
{
private const int PrimaryLimit = 2788;

private const int SecondaryLimit = 2787;

#if VALROZO_DUPLICATE
	private int[] CodeLengths;
	private int[] ScaleTable;
	private int[] Mask;
	private int[] ModeCounts;
	private int[] ModeSums;
	private int[] ModeSlots;
#endif

#if VALROZO_DUPLICATE
private int Revision;

private int[] CodeCounts;

/// <summary>
/// Static, so every Pdf417Decoder shares one copy, and it stays null until something assigns it.
/// </summary>
private static int[] sharedOffsets = null;
#endif

/// <summary>
/// Shared by all instances. Hashtable allows many concurrent readers but only one writer at a time.
/// </summary>
private static System.Collections.Hashtable CodeTable = new System.Collections.Hashtable();

#if VALROZO_DUPLICATE
	private int[] SegmentBuffer;

private int[] SegmentIndex;
	private int[] CodeWords;
	private int[] LevelTable;
	private int[] ModeFlags;
#endif

}
