/*
 * Keeps a 16-byte header of four UInt32 fields followed by a list of 8-byte low/high entries.
 * Entries arrive either through AddEntry, which keeps nextIndex and entryCount in step with the
 * list, or through ReadBody, which parses them from the stream after the header. WriteBody emits
 * the header and then each entry and recomputes dataSize, and CreateCopy gives the copy its own
 * cloned entries.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class IndexTable : Record
    {
        private const Int32 HeaderSize = 16;
        /// <summary>
        /// Holds only IndexEntry objects; WriteBody, CreateCopy and ToEntryArray all cast each
        /// element to that type.
        /// </summary>
        private ArrayList entries;

        [FieldLayoutAttribute(0, 4)]
        private UInt32 flags;

        [FieldLayoutAttribute(4, 4)]
        private UInt32 nextIndex;

        [FieldLayoutAttribute(12, 4)]
        private UInt32 entryCount;

        [FieldLayoutAttribute(8, 4)]
        private UInt32 checksum;

        public IndexTable(Record parent) : base(parent)
        {
            entries = new ArrayList();
        }

        public IndexTable(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
            entries = new ArrayList();
        }

        public void AddEntry(UInt32 low, UInt32 high)
        {
            IndexEntry entry;
            entry = new IndexEntry(low, high);
            entries.Add(entry);
            // nextIndex is one more than the entry count: after the third AddEntry it is 4 and
            // entryCount is 3. ReadBody relies on the same relation when it reads nextIndex - 1
            // entries.
            nextIndex = (UInt32)(entries.Count + 1);
            entryCount = (UInt32)entries.Count;
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            Int32 index;
            Int32 count;
            // Header fields go out in layout-offset order: flags at 0, nextIndex at 4, checksum at
            // 8 and entryCount at 12.
            a(stream, flags);
            a(stream, nextIndex);
            a(stream, checksum);
            a(stream, entryCount);
            dataSize = HeaderSize;
            index = 0;
            count = entries.Count;
            while (index < count)
            {
                ((IndexEntry)entries[index]).WriteTo(stream);
                index++;
                // dataSize ends as 16 plus 8 per entry, so three entries give 40.
                dataSize += IndexEntry.GetSize();
            }
        }

        protected override Object CreateCopy()
        {
            IndexTable copy;
            Int32 count;
            ArrayList copiedEntries;
            Int32 index;
            Object entryCopy;
            copy = (IndexTable)base.CreateCopy();
            // Each IndexEntry is cloned, and because an entry holds just two UInt32 values,
            // MemberwiseClone yields an independent copy; changing an entry in the copy leaves the
            // source's entries untouched.
            if (entries != null)
            {
                count = entries.Count;
                copiedEntries = new ArrayList(count);
                index = 0;
                while (index < count)
                {
                    entryCopy = ((IndexEntry)entries[index]).Clone();
                    copiedEntries.Add(entryCopy);
                    index++;
                }
                copy.entries = copiedEntries;
            }
            return copy;
        }

        public override void ReadBody(Stream stream)
        {
            Int32 index;
            Int32 available;
            IndexEntry entry;
            flags = b(stream);
            nextIndex = b(stream);
            checksum = b(stream);
            entryCount = b(stream);
            // Reads at most nextIndex - 1 entries and never more than fit in the body after the
            // header. With dataSize 40 only 3 fit, so a nextIndex of 5 still reads 3; a nextIndex
            // of 0 reads none.
            if (nextIndex > 0)
            {
                available = (dataSize - HeaderSize) / IndexEntry.GetSize();
                index = 0;
                while (index < nextIndex - 1 && index < available)
                {
                    entry = new IndexEntry(stream);
                    entries.Add(entry);
                    index++;
                }
            }
        }

        public IndexEntry[] ToEntryArray()
        {
            // Returns a new typed array, so adding or removing list entries afterwards does not
            // change it.
            return (IndexEntry[])entries.ToArray(typeof(IndexEntry));
        }

        public UInt32 GetFlags()
        {
            return flags;
        }

        public void SetFlags(UInt32 value)
        {
            flags = value;
        }

        public UInt32 GetNextIndex()
        {
            return nextIndex;
        }

        public UInt32 GetEntryCount()
        {
            return entryCount;
        }

        public void SetEntryCount(UInt32 value)
        {
            entryCount = value;
        }

        public UInt32 GetChecksum()
        {
            return checksum;
        }

        public void SetChecksum(UInt32 value)
        {
            checksum = value;
        }

        /// <summary>
        /// One 8-byte pair: low occupies the first four bytes and high the next four, both in
        /// ToByteArray and in the byte-array constructor.
        /// </summary>
        internal class IndexEntry : ICloneable
        {
            private const Int32 EntrySize = 8;
            private UInt32 low;
            private UInt32 high;

            public IndexEntry(Stream stream)
            {
                SetLow(Record.b(stream));
                SetHigh(Record.b(stream));
            }

            public IndexEntry(Byte[] data, Int32 offset)
            {
                SetLow(BitConverter.ToUInt32(data, offset));
                offset += 4;
                SetHigh(BitConverter.ToUInt32(data, offset));
            }

            public IndexEntry(UInt32 low, UInt32 high)
            {
                this.low = low;
                this.high = high;
            }

            public object Clone()
            {
                return (IndexEntry)MemberwiseClone();
            }

            public Byte[] ToByteArray()
            {
                Byte[] bytes;
                bytes = new Byte[GetSize()];
                // GetBytes of a UInt32 gives four bytes, filling offsets 0 to 3 and then 4 to 7 of
                // the 8-byte array.
                BitConverter.GetBytes(low).CopyTo(bytes, 0);
                BitConverter.GetBytes(high).CopyTo(bytes, 4);
                return bytes;
            }

            public void WriteTo(Stream stream)
            {
                Record.a(stream, low);
                Record.a(stream, high);
            }

            public UInt32 GetLow()
            {
                return low;
            }

            public void SetLow(UInt32 value)
            {
                low = value;
            }

            public UInt32 GetHigh()
            {
                return high;
            }

            public void SetHigh(UInt32 value)
            {
                high = value;
            }

            internal static Int32 GetSize()
            {
                return EntrySize;
            }
        }
    }
}
