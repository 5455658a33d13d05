/*
 * Holds four Int32 values in a 16-byte body. ReadBody and WriteBody walk them in the same
 * sequence, so a read followed by a write keeps each value in its slot, and the getters and
 * setters change them in between.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class BoundsHeader : Record
    {
        private const Int32 HeaderSize = 16;

        /// <summary>
        /// The names do not follow the layout offsets: firstValue sits at 0, thirdValue at 4,
        /// secondValue at 8 and fourthValue at 12, which is also the order ReadBody and WriteBody
        /// use.
        /// </summary>
        [FieldLayoutAttribute(12, 4, true)]
        private Int32 fourthValue;

        [FieldLayoutAttribute(0, 4, true)]
        private Int32 firstValue;

        [FieldLayoutAttribute(4, 4, true)]
        private Int32 thirdValue;

        [FieldLayoutAttribute(8, 4, true)]
        private Int32 secondValue;

        public BoundsHeader(Record parent) : base(parent)
        {
        }

        public BoundsHeader(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            a(stream, firstValue);
            a(stream, thirdValue);
            a(stream, secondValue);
            a(stream, fourthValue);
            // dataSize is set after the four writes and is always 16, whatever the values are.
            dataSize = HeaderSize;
        }

        public override void ReadBody(Stream stream)
        {
            firstValue = d(stream);
            thirdValue = d(stream);
            secondValue = d(stream);
            fourthValue = d(stream);
        }

        public Int32 GetFourthValue()
        {
            return fourthValue;
        }

        public void SetFourthValue(Int32 value)
        {
            fourthValue = value;
        }

        public Int32 GetFirstValue()
        {
            return firstValue;
        }

        public void SetFirstValue(Int32 value)
        {
            firstValue = value;
        }

        public Int32 GetThirdValue()
        {
            return thirdValue;
        }

        public void SetThirdValue(Int32 value)
        {
            thirdValue = value;
        }

        public Int32 GetSecondValue()
        {
            return secondValue;
        }

        public void SetSecondValue(Int32 value)
        {
            secondValue = value;
        }
    }
}
