/// <summary>
/// Computes a 20-byte digest with the RIPEMD-160 compression function through the HashCore and
/// HashFinal overrides. HashCore joins new input to the leftover bytes in pending, compresses each
/// full 64-byte block through the block word array into state, and adds to length. HashFinal pads
/// the tail, appends the bit length and compresses it in ProcessFinalBlock, then copies the five
/// state words out. Initialize resets state, pending and length for a new message. After Dispose,
/// every entry point throws ObjectDisposedException.
/// </summary>
internal sealed class Sha1Hasher : HashAlgorithmBase
{
    /// <summary>
    /// Input bytes not yet compressed. HashCore leaves fewer than 64 here, and ProcessFinalBlock
    /// reads them as the message tail.
    /// </summary>
    private byte[] pending;

    /// <summary>
    /// The 16 words of the block being compressed. HashCore fills it from raw bytes, and
    /// ProcessFinalBlock writes padding and length into it.
    /// </summary>
    private uint[] block;

    /// <summary>
    /// Five 32-bit chaining words, updated by every ProcessBlock and copied out as the digest.
    /// </summary>
    private uint[] state;

    /// <summary>
    /// Bytes fed since Initialize, 64 bits wide; ProcessFinalBlock turns it into the bit count.
    /// </summary>
    private ulong length;

    /// <summary>
    /// Set by Dispose and checked at the start of Initialize, HashCore and HashFinal.
    /// </summary>
    private bool disposed;

    public Sha1Hasher()
    {
        this.block = new uint[16];
        this.state = new uint[5];
        this.pending = new byte[0];
        this.disposed = false;
        // Leaves a new instance ready to hash without a separate Initialize call.
        this.Initialize();
    }

    public override int InputBlockSize
    {
        get
        {
            // Input is consumed in 64-byte blocks, the size ProcessBlock compresses.
            return 64;
        }
    }

    public override void Initialize()
    {
        if (this.disposed)
        {
            throw new System.ObjectDisposedException(base.GetType().FullName);
        }
        // Fixed starting chaining words; each message begins from them.
        this.state[0] = 1732584193u;
        this.state[1] = 4023233417u;
        this.state[2] = 2562383102u;
        this.state[3] = 271733878u;
        this.state[4] = 3285377520u;
        // Dropping the pending bytes and the count discards any partial message fed before the
        // reset.
        this.pending = new byte[0];
        this.length = 0uL;
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        if (this.disposed)
        {
            throw new System.ObjectDisposedException(base.GetType().FullName);
        }
        // An empty call changes nothing, not even length.
        if (cbSize == 0)
        {
            return;
        }
        int offset = 0;
        // Joins the leftover bytes to the new input so blocks can span calls. For example, 40
        // pending plus 100 new bytes make 140: 128 are compressed as two blocks and 12 stay
        // pending.
        byte[] data = new byte[this.pending.Length + cbSize];
        System.Array.Copy(this.pending, 0, data, 0, this.pending.Length);
        System.Array.Copy(array, ibStart, data, this.pending.Length, cbSize);
        // The word array is pinned so Marshal.Copy can write 64 raw bytes into it. The words
        // therefore take the platform's byte order.
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc(this.block, System.Runtime.InteropServices.GCHandleType.Pinned);
        System.IntPtr intPtr = gCHandle.AddrOfPinnedObject();
        while (data.Length - offset >= 64)
        {
            System.Runtime.InteropServices.Marshal.Copy(data, offset, intPtr, 64);
            this.ProcessBlock();
            offset += 64;
        }
        // Unpins the word array once every full block has been copied and compressed.
        gCHandle.Free();
        // Keeps the bytes past the last full block for the next call or for HashFinal.
        this.pending = new byte[data.Length - offset];
        System.Array.Copy(data, offset, this.pending, 0, this.pending.Length);
        // Wipes the temporary copy of the input.
        System.Array.Clear(data, 0, data.Length);
        // Counts only the new bytes, since pending bytes were counted when they arrived.
        this.length += (uint)cbSize;
    }

    protected override byte[] HashFinal()
    {
        if (this.disposed)
        {
            throw new System.ObjectDisposedException(base.GetType().FullName);
        }
        // Padding and length are compressed into state before it is read out.
        this.ProcessFinalBlock(this.length);
        byte[] array = new byte[20];
        // The five words are pinned and copied as 20 raw bytes, so each word's bytes come out in
        // the platform's byte order.
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.Alloc(this.state, System.Runtime.InteropServices.GCHandleType.Pinned);
        System.IntPtr source = gCHandle.AddrOfPinnedObject();
        System.Runtime.InteropServices.Marshal.Copy(source, array, 0, 20);
        gCHandle.Free();
        return array;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        try
        {
            // Finalization is no longer needed once disposal has run. Any exception here is
            // swallowed, so disposed is still set.
            System.GC.SuppressFinalize(this);
        }
        catch
        {
        }
        this.disposed = true;
    }

    ~Sha1Hasher()
    {
        // Runs Clear from the base class when Dispose was never called.
        Clear();
    }

    private void ProcessBlock()
    {
        // Both lines start from the same five chaining words: the l variables form the left line,
        // the r variables the right.
        uint al = this.state[0];
        uint bl = this.state[1];
        uint cl = this.state[2];
        uint dl = this.state[3];
        uint el = this.state[4];
        uint ar = this.state[0];
        uint br = this.state[1];
        uint cr = this.state[2];
        uint dr = this.state[3];
        uint er = this.state[4];
        // Left line, round 1 of 5: 16 steps, each taking one message word in this order with its
        // own rotation. The five variables shift roles every step, so each one is updated in turn.
        this.LeftRound1(ref al, bl, ref cl, dl, el, this.block[0], 11);
        this.LeftRound1(ref el, al, ref bl, cl, dl, this.block[1], 14);
        this.LeftRound1(ref dl, el, ref al, bl, cl, this.block[2], 15);
        this.LeftRound1(ref cl, dl, ref el, al, bl, this.block[3], 12);
        this.LeftRound1(ref bl, cl, ref dl, el, al, this.block[4], 5);
        this.LeftRound1(ref al, bl, ref cl, dl, el, this.block[5], 8);
        this.LeftRound1(ref el, al, ref bl, cl, dl, this.block[6], 7);
        this.LeftRound1(ref dl, el, ref al, bl, cl, this.block[7], 9);
        this.LeftRound1(ref cl, dl, ref el, al, bl, this.block[8], 11);
        this.LeftRound1(ref bl, cl, ref dl, el, al, this.block[9], 13);
        this.LeftRound1(ref al, bl, ref cl, dl, el, this.block[10], 14);
        this.LeftRound1(ref el, al, ref bl, cl, dl, this.block[11], 15);
        this.LeftRound1(ref dl, el, ref al, bl, cl, this.block[12], 6);
        this.LeftRound1(ref cl, dl, ref el, al, bl, this.block[13], 7);
        this.LeftRound1(ref bl, cl, ref dl, el, al, this.block[14], 9);
        this.LeftRound1(ref al, bl, ref cl, dl, el, this.block[15], 8);
        // Left round 2 uses F2 and a round constant, and takes the words in a permuted order.
        this.LeftRound2(ref el, al, ref bl, cl, dl, this.block[7], 7);
        this.LeftRound2(ref dl, el, ref al, bl, cl, this.block[4], 6);
        this.LeftRound2(ref cl, dl, ref el, al, bl, this.block[13], 8);
        this.LeftRound2(ref bl, cl, ref dl, el, al, this.block[1], 13);
        this.LeftRound2(ref al, bl, ref cl, dl, el, this.block[10], 11);
        this.LeftRound2(ref el, al, ref bl, cl, dl, this.block[6], 9);
        this.LeftRound2(ref dl, el, ref al, bl, cl, this.block[15], 7);
        this.LeftRound2(ref cl, dl, ref el, al, bl, this.block[3], 15);
        this.LeftRound2(ref bl, cl, ref dl, el, al, this.block[12], 7);
        this.LeftRound2(ref al, bl, ref cl, dl, el, this.block[0], 12);
        this.LeftRound2(ref el, al, ref bl, cl, dl, this.block[9], 15);
        this.LeftRound2(ref dl, el, ref al, bl, cl, this.block[5], 9);
        this.LeftRound2(ref cl, dl, ref el, al, bl, this.block[2], 11);
        this.LeftRound2(ref bl, cl, ref dl, el, al, this.block[14], 7);
        this.LeftRound2(ref al, bl, ref cl, dl, el, this.block[11], 13);
        this.LeftRound2(ref el, al, ref bl, cl, dl, this.block[8], 12);
        // Left round 3 uses F3, with a new word order and rotations.
        this.LeftRound3(ref dl, el, ref al, bl, cl, this.block[3], 11);
        this.LeftRound3(ref cl, dl, ref el, al, bl, this.block[10], 13);
        this.LeftRound3(ref bl, cl, ref dl, el, al, this.block[14], 6);
        this.LeftRound3(ref al, bl, ref cl, dl, el, this.block[4], 7);
        this.LeftRound3(ref el, al, ref bl, cl, dl, this.block[9], 14);
        this.LeftRound3(ref dl, el, ref al, bl, cl, this.block[15], 9);
        this.LeftRound3(ref cl, dl, ref el, al, bl, this.block[8], 13);
        this.LeftRound3(ref bl, cl, ref dl, el, al, this.block[1], 15);
        this.LeftRound3(ref al, bl, ref cl, dl, el, this.block[2], 14);
        this.LeftRound3(ref el, al, ref bl, cl, dl, this.block[7], 8);
        this.LeftRound3(ref dl, el, ref al, bl, cl, this.block[0], 13);
        this.LeftRound3(ref cl, dl, ref el, al, bl, this.block[6], 6);
        this.LeftRound3(ref bl, cl, ref dl, el, al, this.block[13], 5);
        this.LeftRound3(ref al, bl, ref cl, dl, el, this.block[11], 12);
        this.LeftRound3(ref el, al, ref bl, cl, dl, this.block[5], 7);
        this.LeftRound3(ref dl, el, ref al, bl, cl, this.block[12], 5);
        // Left round 4 uses F4 with its constant.
        this.LeftRound4(ref cl, dl, ref el, al, bl, this.block[1], 11);
        this.LeftRound4(ref bl, cl, ref dl, el, al, this.block[9], 12);
        this.LeftRound4(ref al, bl, ref cl, dl, el, this.block[11], 14);
        this.LeftRound4(ref el, al, ref bl, cl, dl, this.block[10], 15);
        this.LeftRound4(ref dl, el, ref al, bl, cl, this.block[0], 14);
        this.LeftRound4(ref cl, dl, ref el, al, bl, this.block[8], 15);
        this.LeftRound4(ref bl, cl, ref dl, el, al, this.block[12], 9);
        this.LeftRound4(ref al, bl, ref cl, dl, el, this.block[4], 8);
        this.LeftRound4(ref el, al, ref bl, cl, dl, this.block[13], 9);
        this.LeftRound4(ref dl, el, ref al, bl, cl, this.block[3], 14);
        this.LeftRound4(ref cl, dl, ref el, al, bl, this.block[7], 5);
        this.LeftRound4(ref bl, cl, ref dl, el, al, this.block[15], 6);
        this.LeftRound4(ref al, bl, ref cl, dl, el, this.block[14], 8);
        this.LeftRound4(ref el, al, ref bl, cl, dl, this.block[5], 6);
        this.LeftRound4(ref dl, el, ref al, bl, cl, this.block[6], 5);
        this.LeftRound4(ref cl, dl, ref el, al, bl, this.block[2], 12);
        // Left round 5 uses F5 and ends the left line.
        this.LeftRound5(ref bl, cl, ref dl, el, al, this.block[4], 9);
        this.LeftRound5(ref al, bl, ref cl, dl, el, this.block[0], 15);
        this.LeftRound5(ref el, al, ref bl, cl, dl, this.block[5], 5);
        this.LeftRound5(ref dl, el, ref al, bl, cl, this.block[9], 11);
        this.LeftRound5(ref cl, dl, ref el, al, bl, this.block[7], 6);
        this.LeftRound5(ref bl, cl, ref dl, el, al, this.block[12], 8);
        this.LeftRound5(ref al, bl, ref cl, dl, el, this.block[2], 13);
        this.LeftRound5(ref el, al, ref bl, cl, dl, this.block[10], 12);
        this.LeftRound5(ref dl, el, ref al, bl, cl, this.block[14], 5);
        this.LeftRound5(ref cl, dl, ref el, al, bl, this.block[1], 12);
        this.LeftRound5(ref bl, cl, ref dl, el, al, this.block[3], 13);
        this.LeftRound5(ref al, bl, ref cl, dl, el, this.block[8], 14);
        this.LeftRound5(ref el, al, ref bl, cl, dl, this.block[11], 11);
        this.LeftRound5(ref dl, el, ref al, bl, cl, this.block[6], 8);
        this.LeftRound5(ref cl, dl, ref el, al, bl, this.block[15], 5);
        this.LeftRound5(ref bl, cl, ref dl, el, al, this.block[13], 6);
        // Right line: 80 steps over the same 16 words in other orders. It uses the functions in
        // reverse, F5 first and F1 last, with its own constants.
        this.RightRound1(ref ar, br, ref cr, dr, er, this.block[5], 8);
        this.RightRound1(ref er, ar, ref br, cr, dr, this.block[14], 9);
        this.RightRound1(ref dr, er, ref ar, br, cr, this.block[7], 9);
        this.RightRound1(ref cr, dr, ref er, ar, br, this.block[0], 11);
        this.RightRound1(ref br, cr, ref dr, er, ar, this.block[9], 13);
        this.RightRound1(ref ar, br, ref cr, dr, er, this.block[2], 15);
        this.RightRound1(ref er, ar, ref br, cr, dr, this.block[11], 15);
        this.RightRound1(ref dr, er, ref ar, br, cr, this.block[4], 5);
        this.RightRound1(ref cr, dr, ref er, ar, br, this.block[13], 7);
        this.RightRound1(ref br, cr, ref dr, er, ar, this.block[6], 7);
        this.RightRound1(ref ar, br, ref cr, dr, er, this.block[15], 8);
        this.RightRound1(ref er, ar, ref br, cr, dr, this.block[8], 11);
        this.RightRound1(ref dr, er, ref ar, br, cr, this.block[1], 14);
        this.RightRound1(ref cr, dr, ref er, ar, br, this.block[10], 14);
        this.RightRound1(ref br, cr, ref dr, er, ar, this.block[3], 12);
        this.RightRound1(ref ar, br, ref cr, dr, er, this.block[12], 6);
        // Right round 2 uses F4.
        this.RightRound2(ref er, ar, ref br, cr, dr, this.block[6], 9);
        this.RightRound2(ref dr, er, ref ar, br, cr, this.block[11], 13);
        this.RightRound2(ref cr, dr, ref er, ar, br, this.block[3], 15);
        this.RightRound2(ref br, cr, ref dr, er, ar, this.block[7], 7);
        this.RightRound2(ref ar, br, ref cr, dr, er, this.block[0], 12);
        this.RightRound2(ref er, ar, ref br, cr, dr, this.block[13], 8);
        this.RightRound2(ref dr, er, ref ar, br, cr, this.block[5], 9);
        this.RightRound2(ref cr, dr, ref er, ar, br, this.block[10], 11);
        this.RightRound2(ref br, cr, ref dr, er, ar, this.block[14], 7);
        this.RightRound2(ref ar, br, ref cr, dr, er, this.block[15], 7);
        this.RightRound2(ref er, ar, ref br, cr, dr, this.block[8], 12);
        this.RightRound2(ref dr, er, ref ar, br, cr, this.block[12], 7);
        this.RightRound2(ref cr, dr, ref er, ar, br, this.block[4], 6);
        this.RightRound2(ref br, cr, ref dr, er, ar, this.block[9], 15);
        this.RightRound2(ref ar, br, ref cr, dr, er, this.block[1], 13);
        this.RightRound2(ref er, ar, ref br, cr, dr, this.block[2], 11);
        // Right round 3 uses F3.
        this.RightRound3(ref dr, er, ref ar, br, cr, this.block[15], 9);
        this.RightRound3(ref cr, dr, ref er, ar, br, this.block[5], 7);
        this.RightRound3(ref br, cr, ref dr, er, ar, this.block[1], 15);
        this.RightRound3(ref ar, br, ref cr, dr, er, this.block[3], 11);
        this.RightRound3(ref er, ar, ref br, cr, dr, this.block[7], 8);
        this.RightRound3(ref dr, er, ref ar, br, cr, this.block[14], 6);
        this.RightRound3(ref cr, dr, ref er, ar, br, this.block[6], 6);
        this.RightRound3(ref br, cr, ref dr, er, ar, this.block[9], 14);
        this.RightRound3(ref ar, br, ref cr, dr, er, this.block[11], 12);
        this.RightRound3(ref er, ar, ref br, cr, dr, this.block[8], 13);
        this.RightRound3(ref dr, er, ref ar, br, cr, this.block[12], 5);
        this.RightRound3(ref cr, dr, ref er, ar, br, this.block[2], 14);
        this.RightRound3(ref br, cr, ref dr, er, ar, this.block[10], 13);
        this.RightRound3(ref ar, br, ref cr, dr, er, this.block[0], 13);
        this.RightRound3(ref er, ar, ref br, cr, dr, this.block[4], 7);
        this.RightRound3(ref dr, er, ref ar, br, cr, this.block[13], 5);
        // Right round 4 uses F2.
        this.RightRound4(ref cr, dr, ref er, ar, br, this.block[8], 15);
        this.RightRound4(ref br, cr, ref dr, er, ar, this.block[6], 5);
        this.RightRound4(ref ar, br, ref cr, dr, er, this.block[4], 8);
        this.RightRound4(ref er, ar, ref br, cr, dr, this.block[1], 11);
        this.RightRound4(ref dr, er, ref ar, br, cr, this.block[3], 14);
        this.RightRound4(ref cr, dr, ref er, ar, br, this.block[11], 14);
        this.RightRound4(ref br, cr, ref dr, er, ar, this.block[15], 6);
        this.RightRound4(ref ar, br, ref cr, dr, er, this.block[0], 14);
        this.RightRound4(ref er, ar, ref br, cr, dr, this.block[5], 6);
        this.RightRound4(ref dr, er, ref ar, br, cr, this.block[12], 9);
        this.RightRound4(ref cr, dr, ref er, ar, br, this.block[2], 12);
        this.RightRound4(ref br, cr, ref dr, er, ar, this.block[13], 9);
        this.RightRound4(ref ar, br, ref cr, dr, er, this.block[9], 12);
        this.RightRound4(ref er, ar, ref br, cr, dr, this.block[7], 5);
        this.RightRound4(ref dr, er, ref ar, br, cr, this.block[10], 15);
        this.RightRound4(ref cr, dr, ref er, ar, br, this.block[14], 8);
        // Right round 5 uses F1 with no added constant, like the first left round.
        this.RightRound5(ref br, cr, ref dr, er, ar, this.block[12], 8);
        this.RightRound5(ref ar, br, ref cr, dr, er, this.block[15], 5);
        this.RightRound5(ref er, ar, ref br, cr, dr, this.block[10], 12);
        this.RightRound5(ref dr, er, ref ar, br, cr, this.block[4], 9);
        this.RightRound5(ref cr, dr, ref er, ar, br, this.block[1], 12);
        this.RightRound5(ref br, cr, ref dr, er, ar, this.block[5], 5);
        this.RightRound5(ref ar, br, ref cr, dr, er, this.block[8], 14);
        this.RightRound5(ref er, ar, ref br, cr, dr, this.block[7], 6);
        this.RightRound5(ref dr, er, ref ar, br, cr, this.block[6], 8);
        this.RightRound5(ref cr, dr, ref er, ar, br, this.block[2], 13);
        this.RightRound5(ref br, cr, ref dr, er, ar, this.block[13], 6);
        this.RightRound5(ref ar, br, ref cr, dr, er, this.block[14], 5);
        this.RightRound5(ref er, ar, ref br, cr, dr, this.block[0], 15);
        this.RightRound5(ref dr, er, ref ar, br, cr, this.block[3], 13);
        this.RightRound5(ref cr, dr, ref er, ar, br, this.block[9], 11);
        this.RightRound5(ref br, cr, ref dr, er, ar, this.block[11], 11);
        // Mixes both lines into state with a one-position rotation of the words. dr holds the new
        // state[0] until last, because the old state[1] is still needed here and the old state[0]
        // is needed for state[4].
        dr += cl + this.state[1];
        this.state[1] = this.state[2] + dl + er;
        this.state[2] = this.state[3] + el + ar;
        this.state[3] = this.state[4] + al + br;
        this.state[4] = this.state[0] + bl + cr;
        this.state[0] = dr;
    }

    /// <summary>
    /// Pads the pending tail into block, puts the 64-bit bit count in words 14 and 15, and
    /// compresses one or two final blocks.
    /// </summary>
    private void ProcessFinalBlock(ulong totalLength)
    {
        System.Array.Clear(this.block, 0, this.block.Length);
        // The byte count split into 32-bit halves, combined below into a 64-bit bit count.
        uint low = (uint)(totalLength & 4294967295uL);
        uint high = (uint)(totalLength >> 32);
        int index = 0;
        // Copies the tail into the zeroed words little-endian: byte i goes into word i/4 at bit
        // 8*(i%4). low&63 equals pending.Length because pending holds exactly the bytes past the
        // last full block.
        for (uint i = 0u; i < (low & 63u); i += 1u)
        {
            this.block[i >> 2] ^= (uint)((uint)this.pending[index++] << (int)(8 * ((int)i & 3)));
        }
        // Sets a 0x80 byte just after the data. For example, with 13 tail bytes the padding is
        // byte 13, so bit 15 of word 3 is set.
        this.block[low >> 2 & 15u] ^= 1u << 8 * ((int)low & 3) + 7;
        // Past 55 tail bytes, the 0x80 byte leaves no room for the eight length bytes. This block
        // is then compressed as it is, and a zeroed block takes the length. For example, 60 bytes
        // need two final blocks and 50 need one.
        if ((low & 63u) > 55u)
        {
            this.ProcessBlock();
            System.Array.Clear(this.block, 0, this.block.Length);
        }
        // Bit count as 64 bits: low<<3 fills word 14, and the three bits shifted out of low plus
        // high<<3 fill word 15. For example, 1000 bytes give 8000 and 0.
        this.block[14] = low << 3;
        this.block[15] = (low >> 29 | high << 3);
        this.ProcessBlock();
    }

    /// <summary>
    /// Rotates bits left. The shifts used here are 5 to 15, so both shift amounts stay within 1 to
    /// 31.
    /// </summary>
    private uint RotateLeft(uint value, int shift)
    {
        return value << shift | value >> 32 - shift;
    }

    private uint F1(uint x, uint y, uint z)
    {
        // Bitwise parity of the three words.
        return x ^ y ^ z;
    }

    private uint F2(uint x, uint y, uint z)
    {
        // Takes each bit from y where x has a 1 and from z where x has a 0.
        return (x & y) | (~x & z);
    }

    private uint F3(uint x, uint y, uint z)
    {
        return (x | ~y) ^ z;
    }

    private uint F4(uint x, uint y, uint z)
    {
        // Takes each bit from x where z has a 1 and from y where z has a 0.
        return (x & z) | (y & ~z);
    }

    private uint F5(uint x, uint y, uint z)
    {
        return x ^ (y | ~z);
    }

    private void LeftRound1(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        // One step: a = rotl(a + F(b, c, d) + word + constant, shift) + e, then c is rotated left
        // by 10. Only a and c are by ref, so the caller's rotation of arguments picks which two
        // variables change.
        a += this.F1(b, c, d) + word;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Left round-2 step; it differs from LeftRound1 only in F2 and the added constant.
    /// </summary>
    private void LeftRound2(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F2(b, c, d) + word + 1518500249u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Left round-3 step, with F3 and its constant.
    /// </summary>
    private void LeftRound3(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F3(b, c, d) + word + 1859775393u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Left round-4 step, with F4.
    /// </summary>
    private void LeftRound4(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F4(b, c, d) + word + 2400959708u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Left round-5 step, with F5.
    /// </summary>
    private void LeftRound5(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F5(b, c, d) + word + 2840853838u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Last right-line step, the same form as LeftRound1: F1 with no constant.
    /// </summary>
    private void RightRound5(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F1(b, c, d) + word;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Right round-4 step, with F2 and its constant.
    /// </summary>
    private void RightRound4(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F2(b, c, d) + word + 2053994217u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Right round-3 step, with F3 and a constant different from the left line's.
    /// </summary>
    private void RightRound3(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F3(b, c, d) + word + 1836072691u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// Right round-2 step, with F4.
    /// </summary>
    private void RightRound2(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F4(b, c, d) + word + 1548603684u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }

    /// <summary>
    /// First right-line step, with F5 and its constant.
    /// </summary>
    private void RightRound1(ref uint a, uint b, ref uint c, uint d, uint e, uint word, int shift)
    {
        a += this.F5(b, c, d) + word + 1352829926u;
        a = this.RotateLeft(a, shift) + e;
        c = this.RotateLeft(c, 10);
    }
}
