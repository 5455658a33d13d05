using System;
using System.IO;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;

/// <summary>
/// Extra field for WinZip AES entries. Its body is always 7 bytes, and ReadData and WriteData must
/// agree on that layout.
/// </summary>
internal class AesExtraField : ZipExtraField
{
    public const ushort HeaderId = 0x9901;
    public const short VendorId = 0x4541;
    public const short Version = 2;

    public AesExtraField(): base(unchecked((short)HeaderId))
    {
    }

    public override ZipExtraField BindTo(IZipEntry entry) {
        return this;
    }

    public override bool ReadData(IZipEntry entry, byte[] arrData, int offx, int sz, bool expectedInCentralDirectory)
    {
        Int16 vendorVersion = 0, vendorId = 0;
        byte strength = 0;
        Int16 compressionMethod = 0;

        // The spec at http://www.winzip.com/aes_info.htm declares the body of the AES extra field
        // as consisting of the following:
        //
        // Integer version 2 bytes
        //    Version number for this specification - 1 or 2
        // OctetArray vendor 2 bytes
        //    2-character vendor ID ("AE" - 0x4541 (that's reverse order for Little-Endian))
        // AES encryption strength - 8 bits
        //    1 = 128 = Good encryption
        //    2 = 192 = Better encryption
        //    3 = 256 = Best encryption
        // Integer compressionMethod 2 bytes
        //    The actual compression method used to compress the file
        //

        if (entry == null) throw new ArgumentNullException("header");
        if (arrData == null) throw new ArgumentNullException("data");

        // An offset equal to the array length is allowed here. The size check below then rejects
        // it, because sz would have to be 0.
        if (offx < 0 || offx > arrData.Length)
            throw new IndexOutOfRangeException();

        if (sz < 0 || offx + sz > arrData.Length)
            throw new IndexOutOfRangeException();

        // The reads below reach byte offx + 6, so a body shorter than 7 bytes would read past the
        // field.
        if (sz < 7)
        {
            throw new InvalidZipArchiveException
                (String.Format("The FileTimes extra header's reported size is too small."));
        }

        vendorVersion = BitConverter.ToInt16(arrData, offx);
        vendorId = BitConverter.ToInt16(arrData, offx + 2);
        strength = arrData[offx + 4];
        // The method is cast through ushort when stored, so values above 32767 keep their bit
        // pattern instead of going negative.
        compressionMethod = BitConverter.ToInt16(arrData, offx + 5);

        if ((vendorVersion != 0x0001) && (vendorVersion != 0x0002))
        {
            throw new CompressedItemException
                (String.Format("Unknown AES extra header version."), (CompressedItem)null);
        }

        if (vendorId != VendorId)
        {
            throw new CompressedItemException
                (String.Format("Unknown AES extra header vendor ID."), (CompressedItem)null);
        }

        if ((strength < 1) || (strength > 3))
        {
            throw new InvalidZipArchiveException    // Not in the correct format.
                (String.Format("The AES extra header contains an invalid strength value."));
        }
        // The strength code maps to the key size in bits: 1 gives 1*64+64 = 128, 2 gives 192 and 3
        // gives 256.
        int realKeyStrength = (strength * 8 * 8) + 64;

        entry.a((CompressionMethod2)(ushort)compressionMethod);
        entry.a(ZipEncryptionMethod.WinZipAes);
        entry.a(realKeyStrength);
        return true;
    }

    public override Int16 WriteData(IZipEntry entry, BinaryWriter s, bool bIncludeHeader)
    {
        if (entry == null) throw new ArgumentNullException("header");
        if (s == null) throw new ArgumentNullException("writer");

        // If either check fails, nothing is written and 0 is returned, so entries not using
        // WinZipAes get no field.
        if (!entry.f()) return 0;

        if (entry.s() != ZipEncryptionMethod.WinZipAes) return 0;

        s.Write(b());
        // The body size is 7: version (2) + vendor (2) + strength (1) + method (2).
        s.Write((Int16)7);
        s.Write(Version);
        s.Write(VendorId);

        // The strength value in the field is 1, 2 or 3 for keys of 128, 192 or 256 bits.
        int i = (entry.z() - 64) / (8 * 8);
        // This inverts the mapping in ReadData. For example, 256 bits gives (256-64)/64 = 3, and
        // 128 bits gives 1.
        if ((i < 1) || (i > 3)) throw new StorageException
            ("Unexpected encryption strength while writing AES extra header.");

        s.Write((byte)i);
        s.Write((Int16)(ushort)entry.q());
        return 11;
    }

    public override bool IsSupported
    {
        get { return true; }
    }
}
