internal partial class RtfTreeBuilder : FormatTreeBuilder, System.IDisposable
{
	/// <summary>
	/// Second names the RtfTreeBuilder pieces use for the CounterState.cs slots whose use depends
	/// on the destination: the record (CurrentRecord) holds the character formatting, the scope
	/// (CurrentScope) the paragraph formatting and the list choice, the frame (CurrentFrame) the
	/// kind of destination.
	/// </summary>
	internal partial struct CounterState
	{
		public short GetLength() { return this.GetRank(); }
		public short FontSize() { return this.GetRank(); }
		public byte FieldKind() { return this.GetGrade(); }
		public byte Flags() { return this.GetGrade(); }
		public void SetFlags(byte value) { this.SetGrade(value); }
		public short FieldCount() { return this.GetWeight(); }
		public short Spacing() { return this.GetWeight(); }
		public void SetSpacing(short value) { this.SetWeight(value); }
		public short FieldWidth() { return this.GetDelay(); }
		public short Leading() { return this.GetDelay(); }
		public void SetLeading(short value) { this.SetDelay(value); }

		public void SetScopeColor(Color value) { this.SetPrimary(value); }
		public void SetFrameColor(Color value) { this.SetTertiary(value); }
		public void SetRecordColor(Color value) { this.SetSecondary(value); }
		public void SetBaseColor(Color value) { this.SetQuaternary(value); }
		public void ApplyOperation(Operation operation, int value) { this.SetIntField(operation, value); }
		public void ApplyOperation(Operation operation, byte value) { this.SetByField(operation, value); }
	}
}
