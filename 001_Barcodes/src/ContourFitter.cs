internal partial class ContourFitter : TileRenderer
{
private const int PrimaryLimit = 2788;

private const int SecondaryLimit = 2787;

	private int[] CodeLengths;
	private int[] ScaleTable;
	private int[] Mask;
	private int[] ModeCounts;
	private int[] ModeSums;
	private int[] ModeSlots;

private int Revision;

private int[] CodeCounts;

/// <summary>
/// Static, so every ContourFitter shares one copy, and it stays null until something assigns it.
/// </summary>
private static int[] sharedOffsets = null;

/// <summary>
/// Shared by all instances. Hashtable allows many concurrent readers but only one writer at a time.
/// </summary>
private static System.Collections.Hashtable CodeTable = new System.Collections.Hashtable();

	private int[] SegmentBuffer;

private int[] SegmentIndex;
	private int[] CodeWords;
	private int[] LevelTable;
	private int[] ModeFlags;

}
