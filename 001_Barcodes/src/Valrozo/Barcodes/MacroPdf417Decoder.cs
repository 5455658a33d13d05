/*
 * Decodes Macro PDF417 text. DecodeText passes the codewords before the first 928 to the base
 * decoder and reads the codewords after it into Code, Slot and IsFlagged. Only DecodeText changes
 * these values and GetFlags, so they are meaningful after it runs; before that Code and Slot are
 * -1 and flags is 4096.
 */
using System;

namespace Valrozo.Barcodes
{
    internal class MacroPdf417Decoder : Pdf417Decoder
    {
        private int code;
        private int slot;
        private bool flagged;
        private long flags = 4096L;

        internal MacroPdf417Decoder()
        {
            code = -1;
            this.slot = -1;
            flagged = false;
        }

        internal static SymbolDecoder[] CreateDefaults(ScanSource context)
        {
            SymbolDecoder[] renderers = new SymbolDecoder[1];
            renderers[0] = new MacroPdf417Decoder();
            return renderers;
        }

        internal override void Prepare(ScanSource context)
        {
        }

        internal override long GetFlags()
        {
            return flags;
        }

        internal int Code
        {
            get { return code; }
        }

        internal int Slot
        {
            get { return this.slot; }
        }

        internal bool IsFlagged
        {
            get { return flagged; }
        }

        protected internal override string DecodeText(DigitList codewords)
        {
            const int controlMarker = 928;
            const int terminator = 922;
            DigitList data = new DigitList();
            int index = 0;

            while (index < codewords.Count)
            {
                int value = codewords.GetValue(index);
                if (value == controlMarker)
                {
                    // Finding the marker switches flags to 36864 and stops collecting data
                    // codewords.
                    flags = 36864L;
                    break;
                }
                data.Add(value);
                index++;
            }

            // Nothing is read unless at least one codeword follows the marker.
            if (flags == 36864L && index < codewords.Count - 1)
            {
                if (index + 2 < codewords.Count)
                {
                    int high = codewords.GetValue(index + 1);
                    int low = codewords.GetValue(index + 2);
                    // Two codewords form a base 900 number less 100000, so high 111 and low 150
                    // give 99900 + 150 - 100000 = 50.
                    code = high * 900 + low - 100000;
                }
                if (index + 3 < codewords.Count)
                {
                    this.slot = codewords.GetValue(index + 3);
                }
                // IsFlagged depends only on the last codeword of the whole list being 922.
                if (codewords.GetValue(codewords.Count - 1) == terminator)
                {
                    flagged = true;
                }
            }

            return base.DecodeText(data);
        }
    }
}
