#region AssemblyReference
#endregion AssemblyReference

/// <summary>
/// A record made of four single-byte flags.
/// </summary>
internal class ByteFlagsRecord : SizedRecord {
    /// <summary>
    /// The first flag.
    /// </summary>
    [FieldId(0UL)]
    public BitFlag FirstFlag;
    /// <summary>
    /// The second flag.
    /// </summary>
    [FieldId(1UL)]
    public BitFlag SecondFlag;
    /// <summary>
    /// The third flag.
    /// </summary>
    [FieldId(2UL)]
    public BitFlag ThirdFlag;
    /// <summary>
    /// The fourth flag.
    /// </summary>
    [FieldId(3UL)]
    public BitFlag FourthFlag;

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="reader">The binary reader object.</param>
    public ByteFlagsRecord(RecordReader reader)
        : base(reader) {
    }

    /// <summary>
    /// The four one-byte flags are read and written in the same fixed order.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        FirstFlag = new BitFlag(reader);
        SecondFlag = new BitFlag(reader);
        ThirdFlag = new BitFlag(reader);
        FourthFlag = new BitFlag(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        writer.Write(FirstFlag);
        writer.Write(SecondFlag);
        writer.Write(ThirdFlag);
        writer.Write(FourthFlag);
    }
}
