/*
 * Change-tracked getters and setters for the nested ParseState2 struct, which keeps its values in
 * two records, core and extra. Each setter compares the new value with the current one and returns
 * early when they match. Otherwise it calls Begin() for core members or TrackMarker() for extra
 * members, and only then writes the field, so both hooks run while the old value is still in
 * place. Keyed Read/Write methods send a PropertyKey to one of four byte, int or Color slots in
 * extra. ResolveRecord picks a LineStyle from either the base record or the last stacked record.
 */
using System;
using System.Drawing;

internal partial class DocumentBuilder : BaseWriter, IDisposable
{
    internal partial struct ParseState2
    {
        /// <summary>
        /// When IsItalic() already equals value, nothing happens. Otherwise Begin() runs and bit 2
        /// of core.Flags is flipped.
        /// </summary>
        public void SetFlag2(bool value)
        {
            // Returning early on a no-op keeps Begin() from running for an assignment that changes
            // nothing.
            if (IsItalic() == value)
            {
                return;
            }
            Begin();
            // XOR flips the bit, so it depends on the guard above. Once the guard has ruled out
            // equality, flipping moves the bit to value. Without the guard, a bit that already
            // matched would be inverted.
            core.Flags = (WideFlags)((ushort)core.Flags ^ 2);
        }

        /// <summary>
        /// Tests a single bit of the 16-bit flag word. For example, Flags = 0b0000_0110 (6) gives 6
        /// &amp; 4 = 4, so the result is true.
        /// </summary>
        public bool IsFlag4()
        {
            return ((ushort)core.Flags & 4) != 0;
        }

        /// <summary>
        /// Follows the same guard, Begin(), XOR-toggle pattern as the other flag setters. Bits 8
        /// through 1024 below behave identically.
        /// </summary>
        public void SetFlag4(bool value)
        {
            if (IsFlag4() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 4);
        }

        public bool IsFlag8()
        {
            return ((ushort)core.Flags & 8) != 0;
        }

        public void SetFlag8(bool value)
        {
            if (IsFlag8() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 8);
        }

        public bool IsFlag16()
        {
            return ((ushort)core.Flags & 16) != 0;
        }

        public void SetFlag16(bool value)
        {
            if (IsFlag16() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 16);
        }

        public bool IsFlag32()
        {
            return ((ushort)core.Flags & 32) != 0;
        }

        /// <summary>
        /// Bits 32 and 64 are kept mutually exclusive: turning either one on clears the other.
        /// </summary>
        public void SetFlag32(bool value)
        {
            if (IsFlag32() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 32);
            // Only a true value clears the partner bit, so clearing 32 leaves 64 untouched. Trace
            // with 64 set: SetFlag32(true) flips 32 on, then SetFlag64(false) sees 64 set and
            // flips it off. That inner call has value false, so it does not call back, and the
            // recursion ends after one step.
            if (value)
            {
                SetFlag64(false);
            }
        }

        public bool IsFlag64()
        {
            return ((ushort)core.Flags & 64) != 0;
        }

        /// <summary>
        /// Mirror of SetFlag32. Setting 64 on forces 32 off through one guarded nested call, which
        /// may run Begin() a second time.
        /// </summary>
        public void SetFlag64(bool value)
        {
            if (IsFlag64() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 64);
            // When bit 32 is already clear, SetFlag32(false) returns at its guard without calling
            // Begin() again.
            if (value)
            {
                SetFlag32(false);
            }
        }

        public bool IsFlag128()
        {
            return ((ushort)core.Flags & 128) != 0;
        }

        public void SetFlag128(bool value)
        {
            if (IsFlag128() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 128);
        }

        public bool IsFlag256()
        {
            return ((ushort)core.Flags & 256) != 0;
        }

        public void SetFlag256(bool value)
        {
            if (IsFlag256() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 256);
        }

        public bool IsFlag512()
        {
            return ((ushort)core.Flags & 512) != 0;
        }

        public void SetFlag512(bool value)
        {
            if (IsFlag512() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 512);
        }

        public bool IsFlag1024()
        {
            return ((ushort)core.Flags & 1024) != 0;
        }

        public void SetFlag1024(bool value)
        {
            if (IsFlag1024() == value)
            {
                return;
            }
            Begin();
            core.Flags = (WideFlags)((ushort)core.Flags ^ 1024);
        }

        /// <summary>
        /// Plain reads of core; none of the getters call Begin() or TrackMarker().
        /// </summary>
        public short GetPriority()
        {
            return core.Priority;
        }

        /// <summary>
        /// Scalar setters for core (Priority, Weight, Total, Index, Mode) all use the equality
        /// guard followed by Begin().
        /// </summary>
        public void SetPriority(short value)
        {
            if (core.Priority == value)
            {
                return;
            }
            // Begin() must come before the assignment so it runs while core still holds the
            // previous value.
            Begin();
            core.Priority = value;
        }

        public short GetWeight()
        {
            return core.Weight;
        }

        public void SetWeight(short value)
        {
            if (core.Weight == value)
            {
                return;
            }
            Begin();
            core.Weight = value;
        }

        public int GetTotal()
        {
            return core.Total;
        }

        public void SetTotal(int value)
        {
            if (core.Total == value)
            {
                return;
            }
            Begin();
            core.Total = value;
        }

        public int GetIndex()
        {
            return core.Index;
        }

        public void SetIndex(int value)
        {
            if (core.Index == value)
            {
                return;
            }
            Begin();
            core.Index = value;
        }

        public short GetMode()
        {
            return core.Mode;
        }

        public void SetMode(short value)
        {
            if (core.Mode == value)
            {
                return;
            }
            Begin();
            core.Mode = value;
        }

        /// <summary>
        /// The extra record has its own 8-bit flag field, separate from the 16-bit core.Flags word.
        /// </summary>
        public bool IsByteFlag2()
        {
            return ((byte)extra.Flags & 2) != 0;
        }

        /// <summary>
        /// Setters that touch extra call TrackMarker() instead of Begin(). Which hook runs depends
        /// only on which record the field lives in.
        /// </summary>
        public void SetByteFlag2(bool value)
        {
            if (IsByteFlag2() == value)
            {
                return;
            }
            // As with Begin(), the hook runs before the write and is skipped when the value is
            // unchanged.
            TrackMarker();
            // Relies on the guard in the same way as the core toggles. XOR with 2 moves bit 2 to
            // value only because it was known to differ.
            extra.Flags = (ByteFlags)((byte)extra.Flags ^ 2);
        }

        public bool IsByteFlag1()
        {
            return ((byte)extra.Flags & 1) != 0;
        }

        public void SetByteFlag1(bool value)
        {
            if (IsByteFlag1() == value)
            {
                return;
            }
            TrackMarker();
            extra.Flags = (ByteFlags)((byte)extra.Flags ^ 1);
        }

        public short GetWidth()
        {
            return extra.Width;
        }

        /// <summary>
        /// The short-valued extra setters (Width, Height, Depth, Shift, Angle, Rank) share one
        /// pattern: compare, TrackMarker(), assign.
        /// </summary>
        public void SetWidth(short value)
        {
            if (extra.Width == value)
            {
                return;
            }
            TrackMarker();
            extra.Width = value;
        }

        public short GetHeight()
        {
            return extra.Height;
        }

        public void SetHeight(short value)
        {
            if (extra.Height == value)
            {
                return;
            }
            TrackMarker();
            extra.Height = value;
        }

        public short GetDepth()
        {
            return extra.Depth;
        }

        public void SetDepth(short value)
        {
            if (extra.Depth == value)
            {
                return;
            }
            TrackMarker();
            extra.Depth = value;
        }

        public short GetShift()
        {
            return extra.Shift;
        }

        public void SetShift(short value)
        {
            if (extra.Shift == value)
            {
                return;
            }
            TrackMarker();
            extra.Shift = value;
        }

        public short GetAngle()
        {
            return extra.Angle;
        }

        public void SetAngle(short value)
        {
            if (extra.Angle == value)
            {
                return;
            }
            TrackMarker();
            extra.Angle = value;
        }

        /// <summary>
        /// Enum-typed fields use the same guard. Equality here is a plain comparison of the enum
        /// values.
        /// </summary>
        public Compression GetAnchor()
        {
            return extra.Anchor;
        }

        public void SetAnchor(Compression value)
        {
            if (extra.Anchor == value)
            {
                return;
            }
            TrackMarker();
            extra.Anchor = value;
        }

        public short GetRank()
        {
            return extra.Rank;
        }

        public void SetRank(short value)
        {
            if (extra.Rank == value)
            {
                return;
            }
            TrackMarker();
            extra.Rank = value;
        }

        public byte GetTag()
        {
            return extra.Tag;
        }

        public void SetTag(byte value)
        {
            if (extra.Tag == value)
            {
                return;
            }
            TrackMarker();
            extra.Tag = value;
        }

        public ArgKind GetSource()
        {
            return extra.Source;
        }

        public void SetSource(ArgKind value)
        {
            if (extra.Source == value)
            {
                return;
            }
            TrackMarker();
            extra.Source = value;
        }

        public int GetSerial()
        {
            return extra.Serial;
        }

        public void SetSerial(int value)
        {
            if (extra.Serial == value)
            {
                return;
            }
            TrackMarker();
            extra.Serial = value;
        }

        /// <summary>
        /// Channel, Lane, Bank and Slot are named views over the four byte slots Primary,
        /// Secondary, Tertiary and Quaternary of extra.Bytes. The keyed byte accessors go through
        /// them.
        /// </summary>
        public byte GetChannel()
        {
            return extra.Bytes.Primary;
        }

        public void SetChannel(byte value)
        {
            if (extra.Bytes.Primary == value)
            {
                return;
            }
            TrackMarker();
            extra.Bytes.Primary = value;
        }

        public byte GetLane()
        {
            return extra.Bytes.Secondary;
        }

        public void SetLane(byte value)
        {
            if (extra.Bytes.Secondary == value)
            {
                return;
            }
            TrackMarker();
            extra.Bytes.Secondary = value;
        }

        public byte GetBank()
        {
            return extra.Bytes.Tertiary;
        }

        public void SetBank(byte value)
        {
            if (extra.Bytes.Tertiary == value)
            {
                return;
            }
            TrackMarker();
            extra.Bytes.Tertiary = value;
        }

        public byte GetSlot()
        {
            return extra.Bytes.Quaternary;
        }

        public void SetSlot(byte value)
        {
            if (extra.Bytes.Quaternary == value)
            {
                return;
            }
            TrackMarker();
            extra.Bytes.Quaternary = value;
        }

        /// <summary>
        /// Region, Sector, Track and Block play the same role over the four int slots in
        /// extra.Ints.
        /// </summary>
        public int GetRegion()
        {
            return extra.Ints.Primary;
        }

        public void SetRegion(int value)
        {
            if (extra.Ints.Primary == value)
            {
                return;
            }
            TrackMarker();
            extra.Ints.Primary = value;
        }

        public int GetSector()
        {
            return extra.Ints.Secondary;
        }

        public void SetSector(int value)
        {
            if (extra.Ints.Secondary == value)
            {
                return;
            }
            TrackMarker();
            extra.Ints.Secondary = value;
        }

        public int GetTrack()
        {
            return extra.Ints.Tertiary;
        }

        public void SetTrack(int value)
        {
            if (extra.Ints.Tertiary == value)
            {
                return;
            }
            TrackMarker();
            extra.Ints.Tertiary = value;
        }

        public int GetBlock()
        {
            return extra.Ints.Quaternary;
        }

        public void SetBlock(int value)
        {
            if (extra.Ints.Quaternary == value)
            {
                return;
            }
            TrackMarker();
            extra.Ints.Quaternary = value;
        }

        /// <summary>
        /// The four Color slots in extra.Colors are reached through ReadLinkValue/WriteLinkValue.
        /// </summary>
        public Color GetPrimary()
        {
            return extra.Colors.Primary;
        }

        /// <summary>
        /// System.Drawing.Color's == compares name and state as well as ARGB. A named color and an
        /// unnamed one with the same ARGB are therefore unequal, so TrackMarker() runs and the slot
        /// is overwritten.
        /// </summary>
        public void SetPrimary(Color value)
        {
            if (extra.Colors.Primary == value)
            {
                return;
            }
            TrackMarker();
            extra.Colors.Primary = value;
        }

        public Color GetSecondary()
        {
            return extra.Colors.Secondary;
        }

        public void SetSecondary(Color value)
        {
            if (extra.Colors.Secondary == value)
            {
                return;
            }
            TrackMarker();
            extra.Colors.Secondary = value;
        }

        public Color GetTertiary()
        {
            return extra.Colors.Tertiary;
        }

        public void SetTertiary(Color value)
        {
            if (extra.Colors.Tertiary == value)
            {
                return;
            }
            TrackMarker();
            extra.Colors.Tertiary = value;
        }

        public Color GetQuaternary()
        {
            return extra.Colors.Quaternary;
        }

        public void SetQuaternary(Color value)
        {
            if (extra.Colors.Quaternary == value)
            {
                return;
            }
            TrackMarker();
            extra.Colors.Quaternary = value;
        }

        /// <summary>
        /// Reads a byte slot chosen by key through the named getters.
        /// </summary>
        public byte ReadByteValue(PropertyKey key)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    return GetBank();
                case PropertyKey.Secondary:
                    return GetLane();
                case PropertyKey.Quaternary:
                    return GetSlot();
                // Any key other than Tertiary, Secondary or Quaternary, including Primary, reads
                // the Primary (Channel) slot.
                default:
                    return GetChannel();
            }
        }

        /// <summary>
        /// Writes go through the guarded setters, so TrackMarker() runs only when the slot's value
        /// changes. A key outside the four named cases matches nothing and leaves every slot as it
        /// was.
        /// </summary>
        public void WriteByteValue(PropertyKey key, byte value)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    SetBank(value);
                    return;
                case PropertyKey.Primary:
                    SetChannel(value);
                    return;
                case PropertyKey.Secondary:
                    SetLane(value);
                    return;
                case PropertyKey.Quaternary:
                    SetSlot(value);
                    return;
            }
        }

        /// <summary>
        /// Same key mapping as ReadByteValue, applied to the int slots: unmatched keys fall back to
        /// Region, the Primary slot.
        /// </summary>
        public int ReadIntValue(PropertyKey key)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    return GetTrack();
                case PropertyKey.Secondary:
                    return GetSector();
                case PropertyKey.Quaternary:
                    return GetBlock();
                default:
                    return GetRegion();
            }
        }

        /// <summary>
        /// Int counterpart of WriteByteValue. Unmatched keys cause no write and no TrackMarker()
        /// call.
        /// </summary>
        public void WriteIntValue(PropertyKey key, int value)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    SetTrack(value);
                    return;
                case PropertyKey.Primary:
                    SetRegion(value);
                    return;
                case PropertyKey.Secondary:
                    SetSector(value);
                    return;
                case PropertyKey.Quaternary:
                    SetBlock(value);
                    return;
            }
        }

        /// <summary>
        /// Unmatched keys return the Primary color. Reads never trigger tracking.
        /// </summary>
        public Color ReadLinkValue(PropertyKey key)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    return GetTertiary();
                case PropertyKey.Secondary:
                    return GetSecondary();
                case PropertyKey.Quaternary:
                    return GetQuaternary();
                default:
                    return GetPrimary();
            }
        }

        /// <summary>
        /// Each matched key routes through a guarded Color setter, where the equality check decides
        /// whether TrackMarker() runs.
        /// </summary>
        public void WriteLinkValue(PropertyKey key, Color value)
        {
            switch (key)
            {
                case PropertyKey.Tertiary:
                    SetTertiary(value);
                    return;
                case PropertyKey.Primary:
                    SetPrimary(value);
                    return;
                case PropertyKey.Secondary:
                    SetSecondary(value);
                    return;
                case PropertyKey.Quaternary:
                    SetQuaternary(value);
                    return;
            }
        }

        /// <summary>
        /// Picks the LineStyle in effect, either from baseRecord or from the most recent entry in
        /// records.
        /// </summary>
        public LineStyle ResolveRecord()
        {
            // The base style wins when its Level is above 1, whatever the records hold, or when no
            // records exist. For example, Level 2 with recordCount 3 still returns
            // baseRecord.Style.
            if (baseRecord.Level > 1 || recordCount == 0)
            {
                return baseRecord.Style;
            }
            // For example, Level 1 with recordCount 3 reads records[2].Style. This requires
            // recordCount to be at most the length of records.
            return records[recordCount - 1].Style;
        }
    }
}
