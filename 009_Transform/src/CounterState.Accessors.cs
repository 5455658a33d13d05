internal partial class RtfWriter : RtfWriterBase2, System.IDisposable
{
	/// <summary>
	/// The names the RtfWriter pieces use for the accessors of CounterState.cs: the record
	/// (ajf) holds the character formatting, the scope (aji) the paragraph formatting and the list
	/// choice, the frame (ajc) the kind of destination.
	/// </summary>
	internal partial struct CounterState
	{
		public ByteKind t() { return this.GetOwner(); }
		public ByteKind CurrentKind() { return this.GetOwner(); }
		public ByteKind Kind() { return this.GetOwner(); }
		public void a(ByteKind value) { this.SetOwner(value); }

		public short j() { return this.GetLevel(); }
		public short FontIndex() { return this.GetLevel(); }
		public void c(short value) { this.SetLevel(value); }
		public void SetFontIndex(short value) { this.SetLevel(value); }
		public short h() { return this.GetRank(); }
		public short GetLength() { return this.GetRank(); }
		public short FontSize() { return this.GetRank(); }
		public void f(short value) { this.SetRank(value); }
		public void a(short value) { this.SetOffset(value); }
		public int ac() { return this.GetTotal(); }
		public int ForeColor() { return this.GetTotal(); }
		public void d(int value) { this.SetTotal(value); }
		public int BackColor() { return this.GetCount(); }
		public void f(int value) { this.SetCount(value); }

		public bool IsBold() { return this.GetIsReadOnly(); }
		public void a(bool value) { this.SetIsReadOnly(value); }
		public bool IsItalic() { return this.GetIsSealed(); }
		public void b(bool value) { this.SetIsSealed(value); }
		public bool IsHidden() { return this.GetIsHidden(); }
		public void i(bool value) { this.SetIsHidden(value); }
		public bool IsStrikeout() { return this.GetIsDeleted(); }
		public void k(bool value) { this.SetIsDeleted(value); }
		public bool IsUnderline() { return this.GetIsArchived(); }
		public void c(bool value) { this.SetIsArchived(value); }
		public bool IsSuperscript() { return this.GetIsPinned(); }
		public void l(bool value) { this.SetIsPinned(value); }
		public bool IsSubscript() { return this.GetIsExpanded(); }
		public void e(bool value) { this.SetIsExpanded(value); }
		public bool IsSmallCaps() { return this.GetIsSelected(); }
		public void f(bool value) { this.SetIsSelected(value); }
		public void m(bool value) { this.SetIsDirty(value); }
		public void n(bool value) { this.SetIsValid(value); }
		public bool IsSuppressed() { return this.GetIsActive(); }
		public void j(bool value) { this.SetIsActive(value); }

		public Alignment aw() { return this.GetSource(); }
		public Alignment FieldAlignment() { return this.GetSource(); }
		public void a(Alignment value) { this.SetSource(value); }
		public void SetAlignment(Alignment value) { this.SetSource(value); }
		public byte y() { return this.GetGrade(); }
		public byte FieldKind() { return this.GetGrade(); }
		public byte Flags() { return this.GetGrade(); }
		public void c(byte value) { this.SetGrade(value); }
		public void SetFlags(byte value) { this.SetGrade(value); }
		public short ap() { return this.GetWeight(); }
		public short FieldCount() { return this.GetWeight(); }
		public short Spacing() { return this.GetWeight(); }
		public void e(short value) { this.SetWeight(value); }
		public void SetSpacing(short value) { this.SetWeight(value); }
		public Colour ag() { return this.GetKind(); }
		public void a(Colour value) { this.SetKind(value); }
		public bool ak() { return this.GetIsSecure(); }
		public bool FieldVisible() { return this.GetIsSecure(); }
		public void h(bool value) { this.SetIsSecure(value); }
		public short l() { return this.GetPort(); }
		public void g(short value) { this.SetPort(value); }
		public short z() { return this.GetIndex(); }
		public void b(short value) { this.SetIndex(value); }
		public short v() { return this.GetMode(); }
		public short FieldTop() { return this.GetMode(); }
		public void d(short value) { this.SetMode(value); }
		public short af() { return this.GetGain(); }
		public short FieldLeft() { return this.GetGain(); }
		public void i(short value) { this.SetGain(value); }
		public short o() { return this.GetDelay(); }
		public short FieldWidth() { return this.GetDelay(); }
		public short Leading() { return this.GetDelay(); }
		public void j(short value) { this.SetDelay(value); }
		public void SetLeading(short value) { this.SetDelay(value); }
		public int ai() { return this.GetAmount(); }
		public int Indent() { return this.GetAmount(); }
		public void b(int value) { this.SetAmount(value); }
		public void SetIndent(int value) { this.SetAmount(value); }

		public void SetScopeColor(Color value) { this.SetPrimary(value); }
		public void SetFrameColor(Color value) { this.SetTertiary(value); }
		public void SetRecordColor(Color value) { this.SetSecondary(value); }
		public void SetBaseColor(Color value) { this.SetQuaternary(value); }
		public void ApplyOperation(Operation operation, int value) { this.SetIntField(operation, value); }
		public void ApplyOperation(Operation operation, byte value) { this.SetByField(operation, value); }
	}
}
