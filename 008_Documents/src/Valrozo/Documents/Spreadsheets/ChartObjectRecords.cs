/*
 * Six chart-related BIFF record types are built here on BiffRecordSpecification, each as a set of
 * typed fields read from a RecordReader and written to a RecordStreamWriter. ReadBody reads the
 * header words RecordType and RecordSize and then each body field in a fixed order, and Render
 * writes the same fields back in that same order, so the two methods must change together whenever
 * a field is added or moved. InitializeDefaults registers one FieldDescriptor per field with a
 * setter and a getter delegate, at an index equal to the FieldId attribute on that field, which
 * lets generic code reach the record's contents by name. Two records do more than copy fields:
 * ObjectLinkRecord sizes its trailing string from a count written before it, and SeriesTextRecord
 * packs five flags and a reserved span into one BitField.
 */
namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Record whose body is a single BitField, Id, following the shared RecordType and RecordSize
    /// header words.
    /// </summary>
    class ObjectIdRecord : BiffRecordSpecification
    {
        /// <summary>
        /// FieldId 2 matches this field's descriptor index in InitializeDefaults; indices 0 and 1
        /// are taken by RecordType and RecordSize in every record here.
        /// </summary>
        [FieldId(2UL)]
        public BitField Id;

        public ObjectIdRecord()
        {
        }

        public ObjectIdRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            // The array length must equal the number of registered fields, and each slot index is
            // the field's position in the record, matching its FieldId.
            FieldDescriptor[] fields = new FieldDescriptor[3];
            // Each descriptor pairs a setter, which casts the incoming object to the field's type,
            // with a getter that returns the current field, so assigning a value of the wrong type
            // through the setter throws InvalidCastException.
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            fields[2] = new FieldDescriptor("id", "id", 2, typeof(BitField), new NotifyEventHandler(AccessId), new ComputeDelegate(AccessId));
            SetAnnotations(fields);
        }

        /// <summary>
        /// Fields are read in stream order, header words first and then Id; this method records
        /// neither an offset nor a size.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.Id = new BitField(reader);
        }

        public override void Render(RecordStreamWriter writer)
        {
            // The writer position is captured before anything is written, so the stored offset
            // points at the start of the record header.
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            writer.Write(this.Id);
        }

        /// <summary>
        /// The setter and getter pairs below back the delegates registered in InitializeDefaults;
        /// each pair shares a name and differs only by signature.
        /// </summary>
        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessId(object value)
        {
            this.Id = (BitField)value;
        }

        private object AccessId()
        {
            return this.Id;
        }
    }

    /// <summary>
    /// Record whose body is two nested blocks, Opt1Block then Opt2Block, each constructed from the
    /// reader and rendered by its own Render method.
    /// </summary>
    class OptionsRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public Opt1Block Opt1;

        [FieldId(3UL)]
        public Opt2Block Opt2;

        public OptionsRecord()
        {
        }

        public OptionsRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void ReadBody(RecordReader reader)
        {
            // The offset is taken before the header words are consumed, so the size computed at
            // the end covers the header as well as the body.
            this.SetOffset(reader.GetPosition());
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.Opt1 = new Opt1Block(reader);
            this.Opt2 = new Opt2Block(reader);
            // Size is how far the reader advanced during this method; for example, a start at
            // position 200 and an end at 236 gives a size of 36.
            this.SetSize(reader.GetPosition() - GetOffset());
        }

        public override void Render(RecordStreamWriter writer)
        {
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            // The nested blocks write themselves rather than going through writer.Write, in the
            // same order in which ReadBody created them.
            this.Opt1.Render(writer);
            this.Opt2.Render(writer);
        }

        public override void InitializeDefaults()
        {
            FieldDescriptor[] fields = new FieldDescriptor[4];
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            // The block descriptors are typed as the block classes, so their setters accept only
            // Opt1Block and Opt2Block instances.
            fields[2] = new FieldDescriptor("OPT1", "OPT1", 2, typeof(Opt1Block), new NotifyEventHandler(AccessOpt1), new ComputeDelegate(AccessOpt1));
            fields[3] = new FieldDescriptor("OPT2", "OPT2", 3, typeof(Opt2Block), new NotifyEventHandler(AccessOpt2), new ComputeDelegate(AccessOpt2));
            SetAnnotations(fields);
        }

        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessOpt1(object value)
        {
            this.Opt1 = (Opt1Block)value;
        }

        private object AccessOpt1()
        {
            return this.Opt1;
        }

        private void AccessOpt2(object value)
        {
            this.Opt2 = (Opt2Block)value;
        }

        private object AccessOpt2()
        {
            return this.Opt2;
        }
    }

    /// <summary>
    /// Record with an FrtHeader2, several fixed fields, and a trailing ASCII string whose length is
    /// given by the Cb count stored just before it.
    /// </summary>
    class ObjectLinkRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public FrtHeader2 FrtHeader;

        [FieldId(3UL)]
        public BitField WObjContext;

        [FieldId(4UL)]
        public BitField Unused;

        [FieldId(5UL)]
        public UInt32Field DwChecksum;

        [FieldId(6UL)]
        public UInt32Field Cb;

        /// <summary>
        /// Rgb is private, so outside code reaches it only through the AccessRgb delegates
        /// registered in InitializeDefaults.
        /// </summary>
        [FieldId(7UL)]
        private AsciiStringValue Rgb;

        public ObjectLinkRecord()
        {
        }

        public ObjectLinkRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void ReadBody(RecordReader reader)
        {
            this.SetOffset(reader.GetPosition());
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            // The FrtHeader2 reads its own bytes here and writes them back through its own Render.
            this.FrtHeader = new FrtHeader2(reader);
            this.WObjContext = new BitField(reader);
            this.Unused = new BitField(reader);
            this.DwChecksum = new UInt32Field(reader);
            this.Cb = new UInt32Field(reader);
            // Cb must be read before Rgb because its value is the length passed to the string
            // reader; when Value() has no value the string is skipped and Rgb stays null.
            uint? length = this.Cb.Value();
            if (length.HasValue)
            {
                // For example, a Cb of 12 passes 12 as the length to AsciiStringValue; a Cb of 0
                // still creates an Rgb, read with length zero.
                this.Rgb = new AsciiStringValue(reader, this.Cb.Value().Value);
            }
            // Size is measured from the offset set at the top, so it includes the variable-length
            // Rgb when one was read.
            this.SetSize(reader.GetPosition() - GetOffset());
        }

        public override void Render(RecordStreamWriter writer)
        {
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            this.FrtHeader.Render(writer);
            writer.Write(this.WObjContext);
            writer.Write(this.Unused);
            writer.Write(this.DwChecksum);
            // An empty or null text writes cb as zero and stops, so no rgb bytes follow in the
            // output. A missing Rgb is treated the same way.
            if (this.Rgb == null || string.IsNullOrEmpty(this.Rgb.GetText()))
            {
                // This assignment changes the Cb field itself, so after Render the record reports
                // a count of 0 whatever was read.
                this.Cb.Value(0);
                writer.Write(this.Cb);
                return;
            }
            // Cb is recomputed from Rgb.GetLength() at render time and replaces the count that was
            // read, so the written count follows the current Rgb; an Rgb of length 5 writes Cb as
            // 5 and then the string.
            this.Cb.Value((uint)this.Rgb.GetLength());
            // Cb goes out before Rgb so that ReadBody, which reads the count first, can find the
            // string's length when the output is read back.
            writer.Write(this.Cb);
            this.Rgb.Render(writer);
        }

        public override void InitializeDefaults()
        {
            FieldDescriptor[] fields = new FieldDescriptor[8];
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            fields[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), new NotifyEventHandler(AccessFrtHeader), new ComputeDelegate(AccessFrtHeader));
            fields[3] = new FieldDescriptor("wObjContext", "wObjContext", 3, typeof(BitField), new NotifyEventHandler(AccessWObjContext), new ComputeDelegate(AccessWObjContext));
            fields[4] = new FieldDescriptor("unused", "unused", 4, typeof(BitField), new NotifyEventHandler(AccessUnused), new ComputeDelegate(AccessUnused));
            fields[5] = new FieldDescriptor("dwChecksum", "dwChecksum", 5, typeof(UInt32Field), new NotifyEventHandler(AccessDwChecksum), new ComputeDelegate(AccessDwChecksum));
            fields[6] = new FieldDescriptor("cb", "cb", 6, typeof(UInt32Field), new NotifyEventHandler(AccessCb), new ComputeDelegate(AccessCb));
            // The rgb descriptor uses a longer FieldDescriptor overload than the others, with
            // three null arguments and a true flag placed before the delegates.
            fields[7] = new FieldDescriptor("rgb", "rgb", 7, typeof(AsciiStringValue), null, null, null, true, new NotifyEventHandler(AccessRgb), new ComputeDelegate(AccessRgb));
            SetAnnotations(fields);
        }

        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessFrtHeader(object value)
        {
            this.FrtHeader = (FrtHeader2)value;
        }

        private object AccessFrtHeader()
        {
            return this.FrtHeader;
        }

        private void AccessWObjContext(object value)
        {
            this.WObjContext = (BitField)value;
        }

        private object AccessWObjContext()
        {
            return this.WObjContext;
        }

        private void AccessUnused(object value)
        {
            this.Unused = (BitField)value;
        }

        private object AccessUnused()
        {
            return this.Unused;
        }

        private void AccessDwChecksum(object value)
        {
            this.DwChecksum = (UInt32Field)value;
        }

        private object AccessDwChecksum()
        {
            return this.DwChecksum;
        }

        private void AccessCb(object value)
        {
            this.Cb = (UInt32Field)value;
        }

        private object AccessCb()
        {
            return this.Cb;
        }

        private void AccessRgb(object value)
        {
            this.Rgb = (AsciiStringValue)value;
        }

        private object AccessRgb()
        {
            return this.Rgb;
        }
    }

    /// <summary>
    /// Record with an FrtHeader, the header type distinct from the FrtHeader2 used by the other
    /// records here, followed by ObjectKind and three BitFields named Unused1 to Unused3 that are
    /// read and written like any other field.
    /// </summary>
    class FrtHeaderOldRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public FrtHeader FrtHeaderOld;

        [FieldId(3UL)]
        public BitField ObjectKind;

        [FieldId(4UL)]
        public BitField Unused1;

        [FieldId(5UL)]
        public BitField Unused2;

        [FieldId(6UL)]
        public BitField Unused3;

        public FrtHeaderOldRecord()
        {
        }

        public FrtHeaderOldRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            // Seven descriptors: the two header words, the header block, ObjectKind, and the three
            // unused fields at indices 4 to 6.
            FieldDescriptor[] fields = new FieldDescriptor[7];
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            fields[2] = new FieldDescriptor("FrtHeaderOld", "FrtHeaderOld", 2, typeof(FrtHeader), new NotifyEventHandler(AccessFrtHeaderOld), new ComputeDelegate(AccessFrtHeaderOld));
            fields[3] = new FieldDescriptor("iObjectKind", "iObjectKind", 3, typeof(BitField), new NotifyEventHandler(AccessObjectKind), new ComputeDelegate(AccessObjectKind));
            fields[4] = new FieldDescriptor("unused1", "unused1", 4, typeof(BitField), new NotifyEventHandler(AccessUnused1), new ComputeDelegate(AccessUnused1));
            fields[5] = new FieldDescriptor("unused2", "unused2", 5, typeof(BitField), new NotifyEventHandler(AccessUnused2), new ComputeDelegate(AccessUnused2));
            fields[6] = new FieldDescriptor("unused3", "unused3", 6, typeof(BitField), new NotifyEventHandler(AccessUnused3), new ComputeDelegate(AccessUnused3));
            SetAnnotations(fields);
        }

        /// <summary>
        /// Only Render records an offset for this record; reading consumes fields in order and
        /// records no offset or size.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.FrtHeaderOld = new FrtHeader(reader);
            this.ObjectKind = new BitField(reader);
            this.Unused1 = new BitField(reader);
            this.Unused2 = new BitField(reader);
            this.Unused3 = new BitField(reader);
        }

        public override void Render(RecordStreamWriter writer)
        {
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            // The header block writes itself through Render, between RecordSize and ObjectKind,
            // which is the same place ReadBody read it.
            this.FrtHeaderOld.Render(writer);
            writer.Write(this.ObjectKind);
            writer.Write(this.Unused1);
            writer.Write(this.Unused2);
            writer.Write(this.Unused3);
        }

        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessFrtHeaderOld(object value)
        {
            this.FrtHeaderOld = (FrtHeader)value;
        }

        private object AccessFrtHeaderOld()
        {
            return this.FrtHeaderOld;
        }

        private void AccessObjectKind(object value)
        {
            this.ObjectKind = (BitField)value;
        }

        private object AccessObjectKind()
        {
            return this.ObjectKind;
        }

        private void AccessUnused1(object value)
        {
            this.Unused1 = (BitField)value;
        }

        private object AccessUnused1()
        {
            return this.Unused1;
        }

        private void AccessUnused2(object value)
        {
            this.Unused2 = (BitField)value;
        }

        private object AccessUnused2()
        {
            return this.Unused2;
        }

        private void AccessUnused3(object value)
        {
            this.Unused3 = (BitField)value;
        }

        private object AccessUnused3()
        {
            return this.Unused3;
        }
    }

    /// <summary>
    /// Record with two UInt32Field values, DxPlotGrowth and then DyPlotGrowth, after the header
    /// words.
    /// </summary>
    class PlotGrowthRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public UInt32Field DxPlotGrowth;

        [FieldId(3UL)]
        public UInt32Field DyPlotGrowth;

        public PlotGrowthRecord()
        {
        }

        public PlotGrowthRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void InitializeDefaults()
        {
            FieldDescriptor[] fields = new FieldDescriptor[4];
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            fields[2] = new FieldDescriptor("dxPlotGrowth", "dxPlotGrowth", 2, typeof(UInt32Field), new NotifyEventHandler(AccessDxPlotGrowth), new ComputeDelegate(AccessDxPlotGrowth));
            fields[3] = new FieldDescriptor("dyPlotGrowth", "dyPlotGrowth", 3, typeof(UInt32Field), new NotifyEventHandler(AccessDyPlotGrowth), new ComputeDelegate(AccessDyPlotGrowth));
            SetAnnotations(fields);
        }

        /// <summary>
        /// The read order, Dx before Dy, must match the write order in Render, or the two values
        /// would swap on a round trip.
        /// </summary>
        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.DxPlotGrowth = new UInt32Field(reader);
            this.DyPlotGrowth = new UInt32Field(reader);
        }

        public override void Render(RecordStreamWriter writer)
        {
            this.SetOffset((ulong)writer.GetOffset());
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            writer.Write(this.DxPlotGrowth);
            writer.Write(this.DyPlotGrowth);
        }

        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessDxPlotGrowth(object value)
        {
            this.DxPlotGrowth = (UInt32Field)value;
        }

        private object AccessDxPlotGrowth()
        {
            return this.DxPlotGrowth;
        }

        private void AccessDyPlotGrowth(object value)
        {
            this.DyPlotGrowth = (UInt32Field)value;
        }

        private object AccessDyPlotGrowth()
        {
            return this.DyPlotGrowth;
        }
    }

    /// <summary>
    /// Record holding an FrtHeader2, one BitField that packs five one-bit flags and an 11-bit
    /// reserved span into 16 bits, and a PlainVariableString separator read last.
    /// </summary>
    class SeriesTextRecord : BiffRecordSpecification
    {
        [FieldId(2UL)]
        public FrtHeader2 FrtHeader;

        /// <summary>
        /// The FieldPosition values, 1 for each flag and 11 for Reserved, equal the bit widths
        /// passed to GetBits and SetBits; FieldOrder appears only on SerName, the first member of
        /// the packed group.
        /// </summary>
        [FieldId(3UL), FieldOrder(2u), FieldPosition(1u)]
        public BitFlag SerName;

        [FieldId(4UL), FieldPosition(1u)]
        public BitFlag CatName;

        [FieldId(5UL), FieldPosition(1u)]
        public BitFlag Value;

        [FieldId(6UL), FieldPosition(1u)]
        public BitFlag Percent;

        [FieldId(7UL), FieldPosition(1u)]
        public BitFlag BubbleSizes;

        /// <summary>
        /// Reserved covers bits 5 through 15 of the packed word, the 11 bits left after the five
        /// flags.
        /// </summary>
        [FieldId(8UL), FieldPosition(11u)]
        public BitField Reserved;

        [FieldId(9UL)]
        public PlainVariableString Separator;

        public SeriesTextRecord()
        {
        }

        public SeriesTextRecord(RecordReader reader)
            : base(reader)
        {
        }

        public override void Render(RecordStreamWriter writer)
        {
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            this.FrtHeader.Render(writer);
            // The flags are packed into a fresh BitField that starts at zero, so its content
            // depends only on the values set below and not on the word that was read.
            BitField bits = new BitField(0);
            // SetBits takes the value, a start bit and a width: bit 0 holds SerName, 1 CatName, 2
            // Value, 3 Percent, 4 BubbleSizes. For example, SerName 1 and Percent 1 with
            // everything else 0 gives 1 + 8 = 9. Each flag is read through Value().Value, so every
            // flag must hold a value before Render is called.
            bits.SetBits(this.SerName.Value().Value, 0, 1);
            bits.SetBits(this.CatName.Value().Value, 1, 1);
            bits.SetBits(this.Value.Value().Value, 2, 1);
            bits.SetBits(this.Percent.Value().Value, 3, 1);
            bits.SetBits(this.BubbleSizes.Value().Value, 4, 1);
            // Reserved is cast to uint and placed at bit 5 with width 11; a reserved value of 3
            // adds 3 << 5 = 96 to the packed word.
            bits.SetBits((uint)this.Reserved.Value().Value, 5, 11);
            // The packed word is written between the header and the separator, the same place
            // ReadBody reads it.
            writer.Write(bits);
            this.Separator.Render(writer);
        }

        public override void ReadBody(RecordReader reader)
        {
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            this.FrtHeader = new FrtHeader2(reader);
            // A single BitField is read and then split into the layout Render packs, so the start
            // bits and widths here and in Render must stay identical.
            BitField bits = new BitField(reader);
            byte serName;
            // GetBits writes width bits from the given start into the out variable; for a stored
            // word of 9, bits 0 and 3 yield 1 and bits 1, 2 and 4 yield 0.
            bits.GetBits(out serName, 0, 1);
            this.SerName = new BitFlag(serName);
            byte catName;
            bits.GetBits(out catName, 1, 1);
            this.CatName = new BitFlag(catName);
            byte value;
            bits.GetBits(out value, 2, 1);
            this.Value = new BitFlag(value);
            byte percent;
            bits.GetBits(out percent, 3, 1);
            this.Percent = new BitFlag(percent);
            byte bubbleSizes;
            bits.GetBits(out bubbleSizes, 4, 1);
            this.BubbleSizes = new BitFlag(bubbleSizes);
            ushort reserved;
            // The reserved span needs a ushort because 11 bits can exceed a byte's maximum of 255;
            // a stored word of 0xFFFF gives 0xFFFF >> 5 = 2047 here.
            bits.GetBits(out reserved, 5, 11);
            this.Reserved = new BitField(reserved);
            // The separator follows the packed word and is read by its own type, which determines
            // how many bytes it consumes.
            this.Separator = new PlainVariableString(reader);
        }

        public override void InitializeDefaults()
        {
            FieldDescriptor[] fields = new FieldDescriptor[10];
            fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType));
            fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize));
            fields[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), new NotifyEventHandler(AccessFrtHeader), new ComputeDelegate(AccessFrtHeader));
            // The flag descriptors pass Index4.One and the reserved descriptor passes
            // Index4.Eleven, the same widths used by GetBits and SetBits; only fSerName also
            // passes ErrorCode.Invalid.
            fields[3] = new FieldDescriptor("fSerName", "fSerName", 3, typeof(BitFlag), Index4.One, ErrorCode.Invalid, new NotifyEventHandler(AccessSerName), new ComputeDelegate(AccessSerName));
            fields[4] = new FieldDescriptor("fCatName", "fCatName", 4, typeof(BitFlag), Index4.One, new NotifyEventHandler(AccessCatName), new ComputeDelegate(AccessCatName));
            fields[5] = new FieldDescriptor("fValue", "fValue", 5, typeof(BitFlag), Index4.One, new NotifyEventHandler(AccessValue), new ComputeDelegate(AccessValue));
            fields[6] = new FieldDescriptor("fPercent", "fPercent", 6, typeof(BitFlag), Index4.One, new NotifyEventHandler(AccessPercent), new ComputeDelegate(AccessPercent));
            fields[7] = new FieldDescriptor("fBubSizes", "fBubSizes", 7, typeof(BitFlag), Index4.One, new NotifyEventHandler(AccessBubbleSizes), new ComputeDelegate(AccessBubbleSizes));
            fields[8] = new FieldDescriptor("reserved", "reserved", 8, typeof(BitField), Index4.Eleven, new NotifyEventHandler(AccessReserved), new ComputeDelegate(AccessReserved));
            fields[9] = new FieldDescriptor("rgchSep", "rgchSep", 9, typeof(PlainVariableString), new NotifyEventHandler(AccessSeparator), new ComputeDelegate(AccessSeparator));
            SetAnnotations(fields);
        }

        private void AccessRecordType(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object AccessRecordType()
        {
            return this.RecordType;
        }

        private void AccessRecordSize(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object AccessRecordSize()
        {
            return this.RecordSize;
        }

        private void AccessFrtHeader(object value)
        {
            this.FrtHeader = (FrtHeader2)value;
        }

        private object AccessFrtHeader()
        {
            return this.FrtHeader;
        }

        private void AccessSerName(object value)
        {
            this.SerName = (BitFlag)value;
        }

        private object AccessSerName()
        {
            return this.SerName;
        }

        private void AccessCatName(object value)
        {
            this.CatName = (BitFlag)value;
        }

        private object AccessCatName()
        {
            return this.CatName;
        }

        /// <summary>
        /// The field Value and the parameter value differ only by case; this.Value is the BitFlag
        /// field, and the cast throws if the object is not a BitFlag.
        /// </summary>
        private void AccessValue(object value)
        {
            this.Value = (BitFlag)value;
        }

        private object AccessValue()
        {
            return this.Value;
        }

        private void AccessPercent(object value)
        {
            this.Percent = (BitFlag)value;
        }

        private object AccessPercent()
        {
            return this.Percent;
        }

        private void AccessBubbleSizes(object value)
        {
            this.BubbleSizes = (BitFlag)value;
        }

        private object AccessBubbleSizes()
        {
            return this.BubbleSizes;
        }

        private void AccessReserved(object value)
        {
            this.Reserved = (BitField)value;
        }

        private object AccessReserved()
        {
            return this.Reserved;
        }

        /// <summary>
        /// The separator setter accepts only a PlainVariableString, the type ReadBody creates and
        /// Render writes.
        /// </summary>
        private void AccessSeparator(object value)
        {
            this.Separator = (PlainVariableString)value;
        }

        private object AccessSeparator()
        {
            return this.Separator;
        }
    }
}
