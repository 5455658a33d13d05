/*
 * Holds a rectangle as four ints, an int of flags, eight single bytes and a 32-byte block, laid
 * out in declared order for interop marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Valrozo.Documents.Xls
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    class BoundsData
    {
        public int Left;
        public int Top;
        public int Right;

        public int Bottom;
        public int Flags;

        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;
        public byte Style;
        public byte Mode;
        public byte Extra;
        public byte Reserved;

        /// <summary>
        /// Marshalled inline as a fixed 32-byte block instead of as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Data = new byte[32];
    }
}
