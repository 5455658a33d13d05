internal partial class CharsetTables {
	/// <summary>
	/// Static, so every instance and subclass shares this one array.
	/// </summary>
	protected static byte[] Buffer;
	/// <summary>
	/// Also static and shared, like the byte buffer above.
	/// </summary>
	protected static CharsetTables.Entry[] Slots;
}
