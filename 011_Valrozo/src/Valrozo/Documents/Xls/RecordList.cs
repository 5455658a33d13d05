/*
 * Holds an ordered list of child records whose first element may be a HeaderRecord2, filled from a
 * loader delegate, AddEntry or InsertFirst. Its own body is empty: WriteBody records its position
 * and hands the list to the caller rather than writing the children. ToBytes and BuildText use
 * header values to pick which records to gather, then join their bytes or text.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class RecordList : Record
    {
        private ArrayList entries;

        public RecordList(Record parent) : base(parent)
        {
            entries = new ArrayList(3);
        }

        public RecordList(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
            entries = new ArrayList(3);
        }

        public RecordList(Record parent, Byte[] data, Int32 offset, FrameOptions loader) : base(parent, data, offset, loader)
        {
            RecordBase2[] loaded;
            entries = new ArrayList(3);
            // A null result from the loader throws an ArgumentException; otherwise the loaded
            // records become the whole list.
            loaded = loader();
            if (loaded == null)
            {
                throw new ArgumentException(Module.Decode("", 9));
            }
            entries.Clear();
            entries.AddRange(loaded);
        }

        public void AddEntry(RecordBase2 entry)
        {
            entries.Add(entry);
        }

        /// <summary>
        /// Joins text from entries start through end - 1, each cast to BinaryRecord. The count
        /// passed to b is bc() minus one, halved when the first byte is nonzero: with bc() 11, a
        /// first byte of 1 gives 5 and a first byte of 0 gives 10.
        /// </summary>
        private String BuildTextRange(Int32 start, Int32 end)
        {
            String text;
            Int32 index;
            BinaryRecord record;
            Byte[] bytes;
            Int32 length;
            text = String.Empty;
            index = start;
            while (index < end)
            {
                record = (BinaryRecord)entries[index];
                bytes = record.a4();
                length = record.bc();
                if (bytes[0] == 0)
                {
                    length = length - 1;
                }
                else
                {
                    length = (length - 1) / 2;
                }
                text += record.b(0, length);
                index = index + 1;
            }
            return text;
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            dataSize = 0;
            // The position and entry list are added only when both lists are supplied, and
            // dataSize stays 0 either way.
            if (offsets != null)
            {
                if (records != null)
                {
                    offsets.Add(dataSize + position);
                    records.Add(entries);
                }
            }
        }

        protected override Object CreateCopy()
        {
            RecordList copy;
            copy = (RecordList)base.CreateCopy();
            copy.entries = DeepCopyHelper.DeepCloneArrayList(entries);
            return copy;
        }

        public override void ReadBody(Stream stream)
        {
        }

        /// <summary>
        /// The delegate returned by v is invoked. The list is cleared before the new records are
        /// added, so repeated reloads do not pile up entries, and a null result throws before the
        /// list is touched.
        /// </summary>
        public override void ReloadEntries()
        {
            RecordBase2[] loaded;
            loaded = v()();
            if (loaded == null)
            {
                throw new ArgumentException(Module.Decode("", 0));
            }
            entries.Clear();
            entries.AddRange(loaded);
        }

        public RecordBase2[] ToEntryArray()
        {
            if (entries == null)
            {
                return null;
            }
            return (RecordBase2[])entries.ToArray(typeof(RecordBase2));
        }

        public Byte[] ToBytes()
        {
            HeaderRecord2 header;
            Byte[] result;
            Int32 size;
            Int32 collected;
            Int32 count;
            Int32 index;
            Int32 position;
            Int32 length;
            RecordBase2 entry;
            // Walks back from the last entry, summing bc() until the total reaches the header's
            // Size(), then copies those entries forward into one array. With Size() 10 and the
            // last two entries at bc() 4 and 6, the result holds the 4 bytes followed by the 6. A
            // missing header or a Size() of 0 gives null.
            header = this.GetFirstHeader();
            result = null;
            if (header != null)
            {
                size = header.Size();
                collected = 0;
                count = entries.Count;
                index = count - 1;
                while (collected < size)
                {
                    entry = (RecordBase2)entries[index];
                    collected += entry.bc();
                    index--;
                }
                if (size > 0)
                {
                    result = new Byte[size];
                }
                else
                {
                    result = null;
                }
                index = index + 1;
                position = 0;
                while (index < count)
                {
                    entry = (RecordBase2)entries[index];
                    length = entry.bc();
                    Buffer.BlockCopy(entry.a4(), 0, result, position, length);
                    position += length;
                    index++;
                }
            }
            return result;
        }

        public String BuildText()
        {
            HeaderRecord2 header;
            Int32 expected;
            Int32 count;
            Int32 collected;
            Int32 index;
            Boolean isWide;
            Int32 length;
            BinaryRecord record;
            // Returns null when there is no header, when Extra() is 0, or when the list holds only
            // the header. Otherwise it counts characters from entry 1 onward, using
            // BuildTextRange's rule, until the sum reaches Extra(), then builds text from entry 1
            // through the last entry counted.
            header = this.GetFirstHeader();
            if (header != null)
            {
                expected = header.Extra();
            }
            else
            {
                expected = 0;
            }
            count = entries.Count;
            if (expected == 0)
            {
                return null;
            }
            if (count > 1)
            {
                collected = 0;
                index = 1;
                while (collected < expected)
                {
                    record = entries[index] as BinaryRecord;
                    isWide = !(record.a4()[0] == 0);
                    length = record.bc() - 1;
                    if (isWide)
                    {
                        collected += length / 2;
                    }
                    else
                    {
                        collected += length;
                    }
                    index++;
                }
                return this.BuildTextRange(1, index);
            }
            return null;
        }

        public HeaderRecord2 GetFirstHeader()
        {
            if (entries.Count > 0)
            {
                return entries[0] as HeaderRecord2;
            }
            else
            {
                return null;
            }
        }

        public void InsertFirst(HeaderRecord2 header)
        {
            entries.Insert(0, header);
        }
    }
}
