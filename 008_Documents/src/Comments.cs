/// <summary>
/// Two sized records that fill their fields from a RecordReader in ReadBody and write them back in
/// Render. ValueRecord holds a single bit field. FlagRecord reads a marker and, when the marker is
/// positive, a name block. If the marker leaves enough room past the name, it goes on to read an
/// identifier, a second marker, sixteen one-bit flags unpacked from one bit field, and a payload.
/// On writing, FlagRecord rebuilds its marker from the name's byte count and repacks the flags into
/// a fresh bit field. GetName returns the name text with one trailing NUL removed.
/// </summary>
internal class ValueRecord : SizedRecord
{
    [FieldId(0UL)]
    public BitField Value;

    public ValueRecord(RecordReader reader) : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        this.Value = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(this.Value);
    }
}

/// <summary>
/// Flag0 through Flag15 have no bytes of their own in the stream: all sixteen come from one bit
/// field placed between IdentifierMarker and Payload, and are packed back into one bit field on
/// writing.
/// </summary>
internal class FlagRecord : SizedRecord
{
    [FieldId(0UL)]
    public UInt32Field Marker;
    [FieldId(1UL)]
    public UnicodeStringValue NameBlock;
    [FieldId(2UL)]
    public GuidValue Identifier;
    [FieldId(3UL)]
    public UInt32Field IdentifierMarker;
    [FieldOrder(2u)]
    [FieldPosition(1u)]
    [FieldId(4UL)]
    public BitFlag Flag0;
    [FieldPosition(1u)]
    [FieldId(5UL)]
    public BitFlag Flag1;
    [FieldId(6UL)]
    [FieldPosition(1u)]
    public BitFlag Flag2;
    [FieldPosition(1u)]
    [FieldId(7UL)]
    public BitFlag Flag3;
    [FieldId(8UL)]
    [FieldPosition(1u)]
    public BitFlag Flag4;
    [FieldPosition(1u)]
    [FieldId(9UL)]
    public BitFlag Flag5;
    [FieldId(10UL)]
    [FieldPosition(1u)]
    public BitFlag Flag6;
    [FieldPosition(1u)]
    [FieldId(11UL)]
    public BitFlag Flag7;
    [FieldId(12UL)]
    [FieldPosition(1u)]
    public BitFlag Flag8;
    [FieldId(13UL)]
    [FieldPosition(1u)]
    public BitFlag Flag9;
    [FieldId(14UL)]
    [FieldPosition(1u)]
    public BitFlag Flag10;
    [FieldId(15UL)]
    [FieldPosition(1u)]
    public BitFlag Flag11;
    [FieldPosition(1u)]
    [FieldId(16UL)]
    public BitFlag Flag12;
    [FieldId(17UL)]
    [FieldPosition(1u)]
    public BitFlag Flag13;
    [FieldPosition(1u)]
    [FieldId(18UL)]
    public BitFlag Flag14;
    [FieldPosition(1u)]
    [FieldId(19UL)]
    public BitFlag Flag15;
    [FieldId(20UL)]
    public BitField Payload;

    public FlagRecord(RecordReader reader) : base(reader)
    {
    }

    /// <summary>
    /// Each guard stops early and leaves the later fields null. Render writes only the marker when
    /// NameBlock is null, and reads the flags only when an identifier is present.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.Marker = new UInt32Field(reader);
        // A marker with no value ends the read before anything else is consumed, so the reader is
        // left just past the marker.
        System.Nullable<uint> marker = this.Marker.a();
        if (!marker.HasValue)
        {
            return;
        }

        // A marker of zero also stops here, so only a positive marker is followed by a name block.
        System.Nullable<uint> current = this.Marker.a();
        if (!(current.GetValueOrDefault() > 0u && current.HasValue))
        {
            return;
        }

        this.NameBlock = new UnicodeStringValue(reader);
        // The marker covers the name block plus any identifier section, so subtracting the name
        // block's length gives the room left over. For example, a marker of 40 with a name block
        // of length 12 leaves 28, which is at least 24, so the identifier, second marker and flags
        // are read. A marker of 20 with the same name leaves 8, and the read stops.
        ulong remaining = this.Marker.a().Value - this.NameBlock.GetLength();
        if (remaining < 24ul)
        {
            return;
        }

        this.Identifier = new GuidValue(reader);
        this.IdentifierMarker = new UInt32Field(reader);
        // One bit field carries all sixteen flags, and bit n becomes Flag n, each taken as a
        // single bit.
        BitField bits = new BitField(reader);

        byte bit0;
        bits.GetBits(out bit0, 0, 1);
        this.Flag0 = new BitFlag(new System.Nullable<byte>(bit0));
        byte bit1;
        bits.GetBits(out bit1, 1, 1);
        this.Flag1 = new BitFlag(new System.Nullable<byte>(bit1));
        byte bit2;
        bits.GetBits(out bit2, 2, 1);
        this.Flag2 = new BitFlag(new System.Nullable<byte>(bit2));
        byte bit3;
        bits.GetBits(out bit3, 3, 1);
        this.Flag3 = new BitFlag(new System.Nullable<byte>(bit3));
        byte bit4;
        bits.GetBits(out bit4, 4, 1);
        this.Flag4 = new BitFlag(new System.Nullable<byte>(bit4));
        byte bit5;
        bits.GetBits(out bit5, 5, 1);
        this.Flag5 = new BitFlag(new System.Nullable<byte>(bit5));
        byte bit6;
        bits.GetBits(out bit6, 6, 1);
        this.Flag6 = new BitFlag(new System.Nullable<byte>(bit6));
        byte bit7;
        bits.GetBits(out bit7, 7, 1);
        this.Flag7 = new BitFlag(new System.Nullable<byte>(bit7));
        byte bit8;
        bits.GetBits(out bit8, 8, 1);
        this.Flag8 = new BitFlag(new System.Nullable<byte>(bit8));
        byte bit9;
        bits.GetBits(out bit9, 9, 1);
        this.Flag9 = new BitFlag(new System.Nullable<byte>(bit9));
        byte bit10;
        bits.GetBits(out bit10, 10, 1);
        this.Flag10 = new BitFlag(new System.Nullable<byte>(bit10));
        byte bit11;
        bits.GetBits(out bit11, 11, 1);
        this.Flag11 = new BitFlag(new System.Nullable<byte>(bit11));
        byte bit12;
        bits.GetBits(out bit12, 12, 1);
        this.Flag12 = new BitFlag(new System.Nullable<byte>(bit12));
        byte bit13;
        bits.GetBits(out bit13, 13, 1);
        this.Flag13 = new BitFlag(new System.Nullable<byte>(bit13));
        byte bit14;
        bits.GetBits(out bit14, 14, 1);
        this.Flag14 = new BitFlag(new System.Nullable<byte>(bit14));
        byte bit15;
        bits.GetBits(out bit15, 15, 1);
        this.Flag15 = new BitFlag(new System.Nullable<byte>(bit15));

        // Payload is read only on this full path, after the flag bits.
        this.Payload = new BitField(reader);
    }

    public string GetName()
    {
        // Strips a single trailing NUL character if one is there, so a stored text of "Data\0"
        // gives "Data", while "Data" comes back unchanged; a record with no name block gives null.
        if (this.NameBlock != null)
        {
            if (this.NameBlock.GetText()[this.NameBlock.GetText().Length - 1] != 0)
            {
                return this.NameBlock.GetText();
            }
            return this.NameBlock.GetText().Substring(0, this.NameBlock.GetText().Length - 1);
        }
        return null;
    }

    public override void Render(RecordStreamWriter writer)
    {
        if (this.NameBlock == null)
        {
            writer.Write(this.Marker);
            return;
        }
        // The marker is rebuilt from the name block's byte count rather than kept from the read,
        // so editing the name changes it; for a 12-byte name the marker becomes 12.
        this.Marker.a(new System.Nullable<uint>((uint)this.NameBlock.GetBytes().Length));
        // With an identifier that holds a GUID, 24 is added, giving 36 in that example and
        // matching the room ReadBody requires before it reads an identifier.
        if (this.Identifier != null && this.Identifier.GetGuid().HasValue)
        {
            System.Nullable<uint> marker = this.Marker.a();
            System.Nullable<uint> extended;
            if (!marker.HasValue)
            {
                extended = default(System.Nullable<uint>);
            }
            else
            {
                extended = new System.Nullable<uint>(marker.GetValueOrDefault() + 24u);
            }
            this.Marker.a(extended);
        }

        writer.Write(this.Marker);
        writer.Write(this.NameBlock);

        // Without an identifier the record ends after the name block, so the flags and Payload are
        // not written even if they are set.
        if (this.Identifier == null || !this.Identifier.GetGuid().HasValue)
        {
            return;
        }

        writer.Write(this.Identifier);
        writer.Write(this.IdentifierMarker);
        // The flags are packed into a fresh bit field that starts at 0, bit n from Flag n; each
        // flag must hold a value here, because its Value is read directly.
        BitField bits = new BitField(0);
        bits.SetBits(this.Flag0.a().Value, 0, 1);
        bits.SetBits(this.Flag1.a().Value, 1, 1);
        bits.SetBits(this.Flag2.a().Value, 2, 1);
        bits.SetBits(this.Flag3.a().Value, 3, 1);
        bits.SetBits(this.Flag4.a().Value, 4, 1);
        bits.SetBits(this.Flag5.a().Value, 5, 1);
        bits.SetBits(this.Flag6.a().Value, 6, 1);
        bits.SetBits(this.Flag7.a().Value, 7, 1);
        bits.SetBits(this.Flag8.a().Value, 8, 1);
        bits.SetBits(this.Flag9.a().Value, 9, 1);
        bits.SetBits(this.Flag10.a().Value, 10, 1);
        bits.SetBits(this.Flag11.a().Value, 11, 1);
        bits.SetBits(this.Flag12.a().Value, 12, 1);
        bits.SetBits(this.Flag13.a().Value, 13, 1);
        bits.SetBits(this.Flag14.a().Value, 14, 1);
        bits.SetBits(this.Flag15.a().Value, 15, 1);
        writer.Write(bits);
        writer.Write(this.Payload);
    }
}
