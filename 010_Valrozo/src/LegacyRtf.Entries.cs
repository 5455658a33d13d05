internal partial class LegacyRtf
{
	/// <summary>
	/// Value type: copying an entry copies its fields, but Runs is an array reference, so every
	/// copy shares the same Run elements.
	/// </summary>
	protected struct CacheEntry
	{
		public ushort Width;

		public Run[] Runs;

		public SegmentKind Kind;

		public bool IsHidden;

		public bool IsLocked;

		public uint Position;

		/// <summary>
		/// Length and Width are ushort, so each holds at most 65535, while Position is a uint.
		/// </summary>
		public ushort Length;

		public CacheEntry(ushort width, SegmentKind kind, bool isHidden, bool isLocked, uint position, ushort length, Run[] runs)
		{

            this.Width = width;
            Kind = kind;
            this.IsHidden = isHidden;
            this.IsLocked = isLocked;
            this.Position = position;
            this.Length = length;
            this.Runs = runs;
		}
	}

	/// <summary>
	/// Every field is a ushort except Flags, which is a single byte (0 to 255).
	/// </summary>
	protected struct Run
	{
		public ushort Start;

		public ushort Offset;

		public ushort Size;

		public byte Flags;

		public Run(ushort start, ushort offset, ushort size, byte flags)
		{

            Start = start;
            this.Offset = offset;
            this.Size = size;
            this.Flags = flags;
		}
	}

	protected enum SegmentKind : int
	{
		None,
		Single,
		Double,
		Triple
	}

	public LegacyRtf()
	{

	}
}
