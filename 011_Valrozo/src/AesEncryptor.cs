/*
 * Encrypts and decrypts data with an RC4 keystream whose key is rebuilt for every 1024-byte block
 * from a digest of the password and salt. Setup or Initialize must run first: each stores a
 * 16-byte salt. Setup then builds an encrypted verifier and its hash from the salt, while
 * Initialize takes both from the caller and checks the password against them. LoadPassword and
 * DeriveKey turn the password and salt into keyHasher, and DeriveBlockKey mixes the first five
 * bytes of its digest with a block number to schedule each RC4 state. Encrypt, ApplyKeystream and
 * ApplyKeystreamBytes XOR data with that keystream, and BuildAuthTag copies the salt, verifier and
 * verifier hash into a header record.
 */
using System;
using System.IO;

internal class AesEncryptor : IBlockWriter, IStreamWriter
{
    private const int BlockSize = 1024;

    private const int StateSize = 256;

    private const int HashBlockSize = 64;

    private const int KeySize = 16;

    private const int StartOffset = 0;

    /// <summary>
    /// Setup keeps the caller's array here, while Initialize copies into a new one.
    /// </summary>
    private byte[] salt = null;

    private byte[] verifierHash = null;

    /// <summary>
    /// Sized 64 rather than 16 so that Setup and VerifyPassword can pad its first 16 bytes in place
    /// into a full hash block.
    /// </summary>
    private byte[] verifier = null;

    /// <summary>
    /// Scratch block shared by LoadPassword and DeriveKey: LoadPassword writes the padded password
    /// here, and DeriveKey hashes it and then refills it with digest and salt material.
    /// </summary>
    private byte[] hashBlock = new byte[64];

    /// <summary>
    /// Offset of the most recent state built by CreateStateAt.
    /// </summary>
    private long lastOffset = 0L;

    /// <summary>
    /// A single wrapper that ApplyKeystreamBytes reuses, repointing it at each array it is given.
    /// </summary>
    private ByteBuffer buffer = null;

    /// <summary>
    /// Key derived by DeriveKey from the password and salt; only the first five bytes of its digest
    /// feed the per-block keys.
    /// </summary>
    private Md5Hasher keyHasher = null;

    /// <summary>
    /// Relies on Initialize having set salt, verifier and verifierHash; LoadPassword must fill
    /// hashBlock before VerifyPassword calls DeriveKey.
    /// </summary>
    public bool CheckPassword(string password)
    {
        LoadPassword(password);
        return VerifyPassword();
    }

    /// <summary>
    /// Stops at the first mismatch; both arrays must hold at least count bytes.
    /// </summary>
    private bool AreEqual(byte[] first, byte[] second, int count)
    {
        for (int index = 0; index < count; index++)
        {
            if (first[index] != second[index])
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Reads 16-byte chunks, XORs each with one running keystream and rekeys at every 1024-byte
    /// boundary, so the output is the input length rounded up to 16: a 1030-byte stream gives 65
    /// chunks (1040 bytes), with block 1's key starting at byte 1024. A null stream gives null and
    /// an empty one gives an empty stream; the result is rewound to 0.
    /// </summary>
    public MemoryStream Encrypt(Stream input)
    {
        if (input == null)
        {
            return null;
        }
        MemoryStream output = new MemoryStream();
        byte[] block = new byte[16];
        ByteBuffer blockBuffer = new ByteBuffer(block);
        long length = input.Length;
        if (length == 0L)
        {
            return output;
        }

        long position = input.Position;
        uint blockNumber = 0u;
        Rc4State state = new Rc4State();
        DeriveBlockKey(state, blockNumber, keyHasher);
        while (position < length)
        {
            int read = input.Read(block, 0, 16);
            // A short final read is filled with bytes of value 1 up to 16.
            while (read < 16)
            {
                block[read] = 1;
                read++;
            }

            Crypt(blockBuffer, 0, 16, state);
            output.Write(block, 0, 16);
            position += 16L;
            // 1024 is a multiple of 16, so the running count lands exactly on every block
            // boundary.
            if (position % 1024 != 0L)
            {
                continue;
            }

            blockNumber++;
            DeriveBlockKey(state, blockNumber, keyHasher);
        }

        output.Position = 0L;
        return output;
    }

    /// <summary>
    /// Always throws NotSupportedException; data is transformed through the keystream methods
    /// instead.
    /// </summary>
    public void WriteBuffer(byte[] data, int offset, int count)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// XORs count bytes in place from offset with the keystream at streamOffset, so the same call
    /// encrypts or decrypts. Work is split at 1024-byte boundaries, and each chunk gets a fresh
    /// state: streamOffset 1000 with count 100 gives 24 bytes from block 0 after skipping 1000,
    /// then 76 bytes from block 1 with no skip. Null data does nothing, and a negative offset or
    /// count throws.
    /// </summary>
    public void ApplyKeystream(BinaryAccessor data, int offset, int count, long streamOffset)
    {
        if (data == null)
        {
            return;
        }

        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }

        if (count < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }

        long blockIndex = streamOffset / 1024;
        long blockStart = blockIndex * 1024;
        // Bytes left before the next 1024 boundary, from 1 to 1024.
        int firstChunk = (int)(1024 - streamOffset + blockStart);
        int position = offset;
        int chunk = Math.Min(firstChunk, count);
        while (chunk > 0)
        {
            Rc4State state = CreateStateAt(streamOffset);
            Crypt(data, position, chunk, state);
            position += chunk;
            count -= chunk;
            streamOffset += chunk;
            chunk = Math.Min(1024, count);
        }
    }

    /// <summary>
    /// RC4 output step: advances the state count times and XORs each keystream byte into data. With
    /// null data it only advances the state, which CreateStateAt uses to skip to a position inside
    /// a block.
    /// </summary>
    private void Crypt(BinaryAccessor data, int offset, int count, Rc4State state)
    {
        byte x = state.c();
        byte y = state.b();
        byte[] box = state.a();
        int done = 0;
        while (done < count)
        {
            x = (byte)((x + 1) % 256);
            y = (byte)((box[x] + y) % 256);
            Swap(ref box[x], ref box[y]);

            byte keyIndex = (byte)((box[x] + box[y]) % 256);

            if (data != null)
            {
                byte value = (byte)(data.ReadByte(offset) ^ box[keyIndex]);
                data.WriteByte(offset, value);
            }

            done++;
            offset++;
        }

        state.a(box);
        state.b(x);
        state.a(y);
    }

    public void Transform(BinaryAccessor data, int offset, int count, long streamOffset)
    {
        ApplyKeystream(data, offset, count, streamOffset);
    }

    /// <summary>
    /// The explicit interface member goes through Transform, so interface and public callers share
    /// one path.
    /// </summary>
    void IStreamWriter.ApplyKeystream(BinaryAccessor data, int offset, int count, long streamOffset)
    {
        Transform(data, offset, count, streamOffset);
    }

    /// <summary>
    /// Byte-array form of Transform; the cached wrapper ends up pointing at the last array passed.
    /// </summary>
    public void ApplyKeystreamBytes(byte[] data, int offset, int count, long streamOffset)
    {
        if (buffer == null)
        {
            buffer = new ByteBuffer(data);
        }
        else
        {
            buffer.SetBuffer(data);
        }

        Transform(buffer, offset, count, streamOffset);
    }

    /// <summary>
    /// Copies 16 bytes each of salt, verifier and verifierHash into the header's key bundle, so
    /// Setup or Initialize must run first or BlockCopy throws on the null fields.
    /// </summary>
    public AuthenticatedHeader BuildAuthTag()
    {
        AuthenticatedHeader header = (AuthenticatedHeader)RecordFactory2.Create(RecordKind2.cs);
        header.a(false);
        header.b((ushort)1);
        header.a((ushort)1);
        header.b();
        KeyBundle keys = header.a();
        Buffer.BlockCopy(salt, 0, keys.a(), 0, 16);
        Buffer.BlockCopy(verifier, 0, keys.b(), 0, 16);
        Buffer.BlockCopy(verifierHash, 0, keys.c(), 0, 16);
        return header;
    }

    AuthenticatedHeader IStreamWriter.GetHeader()
    {
        return BuildAuthTag();
    }

    /// <summary>
    /// Builds one 64-byte block padded by hand: the first 5 digest bytes, then the block number
    /// little-endian in bytes 5 to 8, 0x80 at byte 9, and bit length 72 (9 × 8) at byte 56. The
    /// 16-byte digest then keys a fresh permutation. For example, block 258 puts 2 at byte 5 and 1
    /// at byte 6.
    /// </summary>
    private void DeriveBlockKey(Rc4State state, uint blockNumber, Md5Hasher baseHasher)
    {
        Md5Hasher hasher = new Md5Hasher();
        byte[] block = new byte[64];
        Buffer.BlockCopy(baseHasher.Digest, 0, block, 0, 5);
        block[5] = (byte)(blockNumber & 0xFF);
        block[6] = (byte)((blockNumber & 65280) >> 8);
        block[7] = (byte)((blockNumber & 0xFF0000) >> 16);
        block[8] = (byte)((blockNumber & 0xFF000000u) >> 24);
        block[9] = 128;
        block[56] = 72;
        hasher.Update(block, 64u);
        hasher.EncodeState();
        ScheduleKey(state, hasher.Digest, 16);
    }

    /// <summary>
    /// Keys the 1024-byte block that holds streamOffset and discards keystream up to the position
    /// inside it: offset 1500 uses block 1 and skips 476 bytes.
    /// </summary>
    private Rc4State CreateStateAt(long streamOffset)
    {
        Rc4State state = new Rc4State();
        int skip = (int)(streamOffset - lastOffset);
        int blockNumber = (int)(streamOffset / 1024);
        DeriveBlockKey(state, (uint)blockNumber, keyHasher);
        skip = (int)(streamOffset % 1024);
        Crypt(null, 0, skip, state);
        lastOffset = streamOffset;
        return state;
    }

    /// <summary>
    /// RC4 key scheduling: fills the box with 0 to 255, then swaps each entry with one chosen by
    /// the key, cycling through keyLength key bytes.
    /// </summary>
    private void ScheduleKey(Rc4State state, byte[] key, byte keyLength)
    {
        byte keyIndex = 0;
        byte swapIndex = 0;
        byte[] box = state.a();
        int index;
        for (index = 0; index < 256; index++)
        {
            box[index] = (byte)index;
        }

        for (index = 0; index < 256; index++)
        {
            swapIndex = (byte)((key[keyIndex] + box[index] + swapIndex) % 256);
            Swap(ref box[index], ref box[swapIndex]);
            keyIndex = (byte)((keyIndex + 1) % keyLength);
        }
    }

    /// <summary>
    /// Writes up to 16 characters as little-endian UTF-16, then 0x80 and the bit length at byte 56.
    /// A 5-character password fills bytes 0 to 9 and puts 0x80 at byte 10 and 80 at byte 56.
    /// </summary>
    private void LoadPassword(string password)
    {
        int index = 0;
        for (; index < password.Length && index < 16; index++)
        {
            ushort character = password[index];
            hashBlock[2 * index] = (byte)(character & 0xFF);
            hashBlock[2 * index + 1] = (byte)((character & 65280) >> 8);
        }

        hashBlock[2 * index] = 128;
        hashBlock[56] = (byte)(index << 4);
    }

    /// <summary>
    /// Hashes the padded password block, then streams 16 repeats of the first 5 digest bytes plus
    /// the 16-byte salt (336 bytes) into keyHasher through hashBlock. A 5-byte slice may split
    /// across a block end. Five full blocks are hashed in the loop, which exits when a salt copy
    /// leaves position at 16.
    /// </summary>
    private void DeriveKey()
    {
        Md5Hasher passwordHasher = new Md5Hasher();
        passwordHasher.Update(hashBlock, 64u);
        passwordHasher.EncodeState();
        keyHasher = new Md5Hasher();
        int position = 0;
        int hashOffset = 0;
        int hashLength = 5;
        while (position != 16)
        {
            // Only the bytes that fit are copied here; hashOffset carries the rest of the slice
            // into the next block.
            if (64 - position < 5)
            {
                hashLength = 64 - position;
            }

            Buffer.BlockCopy(passwordHasher.Digest, hashOffset, hashBlock, position, hashLength);
            position += hashLength;
            if (position == 64)
            {
                keyHasher.Update(hashBlock, 64u);
                hashOffset = hashLength;
                hashLength = 5 - hashLength;
                position = 0;
                continue;
            }

            hashOffset = 0;
            hashLength = 5;
            Buffer.BlockCopy(salt, 0, hashBlock, position, 16);
            position += 16;
        }

        // Pads the last 16 bytes by hand: 0x80 at byte 16, and bit length 2688 (336 × 8, 0x0A80)
        // little-endian at bytes 56 and 57.
        hashBlock[16] = 128;
        Array.Clear(hashBlock, 17, 47);
        hashBlock[56] = 128;
        hashBlock[57] = 10;
        keyHasher.Update(hashBlock, 64u);
        keyHasher.EncodeState();
    }

    /// <summary>
    /// Fills from start up to but not including end.
    /// </summary>
    private static void Fill(byte[] data, int start, int end, byte value)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }

        for (int index = start; index < end; index++)
        {
            data[index] = value;
        }
    }

    /// <summary>
    /// Requires all four arguments, each array being exactly 16 bytes, then copies them and tests
    /// the password.
    /// </summary>
    public bool Initialize(byte[] saltValue, byte[] encryptedVerifier, byte[] encryptedVerifierHash, string password)
    {
        if (saltValue == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        if (encryptedVerifier == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        if (encryptedVerifierHash == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        if (password == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        if (16 != saltValue.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 16));
        }

        if (16 != encryptedVerifier.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 16));
        }

        if (16 != encryptedVerifierHash.Length)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 16));
        }

        keyHasher = new Md5Hasher();
        salt = new byte[16];
        verifier = new byte[64];
        verifierHash = new byte[16];
        Buffer.BlockCopy(saltValue, 0, salt, 0, 16);
        Buffer.BlockCopy(encryptedVerifier, 0, verifier, 0, 16);
        Buffer.BlockCopy(encryptedVerifierHash, 0, verifierHash, 0, 16);
        return CheckPassword(password);
    }

    /// <summary>
    /// Derives the key, then uses the salt bytes themselves as the verifier and hashes them as one
    /// padded 16-byte block (0x80 at byte 16, bit length 128 at byte 56). Verifier and hash are
    /// then encrypted with one continuing block-0 keystream: the verifier takes bytes 0 to 15 and
    /// the hash takes bytes 16 to 31.
    /// </summary>
    public void Setup(byte[] saltValue, string password)
    {
        if (password == null)
        {
            throw new ArgumentNullException(Module.Decode("", 10));
        }

        if (saltValue == null)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 10));
        }

        if (saltValue.Length != 16)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 10));
        }

        keyHasher = new Md5Hasher();
        // Keeps the caller's array, not a copy.
        salt = saltValue;
        LoadPassword(password);
        DeriveKey();
        verifier = new byte[64];
        Buffer.BlockCopy(saltValue, 0, verifier, 0, 16);
        verifier[16] = 128;
        Fill(verifier, 17, 47, 0);
        verifier[56] = 128;
        Md5Hasher hasher = new Md5Hasher();
        hasher.Update(verifier, 64u);
        hasher.EncodeState();
        verifierHash = new byte[16];
        Buffer.BlockCopy(hasher.Digest, 0, verifierHash, 0, 16);
        Rc4State state = new Rc4State();
        DeriveBlockKey(state, 0u, keyHasher);
        ByteBuffer data = new ByteBuffer(verifier);
        Crypt(data, 0, 16, state);
        data.SetBuffer(verifierHash);
        Crypt(data, 0, 16, state);
    }

    private void Swap(ref byte first, ref byte second)
    {
        byte temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Decrypts verifier and verifierHash in place, in the same keystream order that Setup used. It
    /// then pads the verifier into a block, hashes it, and compares the result with the decrypted
    /// hash; both fields hold the decrypted values afterwards.
    /// </summary>
    private bool VerifyPassword()
    {
        DeriveKey();
        Rc4State state = new Rc4State();
        DeriveBlockKey(state, 0u, keyHasher);
        ByteBuffer data = new ByteBuffer(verifier);
        Crypt(data, 0, 16, state);
        data.SetBuffer(verifierHash);
        Crypt(data, 0, 16, state);
        verifier[16] = 128;
        Fill(verifier, 17, 47, 0);
        verifier[56] = 128;
        Md5Hasher hasher = new Md5Hasher();
        hasher.Update(verifier, 64u);
        hasher.EncodeState();
        return AreEqual(hasher.Digest, verifierHash, 16);
    }
}
