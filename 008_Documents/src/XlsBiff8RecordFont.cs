/*
 * Defines record classes that read their fields from a RecordReader in a fixed sequence and write
 * them back to a RecordStreamWriter in that same sequence, so a read followed by Render reproduces
 * the field layout. The four BiffRecordSpecification classes each read RecordType and RecordSize
 * first and then their own body fields. Each of them also builds, in InitializeDefaults, a table
 * of FieldDescriptor entries that pair a field name and index with a private setter and getter,
 * and hands that table to SetAnnotations. FontRecord also packs eight one-bit flags and an
 * eight-bit Reserved value into one shared BitField word.
 */
using System;

/// <summary>
/// Holds a font record: a height field, a packed flags word split into separate BitFlag fields,
/// further BitField and BitFlag fields, and a length-prefixed font name.
/// </summary>
internal class FontRecord : BiffRecordSpecification
{

    [FieldId(2)]
    public BitField DyHeight;

    /// <summary>
    /// The FieldPosition values here (1 on each single flag, 8 on Reserved) match the bit widths
    /// that ReadBody and Render pass to GetBits and SetBits for the shared flags word.
    /// </summary>
    [FieldId(3), FieldPosition(1u), FieldOrder(2u)]
    public BitFlag Unused1;

    [FieldId(4), FieldPosition(1u)]
    public BitFlag FItalic;

    [FieldId(5), FieldPosition(1u)]
    public BitFlag Unused2;

    [FieldId(6), FieldPosition(1u)]
    public BitFlag FStrikeOut;

    [FieldId(7), FieldPosition(1u)]
    public BitFlag FOutline;

    [FieldId(8), FieldPosition(1u)]
    public BitFlag FShadow;

    [FieldId(9), FieldPosition(1u)]
    public BitFlag FCondense;

    [FieldId(10), FieldPosition(1u)]
    public BitFlag FExtend;

    [FieldId(11), FieldPosition(8u)]
    public BitFlag Reserved;

    [FieldId(12)]
    public BitField Icv;

    [FieldId(13)]
    public BitField Bls;

    [FieldId(14)]
    public BitField Sss;

    /// <summary>
    /// Uls, BFamily, BCharSet and Unused3 are BitFlag fields read straight from the reader, not
    /// bits taken out of the packed flags word.
    /// </summary>
    [FieldId(15)]
    public BitFlag Uls;

    [FieldId(16)]
    public BitFlag BFamily;

    [FieldId(17)]
    public BitFlag BCharSet;

    [FieldId(18)]
    public BitFlag Unused3;

    [FieldId(19)]
    public LengthPrefixedString FontName;

    /// <summary>
    /// Leaves every field unset, so callers must assign all fields before Render, which
    /// dereferences each of them.
    /// </summary>
    public FontRecord()
    {
    }

    public FontRecord(RecordReader reader):base(reader)
    {
    }

    /// <summary>
    /// Reads the fields in the same order that Render writes them, so a change to one method's
    /// sequence must be made in the other as well.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        this.DyHeight = new BitField(reader);
        // One BitField carries bits 0 to 7 as single flags and bits 8 to 15 as Reserved. For
        // example, a word of 0x000A has bits 1 and 3 set, giving FItalic = 1 and FStrikeOut = 1,
        // with every other flag and Reserved at 0.
        BitField flags = new BitField(reader);
        byte unused1;
        flags.GetBits(out unused1, 0, 1);
        this.Unused1 = new BitFlag(new System.Nullable<System.Byte>(unused1));
        byte italic;
        flags.GetBits(out italic, 1, 1);
        this.FItalic = new BitFlag(new System.Nullable<System.Byte>(italic));
        byte unused2;
        flags.GetBits(out unused2, 2, 1);
        this.Unused2 = new BitFlag(new System.Nullable<System.Byte>(unused2));
        byte strikeOut;
        flags.GetBits(out strikeOut, 3, 1);
        this.FStrikeOut = new BitFlag(new System.Nullable<System.Byte>(strikeOut));
        byte outline;
        flags.GetBits(out outline, 4, 1);
        this.FOutline = new BitFlag(new System.Nullable<System.Byte>(outline));
        byte shadow;
        flags.GetBits(out shadow, 5, 1);
        this.FShadow = new BitFlag(new System.Nullable<System.Byte>(shadow));
        byte condense;
        flags.GetBits(out condense, 6, 1);
        this.FCondense = new BitFlag(new System.Nullable<System.Byte>(condense));
        byte extend;
        flags.GetBits(out extend, 7, 1);
        this.FExtend = new BitFlag(new System.Nullable<System.Byte>(extend));
        byte reserved;
        // Reserved takes an 8-bit slice, so it can hold any byte from 0 to 255, not just 0 or 1.
        flags.GetBits(out reserved, 8, 8);
        this.Reserved = new BitFlag(new System.Nullable<System.Byte>(reserved));
        this.Icv = new BitField(reader);
        this.Bls = new BitField(reader);
        this.Sss = new BitField(reader);
        this.Uls = new BitFlag(reader);
        this.BFamily = new BitFlag(reader);
        this.BCharSet = new BitFlag(reader);
        this.Unused3 = new BitFlag(reader);
        // FontName is read last; how many bytes it consumes comes from its own length prefix.
        this.FontName = new LengthPrefixedString(reader);
    }

    /// <summary>
    /// Writes the header fields, then the height, then a flags word rebuilt from the separate
    /// BitFlag fields, then the remaining fields and the name.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        // RecordSize is written as stored; nothing here recomputes it when FontName or any other
        // field changes.
        writer.Write(RecordSize);
        writer.Write(this.DyHeight);
        // The flags word starts at zero, so every bit is clear unless one of the SetBits calls
        // below sets it. Those calls use the same offsets and widths as ReadBody.
        BitField flags = new BitField(0);
        // Each flag's Value() result is unwrapped with .Value, so every flag must hold a value
        // before Render runs.
        flags.SetBits(this.Unused1.Value().Value, 0, 1);
        flags.SetBits(this.FItalic.Value().Value, 1, 1);
        flags.SetBits(this.Unused2.Value().Value, 2, 1);
        flags.SetBits(this.FStrikeOut.Value().Value, 3, 1);
        flags.SetBits(this.FOutline.Value().Value, 4, 1);
        flags.SetBits(this.FShadow.Value().Value, 5, 1);
        flags.SetBits(this.FCondense.Value().Value, 6, 1);
        flags.SetBits(this.FExtend.Value().Value, 7, 1);
        flags.SetBits(this.Reserved.Value().Value, 8, 8);
        writer.Write(flags);
        writer.Write(this.Icv);
        writer.Write(this.Bls);
        writer.Write(this.Sss);
        writer.Write(this.Uls);
        writer.Write(this.BFamily);
        writer.Write(this.BCharSet);
        writer.Write(this.Unused3);
        // FontName writes itself through its own Render method rather than through writer.Write.
        this.FontName.Render(writer);
    }

    /// <summary>
    /// These private getter and setter pairs give the descriptors built in InitializeDefaults
    /// untyped access to each field. Each setter casts its argument to the field's type, so passing
    /// a value of another type makes the cast throw.
    /// </summary>
    private void SetRecordType(object value)
    {
        RecordType = (BitField) value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField) value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetDyHeight(object value)
    {
        this.DyHeight = (BitField) value;
    }

    private object GetDyHeight()
    {
        return this.DyHeight;
    }

    private void SetUnused1(object value)
    {
        this.Unused1 = (BitFlag) value;
    }

    private object GetUnused1()
    {
        return this.Unused1;
    }

    private void SetFItalic(object value)
    {
        this.FItalic = (BitFlag) value;
    }

    private object GetFItalic()
    {
        return this.FItalic;
    }

    private void SetUnused2(object value)
    {
        this.Unused2 = (BitFlag) value;
    }

    private object GetUnused2()
    {
        return this.Unused2;
    }

    private void SetFStrikeOut(object value)
    {
        this.FStrikeOut = (BitFlag) value;
    }

    private object GetFStrikeOut()
    {
        return this.FStrikeOut;
    }

    private void SetFOutline(object value)
    {
        this.FOutline = (BitFlag) value;
    }

    private object GetFOutline()
    {
        return this.FOutline;
    }

    private void SetFShadow(object value)
    {
        this.FShadow = (BitFlag) value;
    }

    private object GetFShadow()
    {
        return this.FShadow;
    }

    private void SetFCondense(object value)
    {
        this.FCondense = (BitFlag) value;
    }

    private object GetFCondense()
    {
        return this.FCondense;
    }

    private void SetFExtend(object value)
    {
        this.FExtend = (BitFlag) value;
    }

    private object GetFExtend()
    {
        return this.FExtend;
    }

    private void SetReserved(object value)
    {
        this.Reserved = (BitFlag) value;
    }

    private object GetReserved()
    {
        return this.Reserved;
    }

    private void SetIcv(object value)
    {
        this.Icv = (BitField) value;
    }

    private object GetIcv()
    {
        return this.Icv;
    }

    private void SetBls(object value)
    {
        this.Bls = (BitField) value;
    }

    private object GetBls()
    {
        return this.Bls;
    }

    private void SetSss(object value)
    {
        this.Sss = (BitField) value;
    }

    private object GetSss()
    {
        return this.Sss;
    }

    private void SetUls(object value)
    {
        this.Uls = (BitFlag) value;
    }

    private object GetUls()
    {
        return this.Uls;
    }

    private void SetBFamily(object value)
    {
        this.BFamily = (BitFlag) value;
    }

    private object GetBFamily()
    {
        return this.BFamily;
    }

    private void SetBCharSet(object value)
    {
        this.BCharSet = (BitFlag) value;
    }

    private object GetBCharSet()
    {
        return this.BCharSet;
    }

    private void SetUnused3(object value)
    {
        this.Unused3 = (BitFlag) value;
    }

    private object GetUnused3()
    {
        return this.Unused3;
    }

    private void SetFontName(object value)
    {
        this.FontName = (LengthPrefixedString) value;
    }

    private object GetFontName()
    {
        return this.FontName;
    }

    /// <summary>
    /// Wraps a plain string in a new LengthPrefixedString, which replaces the existing FontName
    /// object rather than editing it in place.
    /// </summary>
    private void SetFontNameText(object value)
    {
        this.FontName = new LengthPrefixedString((string) value);
    }

    /// <summary>
    /// Calls Text() on FontName, so FontName must already be set.
    /// </summary>
    private object GetFontNameText()
    {
        return this.FontName.Text();
    }

    /// <summary>
    /// Builds 21 descriptors. Each index passed in matches the FieldId attribute on the field it
    /// exposes, and indices 0 and 1 cover the inherited RecordType and RecordSize.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[21];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("dyHeight", "dyHeight", new System.Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetDyHeight), new ComputeDelegate(this.GetDyHeight));
        // Only unused1 carries the ErrorCode.Ignored argument; the other bit flags pass just a
        // width.
        fields[3] = new FieldDescriptor("unused1", "unused1", new System.Nullable<int>(3), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new System.Nullable<ErrorCode>(ErrorCode.Ignored), new NotifyEventHandler(this.SetUnused1), new ComputeDelegate(this.GetUnused1));
        fields[4] = new FieldDescriptor("fItalic", "fItalic", new System.Nullable<int>(4), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFItalic), new ComputeDelegate(this.GetFItalic));
        fields[5] = new FieldDescriptor("unused2", "unused2", new System.Nullable<int>(5), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetUnused2), new ComputeDelegate(this.GetUnused2));
        fields[6] = new FieldDescriptor("fStrikeOut", "fStrikeOut", new System.Nullable<int>(6), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFStrikeOut), new ComputeDelegate(this.GetFStrikeOut));
        fields[7] = new FieldDescriptor("fOutline", "fOutline", new System.Nullable<int>(7), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFOutline), new ComputeDelegate(this.GetFOutline));
        fields[8] = new FieldDescriptor("fShadow", "fShadow", new System.Nullable<int>(8), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFShadow), new ComputeDelegate(this.GetFShadow));
        fields[9] = new FieldDescriptor("fCondense", "fCondense", new System.Nullable<int>(9), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFCondense), new ComputeDelegate(this.GetFCondense));
        fields[10] = new FieldDescriptor("fExtend", "fExtend", new System.Nullable<int>(10), typeof(BitFlag), new System.Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFExtend), new ComputeDelegate(this.GetFExtend));
        // Reserved is declared with width Index4.Eight, while the single-bit flags use Index4.One,
        // matching the widths used when packing the flags word.
        fields[11] = new FieldDescriptor("reserved", "reserved", new System.Nullable<int>(11), typeof(BitFlag), new System.Nullable<Index4>(Index4.Eight), new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved));
        fields[12] = new FieldDescriptor("icv", "icv", new System.Nullable<int>(12), typeof(BitField), new NotifyEventHandler(this.SetIcv), new ComputeDelegate(this.GetIcv));
        fields[13] = new FieldDescriptor("bls", "bls", new System.Nullable<int>(13), typeof(BitField), new NotifyEventHandler(this.SetBls), new ComputeDelegate(this.GetBls));
        fields[14] = new FieldDescriptor("sss", "sss", new System.Nullable<int>(14), typeof(BitField), new NotifyEventHandler(this.SetSss), new ComputeDelegate(this.GetSss));
        fields[15] = new FieldDescriptor("uls", "uls", new System.Nullable<int>(15), typeof(BitFlag), new NotifyEventHandler(this.SetUls), new ComputeDelegate(this.GetUls));
        fields[16] = new FieldDescriptor("bFamily", "bFamily", new System.Nullable<int>(16), typeof(BitFlag), new NotifyEventHandler(this.SetBFamily), new ComputeDelegate(this.GetBFamily));
        fields[17] = new FieldDescriptor("bCharSet", "bCharSet", new System.Nullable<int>(17), typeof(BitFlag), new NotifyEventHandler(this.SetBCharSet), new ComputeDelegate(this.GetBCharSet));
        fields[18] = new FieldDescriptor("unused3", "unused3", new System.Nullable<int>(18), typeof(BitFlag), new NotifyEventHandler(this.SetUnused3), new ComputeDelegate(this.GetUnused3));
        fields[19] = new FieldDescriptor("fontName", "fontName", new System.Nullable<int>(19), typeof(LengthPrefixedString), new NotifyEventHandler(this.SetFontName), new ComputeDelegate(this.GetFontName));
        // The last entry exposes the font name as a plain string and is the table's
        // PrimaryKeyFieldDescriptor; setting it replaces FontName through SetFontNameText.
        fields[20] = new PrimaryKeyFieldDescriptor("fontName.text", "fontName.text", new System.Nullable<int>(20), typeof(System.String), new NotifyEventHandler(this.SetFontNameText), new ComputeDelegate(this.GetFontNameText));
        this.SetAnnotations(fields);
    }
}

/// <summary>
/// A BitField subtype that adds only a constructor taking a reader and passes that reader to the
/// base.
/// </summary>
internal class WordFieldValue : BitField
{

    public WordFieldValue(RecordReader reader):base(reader)
    {
    }
}

/// <summary>
/// Holds a record whose body is a single VariableString, which is present only when the record has
/// a nonzero size.
/// </summary>
internal class StringRecord3 : BiffRecordSpecification
{

    [FieldId(2)]
    public VariableString Ast;

    public StringRecord3()
    {
    }

    public StringRecord3(RecordReader reader):base(reader)
    {
    }

    /// <summary>
    /// Reads Ast only when RecordSize holds a value above zero. For example, a record with size 0
    /// reads just the two header fields, and Ast stays as it was, which is null on a fresh
    /// instance.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        System.Nullable<System.UInt16> size = RecordSize.Value();
        if (size.HasValue && size.Value > 0)
            this.Ast = new VariableString(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        // Records the writer's position before anything is written, so the stored offset points at
        // the start of this record.
        this.SetOffset((ulong) writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // Ast is skipped when it is null or its text is empty, but the header is still written,
        // with RecordSize as stored.
        if (this.Ast != null&& !System.String.IsNullOrEmpty(this.Ast.Text()))
            this.Ast.Render(writer);
    }

    /// <summary>
    /// Builds four descriptors: the two header fields, the raw VariableString, and a string view of
    /// it that serves as the primary key.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[4];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("ast", "ast", new System.Nullable<int>(2), typeof(VariableString), new NotifyEventHandler(this.SetAst), new ComputeDelegate(this.GetAst));
        fields[3] = new PrimaryKeyFieldDescriptor("ast.rgb_Unicode", "ast.rgb_Unicode", new System.Nullable<int>(3), typeof(System.String), new NotifyEventHandler(this.SetAstUnicode), new ComputeDelegate(this.GetAstUnicode));
        this.SetAnnotations(fields);
    }

    /// <summary>
    /// Returns null when there is no Ast, for example after reading a record whose size was 0.
    /// </summary>
    public System.String GetAstString()
    {
        if (this.Ast != null)
            return this.Ast.ToString();
        return null;
    }

    /// <summary>
    /// Always creates a new VariableString from the given string, replacing any existing Ast.
    /// </summary>
    public void SetAstString(System.String value)
    {
        this.Ast = new VariableString(value);
    }

    private void SetRecordType(object value)
    {
        RecordType = (BitField) value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField) value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetAst(object value)
    {
        this.Ast = (VariableString) value;
    }

    private object GetAst()
    {
        return this.Ast;
    }

    /// <summary>
    /// Lets the string-typed descriptor reuse the public accessors, so both routes share the same
    /// null handling.
    /// </summary>
    private void SetAstUnicode(object value)
    {
        this.SetAstString((System.String) value);
    }

    private object GetAstUnicode()
    {
        return this.GetAstString();
    }
}

/// <summary>
/// Holds a record made of the standard header, an FrtHeader2 block, and one UInt32Field value.
/// </summary>
internal class FrtNoDepsRecord : BiffRecordSpecification
{

    [FieldId(2)]
    public FrtHeader2 FrtHeaderField;

    [FieldId(3)]
    public UInt32Field FNoDeps;

    public FrtNoDepsRecord()
    {
    }

    public FrtNoDepsRecord(RecordReader reader):base(reader)
    {
    }

    /// <summary>
    /// Builds four descriptors; indices 2 and 3 match the FieldId attributes on FrtHeaderField and
    /// FNoDeps.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[4];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("frtHeader", "frtHeader", new System.Nullable<int>(2), typeof(FrtHeader2), new NotifyEventHandler(this.SetFrtHeader), new ComputeDelegate(this.GetFrtHeader));
        fields[3] = new FieldDescriptor("fNoDeps", "fNoDeps", new System.Nullable<int>(3), typeof(UInt32Field), new NotifyEventHandler(this.SetFNoDeps), new ComputeDelegate(this.GetFNoDeps));
        this.SetAnnotations(fields);
    }

    /// <summary>
    /// Reads the header, the FrtHeader2 block and FNoDeps in the order that Render writes them
    /// back.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        this.FrtHeaderField = new FrtHeader2(reader);
        this.FNoDeps = new UInt32Field(reader);
    }

    /// <summary>
    /// FrtHeaderField renders itself, while the other fields go through writer.Write. Every field
    /// must be set before this runs.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        this.FrtHeaderField.Render(writer);
        writer.Write(this.FNoDeps);
    }

    private void SetRecordType(object value)
    {
        RecordType = (BitField) value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField) value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetFrtHeader(object value)
    {
        this.FrtHeaderField = (FrtHeader2) value;
    }

    private object GetFrtHeader()
    {
        return this.FrtHeaderField;
    }

    private void SetFNoDeps(object value)
    {
        this.FNoDeps = (UInt32Field) value;
    }

    private object GetFNoDeps()
    {
        return this.FNoDeps;
    }
}

/// <summary>
/// Holds a record made of the standard header, a BitField index value and a VariableString format
/// text.
/// </summary>
internal class NumberFormatRecord : BiffRecordSpecification
{

    [FieldId(2)]
    public BitField Ifmt;

    [FieldId(3)]
    public VariableString StFormat;

    public NumberFormatRecord()
    {
    }

    public NumberFormatRecord(RecordReader reader):base(reader)
    {
    }

    /// <summary>
    /// Builds five descriptors; the last one exposes StFormat as a plain string through
    /// SetStFormatText and GetStFormatText.
    /// </summary>
    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[5];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("ifmt", "ifmt", new System.Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetIfmt), new ComputeDelegate(this.GetIfmt));
        fields[3] = new FieldDescriptor("stFormat", "stFormat", new System.Nullable<int>(3), typeof(VariableString), new NotifyEventHandler(this.SetStFormat), new ComputeDelegate(this.GetStFormat));
        fields[4] = new PrimaryKeyFieldDescriptor("fontName.text", "fontName.text", new System.Nullable<int>(4), typeof(System.String), new NotifyEventHandler(this.SetStFormatText), new ComputeDelegate(this.GetStFormatText));
        this.SetAnnotations(fields);
    }

    /// <summary>
    /// StFormat is read last, so how many bytes it consumes is decided by the VariableString
    /// reader.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        this.Ifmt = new BitField(reader);
        this.StFormat = new VariableString(reader);
    }

    /// <summary>
    /// Unlike StringRecord3, this method does not check StFormat for null, so StFormat must be set
    /// before Render runs.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(this.Ifmt);
        this.StFormat.Render(writer);
    }

    private void SetRecordType(object value)
    {
        RecordType = (BitField) value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField) value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetIfmt(object value)
    {
        this.Ifmt = (BitField) value;
    }

    private object GetIfmt()
    {
        return this.Ifmt;
    }

    private void SetStFormat(object value)
    {
        this.StFormat = (VariableString) value;
    }

    private object GetStFormat()
    {
        return this.StFormat;
    }

    /// <summary>
    /// Replaces StFormat with a new VariableString built from the given string.
    /// </summary>
    private void SetStFormatText(object value)
    {
        this.StFormat = new VariableString((System.String) value);
    }

    /// <summary>
    /// Uses StFormat.ToString() for the text view, so StFormat must be set.
    /// </summary>
    private object GetStFormatText()
    {
        return this.StFormat.ToString();
    }
}

/// <summary>
/// Holds six BitFlag fields followed by one BitField. This class derives from SizedRecord, and its
/// ReadBody reads no RecordType or RecordSize fields.
/// </summary>
internal class FlagRecord2 : SizedRecord
{

    [FieldId(0)]
    public BitFlag Flag1;

    [FieldId(1)]
    public BitFlag Flag2;

    [FieldId(2)]
    public BitFlag Flag3;

    [FieldId(3)]
    public BitFlag Flag4;

    [FieldId(4)]
    public BitFlag Flag5;

    [FieldId(5)]
    public BitFlag Flag6;

    [FieldId(6)]
    public BitField Extra;

    public FlagRecord2(RecordReader reader):base(reader)
    {
    }

    /// <summary>
    /// Reads the six flags in declaration order and then Extra, the same order that Render writes
    /// them.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        this.Flag1 = new BitFlag(reader);
        this.Flag2 = new BitFlag(reader);
        this.Flag3 = new BitFlag(reader);
        this.Flag4 = new BitFlag(reader);
        this.Flag5 = new BitFlag(reader);
        this.Flag6 = new BitFlag(reader);
        this.Extra = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        // Stores the writer's current position as this record's offset before any field is
        // written.
        this.SetOffset((ulong) writer.GetOffset());
        writer.Write(this.Flag1);
        writer.Write(this.Flag2);
        writer.Write(this.Flag3);
        writer.Write(this.Flag4);
        writer.Write(this.Flag5);
        writer.Write(this.Flag6);
        writer.Write(this.Extra);
    }
}
