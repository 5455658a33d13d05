/*
 * Holds one record with three short strings and a 16-bit flag word, and moves it to and from a
 * byte buffer through BinaryAccessor. ReadFields and WriteFields share one layout. The flag word
 * sits at offset 0, followed by one length byte each for name, title and note at offsets 2 to 4,
 * then the three strings in that order. On write a closing zero byte follows the strings. The five
 * bools and the level are separate views of bits in that flag word, and each string setter also
 * updates its length byte, so strings and lengths stay paired when set through these methods.
 */
using System.Text;
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class ContactRecord : RecordBase2
    {
        private const int HeaderSize = 5;
        /// <summary>
        /// 992 is 0x3E0, bits 5 through 9 of the flag word; GetLevel and SetLevel pass the same
        /// value and shift by 5, as LevelShift does.
        /// </summary>
        private const ushort LevelMask = 992;
        private const int LevelShift = 5;
        [FieldLayout(0, 4, FieldKind.Packed)]
        private bool isDeleted;
        [FieldLayout(0, 1, FieldKind.Packed)]
        private bool isVisible;
        [FieldLayout(0, 2, FieldKind.Packed)]
        private bool isHidden;
        [FieldLayout(0, 0, FieldKind.Packed)]
        private bool isLocked;
        [FieldLayout(0, 3, FieldKind.Packed)]
        private bool isArchived;
        [FieldLayout(2, 1)]
        private byte nameLength;
        [FieldLayout(3, 1)]
        private byte titleLength;
        private string name;
        private string title;
        private string note;
        [FieldLayout(4, 1)]
        private byte noteLength;
        [FieldLayout(0, 2)]
        private ushort flags;
        /// <summary>
        /// A new record starts with empty strings, so GetName, GetTitle and GetNote return empty
        /// rather than null and GetSize counts 0 for each.
        /// </summary>
        public ContactRecord()
        {
            name = string.Empty;
            title = string.Empty;
            note = string.Empty;
            this.z(144);
        }
        public ContactRecord(int value)
            : base(value)
        {
            name = string.Empty;
            title = string.Empty;
            note = string.Empty;
            this.z(144);
        }
        public ContactRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            name = string.Empty;
            title = string.Empty;
            note = string.Empty;
            this.z(144);
        }
        /// <summary>
        /// Adds the 5-byte header, the size of each string and 1 for the closing zero byte that
        /// WriteFields appends. With name "Hi" and empty title and note this is 5 + (4 + 1) + 0 + 0
        /// + 1 = 11; with all three empty it is 6.
        /// </summary>
        internal override int GetSize(SerializationContext context)
        {
            return 5 + GetStringSize(name) + GetStringSize(title) + GetStringSize(note) + 1;
        }
        /// <summary>
        /// Returns 0 for null or empty text, otherwise the UTF-16 byte count plus 1, so each
        /// character counts 2 bytes: "Hi" gives 4 + 1 = 5.
        /// </summary>
        private int GetStringSize(string text)
        {
            if (text == null || text.Length == 0)
            {
                return 0;
            }
            return System.Text.Encoding.Unicode.GetByteCount(text) + 1;
        }
        /// <summary>
        /// Writes the header, the three strings and a zero byte, then sets dataSize from how far
        /// offset moved, so dataSize reflects what WriteStringRef actually consumed.
        /// </summary>
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            int start = offset;
            // The whole flag word goes first and the five bools are written over bits 0 to 4
            // afterwards, so the bools win over whatever those bits held in flags, while bits
            // above 4, such as the level, come from flags.
            accessor.WriteUInt16(offset, flags);
            accessor.WriteBool(offset, isLocked, 0);
            accessor.WriteBool(offset, isVisible, 1);
            accessor.WriteBool(offset, isHidden, 2);
            accessor.WriteBool(offset, isArchived, 3);
            accessor.WriteBool(offset, isDeleted, 4);
            accessor.WriteByte(offset + 2, nameLength);
            accessor.WriteByte(offset + 3, titleLength);
            accessor.WriteByte(offset + 4, noteLength);
            offset += 5;
            accessor.WriteStringRef(ref offset, name);
            accessor.WriteStringRef(ref offset, title);
            accessor.WriteStringRef(ref offset, note);
            accessor.WriteByte(offset, (byte)0);
            offset++;
            dataSize = offset - start;
        }
        /// <summary>
        /// Reads the layout WriteFields produces; the trailing zero byte is not read, and size is
        /// not checked against the string lengths.
        /// </summary>
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            // flags keeps the whole word, including bits 0 to 4 that are also decoded into the
            // bools, so GetLevel works on the value as read.
            flags = accessor.ReadUInt16(offset);
            isLocked = accessor.HasBit(offset, 0);
            isVisible = accessor.HasBit(offset, 1);
            isHidden = accessor.HasBit(offset, 2);
            isArchived = accessor.HasBit(offset, 3);
            isDeleted = accessor.HasBit(offset, 4);
            nameLength = accessor.ReadByte(offset + 2);
            titleLength = accessor.ReadByte(offset + 3);
            noteLength = accessor.ReadByte(offset + 4);
            offset += 5;
            // Each string takes its count from its length byte and advances offset, so the three
            // must be read in header order: name, title, note.
            name = accessor.ReadFixedString(ref offset, nameLength);
            title = accessor.ReadFixedString(ref offset, titleLength);
            note = accessor.ReadFixedString(ref offset, noteLength);
        }
        public string GetName()
        {
            return name;
        }
        /// <summary>
        /// Stores the value and its character count as the length byte; null gives 0, and the byte
        /// cast keeps only the low 8 bits, so a 300-character name stores 44.
        /// </summary>
        public void SetName(string value)
        {
            name = value;
            nameLength = value == null ? (byte)0 : (byte)value.Length;
        }
        public byte GetNameLength()
        {
            return nameLength;
        }
        public bool GetIsDeleted()
        {
            return isDeleted;
        }
        public void SetIsDeleted(bool value)
        {
            isDeleted = value;
        }
        public bool GetIsVisible()
        {
            return isVisible;
        }
        public void SetIsVisible(bool value)
        {
            isVisible = value;
        }
        public bool GetIsHidden()
        {
            return isHidden;
        }
        public void SetIsHidden(bool value)
        {
            isHidden = value;
        }
        public bool GetIsLocked()
        {
            return isLocked;
        }
        public void SetIsLocked(bool value)
        {
            isLocked = value;
        }
        public bool GetIsArchived()
        {
            return isArchived;
        }
        public void SetIsArchived(bool value)
        {
            isArchived = value;
        }
        internal override int GetFixedSize()
        {
            return 5;
        }
        public string GetTitle()
        {
            return title;
        }
        public void SetTitle(string value)
        {
            title = value;
            titleLength = value == null ? (byte)0 : (byte)value.Length;
        }
        public byte GetTitleLength()
        {
            return titleLength;
        }
        /// <summary>
        /// Passes flags and 992 (bits 5 to 9) to RecordBase2.a, then shifts the result right by 5.
        /// </summary>
        public ushort GetLevel()
        {
            return (ushort)(RecordBase2.a(flags, (ushort)992) >> 5);
        }
        /// <summary>
        /// Shifts the value left by 5 before passing it with 992 to RecordBase2.a, which takes
        /// flags by reference; level 3 is passed as 96.
        /// </summary>
        public void SetLevel(ushort value)
        {
            RecordBase2.a(ref flags, (ushort)992, (ushort)(value << 5));
        }
        public string GetNote()
        {
            return note;
        }
        public void SetNote(string value)
        {
            note = value;
            noteLength = value == null ? (byte)0 : (byte)value.Length;
        }
        public byte GetNoteLength()
        {
            return noteLength;
        }
    }
}
