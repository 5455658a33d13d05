/*
 * Reads and writes a style record. After the type and size fields, a 16-bit value packs a 12-bit
 * index, 3 unused bits and a built-in flag. That flag chooses the body: a FlagPairRecord when set,
 * or a VariableString when clear. ReadBody splits the packed value into XfIndex, UnusedFlag and
 * BuiltInFlag, and Render packs them again. InitializeDefaults exposes the fields plus three
 * dotted paths that reach into the nested body values.
 */
#region AssemblyReference
#endregion AssemblyReference

///<summary>
///The Style Class
///</summary>
internal class StyleRecord : BiffRecordSpecification {
    ///<summary>
    ///The ixfe field of type BitField
    ///</summary>
    [FieldOrder(2u)]
    [FieldId(2UL)]
    [FieldPosition(12u)]
    public BitField XfIndex;
    ///<summary>
    ///The unused field of type BitFlag
    ///</summary>
    [FieldId(3UL)]
    [FieldPosition(3u)]
    public BitFlag UnusedFlag;
    ///<summary>
    ///The fBuiltIn field of type BitFlag
    ///</summary>
    [FieldId(4UL)]
    [FieldPosition(1u)]
    public BitFlag BuiltInFlag;
    ///<summary>
    ///The builtInData field of type FlagPairRecord
    ///</summary>
    [FieldMarker]
    [FieldId(5UL)]
    public FlagPairRecord BuiltInData;
    ///<summary>
    ///The user field of type VariableString
    ///</summary>
    [FieldMarker]
    [FieldId(6UL)]
    public VariableString UserText;

    /// <summary>
    /// Class constructor.
    /// </summary>
    public StyleRecord() {
    }
    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="reader">The binary reader object.</param>
    public StyleRecord(RecordReader reader) : base(reader) {
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // Bits 0 to 11 go to XfIndex, 12 to 14 to UnusedFlag and bit 15 to BuiltInFlag; a packed
        // value of 0x8005 gives index 5, unused 0 and built-in 1.
        BitField packed = new BitField(reader);
        ushort xfIndex;
        packed.GetBits(out xfIndex, 0, 12);
        XfIndex = new BitField(xfIndex);
        byte unused;
        packed.GetBits(out unused, 12, 3);
        UnusedFlag = new BitFlag(new byte?(unused));
        byte builtIn;
        packed.GetBits(out builtIn, 15, 1);
        BuiltInFlag = new BitFlag(new byte?(builtIn));
        if (BuiltInFlag != null) {
            byte? flag = BuiltInFlag.a();
            if (flag.HasValue) {
                // RecordSize counts only the body, so the four bytes of the type and size fields
                // are taken off the distance read since the record offset; the result bounds the
                // user string.
                ushort remaining = (ushort)(RecordSize.Value().Value - (reader.i() - GetOffset() - 4ul));
                byte? builtInValue = BuiltInFlag.a();
                // A clear flag means a user-defined style named by a string of at most remaining
                // bytes; any other value reads the built-in body instead.
                if (builtInValue.HasValue && BuiltInFlag.a().Value == 0) {
                    UserText = new VariableString(reader, (uint)remaining);
                } else {
                    BuiltInData = new FlagPairRecord(reader);
                }
            }
        }
        // The size is set from the bytes consumed from the record offset onward, header included.
        SetSize(reader.i() - GetOffset());
    }

    /// <summary>
    /// Render needs XfIndex and BuiltInFlag set, and with the flag clear UserText must be set too.
    /// </summary>
    public override void Render(RecordStreamWriter writer) {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        BitField packed = new BitField(0);
        packed.SetBits((uint)XfIndex.Value().Value, 0, 12);
        // The three unused bits are always written as zero, whatever UnusedFlag holds.
        packed.SetBits((byte)0, 12, 3);
        packed.SetBits(BuiltInFlag.a().Value, 15, 1);
        writer.Write(packed);
        byte? builtIn = BuiltInFlag.a();
        if (builtIn == 1) {
            // A built-in style without body data gets a default FlagPairRecord, which then stays
            // on the object.
            if (BuiltInData == null) {
                BuiltInData = new FlagPairRecord();
            }
            BuiltInData.Render(writer);
            return;
        }
        UserText.Render(writer);
    }

    /// <summary>
    /// Registers ten descriptors: items 2 to 4 carry the Index4 values Twelve, Three and One,
    /// matching the widths 12, 3 and 1 used when unpacking, and items 7 to 9 are primary-key paths
    /// into UserText and BuiltInData.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] items = new FieldDescriptor[10];
        items[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(RecordTypeValue), new ComputeDelegate(RecordTypeValue));
        items[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(RecordSizeValue), new ComputeDelegate(RecordSizeValue));
        items[2] = new FieldDescriptor("ixfe", "ixfe", 2, typeof(BitField), new Index4?(Index4.Twelve), new ErrorCode?(ErrorCode.d), new NotifyEventHandler(XfIndexValue), new ComputeDelegate(XfIndexValue));
        items[3] = new FieldDescriptor("unused", "unused", 3, typeof(BitFlag), new Index4?(Index4.Three), new NotifyEventHandler(UnusedFlagValue), new ComputeDelegate(UnusedFlagValue));
        items[4] = new FieldDescriptor("fBuiltIn", "fBuiltIn", 4, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(BuiltInFlagValue), new ComputeDelegate(BuiltInFlagValue));
        items[5] = new FieldDescriptor("builtInData", "builtInData", 5, typeof(FlagPairRecord), default(Index4?), default(ErrorCode?), default(FunctionId2?), true, new NotifyEventHandler(BuiltInDataValue), new ComputeDelegate(BuiltInDataValue));
        items[6] = new FieldDescriptor("user", "user", 6, typeof(VariableString), default(Index4?), default(ErrorCode?), default(FunctionId2?), true, new NotifyEventHandler(UserTextValue), new ComputeDelegate(UserTextValue));
        items[7] = new PrimaryKeyFieldDescriptor("user.text", "user.text", 7, typeof(string), new NotifyEventHandler(UserTextString), new ComputeDelegate(UserTextString));
        items[8] = new PrimaryKeyFieldDescriptor("builtInData.istyBuiltIn", "builtInData.istyBuiltIn", 8, typeof(BitFlag), new NotifyEventHandler(BuiltInStyleValue), new ComputeDelegate(BuiltInStyleValue));
        items[9] = new PrimaryKeyFieldDescriptor("builtInData.iLevel", "builtInData.iLevel", 9, typeof(BitFlag), new NotifyEventHandler(BuiltInLevelValue), new ComputeDelegate(BuiltInLevelValue));
        SetAnnotations(items);
    }

    /// <summary>
    /// Setters cast the boxed value, so a value of another type throws InvalidCastException.
    /// </summary>
    private void RecordTypeValue(object value) {
        RecordType = ((BitField)value);
    }

    private object RecordTypeValue() {
        return RecordType;
    }

    private void RecordSizeValue(object value) {
        RecordSize = ((BitField)value);
    }

    private object RecordSizeValue() {
        return RecordSize;
    }

    private void XfIndexValue(object value) {
        XfIndex = ((BitField)value);
    }

    private object XfIndexValue() {
        return XfIndex;
    }

    private void UnusedFlagValue(object value) {
        UnusedFlag = ((BitFlag)value);
    }

    private object UnusedFlagValue() {
        return UnusedFlag;
    }

    private void BuiltInFlagValue(object value) {
        BuiltInFlag = ((BitFlag)value);
    }

    private object BuiltInFlagValue() {
        return BuiltInFlag;
    }

    private void BuiltInDataValue(object value) {
        BuiltInData = ((FlagPairRecord)value);
    }

    private object BuiltInDataValue() {
        return BuiltInData;
    }

    private void UserTextValue(object value) {
        UserText = ((VariableString)value);
    }

    private object UserTextValue() {
        return UserText;
    }

    /// <summary>
    /// user.text is exposed as a plain string: the setter wraps it in a new VariableString, and the
    /// getter gives null when there is no user text.
    /// </summary>
    private void UserTextString(object value) {
        UserText = new VariableString((string)value);
    }

    private object UserTextString() {
        if (UserText != null) {
            return UserText.ToString();
        }
        return null;
    }

    /// <summary>
    /// The builtInData paths map istyBuiltIn to FirstFlag and iLevel to SecondFlag, and need
    /// BuiltInData to be set, as it is after a built-in record is read or rendered or after it is
    /// assigned through builtInData.
    /// </summary>
    private void BuiltInStyleValue(object value) {
        BuiltInData.FirstFlag = (BitFlag)value;
    }

    private object BuiltInStyleValue() {
        return BuiltInData.FirstFlag;
    }

    private void BuiltInLevelValue(object value) {
        // The incoming value is taken as a BitFlag, or else unboxed as a byte; any other boxed
        // type throws InvalidCastException.
        BuiltInData.SecondFlag = value is BitFlag ? (BitFlag)value : new BitFlag(new byte?((byte)value));
    }

    private object BuiltInLevelValue() {
        return BuiltInData.SecondFlag;
    }
}
