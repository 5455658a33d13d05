/*
 * Holds three blocks of formatting state, CurrentFrame, CurrentRecord and CurrentScope, behind
 * paired getters and setters on the CounterState struct. Each property setter first compares the
 * stored value with the new one and returns at once when they match; otherwise it calls the
 * block's share method and then writes. The boolean properties are single bits of
 * CurrentRecord.Flags (read as a ushort) or CurrentScope.Flags (read as a byte). Their setters
 * flip the bit with XOR, which lands on the requested value because the guard has already shown
 * the bit differs. The Operation-keyed methods at the end route a key to one of four byte, int or
 * Color slots of CurrentScope.
 */
using System;
using System.Drawing;

internal partial class RtfTreeBuilder : FormatTreeBuilder, IDisposable
{
	internal partial struct CounterState
	{
		/// <summary>
		/// Each setter copies only the block it writes: ShareCurrentFrame for CurrentFrame,
		/// ShareCurrentRecord for CurrentRecord and ShareCurrentScope for CurrentScope. A new
		/// setter must call the share method that matches its block.
		/// </summary>
		public ByteKind CurrentKind()
		{
			return CurrentFrame.Value;
		}

		public void SetCurrentKind(ByteKind A_0)
		{
			// Comparing first means setting the kind it already has never calls ShareCurrentFrame.
			if (CurrentFrame.Value != A_0)
			{
				ShareCurrentFrame();
				CurrentFrame.Value = A_0;
			}
		}

		public bool IsBold()
		{
			// Record flag bits used in this struct: 0x1 bold, 0x2 italic, 0x4 hidden, 0x8
			// strikeout, 0x10 underline, 0x20 superscript, 0x40 subscript, 0x80 small caps, 0x100
			// dirty, 0x200 valid and 0x400 suppressed.
			return ((ushort)CurrentRecord.Flags & 1u) != 0;
		}

		public void SetBold(bool A_0)
		{
			if (IsBold() != A_0)
			{
				ShareCurrentRecord();
				// XOR toggles bit 0x1, and because the guard proved that bit differs from A_0,
				// toggling yields exactly A_0. Example: flags 0x0003 with SetBold(false) gives
				// 0x0003 ^ 0x1 = 0x0002, leaving italic set.
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 1u);
			}
		}

		public bool IsItalic()
		{
			return ((ushort)CurrentRecord.Flags & 2u) != 0;
		}

		public void SetItalic(bool A_0)
		{
			if (IsItalic() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 2u);
			}
		}

		public bool IsHidden()
		{
			return ((ushort)CurrentRecord.Flags & 4u) != 0;
		}

		public void SetHidden(bool A_0)
		{
			if (IsHidden() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 4u);
			}
		}

		public bool IsStrikeout()
		{
			return ((ushort)CurrentRecord.Flags & 8u) != 0;
		}

		public void SetStrikeout(bool A_0)
		{
			if (IsStrikeout() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 8u);
			}
		}

		public bool IsUnderline()
		{
			return ((ushort)CurrentRecord.Flags & 0x10u) != 0;
		}

		public void SetUnderline(bool A_0)
		{
			if (IsUnderline() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x10u);
			}
		}

		public bool IsSuperscript()
		{
			return ((ushort)CurrentRecord.Flags & 0x20u) != 0;
		}

		public void SetSuperscript(bool A_0)
		{
			if (IsSuperscript() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x20u);
				// Superscript and subscript exclude each other, so turning superscript on clears
				// subscript. The call passes false, so SetSubscript does not call back here and
				// the pair stops after one step. Example: flags 0x40 with SetSuperscript(true)
				// become 0x60, then 0x20.
				if (A_0)
				{
					SetSubscript(A_0: false);
				}
			}
		}

		public bool IsSubscript()
		{
			return ((ushort)CurrentRecord.Flags & 0x40u) != 0;
		}

		public void SetSubscript(bool A_0)
		{
			if (IsSubscript() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x40u);
				// Mirror of the superscript rule. Turning subscript off leaves superscript as it
				// is.
				if (A_0)
				{
					SetSuperscript(A_0: false);
				}
			}
		}

		public bool IsSmallCaps()
		{
			return ((ushort)CurrentRecord.Flags & 0x80u) != 0;
		}

		public void SetSmallCaps(bool A_0)
		{
			if (IsSmallCaps() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x80u);
			}
		}

		public bool GetIsDirty()
		{
			return ((ushort)CurrentRecord.Flags & 0x100u) != 0;
		}

		public void SetIsDirty(bool A_0)
		{
			if (GetIsDirty() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x100u);
			}
		}

		public bool GetIsValid()
		{
			return ((ushort)CurrentRecord.Flags & 0x200u) != 0;
		}

		public void SetIsValid(bool A_0)
		{
			if (GetIsValid() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x200u);
			}
		}

		public bool IsSuppressed()
		{
			return ((ushort)CurrentRecord.Flags & 0x400u) != 0;
		}

		public void SetSuppressed(bool A_0)
		{
			if (IsSuppressed() != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Flags = (RecordFlags)((ushort)CurrentRecord.Flags ^ 0x400u);
			}
		}

		public short FontIndex()
		{
			// The font index is stored in CurrentRecord.Length. Rank, ForeColor, BackColor and
			// Offset below also map to record fields with other names: Width, Offset, Extent and
			// Height.
			return CurrentRecord.Length;
		}

		public void SetFontIndex(short A_0)
		{
			if (CurrentRecord.Length != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Length = A_0;
			}
		}

		public short GetRank()
		{
			return CurrentRecord.Width;
		}

		public void SetRank(short A_0)
		{
			if (CurrentRecord.Width != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Width = A_0;
			}
		}

		public int ForeColor()
		{
			return CurrentRecord.Offset;
		}

		public void SetForeColor(int A_0)
		{
			if (CurrentRecord.Offset != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Offset = A_0;
			}
		}

		public int BackColor()
		{
			return CurrentRecord.Extent;
		}

		public void SetBackColor(int A_0)
		{
			if (CurrentRecord.Extent != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Extent = A_0;
			}
		}

		public short GetOffset()
		{
			return CurrentRecord.Height;
		}

		public void SetOffset(short A_0)
		{
			if (CurrentRecord.Height != A_0)
			{
				ShareCurrentRecord();
				CurrentRecord.Height = A_0;
			}
		}

		public bool GetIsLinked()
		{
			// Scope flags are a byte: bit 0x1 is FieldVisible and bit 0x2 is IsLinked, toggled
			// with XOR under the same guard as the record bits.
			return ((byte)CurrentScope.Flags & 2u) != 0;
		}

		public void SetIsLinked(bool A_0)
		{
			if (GetIsLinked() != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Flags = (EntryFlags)((byte)CurrentScope.Flags ^ 2u);
			}
		}

		public bool FieldVisible()
		{
			return ((byte)CurrentScope.Flags & 1u) != 0;
		}

		public void SetFieldVisible(bool A_0)
		{
			if (FieldVisible() != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Flags = (EntryFlags)((byte)CurrentScope.Flags ^ 1u);
			}
		}

		public short GetPort()
		{
			// Port, FieldTop, Index and FieldLeft map to CurrentScope.Top, Left, Bottom and Right
			// in that order, so an accessor name does not match the field it reads.
			return CurrentScope.Top;
		}

		public void SetPort(short A_0)
		{
			if (CurrentScope.Top != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Top = A_0;
			}
		}

		public short FieldTop()
		{
			return CurrentScope.Left;
		}

		public void SetFieldTop(short A_0)
		{
			if (CurrentScope.Left != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Left = A_0;
			}
		}

		public short GetIndex()
		{
			return CurrentScope.Bottom;
		}

		public void SetIndex(short A_0)
		{
			if (CurrentScope.Bottom != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Bottom = A_0;
			}
		}

		public short FieldLeft()
		{
			return CurrentScope.Right;
		}

		public void SetFieldLeft(short A_0)
		{
			if (CurrentScope.Right != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Right = A_0;
			}
		}

		public short GetDelay()
		{
			return CurrentScope.Spacing;
		}

		public void SetDelay(short A_0)
		{
			if (CurrentScope.Spacing != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Spacing = A_0;
			}
		}

		public Colour GetKind()
		{
			return CurrentScope.Colour;
		}

		public void SetKind(Colour A_0)
		{
			if (CurrentScope.Colour != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Colour = A_0;
			}
		}

		public short GetWeight()
		{
			return CurrentScope.Index;
		}

		public void SetWeight(short A_0)
		{
			if (CurrentScope.Index != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Index = A_0;
			}
		}

		public byte GetGrade()
		{
			return CurrentScope.Tag;
		}

		public void SetGrade(byte A_0)
		{
			if (CurrentScope.Tag != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Tag = A_0;
			}
		}

		public Alignment FieldAlignment()
		{
			return CurrentScope.Alignment;
		}

		public void SetAlignment(Alignment A_0)
		{
			if (CurrentScope.Alignment != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Alignment = A_0;
			}
		}

		public int Indent()
		{
			// Indent reads CurrentScope.Extent, a field separate from the IntValues.third slot
			// that GetExtent returns.
			return CurrentScope.Extent;
		}

		public void SetIndent(int A_0)
		{
			if (CurrentScope.Extent != A_0)
			{
				ShareCurrentScope();
				CurrentScope.Extent = A_0;
			}
		}

		public byte GetAlpha()
		{
			// Alpha reads slot first, but Beta reads third and Gamma second, so the Greek order
			// does not follow the slot order. The int and Color groups below use the same first,
			// third, second, fourth cross-over.
			return CurrentScope.ByteValues.first;
		}

		public void SetAlpha(byte A_0)
		{
			if (CurrentScope.ByteValues.first != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ByteValues.first = A_0;
			}
		}

		public byte GetBeta()
		{
			return CurrentScope.ByteValues.third;
		}

		public void SetBeta(byte A_0)
		{
			if (CurrentScope.ByteValues.third != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ByteValues.third = A_0;
			}
		}

		public byte GetGamma()
		{
			return CurrentScope.ByteValues.second;
		}

		public void SetGamma(byte A_0)
		{
			if (CurrentScope.ByteValues.second != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ByteValues.second = A_0;
			}
		}

		public byte GetDelta()
		{
			return CurrentScope.ByteValues.fourth;
		}

		public void SetDelta(byte A_0)
		{
			if (CurrentScope.ByteValues.fourth != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ByteValues.fourth = A_0;
			}
		}

		public int GetScore()
		{
			return CurrentScope.IntValues.first;
		}

		public void SetScore(int A_0)
		{
			if (CurrentScope.IntValues.first != A_0)
			{
				ShareCurrentScope();
				CurrentScope.IntValues.first = A_0;
			}
		}

		public int GetExtent()
		{
			return CurrentScope.IntValues.third;
		}

		public void SetExtent(int A_0)
		{
			if (CurrentScope.IntValues.third != A_0)
			{
				ShareCurrentScope();
				CurrentScope.IntValues.third = A_0;
			}
		}

		public int GetSpan()
		{
			return CurrentScope.IntValues.second;
		}

		public void SetSpan(int A_0)
		{
			if (CurrentScope.IntValues.second != A_0)
			{
				ShareCurrentScope();
				CurrentScope.IntValues.second = A_0;
			}
		}

		public int GetMargin()
		{
			return CurrentScope.IntValues.fourth;
		}

		public void SetMargin(int A_0)
		{
			if (CurrentScope.IntValues.fourth != A_0)
			{
				ShareCurrentScope();
				CurrentScope.IntValues.fourth = A_0;
			}
		}

		public Color GetPrimary()
		{
			return CurrentScope.ObjectValues.first;
		}

		public void SetPrimary(Color A_0)
		{
			// System.Drawing.Color equality compares name and state as well as the ARGB value. A
			// named colour and an ARGB colour with the same components therefore count as
			// different and still trigger a share and a write.
			if (CurrentScope.ObjectValues.first != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ObjectValues.first = A_0;
			}
		}

		public Color GetSecondary()
		{
			return CurrentScope.ObjectValues.third;
		}

		public void SetSecondary(Color A_0)
		{
			if (CurrentScope.ObjectValues.third != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ObjectValues.third = A_0;
			}
		}

		public Color GetTertiary()
		{
			return CurrentScope.ObjectValues.second;
		}

		public void SetTertiary(Color A_0)
		{
			if (CurrentScope.ObjectValues.second != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ObjectValues.second = A_0;
			}
		}

		public Color GetQuaternary()
		{
			return CurrentScope.ObjectValues.fourth;
		}

		public void SetQuaternary(Color A_0)
		{
			if (CurrentScope.ObjectValues.fourth != A_0)
			{
				ShareCurrentScope();
				CurrentScope.ObjectValues.fourth = A_0;
			}
		}

		public byte GetByField(Operation A_0)
		{
			// g selects the third slot, n the second and a the fourth. Every other Operation, f
			// included, falls to default and reads Alpha, the first slot.
			switch (A_0)
			{
			case Operation.g:
				return GetBeta();
			case Operation.n:
				return GetGamma();
			case Operation.a:
				return GetDelta();
			default:
				return GetAlpha();
			}
		}

		public void SetByField(Operation A_0, byte A_1)
		{
			// Only n, a, g and f write. Any other Operation changes nothing, even though
			// GetByField maps such a key to Alpha. Example: after SetByField with a key outside
			// these four, GetByField with the same key returns the old Alpha value.
			switch (A_0)
			{
			case Operation.n:
				SetGamma(A_1);
				break;
			case Operation.a:
				SetDelta(A_1);
				break;
			case Operation.g:
				SetBeta(A_1);
				break;
			case Operation.f:
				SetAlpha(A_1);
				break;
			}
		}

		public int GetIntField(Operation A_0)
		{
			// Same routing as GetByField: g goes to Extent (third), n to Span (second), a to
			// Margin (fourth), and any other key to Score (first).
			switch (A_0)
			{
			case Operation.g:
				return GetExtent();
			case Operation.n:
				return GetSpan();
			case Operation.a:
				return GetMargin();
			default:
				return GetScore();
			}
		}

		public void SetIntField(Operation A_0, int A_1)
		{
			// As in SetByField, only g, a, n and f have cases, so any other key leaves every int
			// slot unchanged.
			switch (A_0)
			{
			case Operation.g:
				SetExtent(A_1);
				break;
			case Operation.a:
				SetMargin(A_1);
				break;
			case Operation.n:
				SetSpan(A_1);
				break;
			case Operation.f:
				SetScore(A_1);
				break;
			}
		}

		public Color GetHandleField(Operation A_0)
		{
			// Routes g, n and a to the third, second and fourth Color slots, and any other key to
			// Primary, matching the byte and int getters.
			switch (A_0)
			{
			case Operation.g:
				return GetSecondary();
			case Operation.n:
				return GetTertiary();
			case Operation.a:
				return GetQuaternary();
			default:
				return GetPrimary();
			}
		}
	}
}
