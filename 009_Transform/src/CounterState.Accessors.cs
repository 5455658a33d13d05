internal partial class RtfWriter : RtfWriterBase2, System.IDisposable
{
	/// <summary>
	/// The names the RtfWriter pieces use for the accessors of CounterState.cs: the record
	/// (CurrentRecord) holds the character formatting, the scope (CurrentScope) the paragraph
	/// formatting and the list choice, the frame (CurrentFrame) the kind of destination.
	/// </summary>
	internal partial struct CounterState
	{
		public ByteKind CurrentKind() { return this.GetOwner(); }
		public ByteKind Kind() { return this.GetOwner(); }

		public short FontIndex() { return this.GetLevel(); }
		public void SetFontIndex(short value) { this.SetLevel(value); }
		public short GetLength() { return this.GetRank(); }
		public short FontSize() { return this.GetRank(); }
		public int ForeColor() { return this.GetTotal(); }
		public void SetForeColor(int value) { this.SetTotal(value); }
		public int BackColor() { return this.GetCount(); }
		public void SetBackColor(int value) { this.SetCount(value); }

		public bool IsBold() { return this.GetIsReadOnly(); }
		public void SetBold(bool value) { this.SetIsReadOnly(value); }
		public bool IsItalic() { return this.GetIsSealed(); }
		public void SetItalic(bool value) { this.SetIsSealed(value); }
		public bool IsHidden() { return this.GetIsHidden(); }
		public void SetHidden(bool value) { this.SetIsHidden(value); }
		public bool IsStrikeout() { return this.GetIsDeleted(); }
		public void SetStrikeout(bool value) { this.SetIsDeleted(value); }
		public bool IsUnderline() { return this.GetIsArchived(); }
		public void SetUnderline(bool value) { this.SetIsArchived(value); }
		public bool IsSuperscript() { return this.GetIsPinned(); }
		public void SetSuperscript(bool value) { this.SetIsPinned(value); }
		public bool IsSubscript() { return this.GetIsExpanded(); }
		public void SetSubscript(bool value) { this.SetIsExpanded(value); }
		public bool IsSmallCaps() { return this.GetIsSelected(); }
		public void SetSmallCaps(bool value) { this.SetIsSelected(value); }
		public bool IsSuppressed() { return this.GetIsActive(); }
		public void SetSuppressed(bool value) { this.SetIsActive(value); }

		public Alignment FieldAlignment() { return this.GetSource(); }
		public void SetAlignment(Alignment value) { this.SetSource(value); }
		public byte FieldKind() { return this.GetGrade(); }
		public byte Flags() { return this.GetGrade(); }
		public void SetFlags(byte value) { this.SetGrade(value); }
		public short FieldCount() { return this.GetWeight(); }
		public short Spacing() { return this.GetWeight(); }
		public void SetSpacing(short value) { this.SetWeight(value); }
		public bool FieldVisible() { return this.GetIsSecure(); }
		public void SetFieldVisible(bool value) { this.SetIsSecure(value); }
		public short FieldTop() { return this.GetMode(); }
		public void SetFieldTop(short value) { this.SetMode(value); }
		public short FieldLeft() { return this.GetGain(); }
		public void SetFieldLeft(short value) { this.SetGain(value); }
		public short FieldWidth() { return this.GetDelay(); }
		public short Leading() { return this.GetDelay(); }
		public void SetLeading(short value) { this.SetDelay(value); }
		public int Indent() { return this.GetAmount(); }
		public void SetIndent(int value) { this.SetAmount(value); }

		public void SetScopeColor(Color value) { this.SetPrimary(value); }
		public void SetFrameColor(Color value) { this.SetTertiary(value); }
		public void SetRecordColor(Color value) { this.SetSecondary(value); }
		public void SetBaseColor(Color value) { this.SetQuaternary(value); }
		public void ApplyOperation(Operation operation, int value) { this.SetIntField(operation, value); }
		public void ApplyOperation(Operation operation, byte value) { this.SetByField(operation, value); }
	}
}
