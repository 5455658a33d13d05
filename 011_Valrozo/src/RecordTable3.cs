/// <summary>
/// Holds four strings, two formula-token arrays, a packed uint of small enum fields, several
/// boolean flags and a list of Bounds entries, and converts them to and from the byte buffer
/// inherited from RecordBase. Prepare sizes that buffer through GetSize, then writes the flags, the
/// strings in a fixed order, each token block behind a length word and a zero word, and then the
/// entry count and the entries. Restore reads the same layout in the same order and fails if the
/// bytes it consumed differ from dataSize. recordCount mirrors the list and is recomputed by the
/// adders and the Records setter.
/// </summary>
internal class RecordTable3 : RecordBase, System.ICloneable {
    /// <summary>
    /// Selects bits 20 through 23 of flags (0xF00000); Kind masks with this value and then shifts
    /// right by HeaderShift.
    /// </summary>
    internal const uint HeaderMask = 15728640u;
    internal const int HeaderShift = 20;
    /// <summary>
    /// Selects bits 0 through 3 of flags, which Role reads and writes with no shift.
    /// </summary>
    internal const uint RoleMask = 15u;
    /// <summary>
    /// Fixed part used by GetSize: 4 bytes of flags, 2+2 bytes ahead of each of the two token
    /// blocks (8 in all), and 2 bytes for the entry count, giving 4+8+2 = 14.
    /// </summary>
    private const int FixedPartSize = 14;
    /// <summary>
    /// Selects bits 4 through 6 of flags (0x70); Phase shifts by PhaseShift. For example, flags
    /// 0x35 gives Phase 3 and Role 5.
    /// </summary>
    internal const uint PhaseMask = 112u;
    internal const int PhaseShift = 4;
    internal const string EmptyMarker = "\0";

    /// <summary>
    /// Untyped list that holds Bounds values; Prepare casts each of the first recordCount items to
    /// Bounds, so it must hold only Bounds.
    /// </summary>
    private System.Collections.ArrayList records;

    private FormulaToken[] primaryBlocks;

    private FormulaToken[] secondaryBlocks;

    /// <summary>
    /// The layout attributes give byte and bit positions in the buffer; Prepare and Restore use the
    /// same positions, e.g. visible at byte 1, bit 0.
    /// </summary>
    [FieldLayout(1, 0, FieldKind.Packed)]
    private bool visible;

    /// <summary>
    /// The four unicode flags are filled by Restore from the stored strings and passed back to the
    /// string writers, so a round trip keeps each string's encoding choice.
    /// </summary>
    private bool pathUnicode;

    private bool titleUnicode;

    private bool nameUnicode;

    private bool descriptionUnicode;

    [FieldLayout(2, 3, FieldKind.Packed)]
    private bool enabled;
    
    [FieldLayout(2, 2, FieldKind.Packed)]
    private bool locked;
    
    [FieldLayout(0, 7, FieldKind.Packed)]
    private bool hidden;
    
    [FieldLayout(1, 1, FieldKind.Packed)]
    private bool readOnly;
    
    private string title;
    
    private string path;
    
    private string description;
    
    private string name;
    
    /// <summary>
    /// Occupies bytes 0 to 3. Prepare writes it before the booleans, because the boolean bits at
    /// bytes 0 to 2 would otherwise be overwritten by the whole uint.
    /// </summary>
    [FieldLayout(0, 4)]
    private uint flags;
    
    /// <summary>
    /// Stored as a ushort, so the casts from records.Count keep only the low 16 bits once the list
    /// holds more than 65535 entries.
    /// </summary>
    private ushort recordCount;
    
    /// <summary>
    /// Each constructor sets visible, locked and enabled to true and all four strings to empty, so
    /// sizing and writing work before any setter runs.
    /// </summary>
    public RecordTable3() {
        visible = true;
        locked = true;
        enabled = true;
        name = string.Empty;
        path = string.Empty;
        description = string.Empty;
        this.title = string.Empty;
        records = new System.Collections.ArrayList();
        this.z(446);
    }

    public RecordTable3(int recordLength) : 
            base(recordLength) {
        visible = true;
        locked = true;
        enabled = true;
        name = string.Empty;
        path = string.Empty;
        description = string.Empty;
        this.title = string.Empty;
        records = new System.Collections.ArrayList();
        this.z(446);
    }

    public RecordTable3(System.IO.Stream stream, out int bytesRead) : 
            base(stream, out bytesRead) {
        visible = true;
        locked = true;
        enabled = true;
        name = string.Empty;
        path = string.Empty;
        description = string.Empty;
        this.title = string.Empty;
        records = new System.Collections.ArrayList();
        this.z(446);
    }

    public void Add(Bounds item) {
        
        // Increments the count instead of recounting; this matches the list only while all changes
        // go through these members.
        records.Add(item);
        this.recordCount++;
    }
    
    public void AddRange(System.Collections.ICollection items) {
        
        records.AddRange(items);
        // Recounts from the list after the append, so the count also reflects entries that were
        // present before.
        this.recordCount = (ushort)records.Count;
    }
    
    public void AddItems(Bounds[] items) {
        
        records.AddRange(items);
        this.recordCount = (ushort)records.Count;
    }
    
    /// <summary>
    /// base.Clone gives the copy; the token arrays are then deep-cloned and the list is rebuilt, so
    /// adding to or removing from the copy's list leaves this list unchanged. The entries
    /// themselves are added as they are.
    /// </summary>
    public object Clone() {
        RecordTable3 copy = (RecordTable3)(base.Clone());
        copy.primaryBlocks = DeepCopyHelper.DeepCloneValueArray(primaryBlocks);
        copy.secondaryBlocks = DeepCopyHelper.DeepCloneValueArray(secondaryBlocks);
        int count = records.Count;
        copy.records = new System.Collections.ArrayList(count);
        for (int index = 0; (index < count); index = (index + 1)) {
            copy.records.Add(records[index]);
        }
        return copy;
    }
    
    /// <summary>
    /// Maps the stored marker back to an empty string on read and returns any other text unchanged.
    /// </summary>
    private string FromStoredText(string text) {
        if ((text == Module.Decode("", 19))) {
            text = string.Empty;
        }
        return text;
    }
    
    /// <summary>
    /// Turns null or empty text into the stored marker. GetSize and Prepare both pass each string
    /// through here, so the computed size matches the bytes written.
    /// </summary>
    private string ToStoredText(string text) {
        if (((text == null) 
                    || (text.Length == 0))) {
            text = Module.Decode("", 8);
        }
        return text;
    }
    
    /// <summary>
    /// Compares the packed enum fields, the booleans, the four strings, and both token arrays
    /// through FormulaToken.a. It returns false for null or any object that is not a RecordTable3.
    /// </summary>
    public override bool Equals(object obj) {
        RecordTable3 other = (obj as RecordTable3);
        if ((other != null)) {
            if ((other.Path() != Path())) {
                return false;
            }
            if ((other.Kind() != this.Kind())) {
                return false;
            }
            if ((other.Visible() != this.Visible())) {
                return false;
            }
            if ((other.Title() != this.Title())) {
                return false;
            }
            if ((other.Hidden() != this.Hidden())) {
                return false;
            }
            if ((other.Name() != Name())) {
                return false;
            }
            if ((other.Role() != Role())) {
                return false;
            }
            if ((other.ReadOnly() != this.ReadOnly())) {
                return false;
            }
            if ((other.Description() != Description())) {
                return false;
            }
            if ((!FormulaToken.a(other.PrimaryBlocks(), PrimaryBlocks()))) {
                return false;
            }
            if ((other.Locked() != this.Locked())) {
                return false;
            }
            if ((other.Enabled() != Enabled())) {
                return false;
            }
            if ((other.Phase() != Phase())) {
                return false;
            }
            return FormulaToken.a(other.SecondaryBlocks(), this.SecondaryBlocks());
        }
        return false;
    }

    /// <summary>
    /// Adds each token's own size from token.a(context). When includeReaders is set, it also adds
    /// GetSupportedTypes for tokens that implement IValueReader. A null array counts as 0.
    /// </summary>
    internal static int ComputeSize(FormulaToken[] tokens, SerializationContext context, bool includeReaders) {
        
        if ((tokens != null)) {
            int count = tokens.Length;
            int size = 0;
            for (int index = 0; (index < count); index = (index + 1)) {
                FormulaToken token = tokens[index];
                size = (size + token.a(context));
                if (includeReaders) {
                    IValueReader reader = (token as IValueReader);
                    if ((reader != null)) {
                        size = (size + reader.GetSupportedTypes());
                    }
                }
            }
            return size;
        }
        return 0;
    }

    /// <summary>
    /// XORs the booleans, the enum fields, the strings and the entry count. The token arrays
    /// contribute only their lengths, so arrays of equal length with different contents hash the
    /// same.
    /// </summary>
    public override int ComputeHash() {
        int primaryCount = 0;
        if ((primaryBlocks != null)) {
            primaryCount = primaryBlocks.Length;
        }
        int secondaryCount = 0;
        if ((secondaryBlocks != null)) {
            secondaryCount = secondaryBlocks.Length;
        }
        bool hiddenValue = this.Hidden();
        int hash0 = hiddenValue.GetHashCode();
        bool visibleValue = this.Visible();
        int hash1 = (hash0 ^ visibleValue.GetHashCode());
        bool readOnlyValue = this.ReadOnly();
        int hash2 = (hash1 ^ readOnlyValue.GetHashCode());
        bool lockedValue = this.Locked();
        int hash3 = (hash2 ^ lockedValue.GetHashCode());
        bool enabledValue = Enabled();
        return (((((((((((((hash3 ^ enabledValue.GetHashCode()) ^ Role().GetHashCode()) ^ Phase().GetHashCode()) ^ this.Kind().GetHashCode()) ^ Name().GetHashCode()) ^ Path().GetHashCode()) ^ Description().GetHashCode()) ^ this.Title().GetHashCode()) ^ primaryCount.GetHashCode()) ^ secondaryCount.GetHashCode()) ^ this.RecordCount().GetHashCode())));
    }
    
    /// <summary>
    /// Total is 14 fixed bytes, plus the four stored strings, plus both token blocks, plus 8 bytes
    /// per entry. For example, with no tokens and 2 entries it is 14 + string sizes + 16.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        return (((((14 + ((RecordBase2)this).a(ToStoredText(name), nameUnicode)) + ((RecordBase2)this).a(ToStoredText(path), pathUnicode)) + ((RecordBase2)this).a(ToStoredText(description), 
                    descriptionUnicode)) + ((RecordBase2)this).a(ToStoredText(this.title), titleUnicode)) 
                    + ((ComputeSize(primaryBlocks, context, true) 
                    + ComputeSize(secondaryBlocks, context, true)) 
                    + (recordCount * 8)));
    }
    
    public override void Prepare(SerializationContext context) {
        dataSize = GetSize(context);
        rawData = new byte[dataSize];
        // The whole flags value goes first; the following calls then set single bits in bytes 0 to
        // 2 on top of it.
        this.a(0, this.flags);
        this.a(0, hidden, 7);
        this.a(1, visible, 0);
        this.a(1, readOnly, 1);
        this.a(2, locked, 2);
        this.a(2, enabled, 3);
        // Strings start after the 4-byte flags field and must be written in the order name, path,
        // description, title, which Restore reads back in the same order.
        int offset = 4;
        this.b(ref offset, ToStoredText(name), nameUnicode);
        this.b(ref offset, ToStoredText(path), pathUnicode);
        this.b(ref offset, ToStoredText(description), descriptionUnicode);
        this.b(ref offset, ToStoredText(this.title), titleUnicode);
        byte[] primaryData = ExcelReferenceParser.a(primaryBlocks, context);
        ushort primaryLength = 0;
        if ((primaryData != null)) {
            primaryLength = (ushort)primaryData.Length;
        }
        // Each token block is preceded by its byte length and then a zero word; Restore reads the
        // length and skips both words by advancing 4.
        this.a(offset, primaryLength);
        offset = (offset + 2);
        this.a(offset, ((ushort)0));
        offset = (offset + 2);
        // An absent or empty block writes only its two header words.
        if ((primaryLength > 0)) {
            this.a(offset, primaryData, 0, ((int)primaryLength));
            offset = (offset + primaryLength);
        }
        byte[] secondaryData = ExcelReferenceParser.a(secondaryBlocks, context);
        ushort secondaryLength = 0;
        if ((secondaryData != null)) {
            secondaryLength = (ushort)secondaryData.Length;
        }
        this.a(offset, secondaryLength);
        offset = (offset + 2);
        this.a(offset, ((ushort)0));
        offset = (offset + 2);
        if ((secondaryLength > 0)) {
            this.a(offset, secondaryData, 0, ((int)secondaryLength));
            offset = (offset + secondaryLength);
        }
        // The count is written from recordCount, not from the list, and each Bounds entry takes 8
        // bytes.
        this.a(offset, this.recordCount);
        offset = (offset + 2);
        for (int index = 0; (index < this.recordCount); index = (index + 1)) {
            this.a(offset, ((Bounds)(records[index])));
            offset = (offset + 8);
        }
    }
    
    public override void Restore() {
        // Reads the whole flags value first, then pulls the individual boolean bits from the same
        // bytes Prepare set.
        this.flags = this.t(0);
        this.hidden = this.f(0, 7);
        this.visible = this.f(1, 0);
        this.readOnly = this.f(1, 1);
        this.locked = this.f(2, 2);
        this.enabled = this.f(2, 3);
        int offset = 4;
        // Each read advances offset past the string and sets its unicode flag. The marker is then
        // mapped back to empty through the setter.
        this.Name(this.FromStoredText(this.a(ref offset, out this.nameUnicode)));
        this.Path(this.FromStoredText(this.a(ref offset, out this.pathUnicode)));
        this.Description(this.FromStoredText(this.a(ref offset, out this.descriptionUnicode)));
        this.Title(this.FromStoredText(this.a(ref offset, out this.titleUnicode)));
        // Reads the block length, then skips that word and the zero word that follows it.
        ushort primaryLength = this.q(offset);
        offset = (offset + 4);
        byte[] primaryData = this.e(offset, primaryLength);
        offset = (offset + primaryLength);
        ushort secondaryLength = this.q(offset);
        offset = (offset + 4);
        byte[] secondaryData = this.e(offset, secondaryLength);
        offset = (offset + secondaryLength);
        // One ByteBuffer parses both blocks, with SetBuffer swapping in the secondary bytes. The
        // lengths bound how much each parse reads.
        ByteBuffer buffer = new ByteBuffer(primaryData);
        this.primaryBlocks = ExcelReferenceParser.a(((BinaryAccessor)(buffer)), ((int)primaryLength), SerializationContext.Default2);
        buffer.SetBuffer(secondaryData);
        this.secondaryBlocks = ExcelReferenceParser.a(((BinaryAccessor)(buffer)), ((int)secondaryLength), SerializationContext.Default2);
        this.recordCount = this.q(offset);
        offset = (offset + 2);
        // The list is cleared first, so Restore replaces existing entries instead of appending to
        // them.
        this.records.Clear();
        for (int index = 0; (index < this.recordCount); index = (index + 1)) {
            this.records.Add(this.n(offset));
            offset = (offset + 8);
        }
        // Catches a length mismatch: if the fields did not consume exactly dataSize bytes, the
        // record is rejected with DataException.
        if ((offset != dataSize)) {
            throw new DataException();
        }
    }
    
    public Bounds[] Records() {
            // Returns a new array, so changing it does not change the list.
            return ((Bounds[])(records.ToArray(typeof(Bounds))));
    }
    /// <summary>
    /// Null clears the list. In both cases the count is recomputed from the list.
    /// </summary>
    public void Records(Bounds[] value) {
            records.Clear();
            if ((value != null)) {
                records.AddRange(value);
            }
            this.recordCount = (ushort)records.Count;
    }
    
    public ushort RecordCount() {
            return this.recordCount;
    }
    
    public FileKind Kind() {
            // Masks bits 20 to 23 and shifts down. For example, flags 0x00300005 gives Kind 3.
            return ((FileKind)((RecordBase2.a(this.flags, 15728640u) >> 20)));
    }
    public void Kind(FileKind value) {
            // Shifts the value into bits 20 to 23 before merging it under the same mask.
            RecordBase2.a(ref this.flags, 15728640u, (((uint)(value))) << 20);
    }
    
    public Alignment4 Role() {
            return ((Alignment4)(RecordBase2.a(this.flags, 15u)));
    }
    public void Role(Alignment4 value) {
            // Role needs no shift because its bits start at bit 0.
            RecordBase2.a(ref this.flags, 15u, (((uint)(value))));
    }
    
    public string Title() {
            return this.title;
    }
    public void Title(string value) {
            this.title = value;
    }
    
    public string Path() {
            return this.path;
    }
    public void Path(string value) {
            this.path = value;
    }
    
    public AlertStyleKind Phase() {
            return ((AlertStyleKind)((RecordBase2.a(this.flags, 112u) >> 4)));
    }
    public void Phase(AlertStyleKind value) {
            // Shifts the value up 4 before merging it under mask 0x70.
            RecordBase2.a(ref this.flags, 112u, (((uint)(value))) << 4);
    }
    
    public FormulaToken[] PrimaryBlocks() {
            return this.primaryBlocks;
    }
    public void PrimaryBlocks(FormulaToken[] value) {
            this.primaryBlocks = value;
    }
    
    public bool Visible() {
            return this.visible;
    }
    public void Visible(bool value) {
            this.visible = value;
    }
    
    public bool Enabled() {
            return this.enabled;
    }
    public void Enabled(bool value) {
            this.enabled = value;
    }
    
    public bool Locked() {
            return this.locked;
    }
    public void Locked(bool value) {
            this.locked = value;
    }
    
    public bool Hidden() {
            return this.hidden;
    }
    public void Hidden(bool value) {
            this.hidden = value;
    }
    
    public bool ReadOnly() {
            return this.readOnly;
    }
    public void ReadOnly(bool value) {
            this.readOnly = value;
    }
    
    /// <summary>
    /// Returns this class's fixed-part value of 12 to RecordBase.
    /// </summary>
    internal override int GetFixedSize(){
            return 12;
        }
    
    /// <summary>
    /// Exposes the raw packed value that Kind, Role and Phase read from.
    /// </summary>
    public uint Flags() {
            return this.flags;
    }
    
    public string Description() {
            return this.description;
    }
    public void Description(string value) {
            this.description = value;
    }
    
    public string Name() {
            return this.name;
    }
    public void Name(string value) {
            this.name = value;
    }
    
    public FormulaToken[] SecondaryBlocks() {
            return this.secondaryBlocks;
    }
    public void SecondaryBlocks(FormulaToken[] value) {
            this.secondaryBlocks = value;
    }
}
