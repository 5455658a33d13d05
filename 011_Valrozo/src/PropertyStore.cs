/*
 * Keeps a rich-text store together with header settings (mode, format, source and an enabled flag)
 * and converts them to and from a list of records. BuildRecord emits a header followed by the text
 * in chunks and then the formatting runs in chunks, and records the text and run lengths in the
 * header. WriteTo and WriteEntry go the other way: they read the header back into the fields and
 * load text and runs into the store. Runs are 4-byte entries on the store side and 8-byte entries
 * in records, and ExpandRuns and LoadText convert between the two. Storage() creates the store
 * when it is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

internal class PropertyStore : ChartLayoutCore
{
    private const int RunEntrySize = 8;
    private const uint AttributeVersion = 2;
    private bool isEnabled;
    private Color tint;
    private ColumnKind2 mode;
    private int runsLength;
    private int textLength;
    private RichTextDocument store;
    private Pattern source;
    private Precision format;
    public PropertyStore(OwnerContext owner, object parent)
        : base(owner, parent)
    {
        // Both constructors give mode, format, isEnabled and tint the same defaults. Only this one
        // creates the store immediately; the other leaves it to Storage().
        this.mode = ColumnKind2.e;
        this.format = Precision.Ones;
        this.isEnabled = true;
        this.tint = Color.Empty;
        this.InitializeStore();
        return;
    }
    public PropertyStore(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
        : base(owner, parent, frame, site)
    {
        this.mode = ColumnKind2.e;
        this.format = Precision.Ones;
        this.isEnabled = true;
        this.tint = Color.Empty;
    }
    private void WriteFormattingRuns(RecordList list, HeaderRecord2 header)
    {
        // Runs are expanded to 8-byte entries before chunking. The header's Size is then
        // overwritten with the expanded byte count, cast to ushort, so only the low 16 bits are
        // kept.
        if (list == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        byte[] runs = this.ExpandRuns(this.GetRunBytes());
        int length = runs != null ? runs.Length : 0;
        // With no runs, a single record is still added, carrying no chunk.
        if (runs == null)
        {
            BinaryRecord empty = (BinaryRecord)RecordFactory2.Create(RecordKind2.b1);
            empty.a(0);
            list.AddEntry(empty);
        }
        else
        {
            int offset = 0;
            while (offset < length)
            {
                // Chunks hold at most 8224 bytes, so 10000 bytes of runs become two records of
                // 8224 and 1776 bytes.
                int count = Math.Min(length - offset, 8224);
                BinaryRecord record = (BinaryRecord)RecordFactory2.Create(RecordKind2.b1);
                byte[] chunk = new byte[count];
                Buffer.BlockCopy(runs, offset, chunk, 0, count);
                record.a(chunk);
                record.a(count);
                list.AddEntry(record);
                offset += count;
            }
        }
        header.Size((ushort)length);
    }
    private void WriteTextChunks(RecordList list)
    {
        if (list == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        // Reads store directly; BuildRecord calls this only after finding the store non-null with
        // non-empty text.
        string text = this.store.RawText();
        int length = text.Length;
        int offset = 0;
        while (offset < length)
        {
            // Text is split into chunks of at most 4111 characters, one record each; for example,
            // 9000 characters become records of 4111, 4111 and 778.
            int count = Math.Min(length - offset, 4111);
            BinaryRecord record = (BinaryRecord)RecordFactory2.Create(RecordKind2.b1);
            ((RecordBase2)record).p(true);
            string part = text.Substring(offset, count);
            int size = record.c(0, part);
            record.a(size);
            offset += count;
            list.AddEntry(record);
        }
    }
    public override IDeepCopyable Copy(object target, Hashtable map, IDictionary context, bool deep)
    {
        PropertyStore copy = (PropertyStore)base.Copy(target, map, context, deep);
        // The copy gets a new store, built with the same arguments InitializeStore uses, in place
        // of whatever store reference base.Copy produced.
        copy.store = new RichTextDocument(this.h7(), this.fj(), false, true);
        return copy;
    }
    private byte[] ExpandRuns(byte[] runs)
    {
        if (runs == null)
        {
            return null;
        }
        // Each 4-byte entry goes at the start of an 8-byte slot, and the last four bytes of the
        // slot stay zero. Integer division drops trailing bytes, so 14 input bytes give 3 entries
        // and 24 output bytes.
        int count = runs.Length / 4;
        byte[] expanded = new byte[count * 8];
        for (int index = 0; index < count; index++)
        {
            Buffer.BlockCopy(runs, index * 4, expanded, index * 8, 4);
        }
        return expanded;
    }
    public void CopyFrom(PropertyStore other, IDictionary map)
    {
        if (other == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        else
        {
            // Both stores must already exist, because store is read directly here and not through
            // Storage().
            this.store.LoadState(other.store, map);
            return;
        }
    }
    internal override AttributeList BuildPropertyBag()
    {
        AttributeList list = base.BuildPropertyBag();
        list.i(3);
        list.j(2);
        this.a(list, AttributeKeys.aq, 19990000);
        this.AddVersionInfo(list);
        this.g(list);
        return list;
    }
    internal RecordList BuildRecord(Record record)
    {
        int length = 0;
        // The list is created with CommandId.k, the same kind WriteTo checks for before handing a
        // record to WriteEntry.
        RecordList list = (RecordList)ElementFactory.a(CommandId.k);
        HeaderRecord2 header = (HeaderRecord2)RecordFactory2.Create(RecordKind2.fo);
        // A missing store counts as empty text, which gives a list holding only the header.
        if (this.store == null)
        {
            length = 0;
        }
        else
        {
            length = this.store.RawText().Length;
        }
        header.Priority(this.Mode());
        header.Route(this.Format());
        // Extra carries the text length (low 16 bits). Size starts at 0 and is replaced by
        // WriteFormattingRuns when there is text.
        header.Extra((ushort)length);
        header.Size((ushort)0);
        header.IsFlagged(this.IsEnabled());
        header.Category(this.Source());
        list.InsertFirst(header);
        if (length > 0)
        {
            // Text records are appended before the run records, and runs are written only when
            // there is text.
            this.WriteTextChunks(list);
            this.WriteFormattingRuns(list, header);
        }
        return list;
    }
    internal virtual void InitializeStore()
    {
        this.store = new RichTextDocument(this.h7(), this.fj(), false, true);
        // keepsText is set each time a store is created here.
        this.keepsText = true;
    }
    internal virtual void WriteEntry(RecordList list, ControlSite site)
    {
        if (list == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        // Storage() is called first so the store exists before LoadText lays text into it; the
        // caption is cleared before the new content arrives.
        this.Storage().Caption = string.Empty;
        this.ReadHeader(list.GetFirstHeader());
        string text = list.BuildText();
        byte[] runs = list.ToBytes();
        // Text and runs are loaded only when the list yields both; otherwise only the header
        // fields change.
        if (text != null && runs != null)
        {
            this.LoadText(text, runs, site);
        }
    }
    private void LoadText(string text, byte[] runs, ControlSite site)
    {
        SortedIntMap map = new SortedIntMap();
        map.Label(text);
        if (runs != null)
        {
            // Reverses ExpandRuns by keeping only the first four bytes of each 8-byte entry, so 24
            // bytes become 12.
            int count = runs.Length / 8;
            byte[] packed = new byte[count * 4];
            for (int index = 0; index < count; index++)
            {
                Buffer.BlockCopy(runs, index * 8, packed, index * 4, 4);
            }
            map.LoadFrom(packed);
        }
        // The map carries the text as its label and, when runs were given, the packed run table.
        this.store.Layout(map, (IDictionary)null, site);
    }
    internal override void WriteTo(Record record, ControlSite site)
    {
        if (record == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        else
        {
            // Records of any other kind are ignored without error.
            if (record.w() == CommandId.k)
            {
                this.WriteEntry(record as RecordList, site);
            }
            return;
        }
    }
    private void ReadHeader(HeaderRecord2 header)
    {
        if (header == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        else
        {
            // Reads back the fields BuildRecord writes, and also stores the two lengths, Extra and
            // Size, in textLength and runsLength.
            this.mode = header.Priority();
            this.format = header.Route();
            this.source = header.Category();
            this.isEnabled = header.IsFlagged();
            this.textLength = header.Extra();
            this.runsLength = header.Size();
            return;
        }
    }
    private byte[] GetRunBytes()
    {
        // Normalizes the run table so that its first entry starts with a zero ushort and its last
        // entry starts with the text length.
        byte[] runs = this.store.GetBuffer().ToBytes();
        if (runs == null || runs.Length == 0)
        {
            // With no runs, returns two 4-byte entries: zeros first, then the text length in bytes
            // 4–5. On a little-endian machine, length 10 gives 00 00 00 00 0A 00 00 00.
            byte[] empty = new byte[8];
            byte[] lengthBytes = BitConverter.GetBytes((ushort)this.store.RawText().Length);
            empty[4] = lengthBytes[0];
            empty[5] = lengthBytes[1];
            return empty;
        }
        // Example with text length 10 and runs 05 00 01 00: the first ushort is 5, so four zero
        // bytes are prepended. The last entry then starts with 5, not 10, so 0A 00 00 00 is
        // appended, giving 12 bytes.
        if (runs[0] != 0 || runs[1] != 0)
        {
            byte[] original = runs;
            runs = new byte[original.Length + 4];
            original.CopyTo(runs, 4);
            BitConverter.GetBytes((ushort)0).CopyTo(runs, 0);
            BitConverter.GetBytes((ushort)0).CopyTo(runs, 1);
        }
        if (BitConverter.ToUInt16(runs, runs.Length - 4) != this.store.RawText().Length)
        {
            byte[] original = runs;
            runs = new byte[original.Length + 4];
            original.CopyTo(runs, 0);
            BitConverter.GetBytes((ushort)this.store.RawText().Length).CopyTo(runs, original.Length);
            BitConverter.GetBytes((ushort)0).CopyTo(runs, original.Length + 2);
        }
        return runs;
    }
    internal override AttributeList GetAttributes(Record record)
    {
        AttributeList list = this.y;
        // The bag is rebuilt only when properties changed or none is cached; otherwise the cached
        // bag in y is reused.
        if (this.propertiesChanged || this.y == null)
        {
            this.y = this.BuildPropertyBag();
            list = this.f(this.y);
        }
        this.h(list);
        this.a(list, AttributeKeys.a, this.fa());
        // The value returned is the cached bag in y.
        return this.y;
    }
    internal void AddVersionInfo(AttributeList list)
    {
        this.b(list, AttributeKeys.ap, 2u);
    }
    internal void AppendEntry(SortedIntMap entry)
    {
        // The map is handed to the store through Storage(), which creates a store first if there
        // is none.
        if (entry == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        else
        {
            ((RichTextDocument)this.Storage()).SetBuffer(entry);
            return;
        }
    }
    public Color Tint()
    {
        return this.tint;
    }
    public void SetTint(Color value)
    {
        this.tint = value;
    }
    public ColumnKind2 Mode()
    {
        return this.mode;
    }
    public void SetMode(ColumnKind2 value)
    {
        this.mode = value;
    }
    /// <summary>
    /// Unlike Storage(), this returns the field as it is, which is null until a store is created.
    /// </summary>
    internal RichTextDocument Store()
    {
        return this.store;
    }

    /// <summary>
    /// Goes through Storage(), so a store is created if one is missing.
    /// </summary>
    internal override RichTextDocument GetTextArea()
    {
        return (RichTextDocument)this.Storage();
    }
    public bool IsEnabled()
    {
        return this.isEnabled;
    }
    public void SetIsEnabled(bool value)
    {
        this.isEnabled = value;
    }
    /// <summary>
    /// Callers going through here always get a store; on an instance built by the four-argument
    /// constructor, the first call runs InitializeStore.
    /// </summary>
    public IWorksheetPart Storage()
    {
        if (this.store == null)
        {
            this.InitializeStore();
        }
        return this.store;
    }
    /// <summary>
    /// Label reads the store's Name, while SetLabel writes its Caption.
    /// </summary>
    public string Label()
    {
        return this.Storage().Name;
    }
    public void SetLabel(string value)
    {
        this.Storage().Caption = value;
    }
    public Pattern Source()
    {
        return this.source;
    }
    public void SetSource(Pattern value)
    {
        this.source = value;
    }
    public Precision Format()
    {
        return this.format;
    }
    public void SetFormat(Precision value)
    {
        this.format = value;
    }
}
