using System;
using System.IO;
using System.Text;

/// <summary>
/// Represents the header of a compound file.
/// </summary>
internal class FileHeader2
{

    #region Constants

    /// <summary>
    /// Contains the size of header, in bytes.
    /// </summary>
    internal const int HeaderSize = 512;

    /// <summary>
    /// Contains the size of a 32-bit value, in bytes.
    /// </summary>
    internal const int Int32Size = 4;

    /// <summary>
    /// Contains the size of a 16-bit value, in bytes.
    /// </summary>
    internal const int UInt16Size = 2;

    /// <summary>
    /// Contains the size of the signature, in bytes.
    /// </summary>
    private const int CLSIDSize = 8;

    /// <summary>
    /// Contains the original signature value.
    /// </summary>
    private static readonly byte[] myOriginalSignature = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

    #endregion

    #region Fields

    /// <summary>
    /// Contains the signature
    /// </summary>
    private byte[] mySignature;

    /// <summary>
    /// Contains identifier of CLSID.
    /// </summary>
    private Guid myCLSID;

    /// <summary>
    /// The revision version (0x003E by default).
    /// </summary>
    private ushort myRevisionVersion;

    /// <summary>
    /// The version value (0x0003 by default).
    /// </summary>
    private ushort myVersionValue;

    /// <summary>
    /// Contains the byte order. 
    /// Legal values are:
    ///     #FFFE (little endian)
    ///     #FFFF (big endian)
    /// </summary>
    private ushort myByteOrder;

    /// <summary>
    /// Size of the sector (used to calulcate offset). 
    /// Legal values are:
    ///     9 (for 512 bytes)
    ///     12 (for 4096 bytes)
    /// </summary>
    private ushort mySectorShift;

    /// <summary>
    /// Size of the mini sector. 
    /// Legal values are:
    ///     6 (For 64 bytes)
    /// </summary>
    private ushort myMiniSectorShift;

    /// <summary>
    /// Reserved, always equals 0
    /// </summary>
    private ushort myReserved;

    /// <summary>
    /// Reserved, always equals 0
    /// </summary>
    private uint myReserved1;

    /// <summary>
    /// Contains the number of directory sectors
    /// </summary>
    private uint myDirectorySectorsCount;

    /// <summary>
    /// Contains the total number of sectors in SAT
    /// </summary>
    private int mySectorsCountInSAT;

    /// <summary>
    /// Contains the sector number of the first directory sector. 
    /// </summary>
    private int myFirstDirectorySector;

    /// <summary>
    /// Contains the transaction signature
    /// </summary>
    private int myTransactionSignature;

    /// <summary>
    /// Stream document length cutoff
    /// </summary>
    private uint myMiniStreamCutoff;

    /// <summary>
    /// Contains the sector number of the first record in SSAT. 
    /// -2 means EOF
    /// </summary>
    private int myFirstMiniFatSector;

    /// <summary>
    /// Contains total number of sectors in SSAT
    /// </summary>
    private int myMiniFatSectorsCount;

    /// <summary>
    /// First SecID of the master SAT.
    /// </summary>
    private int myFirstDifatSector;

    /// <summary>
    /// Number of sectors used for the master SAT
    /// </summary>
    private int myDifatSectorsCount;

    /// <summary>
    /// Contains an array of SecID's containing 
    /// the sector numbers of the first SAT sectors. 
    /// </summary>
    private int[] myHeaderDifat;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public FileHeader2()
    {
        this.mySignature = new byte[8];
        this.myCLSID = new Guid();
        this.myRevisionVersion = 0x003E;
        this.myVersionValue = 0x0003;
        this.myByteOrder = 0xFFFE;
        this.mySectorShift = 9; // 512
        this.myMiniSectorShift = 6; // 64
        this.myFirstDirectorySector = -1;
        this.myMiniStreamCutoff = 4096;
        this.myFirstMiniFatSector = -2;
        this.myFirstDifatSector = -2;
        this.myHeaderDifat = new int[109];
        Buffer.BlockCopy(myOriginalSignature, 0, this.mySignature, 0, CLSIDSize);
    }

    /// <summary>
    /// Initializes this instance by using data that presents in specified stream.
    /// </summary>
    /// <param name="stream">Specifies the source stream.</param>
    public FileHeader2(System.IO.Stream stream)
    {
        this.mySignature = new byte[CLSIDSize];
        this.myCLSID = new Guid();
        this.myRevisionVersion = 0x003E;
        this.myVersionValue = 0x0003;
        this.myByteOrder = 0xFFFE;
        this.mySectorShift = 9; // 512
        this.myMiniSectorShift = 6; // 64
        this.myFirstDirectorySector = -1;
        this.myMiniStreamCutoff = 4096;
        this.myFirstMiniFatSector = -2;
        this.myFirstDifatSector = -2;
        this.myHeaderDifat = new int[109];

        // Signature check
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }
        if (stream.Length < FileHeader2.HeaderSize)
        {
            throw new InvalidCfbException();
        }

        // Read header and verify signature
        byte[] headerData = new byte[FileHeader2.HeaderSize];
        stream.Read(headerData, 0, FileHeader2.HeaderSize);
        System.Buffer.BlockCopy(headerData, 0, this.mySignature, 0, CLSIDSize);
        Check();

        int offset = CLSIDSize;

        // Read CLSID
        byte[] tmGuid = new byte[16];
        System.Buffer.BlockCopy(headerData, offset, tmGuid, 0, 16); offset += 16;
        this.myCLSID = new Guid(tmGuid);

        // Read other data
        this.myRevisionVersion = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.myVersionValue = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.myByteOrder = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.mySectorShift = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.myMiniSectorShift = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.myReserved = System.BitConverter.ToUInt16(headerData, offset); offset += 2;
        this.myReserved1 = System.BitConverter.ToUInt32(headerData, offset); offset += 4;
        this.myDirectorySectorsCount = System.BitConverter.ToUInt32(headerData, offset); offset += 4;
        this.mySectorsCountInSAT = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myFirstDirectorySector = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myTransactionSignature = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myMiniStreamCutoff = System.BitConverter.ToUInt32(headerData, offset); offset += 4;
        this.myFirstMiniFatSector = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myMiniFatSectorsCount = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myFirstDifatSector = System.BitConverter.ToInt32(headerData, offset); offset += 4;
        this.myDifatSectorsCount = System.BitConverter.ToInt32(headerData, offset); offset += 4;

        if (this.mySectorShift != 9 && this.mySectorShift != 12)
        {
            throw new InvalidCfbException();
        }

        System.Buffer.BlockCopy(headerData, offset, this.myHeaderDifat, 0, this.myHeaderDifat.Length * 4);
    }

    #endregion

    #region Internals

    /// <summary>
    /// Writes the file header information into the specified stream.
    /// </summary>
    /// <param name="stream">The target stream.</param>
    /// <exception cref="System.ArgumentNullException">stream equals null.</exception>
    public void WriteHeader(System.IO.Stream stream)
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }

        byte[] headerData = new byte[FileHeader2.HeaderSize];
        Buffer.BlockCopy(this.mySignature, 0, headerData, 0, CLSIDSize);
        int offset = CLSIDSize;

        // Write CLSID
        Buffer.BlockCopy(this.myCLSID.ToByteArray(), 0, headerData, offset, 16); offset += 16;

        // Write other data
        this.Set(headerData, offset, this.myRevisionVersion); offset += 2;
        this.Set(headerData, offset, this.myVersionValue); offset += 2;
        this.Set(headerData, offset, this.myByteOrder); offset += 2;
        this.Set(headerData, offset, this.mySectorShift); offset += 2;
        this.Set(headerData, offset, this.myMiniSectorShift); offset += 2;
        this.Set(headerData, offset, this.myReserved); offset += 2;
        this.Set(headerData, offset, this.myReserved1); offset += 4;
        this.Set(headerData, offset, this.myDirectorySectorsCount); offset += 4;
        this.Set(headerData, offset, this.mySectorsCountInSAT); offset += 4;
        this.Set(headerData, offset, this.myFirstDirectorySector); offset += 4;
        this.Set(headerData, offset, this.myTransactionSignature); offset += 4;
        this.Set(headerData, offset, this.myMiniStreamCutoff); offset += 4;
        this.Set(headerData, offset, this.myFirstMiniFatSector); offset += 4;
        this.Set(headerData, offset, this.myMiniFatSectorsCount); offset += 4;
        this.Set(headerData, offset, this.myFirstDifatSector); offset += 4;
        this.Set(headerData, offset, this.myDifatSectorsCount); offset += 4;
        Buffer.BlockCopy(this.myHeaderDifat, 0, headerData, offset, this.myHeaderDifat.Length * 4);

        stream.Write(headerData, 0, FileHeader2.HeaderSize);
    }

    /// <summary>
    /// Write current changes to the beginning of the stream.
    /// </summary>
    /// <param name="stream">The target stream.</param>
    internal void RewriteHeader(System.IO.Stream stream)
    {
        byte[] headerData = new byte[FileHeader2.HeaderSize];
        Buffer.BlockCopy(this.mySignature, 0, headerData, 0, CLSIDSize);
        int offset = CLSIDSize;

        // Write CLSID
        Buffer.BlockCopy(this.myCLSID.ToByteArray(), 0, headerData, offset, 16); offset += 16;

        // Write other data
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myRevisionVersion), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myVersionValue), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myByteOrder), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.mySectorShift), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myMiniSectorShift), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myReserved), 0, headerData, offset, 2); offset += 2;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myReserved1), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myDirectorySectorsCount), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.mySectorsCountInSAT), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myFirstDirectorySector), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myTransactionSignature), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myMiniStreamCutoff), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myFirstMiniFatSector), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myMiniFatSectorsCount), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myFirstDifatSector), 0, headerData, offset, 4); offset += 4;
        System.Buffer.BlockCopy(System.BitConverter.GetBytes(this.myDifatSectorsCount), 0, headerData, offset, 4); offset += 4;

        Buffer.BlockCopy(this.myHeaderDifat, 0, headerData, offset, this.myHeaderDifat.Length * 4);

        stream.Position = 0;
        stream.Write(headerData, 0, FileHeader2.HeaderSize);
    }

    /// <summary>
    /// Sets specified 32-bit value within a specified buffer.
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="offset"></param>
    /// <param name="value"></param>
    private void Set(byte[] buffer, int offset, int value)
    {
        if (buffer == null)
        {
            throw new System.ArgumentNullException("buffer");
        }
        buffer[offset] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 1] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 2] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 3] = (byte)(value & 0xff); value >>= 8;
    }

    /// <summary>
    /// Sets specified 16-bit value within a specified buffer.
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="offset"></param>
    /// <param name="value"></param>
    /// <exception cref="System.ArgumentNullException">buffer equals null.</exception>
    private void Set(byte[] buffer, int offset, ushort value)
    {
        if (buffer == null)
        {
            throw new System.ArgumentNullException("buffer");
        }
        buffer[offset] = (byte)(value & 0xff);
        buffer[offset + 1] = (byte)((value & 0xff00) >> 8);
    }

    /// <summary>
    /// Sets specified 32-bit value within a specified buffer.
    /// </summary>
    /// <param name="buffer"></param>
    /// <param name="offset"></param>
    /// <param name="value"></param>
    /// <exception cref="System.ArgumentNullException">buffer equals null.</exception>
    private void Set(byte[] buffer, int offset, uint value)
    {
        if (buffer == null)
        {
            throw new System.ArgumentNullException("buffer");
        }
        buffer[offset] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 1] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 2] = (byte)(value & 0xff); value >>= 8;
        buffer[offset + 3] = (byte)(value & 0xff); value >>= 8;
    }

    internal long GetSectorPosition(int index)
    {
        return ((index + 1) << this.mySectorShift);
    }

    internal long GetPosition(int index, int reminder)
    {
        return ((index << this.mySectorShift) + reminder);
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// Checks is specified stream contains a compound file or not.
    /// </summary>
    /// <param name="stream">The stream to verify.</param>
    /// <returns>True if specified stream starts with a valid signature, False otherwise.</returns>
    internal static bool IsCompoundFile(System.IO.Stream stream)
    {
        if (stream == null)
        {
            return false;
        }
        byte[] signature = new byte[CLSIDSize];
        long posistion = stream.Position;
        if (stream.Read(signature, 0, CLSIDSize) != CLSIDSize)
        {
            stream.Position = posistion;
            return false;
        }
        else
        {
            stream.Position = posistion;
            return Check(signature);
        }
    }

    /// <summary>
    /// Check is specified array contains 8 byte signature.
    /// </summary>
    /// <param name="signature">The signature to process</param>
    /// <returns>True if specified array contains a valid signature, False otherwise.</returns>
    private static bool Check(byte[] signature)
    {
        if (signature == null)
        {
            return false;
        }
        if (signature.Length != CLSIDSize)
        {
            return false;
        }

        bool result = true;
        for (int i = 0; i < CLSIDSize; i++)
        {
            if (signature[i] != myOriginalSignature[i])
            {
                result = false;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Checks is current signature member 
    /// is a valid file header signature.
    /// </summary>
    /// <exception cref="InvalidCfbException">Signature is invalid.</exception>
    private void Check()
    {
        if (!Check(this.mySignature))
        {
            throw new InvalidCfbException("Excel document is corrupt. Signature validation was failed."); 
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the byte order.
    /// </summary>
    public ushort ByteOrder
    {
        get { return this.myByteOrder; }
    }

    /// <summary>
    /// Gets or sets the sector number of the first directory sector. 
    /// </summary>
    public int FirstDirectorySector
    {
        get { return this.myFirstDirectorySector; }
        set { this.myFirstDirectorySector = value; }
    }

    /// <summary>
    /// Gets or sets the first SecID of the master SAT.
    /// </summary>
    public int FirstDifatSector
    {
        get { return this.myFirstDifatSector; }
        set { this.myFirstDifatSector = value; }
    }

    /// <summary>
    /// Gets or sets the number of sectors used for the master SAT.
    /// </summary>
    public int DifatSectorCount
    {
        get { return this.myDifatSectorsCount; }
        set { this.myDifatSectorsCount = value; }
    }

    /// <summary>
    /// Gets or sets the total number of sectors in SAT
    /// </summary>
    public int FatSectorCount
    {
        get { return this.mySectorsCountInSAT; }
        set { this.mySectorsCountInSAT = value; }
    }

    /// <summary>
    /// Gets the sector shift.
    /// </summary>
    public ushort SectorShift
    {
        get { return this.mySectorShift; }
    }

    /// <summary>
    /// Gets the size of the sector, in bytes.
    /// </summary>
    public int SectorSize
    {
        get { return 1 << this.mySectorShift; }
    }

    /// <summary>
    /// Gets the maximum size for stream stored in mini sectors.
    /// </summary>
    public uint MiniStreamCutoff
    {
        get { return this.myMiniStreamCutoff; }
    }

    /// <summary>
    /// Gets or sets the sector number of the first record in SSAT.
    /// </summary>
    public int FirstMiniFatSector
    {
        get { return this.myFirstMiniFatSector; }
        set { this.myFirstMiniFatSector = value; }
    }

    /// <summary>
    /// Gets the mode of original mini sector size (default is 64 per sector)
    /// </summary>
    public ushort MiniSectorShift
    {
        get { return this.myMiniSectorShift; }
    }

    /// <summary>
    /// Gets or sets the total number of sectors in SSAT
    /// </summary>
    public int MiniFatSectorCount
    {
        get { return this.myMiniFatSectorsCount; }
        set { this.myMiniFatSectorsCount = value; }
    }

    /// <summary>
    /// Gets the vlaue that reserved and always equals 0
    /// </summary>
    public ushort ReservedWord
    {
        get { return this.myReserved; }
    }

    /// <summary>
    /// Gets the vlaue that reserved and always equals 0
    /// </summary>
    public uint ReservedPadding
    {
        get { return this.myReserved1; }
    }

    /// <summary>
    /// Gets the number of directory sectors.
    /// </summary>
    public uint DirectorySectorCount
    {
        get { return this.myDirectorySectorsCount; }
    }

    /// <summary>
    /// Gets the transaction signature.
    /// </summary>
    public int TransactionSignature
    {
        get { return this.myTransactionSignature; }
    }

    /// <summary>
    /// Gets the version value. Defaults to 0x0003.
    /// </summary>
    public ushort MajorVersion
    {
        get { return this.myVersionValue; }
    }

    /// <summary>
    /// Gets the revision version of the format. Defaults to 0x003E.
    /// </summary>
    public ushort MinorVersion
    {
        get { return this.myRevisionVersion; }
    }

    /// <summary>
    /// Gets array of SecID's containing 
    /// the sector numbers of the first SAT sectors. 
    /// </summary>
    public int[] HeaderDifat
    {
        get { return this.myHeaderDifat; }
    }

    #endregion

}
