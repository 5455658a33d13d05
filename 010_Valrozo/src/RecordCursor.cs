/// <summary>
/// Read-only view over an RtfParser that copies nothing, so each property reads the parser's state
/// at the moment it is accessed.
/// </summary>
internal struct RecordCursor {
    private RtfParser parser;
    internal RecordCursor(RtfParser A_0) {
        parser = A_0;
    }
    public byte[] Payload {
        get { return parser.RawData; }
    }
    public int BlockCount {
        get { return parser.BaseOffset; }
    }
    /// <summary>
    /// This and each later property read the block at the parser's current BlockIndex, so their
    /// values change whenever that index moves.
    /// </summary>
    public int Position {
        get { return parser.Blocks[parser.BlockIndex].f(); }
    }
    public BlockKind Tag {
        get { return parser.Blocks[parser.BlockIndex].h(); }
    }
    public short Flags {
        get { return parser.Blocks[parser.BlockIndex].d(); }
    }
    public int Level {
        get { return parser.Blocks[parser.BlockIndex].k(); }
    }
    public bool IsSealed {
        get { return parser.Blocks[parser.BlockIndex].c(); }
    }
    public bool IsValid {
        get { return parser.Blocks[parser.BlockIndex].g(); }
    }
}
