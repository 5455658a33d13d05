/*
 * Reads and writes a spreadsheet record that defines a name. A 16-bit option word is unpacked into
 * one-bit flags and a six-bit group value. After it come fixed header fields, then either the
 * name's characters or, when the built-in flag is set, an index into a fixed table of fourteen
 * built-in names, then formula tokens and any trailing bytes. ReadBody fills the public fields in
 * stream order, and Render and WriteTo write them back in that order, overwriting the formula size
 * with the measured token length. InitializeDefaults exposes each field by name through setter and
 * getter delegates, with the name text surfaced as a string through GetName and SetName.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class NameRecord : BiffRecordSpecification
    {
        /// <summary>
        /// Bit 0 of the option word. The FieldPosition values on these flags equal the bit widths
        /// ReadBody extracts: 1 for each single flag and 6 for GroupFlag.
        /// </summary>
        [FieldId(2UL)]
        [FieldPosition(1U)]
        [FieldOrder(2U)]
        public BitFlag IsHidden;

        [FieldId(3UL)]
        [FieldPosition(1U)]
        public BitFlag IsFunction;

        [FieldId(4UL)]
        [FieldPosition(1U)]
        public BitFlag IsObjectReference;

        [FieldId(5UL)]
        [FieldPosition(1U)]
        public BitFlag IsProcedure;

        [FieldId(6UL)]
        [FieldPosition(1U)]
        public BitFlag CalculatesExpression;

        [FieldId(7UL)]
        [FieldPosition(1U)]
        public BitFlag IsBuiltIn;

        /// <summary>
        /// Six-bit value from bits 6 to 11 of the option word, kept in a byte-sized BitFlag, so its
        /// range is 0 to 63.
        /// </summary>
        [FieldId(8UL)]
        [FieldPosition(6U)]
        public BitFlag GroupFlag;

        /// <summary>
        /// Bit 12 of the option word, read and written back at the same position by both Render and
        /// WriteTo.
        /// </summary>
        [FieldId(9UL)]
        [FieldPosition(1U)]
        public BitFlag Reserved1;

        [FieldId(10UL)]
        [FieldPosition(1U)]
        public BitFlag IsPublished;

        [FieldId(11UL)]
        [FieldPosition(1U)]
        public BitFlag IsWorkbookParameter;

        [FieldId(12UL)]
        [FieldPosition(1U)]
        public BitFlag Reserved2;

        /// <summary>
        /// Read from the stream as its own value after the option word, unlike the flags above,
        /// which share one value.
        /// </summary>
        [FieldId(13UL)]
        public BitFlag KeyboardShortcut;

        /// <summary>
        /// Character count handed to FixedString for a user-defined name; SetName sets it from the
        /// text, and WriteTo sets it to 1 when the text matches a built-in name.
        /// </summary>
        [FieldId(14UL)]
        public BitFlag NameLength;

        /// <summary>
        /// Size of the formula token data. ReadBody reads tokens only when it is above zero, and
        /// Render and WriteTo overwrite it with the measured byte count.
        /// </summary>
        [FieldId(15UL)]
        public BitField FormulaSize;

        [FieldId(16UL)]
        public BitField Reserved3;

        [FieldId(17UL)]
        public BitField SheetIndex;

        [FieldId(18UL)]
        public BitFlag Reserved4;

        [FieldId(19UL)]
        public BitFlag Reserved5;

        [FieldId(20UL)]
        public BitFlag Reserved6;

        [FieldId(21UL)]
        public BitFlag Reserved7;

        /// <summary>
        /// Holds either the characters read from the stream or the built-in name chosen by
        /// DefaultNameIndex; WriteTo matches this text against the same built-in table.
        /// </summary>
        [FieldId(22UL)]
        public FixedString NameText;

        [FieldId(23UL)]
        public EntryListRecord2 FormulaTokens;

        /// <summary>
        /// Bytes left in the record after the tokens, sized from RecordSize in ReadBody and written
        /// back as they are.
        /// </summary>
        [FieldId(24UL)]
        public OffsetRecord ExtraData;
        /// <summary>
        /// Has no FieldId and no descriptor; it is filled only on the built-in path, and Render
        /// writes it after a zero value.
        /// </summary>
        public BitFlag DefaultNameIndex;
        public NameRecord()
        {
        }

        public NameRecord(RecordReader reader) : base(reader)
        {
        }

        public override void ReadBody(RecordReader reader)
        {
            // The header comes first; RecordSize is used again at the end of ReadBody to work out
            // how much trailing data remains.
            this.RecordType = new BitField(reader);
            this.RecordSize = new BitField(reader);
            // One value holding all the option bits; each GetBits call takes a start bit and a
            // width, so (6, 6) extracts bits 6 through 11.
            BitField bits = new BitField(reader);
            byte hidden;
            bits.GetBits(out hidden, 0, 1);
            this.IsHidden = new BitFlag(new byte?(hidden));
            byte function;
            bits.GetBits(out function, 1, 1);
            this.IsFunction = new BitFlag(new byte?(function));
            byte objectReference;
            bits.GetBits(out objectReference, 2, 1);
            this.IsObjectReference = new BitFlag(new byte?(objectReference));
            byte procedure;
            bits.GetBits(out procedure, 3, 1);
            this.IsProcedure = new BitFlag(new byte?(procedure));
            byte calculatesExpression;
            bits.GetBits(out calculatesExpression, 4, 1);
            this.CalculatesExpression = new BitFlag(new byte?(calculatesExpression));
            // Example: an option word of 0x0020 has only bit 5 set, so IsBuiltIn becomes 1 and
            // every other flag 0.
            byte builtIn;
            bits.GetBits(out builtIn, 5, 1);
            this.IsBuiltIn = new BitFlag(new byte?(builtIn));
            byte group;
            bits.GetBits(out group, 6, 6);
            this.GroupFlag = new BitFlag(new byte?(group));
            byte reserved1;
            bits.GetBits(out reserved1, 12, 1);
            this.Reserved1 = new BitFlag(new byte?(reserved1));
            byte published;
            bits.GetBits(out published, 13, 1);
            this.IsPublished = new BitFlag(new byte?(published));
            byte workbookParameter;
            bits.GetBits(out workbookParameter, 14, 1);
            this.IsWorkbookParameter = new BitFlag(new byte?(workbookParameter));
            byte reserved2;
            bits.GetBits(out reserved2, 15, 1);
            this.Reserved2 = new BitFlag(new byte?(reserved2));
            // The remaining fixed fields follow in stream order, each constructor reading its own
            // value from the reader.
            this.KeyboardShortcut = new BitFlag(reader);
            this.NameLength = new BitFlag(reader);
            this.FormulaSize = new BitField(reader);
            this.Reserved3 = new BitField(reader);
            this.SheetIndex = new BitField(reader);
            this.Reserved4 = new BitFlag(reader);
            this.Reserved5 = new BitFlag(reader);
            this.Reserved6 = new BitFlag(reader);
            this.Reserved7 = new BitFlag(reader);
            // Only a present flag equal to 0 counts as user-defined; a flag of 1, or a missing
            // value, takes the built-in path.
            byte? builtInFlag = this.IsBuiltIn.Value;
            byte valueOrDefault = builtInFlag.GetValueOrDefault();
            if (valueOrDefault == 0 && builtInFlag != null)
            {
                // NameLength sets how many characters FixedString reads.
                this.NameText = new FixedString(reader, (ulong)this.NameLength.Value.Value);
            }
            else
            {
                // Two values are read and the second replaces the first, so the second is the
                // index; Render writes a zero before the index to keep the same layout.
                this.DefaultNameIndex = new BitFlag(reader);
                this.DefaultNameIndex = new BitFlag(reader);
                // An index outside 0 to 13, or a missing value, leaves the name text empty.
                string text = "";
                byte? index = this.DefaultNameIndex.Value;
                byte valueOrDefault2 = index.GetValueOrDefault();
                if (index != null)
                {
                    // This table matches the one in WriteTo: index 6 yields "Print_Area", and
                    // WriteTo maps "Print_Area" back to 6.
                    switch (valueOrDefault2)
                    {
                        case 0:
                            text = "Consolidate_Area";
                            break;

                        case 1:
                            text = "Auto_Open";
                            break;

                        case 2:
                            text = "Auto_Close";
                            break;

                        case 3:
                            text = "Extract";
                            break;

                        case 4:
                            text = "Database";
                            break;

                        case 5:
                            text = "Criteria";
                            break;

                        case 6:
                            text = "Print_Area";
                            break;

                        case 7:
                            text = "Print_Titles";
                            break;

                        case 8:
                            text = "Recorder";
                            break;

                        case 9:
                            text = "Data_Form";
                            break;

                        case 10:
                            text = "Auto_Activate";
                            break;

                        case 11:
                            text = "Auto_Deactivate";
                            break;

                        case 12:
                            text = "Sheet_Title";
                            break;

                        case 13:
                            text = "_FilterDatabase";
                            break;
                    }
                }
                this.NameText = new FixedString(text);
            }
            // Tokens, and with them any trailing data, are read only when the formula size is
            // present and above zero; otherwise both stay null.
            if (this.FormulaSize != null)
            {
                ushort? num = this.FormulaSize.Value;
                if (num.GetValueOrDefault() > 0 && num != null)
                {
                    this.FormulaTokens = new EntryListRecord2(reader, this.FormulaSize.Value.Value);
                    // Trailing byte count: the record size minus how far the reader has moved
                    // since this record's offset, plus 4 for the RecordType and RecordSize values
                    // that this distance includes. Example: RecordSize 30 with the reader 27 past
                    // the offset gives 30 - 27 + 4 = 7.
                    ulong num2 = this.RecordSize.Value.Value - (reader.GetPosition() - this.GetOffset()) + 4UL;
                    // When the tokens end exactly at the record's end the count is 0 and ExtraData
                    // stays null.
                    if (num2 > 0UL)
                    {
                        this.ExtraData = new OffsetRecord(reader, num2);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the record in the order ReadBody reads it. RecordSize is written as stored, not
        /// recomputed. Render does not derive IsBuiltIn from the name text as WriteTo does, so the
        /// branch taken depends only on the current flag.
        /// </summary>
        public override void Render(RecordStreamWriter writer)
        {
            writer.Write(this.RecordType);
            writer.Write(this.RecordSize);
            // Packs the flags back at the same start bits and widths ReadBody used; every flag
            // needs a value, because reading .Value of an empty nullable throws
            // InvalidOperationException.
            BitField bits = new BitField(0);
            bits.SetBits(this.IsHidden.Value.Value, 0, 1);
            bits.SetBits(this.IsFunction.Value.Value, 1, 1);
            bits.SetBits(this.IsObjectReference.Value.Value, 2, 1);
            bits.SetBits(this.IsProcedure.Value.Value, 3, 1);
            bits.SetBits(this.CalculatesExpression.Value.Value, 4, 1);
            bits.SetBits(this.IsBuiltIn.Value.Value, 5, 1);
            bits.SetBits(this.GroupFlag.Value.Value, 6, 6);
            bits.SetBits(this.Reserved1.Value.Value, 12, 1);
            bits.SetBits(this.IsPublished.Value.Value, 13, 1);
            bits.SetBits(this.IsWorkbookParameter.Value.Value, 14, 1);
            bits.SetBits(this.Reserved2.Value.Value, 15, 1);
            writer.Write(bits);
            writer.Write(this.KeyboardShortcut);
            writer.Write(this.NameLength);
            // Remembers where FormulaSize is written so it can be overwritten once the real token
            // length is known.
            StreamRange formulaSizeMark = writer.CurrentMark();
            writer.Write(this.FormulaSize);
            writer.Write(this.Reserved3);
            writer.Write(this.SheetIndex);
            writer.Write(this.Reserved4);
            writer.Write(this.Reserved5);
            writer.Write(this.Reserved6);
            writer.Write(this.Reserved7);
            byte? b = this.IsBuiltIn.Value;
            byte valueOrDefault = b.GetValueOrDefault();
            // Writes characters only for a user-defined name that has text; a flag of 0 with a
            // null NameText also falls through to the built-in layout.
            if (valueOrDefault == 0 && b != null && this.NameText != null)
            {
                this.NameText.Render(writer);
            }
            else
            {
                // A zero value precedes the index, matching the two values ReadBody consumes
                // before keeping the second.
                writer.Write(new BitFlag(new byte?(0)));
                this.DefaultNameIndex.Render(writer);
            }
            // Without tokens, the stored FormulaSize stays as written above.
            if (this.FormulaTokens != null)
            {
                long position = writer.GetOffset();
                this.FormulaTokens.Render(writer);
                // Byte count of the tokens: offsets 40 before and 51 after give 11, and the cast
                // below keeps only the low 16 bits.
                long num = writer.GetOffset() - position;
                // The jump back to the FormulaSize mark is wrapped in a StreamPositionRestorer
                // scope before ExtraData is written.
                using (new StreamPositionRestorer(writer))
                {
                    writer.WriteMark(formulaSizeMark);
                    // Also updates the in-memory field, so FormulaSize matches the bytes written.
                    this.FormulaSize.Value = new ushort?((ushort)num);
                    writer.Write(this.FormulaSize);
                }
            }
            if (this.ExtraData != null)
            {
                this.ExtraData.Render(writer);
            }
        }

        /// <summary>
        /// Registers 25 descriptors, each pairing a field name and number with a setter and a
        /// getter delegate. NameText has no descriptor of its own and is reached as the string
        /// field "Name" through SetName and GetName.
        /// </summary>
        public override void InitializeDefaults()
        {
            FieldDescriptor[] array = new FieldDescriptor[25];
            array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordTypeField), new ComputeDelegate(this.GetRecordTypeField));
            array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSizeField), new ComputeDelegate(this.GetRecordSizeField));
            // Index4.One and Index4.Six pair with the 1- and 6-bit widths these flags take in the
            // option word; only fHidden also passes an ErrorCode.
            array[2] = new FieldDescriptor("fHidden", "fHidden", 2, typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.Reserved), new NotifyEventHandler(this.SetHiddenField), new ComputeDelegate(this.GetHiddenField));
            array[3] = new FieldDescriptor("fFunc", "fFunc", 3, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetFunctionField), new ComputeDelegate(this.GetFunctionField));
            array[4] = new FieldDescriptor("fOB", "fOB", 4, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetObjectReferenceField), new ComputeDelegate(this.GetObjectReferenceField));
            array[5] = new FieldDescriptor("fProc", "fProc", 5, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetProcedureField), new ComputeDelegate(this.GetProcedureField));
            array[6] = new FieldDescriptor("fCalcExp", "fCalcExp", 6, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetCalculatesExpressionField), new ComputeDelegate(this.GetCalculatesExpressionField));
            array[7] = new FieldDescriptor("fBuiltIn", "fBuiltIn", 7, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetBuiltInField), new ComputeDelegate(this.GetBuiltInField));
            array[8] = new FieldDescriptor("fGrp", "fGrp", 8, typeof(BitFlag), new Index4?(Index4.Six), new NotifyEventHandler(this.SetGroupField), new ComputeDelegate(this.GetGroupField));
            array[9] = new FieldDescriptor("fReserved1", "fReserved1", 9, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetReserved1Field), new ComputeDelegate(this.GetReserved1Field));
            array[10] = new FieldDescriptor("fPublished", "fPublished", 10, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetPublishedField), new ComputeDelegate(this.GetPublishedField));
            array[11] = new FieldDescriptor("fWorkBookParam", "fWorkBookParam", 11, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetWorkbookParameterField), new ComputeDelegate(this.GetWorkbookParameterField));
            array[12] = new FieldDescriptor("fReserved2", "fReserved2", 12, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetReserved2Field), new ComputeDelegate(this.GetReserved2Field));
            // From here on no Index4 width is passed, since these fields are read as whole values
            // rather than from the option word.
            array[13] = new FieldDescriptor("chKey", "chKey", 13, typeof(BitFlag), new NotifyEventHandler(this.SetKeyboardShortcutField), new ComputeDelegate(this.GetKeyboardShortcutField));
            array[14] = new FieldDescriptor("cch", "cch", 14, typeof(BitFlag), new NotifyEventHandler(this.SetNameLengthField), new ComputeDelegate(this.GetNameLengthField));
            array[15] = new FieldDescriptor("cce", "cce", 15, typeof(BitField), new NotifyEventHandler(this.SetFormulaSizeField), new ComputeDelegate(this.GetFormulaSizeField));
            array[16] = new FieldDescriptor("reserved3", "reserved3", 16, typeof(BitField), new NotifyEventHandler(this.SetReserved3Field), new ComputeDelegate(this.GetReserved3Field));
            array[17] = new FieldDescriptor("itab", "itab", 17, typeof(BitField), new NotifyEventHandler(this.SetSheetIndexField), new ComputeDelegate(this.GetSheetIndexField));
            array[18] = new FieldDescriptor("reserved4", "reserved4", 18, typeof(BitFlag), new NotifyEventHandler(this.SetReserved4Field), new ComputeDelegate(this.GetReserved4Field));
            array[19] = new FieldDescriptor("reserved5", "reserved5", 19, typeof(BitFlag), new NotifyEventHandler(this.SetReserved5Field), new ComputeDelegate(this.GetReserved5Field));
            array[20] = new FieldDescriptor("reserved6", "reserved6", 20, typeof(BitFlag), new NotifyEventHandler(this.SetReserved6Field), new ComputeDelegate(this.GetReserved6Field));
            array[21] = new FieldDescriptor("reserved7", "reserved7", 21, typeof(BitFlag), new NotifyEventHandler(this.SetReserved7Field), new ComputeDelegate(this.GetReserved7Field));
            array[22] = new FieldDescriptor("rgce", "rgce", 22, typeof(EntryListRecord2), new NotifyEventHandler(this.SetFormulaTokensField), new ComputeDelegate(this.GetFormulaTokensField));
            array[23] = new FieldDescriptor("rgcb", "rgcb", 23, typeof(OffsetRecord), new NotifyEventHandler(this.SetExtraDataField), new ComputeDelegate(this.GetExtraDataField));
            // Values set through "Name" go through SetName, so they also update NameLength, and
            // null or empty strings are ignored.
            array[24] = new FieldDescriptor("Name", "Name", 24, typeof(string), new NotifyEventHandler(this.SetNameField), new ComputeDelegate(this.GetNameField));
            this.SetAnnotations(array);
        }

        /// <summary>
        /// Returns the text held by NameText: the stored characters for a user-defined name, or the
        /// table entry after ReadBody took the built-in path.
        /// </summary>
        public string GetName()
        {
            return this.NameText.Text();
        }

        /// <summary>
        /// Null and empty strings leave both NameText and NameLength unchanged.
        /// </summary>
        public void SetName(string value)
        {
            if (value != null)
            {
                if (value.Length > 0)
                {
                    this.NameText = new FixedString(value);
                    // The cast keeps only the low 8 bits, so a 300-character name records a length
                    // of 44 while NameText keeps all 300 characters.
                    this.NameLength.Value = new byte?((byte)value.Length);
                }
            }
        }

        /// <summary>
        /// Writes the record through a RecordWriter after first deciding from the name text whether
        /// it is built-in. A match changes this record itself: IsBuiltIn and NameLength both become
        /// 1.
        /// </summary>
        public override void WriteTo(RecordWriter writer)
        {
            // This mark is taken before the header and passed at the end, with this record, to
            // WriteSizedRecordAlias.
            StreamRange mark = writer.CreateMark("");
            this.RecordType.Render(writer);
            this.RecordSize.Render(writer);
            string text = this.NameText.Text();
            int num = 0;
            // Each of the fourteen built-in names sets the index written below: "Print_Area" gives
            // 6 and "_FilterDatabase" gives 13. Other text leaves IsBuiltIn and NameLength
            // unchanged and the index at 0, so a record already flagged built-in whose text
            // matches nothing writes index 0.
            switch (text)
            {
                case "Consolidate_Area":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 0;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Auto_Open":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 1;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Auto_Close":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 2;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Extract":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 3;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Database":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 4;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Criteria":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 5;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Print_Area":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 6;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Print_Titles":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 7;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Recorder":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 8;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Data_Form":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 9;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Auto_Activate":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 10;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Auto_Deactivate":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 11;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "Sheet_Title":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 12;
                    this.NameLength.Value = new byte?(1);
                    break;

                case "_FilterDatabase":
                    this.IsBuiltIn.Value = new byte?(1);
                    num = 13;
                    this.NameLength.Value = new byte?(1);
                    break;
            }
            // Same packing as Render, but IsBuiltIn may have just been set by the match above.
            BitField bits = new BitField(0);
            bits.SetBits(this.IsHidden.Value.Value, 0, 1);
            bits.SetBits(this.IsFunction.Value.Value, 1, 1);
            bits.SetBits(this.IsObjectReference.Value.Value, 2, 1);
            bits.SetBits(this.IsProcedure.Value.Value, 3, 1);
            bits.SetBits(this.CalculatesExpression.Value.Value, 4, 1);
            bits.SetBits(this.IsBuiltIn.Value.Value, 5, 1);
            bits.SetBits(this.GroupFlag.Value.Value, 6, 6);
            bits.SetBits(this.Reserved1.Value.Value, 12, 1);
            bits.SetBits(this.IsPublished.Value.Value, 13, 1);
            bits.SetBits(this.IsWorkbookParameter.Value.Value, 14, 1);
            bits.SetBits(this.Reserved2.Value.Value, 15, 0);
            writer.Write(bits);
            this.KeyboardShortcut.Render(writer);
            this.NameLength.Render(writer);
            // Stream position of FormulaSize, saved so the measured token length can be written
            // there after the body.
            long position = writer.GetStream().Position;
            this.FormulaSize.Render(writer);
            this.Reserved3.Render(writer);
            this.SheetIndex.Render(writer);
            this.Reserved4.Render(writer);
            this.Reserved5.Render(writer);
            this.Reserved6.Render(writer);
            this.Reserved7.Render(writer);
            byte? b = this.IsBuiltIn.Value;
            byte valueOrDefault = b.GetValueOrDefault();
            // The layout follows the possibly updated flag: a matched name writes a zero and then
            // its index instead of characters.
            if (valueOrDefault == 0 && b != null)
            {
                this.NameText.Render(writer);
            }
            else
            {
                writer.Write(new BitFlag(new byte?(0)));
                writer.Write(new BitFlag(new int?(num)));
            }
            // With no tokens the measured length is 0, so WriteTo overwrites FormulaSize in every
            // case, writing 0 there, whereas Render leaves it untouched.
            long position2 = writer.GetStream().Position;
            if (this.FormulaTokens != null)
            {
                this.FormulaTokens.Render(writer);
            }
            // This size counts only the tokens, as Render does.
            long num2 = writer.GetStream().Position - position2;
            if (this.ExtraData != null)
            {
                this.ExtraData.Render(writer);
            }
            // Seeks back to the saved FormulaSize position and writes the measured count cast to
            // 16 bits; tokens spanning 11 bytes write 11.
            using (new StreamPositionRestorer(writer))
            {
                writer.GetStream().Seek(position, global::System.IO.SeekOrigin.Begin);
                writer.Write(new BitField((ushort)num2));
            }
            writer.WriteSizedRecordAlias(this, mark);
        }

        /// <summary>
        /// Each setter casts the boxed value to the field's type, so a value of another type throws
        /// InvalidCastException.
        /// </summary>
        private void SetRecordTypeField(object value)
        {
            this.RecordType = (BitField)value;
        }

        private object GetRecordTypeField()
        {
            return this.RecordType;
        }

        private void SetRecordSizeField(object value)
        {
            this.RecordSize = (BitField)value;
        }

        private object GetRecordSizeField()
        {
            return this.RecordSize;
        }

        private void SetHiddenField(object value)
        {
            this.IsHidden = (BitFlag)value;
        }

        private object GetHiddenField()
        {
            return this.IsHidden;
        }

        private void SetFunctionField(object value)
        {
            this.IsFunction = (BitFlag)value;
        }

        private object GetFunctionField()
        {
            return this.IsFunction;
        }

        private void SetObjectReferenceField(object value)
        {
            this.IsObjectReference = (BitFlag)value;
        }

        private object GetObjectReferenceField()
        {
            return this.IsObjectReference;
        }

        private void SetProcedureField(object value)
        {
            this.IsProcedure = (BitFlag)value;
        }

        private object GetProcedureField()
        {
            return this.IsProcedure;
        }

        private void SetCalculatesExpressionField(object value)
        {
            this.CalculatesExpression = (BitFlag)value;
        }

        private object GetCalculatesExpressionField()
        {
            return this.CalculatesExpression;
        }

        private void SetBuiltInField(object value)
        {
            this.IsBuiltIn = (BitFlag)value;
        }

        private object GetBuiltInField()
        {
            return this.IsBuiltIn;
        }

        private void SetGroupField(object value)
        {
            this.GroupFlag = (BitFlag)value;
        }

        private object GetGroupField()
        {
            return this.GroupFlag;
        }

        private void SetReserved1Field(object value)
        {
            this.Reserved1 = (BitFlag)value;
        }

        private object GetReserved1Field()
        {
            return this.Reserved1;
        }

        private void SetPublishedField(object value)
        {
            this.IsPublished = (BitFlag)value;
        }

        private object GetPublishedField()
        {
            return this.IsPublished;
        }

        private void SetWorkbookParameterField(object value)
        {
            this.IsWorkbookParameter = (BitFlag)value;
        }

        private object GetWorkbookParameterField()
        {
            return this.IsWorkbookParameter;
        }

        private void SetReserved2Field(object value)
        {
            this.Reserved2 = (BitFlag)value;
        }

        private object GetReserved2Field()
        {
            return this.Reserved2;
        }

        private void SetKeyboardShortcutField(object value)
        {
            this.KeyboardShortcut = (BitFlag)value;
        }

        private object GetKeyboardShortcutField()
        {
            return this.KeyboardShortcut;
        }

        private void SetNameLengthField(object value)
        {
            this.NameLength = (BitFlag)value;
        }

        private object GetNameLengthField()
        {
            return this.NameLength;
        }

        private void SetFormulaSizeField(object value)
        {
            this.FormulaSize = (BitField)value;
        }

        private object GetFormulaSizeField()
        {
            return this.FormulaSize;
        }

        private void SetReserved3Field(object value)
        {
            this.Reserved3 = (BitField)value;
        }

        private object GetReserved3Field()
        {
            return this.Reserved3;
        }

        private void SetSheetIndexField(object value)
        {
            this.SheetIndex = (BitField)value;
        }

        private object GetSheetIndexField()
        {
            return this.SheetIndex;
        }

        private void SetReserved4Field(object value)
        {
            this.Reserved4 = (BitFlag)value;
        }

        private object GetReserved4Field()
        {
            return this.Reserved4;
        }

        private void SetReserved5Field(object value)
        {
            this.Reserved5 = (BitFlag)value;
        }

        private object GetReserved5Field()
        {
            return this.Reserved5;
        }

        private void SetReserved6Field(object value)
        {
            this.Reserved6 = (BitFlag)value;
        }

        private object GetReserved6Field()
        {
            return this.Reserved6;
        }

        private void SetReserved7Field(object value)
        {
            this.Reserved7 = (BitFlag)value;
        }

        private object GetReserved7Field()
        {
            return this.Reserved7;
        }

        private void SetFormulaTokensField(object value)
        {
            this.FormulaTokens = (EntryListRecord2)value;
        }

        private object GetFormulaTokensField()
        {
            return this.FormulaTokens;
        }

        private void SetExtraDataField(object value)
        {
            this.ExtraData = (OffsetRecord)value;
        }

        private object GetExtraDataField()
        {
            return this.ExtraData;
        }

        /// <summary>
        /// Casts to string and defers to SetName, so its null and empty rules and the NameLength
        /// update apply here too.
        /// </summary>
        private void SetNameField(object value)
        {
            this.SetName((string)value);
        }

        private object GetNameField()
        {
            return this.GetName();
        }
    }
}
