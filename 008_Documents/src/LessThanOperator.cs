/*
 * Defines formula-style tokens and header records that read their fields from a RecordReader and
 * write them back through a RecordStreamWriter, packing sub-byte fields into BitFlag or BitField
 * units. Each single-code token keeps a 7-bit Code in bits 0 to 6 and a 1-bit Flag in bit 7 of one
 * unit. ReadBody unpacks that unit with GetBits, and Render rebuilds it with SetBits in the same
 * order, so the two methods must stay mirror images or a round trip will shift fields. The header
 * records add a raw Header field and a second unit split into a 14-bit Length and two single-bit
 * flags. ColorRecord reads a type and a size, then that many bytes, and exposes its three fields
 * through FieldDescriptor get and set delegates.
 */
using System.Diagnostics;

[DebuggerDisplay("{GetData()}")]
internal class LessThanOperator : Token2{
    [FieldPosition(7)]
    [FieldId(0), FieldOrder(1)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    /// <summary>
    /// Presets the code for a token made in code rather than read from a stream. Code 9 with Flag 0
    /// leaves bit 7 clear.
    /// </summary>
    public LessThanOperator(){
        Code = new BitFlag(9);
        Flag = new BitFlag(0);
    }
    
    public LessThanOperator(RecordReader startStream)
        : base(startStream){
    }
    
    public override string Text(){
        return "<";
    }

    /// <summary>
    /// Reads one unit and splits it into Code (7 bits from position 0) and Flag (1 bit from
    /// position 7). The unit is consumed in full, so the next token starts right after it.
    /// </summary>
    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    /// <summary>
    /// Starts from an empty unit so that no stale bits survive, then sets Code and Flag in the same
    /// slots ReadBody takes them from.
    /// </summary>
    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

[DebuggerDisplay("{GetData()}")]
internal class GreaterOrEqualOperator : Token2{
    [FieldOrder(1)]
    [FieldPosition(7)]
    [FieldId(0)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    public GreaterOrEqualOperator(){
        Code = new BitFlag(12);
        Flag = new BitFlag(0);
    }
    
    public GreaterOrEqualOperator(RecordReader startStream)
        : base(startStream){
    }

    public override string Text(){
        return ">=";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

[DebuggerDisplay("{GetData()}")]
internal class GreaterThanOperator : Token2{
    [FieldPosition(7)]
    [FieldOrder(1)]
    [FieldId(0)]
    public BitFlag Code;

    [FieldId(1)]
    [FieldPosition(1)]
    public BitFlag Flag;
    
    public GreaterThanOperator(){
        Code = new BitFlag(13);
        Flag = new BitFlag(0);
    }
    
    public GreaterThanOperator(RecordReader startStream)
        : base(startStream){
    }

    public override string Text(){
        return ">";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

/// <summary>
/// Same layout as LessThanOperator. It is shown as "%", with a default code of 20.
/// </summary>
internal class ModuloOperator : Token2{
    [FieldId(0), FieldOrder(1)]
    [FieldPosition(7)]
    public BitFlag Code;

    [FieldId(1)]
    [FieldPosition(1)]
    public BitFlag Flag;
    
    public ModuloOperator(){
        Code = new BitFlag(20);
        Flag = new BitFlag(0);
    }
    
    public ModuloOperator(RecordReader startStream)
        : base(startStream){
    }

    public override string Text(){
        return "%";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

[DebuggerDisplay("{GetData()}")]
internal class ExponentOperator : Token2{
    [FieldPosition(7)]
    [FieldId(0), FieldOrder(1)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    public ExponentOperator(){
        Code = new BitFlag(7);
        Flag = new BitFlag(0);
    }
    
    public ExponentOperator(RecordReader startStream)
        : base(startStream){
    }
    
    public override string Text(){
        return "^";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

/// <summary>
/// Stream layout, in read order: a first unit with Kind in bits 0 to 4 (0 to 31), Level in bits 5
/// and 6 (0 to 3) and Enabled in bit 7; then Header read whole; then a second unit with Length in
/// bits 0 to 13, HasExtension in bit 14 and IsFinal in bit 15.
/// </summary>
internal class PackedHeaderRecord : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(5)]
    public BitFlag Kind;

    [FieldPosition(2)]
    [FieldId(1)]
    public BitFlag Level;

    [FieldPosition(1)]
    [FieldId(2)]
    public BitFlag Enabled;

    [FieldId(3)]
    public BitField Header;

    [FieldOrder(2)]
    [FieldPosition(14)]
    [FieldId(4)]
    public BitField Length;

    [FieldPosition(1)]
    [FieldId(5)]
    public BitFlag HasExtension;

    [FieldId(6), FieldPosition(1)]
    public BitFlag IsFinal;
    
    public PackedHeaderRecord(RecordReader startStream)
        : base(startStream){
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 5);
        Kind = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 5, 2);
        Level = new BitFlag(value2);
        byte value3;
        bits.GetBits(out value3, 7, 1);
        Enabled = new BitFlag(value3);
        // Header sits between the two packed units and is kept unsplit. Moving this read would
        // change which stream bytes land in every later field.
        Header = new BitField(startStream);
        BitField extraBits = new BitField(startStream);
        ushort value4;
        // A 14-bit slot caps Length at 16383. The two top bits of the same unit belong to the
        // flags read next.
        extraBits.GetBits(out value4, 0, 14);
        Length = new BitField(value4);
        byte value5;
        extraBits.GetBits(out value5, 14, 1);
        HasExtension = new BitFlag(value5);
        byte value6;
        extraBits.GetBits(out value6, 15, 1);
        IsFinal = new BitFlag(value6);
    }

    /// <summary>
    /// Writes the three parts in the order ReadBody reads them: packed first unit, raw Header, then
    /// packed second unit.
    /// </summary>
    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Kind.Value().Value, 0, 5);
        bits.SetBits(Level.Value().Value, 5, 2);
        bits.SetBits(Enabled.Value().Value, 7, 1);
        destination.Write(bits);
        destination.Write(Header);
        BitField extraBits = new BitField(0);
        extraBits.SetBits((uint)Length.Value().Value, 0, 14);
        extraBits.SetBits(HasExtension.Value().Value, 14, 1);
        extraBits.SetBits(IsFinal.Value().Value, 15, 1);
        destination.Write(extraBits);
    }
}

/// <summary>
/// Holds the second half of PackedHeaderRecord on its own: a raw Header followed by one unit split
/// into 14-bit Length, HasExtension and IsFinal. There is no leading Kind/Level/Enabled unit, and
/// the class derives from SizedRecord instead of Token2.
/// </summary>
internal class WideHeaderRecord : SizedRecord{
    [FieldId(0)]
    public BitField Header;

    [FieldId(1), FieldOrder(2), FieldPosition(14)]
    public BitField Length;

    [FieldPosition(1)]
    [FieldId(2)]
    public BitFlag HasExtension;

    [FieldId(3), FieldPosition(1)]
    public BitFlag IsFinal;
    
    public WideHeaderRecord(RecordReader startStream)
        : base(startStream){
    }

    /// <summary>
    /// Reads Header whole, then takes the three fields from the next unit at positions 0 (14 bits),
    /// 14 and 15.
    /// </summary>
    public override void ReadBody(RecordReader startStream){
        Header = new BitField(startStream);
        BitField extraBits = new BitField(startStream);
        ushort value;
        extraBits.GetBits(out value, 0, 14);
        Length = new BitField(value);
        byte value2;
        extraBits.GetBits(out value2, 14, 1);
        HasExtension = new BitFlag(value2);
        byte value3;
        extraBits.GetBits(out value3, 15, 1);
        IsFinal = new BitFlag(value3);
    }

    /// <summary>
    /// Writes Header and then rebuilds the second unit from a zero value, mirroring ReadBody.
    /// </summary>
    public override void Render(RecordStreamWriter destination){
        destination.Write(Header);

        BitField extraBits = new BitField(0);
        extraBits.SetBits((uint)Length.Value().Value, 0, 14);
        extraBits.SetBits(HasExtension.Value().Value, 14, 1);
        extraBits.SetBits(IsFinal.Value().Value, 15, 1);
        destination.Write(extraBits);
    }
}

/// <summary>
/// Same stream layout and read/write logic as PackedHeaderRecord, plus a constructor that fills
/// every field directly.
/// </summary>
internal class PackedHeaderDefaultRecord : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(5)]
    public BitFlag Kind;

    [FieldPosition(2)]
    [FieldId(1)]
    public BitFlag Level;

    [FieldPosition(1)]
    [FieldId(2)]
    public BitFlag Enabled;

    [FieldId(3)]
    public BitField Header;

    [FieldId(4), FieldOrder(2), FieldPosition(14)]
    public BitField Length;

    [FieldId(5), FieldPosition(1)]
    public BitFlag HasExtension;

    [FieldPosition(1)]
    [FieldId(6)]
    public BitFlag IsFinal;
    
    public PackedHeaderDefaultRecord(RecordReader startStream)
        : base(startStream){
    }
    
    /// <summary>
    /// Fixes Kind at 4, Level at 2 and Enabled at 0. ixfe goes into Header and cceQ into Length;
    /// Render packs cceQ into 14 bits, so values above 16383 do not fit its slot. The flag
    /// parameters cross over: hasShrFmlaParsedFmla sets HasExtension (bit 14), and
    /// hasMemAreaParsedFmla sets IsFinal (bit 15).
    /// </summary>
    public PackedHeaderDefaultRecord(ushort ixfe, ushort cceQ, bool hasMemAreaParsedFmla, bool hasShrFmlaParsedFmla){
        Kind = new BitFlag(4);
        Level = new BitFlag(2);
        Enabled = new BitFlag(0);
        Header = new BitField(ixfe);
        Length = new BitField(cceQ);
        if (hasShrFmlaParsedFmla){
            HasExtension = new BitFlag(1);
        } else{
            HasExtension = new BitFlag(0);
        }

        if (hasMemAreaParsedFmla){
            IsFinal = new BitFlag(1);
        } else{
            IsFinal = new BitFlag(0);
        }
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 5);
        Kind = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 5, 2);
        Level = new BitFlag(value2);
        byte value3;
        bits.GetBits(out value3, 7, 1);
        Enabled = new BitFlag(value3);
        Header = new BitField(startStream);
        BitField extraBits = new BitField(startStream);
        ushort value4;
        extraBits.GetBits(out value4, 0, 14);
        Length = new BitField(value4);
        byte value5;
        extraBits.GetBits(out value5, 14, 1);
        HasExtension = new BitFlag(value5);
        byte value6;
        extraBits.GetBits(out value6, 15, 1);
        IsFinal = new BitFlag(value6);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Kind.Value().Value, 0, 5);
        bits.SetBits(Level.Value().Value, 5, 2);
        bits.SetBits(Enabled.Value().Value, 7, 1);
        destination.Write(bits);
        destination.Write(Header);
        BitField extraBits = new BitField(0);
        extraBits.SetBits((uint)Length.Value().Value, 0, 14);
        extraBits.SetBits(HasExtension.Value().Value, 14, 1);
        extraBits.SetBits(IsFinal.Value().Value, 15, 1);
        destination.Write(extraBits);
    }
}

/// <summary>
/// Numeric literal token with code 31, followed in the stream by a DoubleValue.
/// </summary>
[DebuggerDisplay("{GetData()}")]
internal class NumberLiteral2 : Token2{
    [FieldPosition(7)]
    [FieldId(0), FieldOrder(1)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;

    [FieldId(2)]
    public DoubleValue Value;
    
    /// <summary>
    /// Converts the integer to double, so a value of 5 is stored and later shown the same way as a
    /// value built from 5.0.
    /// </summary>
    public NumberLiteral2(int grientInt){
        Code = new BitFlag(31);
        Flag = new BitFlag(0);
        Value = new DoubleValue((double)grientInt);
    }
    
    public NumberLiteral2(double dval){
        Code = new BitFlag(31);
        Flag = new BitFlag(0);
        Value = new DoubleValue(dval);
    }
    
    public NumberLiteral2(RecordReader startStream)
        : base(startStream){
    }

    /// <summary>
    /// Returns the ToString of whatever Value.a() yields, so the text follows the stored double
    /// rather than the code unit.
    /// </summary>
    public override string Text(){
        return Value.a().ToString();
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
        // The DoubleValue is read right after the code unit, and Render writes it in the same
        // position.
        Value = new DoubleValue(startStream);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
        Value.Render(destination);
    }
}

/// <summary>
/// Same code/flag layout as the other operators, with a default code of 21. It does not override
/// Text.
/// </summary>
internal class CodeTwentyOneOperator : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(7)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    public CodeTwentyOneOperator(){
        Code = new BitFlag(21);
        Flag = new BitFlag(0);
    }
    
    public CodeTwentyOneOperator(RecordReader startStream)
        : base(startStream){
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

[DebuggerDisplay("{GetData()}")]
internal class MultiplyOperator : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(7)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    public MultiplyOperator(){
        Code = new BitFlag(5);
        Flag = new BitFlag(0);
    }
    
    public MultiplyOperator(RecordReader startStream)
        : base(startStream){
    }
    
    public override string Text(){
        return "*";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

[DebuggerDisplay("{GetData()}")]
internal class SubtractOperator : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(7)]
    public BitFlag Code;

    [FieldPosition(1)]
    [FieldId(1)]
    public BitFlag Flag;
    
    public SubtractOperator(){
        Code = new BitFlag(4);
        Flag = new BitFlag(0);
    }
    
    public SubtractOperator(RecordReader startStream)
        : base(startStream){
    }
    
    public override string Text(){
        return "-";
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
    }
}

/// <summary>
/// Token made of the usual code/flag unit followed by a BitField payload. It can only be built from
/// a stream, since there is no parameterless constructor.
/// </summary>
internal class DataLiteral : Token2{
    [FieldOrder(1)]
    [FieldId(0), FieldPosition(7)]
    public BitFlag Code;

    [FieldId(1), FieldPosition(1)]
    public BitFlag Flag;

    [FieldId(2)]
    public BitField Payload;
    
    public DataLiteral(RecordReader startStream)
        : base(startStream){
    }

    /// <summary>
    /// Payload.Value() is a nullable value, so when it has no value the ToString call yields an
    /// empty string rather than throwing.
    /// </summary>
    public override string Text(){
        return Payload.Value().ToString();
    }

    public override void ReadBody(RecordReader startStream){
        BitFlag bits = new BitFlag(startStream);
        byte value;
        bits.GetBits(out value, 0, 7);
        Code = new BitFlag(value);
        byte value2;
        bits.GetBits(out value2, 7, 1);
        Flag = new BitFlag(value2);
        // The payload is read as one whole BitField right after the code unit. Render writes it
        // back in the same place.
        Payload = new BitField(startStream);
    }

    public override void Render(RecordStreamWriter destination){
        BitFlag bits = new BitFlag(0);
        bits.SetBits(Code.Value().Value, 0, 7);
        bits.SetBits(Flag.Value().Value, 7, 1);
        destination.Write(bits);
        destination.Write(Payload);
    }
}

/// <summary>
/// Record made of a type field, a size field, and a run of bytes whose length is the size.
/// </summary>
internal class ColorRecord : BiffRecordSpecification{
    [FieldId(2)]
    public ByteArrayValue Color;

    public ColorRecord(){
    }
    
    /// <summary>
    /// Stores source.i() as the offset before reading, then stores the change in source.i() as the
    /// record's size.
    /// </summary>
    public ColorRecord(RecordReader source){
        SetOffset(source.i());
        RecordType = new BitField(source);
        RecordSize = new BitField(source);
        // Unlike ReadBody, this path passes a size of 0 to ByteArrayValue too. Color stays null
        // only when the size has no value.
        if (RecordSize.Value().HasValue){
            Color = new ByteArrayValue(source, RecordSize.Value().Value);
        }

        SetSize(source.i() - GetOffset());
    }

    public override void ReadBody(RecordReader startStream){
        RecordType = new BitField(startStream);
        RecordSize = new BitField(startStream);
        ushort? num = RecordSize.Value();
        // Color is read only for a positive size. Otherwise it keeps its current value, which is
        // null on a freshly built record.
        if (num.HasValue && num.Value > 0){
            Color = new ByteArrayValue(startStream, RecordSize.Value().Value);
        }
    }

    /// <summary>
    /// RecordSize is written as stored and is not recomputed from Color, so callers that replace
    /// Color must keep RecordSize in step.
    /// </summary>
    public override void Render(RecordStreamWriter destination){
        destination.Write(RecordType);
        destination.Write(RecordSize);
        // Bytes are written only when Color exists and is non-empty, so a zero-size record renders
        // as just its type and size.
        if (Color != null && Color.GetLength() > 0){
            destination.WriteRecord(Color);
        }
    }

    /// <summary>
    /// Registers the three fields with indexes 0, 1 and 2, each with a setter and a getter
    /// delegate. The third entry is named "rgb" but reads and writes Color.
    /// </summary>
    public override void InitializeDefaults(){
        SetAnnotations(new FieldDescriptor[]{
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(SetRecordTypeValue), new ComputeDelegate(GetRecordTypeValue)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(SetRecordSizeValue), new ComputeDelegate(GetRecordSizeValue)),
            new FieldDescriptor("rgb", "rgb", 2, typeof(ByteArrayValue), new NotifyEventHandler(SetColorValue), new ComputeDelegate(GetColorValue))
        });
    }

    /// <summary>
    /// The cast throws InvalidCastException if a value of another type is passed through the
    /// descriptor.
    /// </summary>
    private void SetRecordTypeValue(object value){
        RecordType = (BitField)value;
    }
    
    private object GetRecordTypeValue(){
        return RecordType;
    }
    
    private void SetRecordSizeValue(object value){
        RecordSize = (BitField)value;
    }
    
    private object GetRecordSizeValue(){
        return RecordSize;
    }
    
    /// <summary>
    /// Passing null clears Color, and after that Render skips the byte run.
    /// </summary>
    private void SetColorValue(object value){
        Color = (ByteArrayValue)value;
    }
    
    private object GetColorValue(){
        return Color;
    }
}
