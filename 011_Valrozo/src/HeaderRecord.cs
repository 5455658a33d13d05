/*
 * Maps a 44-byte fixed header, followed by two variable-length Unicode strings, onto typed fields.
 * Prepare builds a new buffer from the fields: 22 little-endian words at the even offsets 0 to
 * 0x2a, then single bits laid over bytes 0x24 and 0x25, then Title at offset 44 and Label right
 * after it. Restore reads m_pBytes back in the same order and reads each string with the character
 * count stored at 0x28 (Title) or 0x2a (Label). Those counts have no setters; only the Title and
 * Label setters change them, keeping each count equal to its string's length.
 */
using System;
using System.IO;

internal class HeaderRecord : RecordBase
{
    /// <summary>
    /// Size of the fixed part in bytes; Prepare allocates exactly this many (0x2c), and the first
    /// string begins right after it.
    /// </summary>
    private const int LENGTH = 44;

    /// <summary>
    /// The FieldLayout offsets and bit numbers on these fields mirror the literal offsets in
    /// Prepare and Restore, so a layout change has to be made in both places. The packed bools
    /// cover bits 0, 1 and 3 to 7 of byte 36 and bits 0 and 1 of byte 37.
    /// </summary>
    [FieldLayout(36, 6, FieldKind.Packed)]
    private bool bitMarked;

    [FieldLayout(36, 3, FieldKind.Packed)]
    private bool bitExtraEntryIndex;

    [FieldLayout(36, 7, FieldKind.Packed)]
    private bool bitExtraPropEntryIndex;

    [FieldLayout(36, 1, FieldKind.Packed)]
    private bool bitResetForInstance;

    [FieldLayout(36, 5, FieldKind.Packed)]
    private bool bitExtraInfoExists;

    [FieldLayout(37, 1, FieldKind.Packed)]
    private bool bitPublishAsOfficeForm;

    [FieldLayout(37, 0, FieldKind.Packed)]
    private bool bitRequiresChartUI;

    [FieldLayout(36, 0, FieldKind.Packed)]
    private bool bitCanBeListed;

    [FieldLayout(36, 4, FieldKind.Packed)]
    private bool bitProhibitLoad;

    /// <summary>
    /// Prepare appends this after Title, and its character count lives in _cchPufName at offset
    /// 0x2a.
    /// </summary>
    private string _planetInfoFile;

    /// <summary>
    /// This is written first after the fixed part, at offset 44, and its character count lives in
    /// _cchPlanetInfoFile at offset 0x28.
    /// </summary>
    private string _targetForInstance;

    [FieldLayout(38, 2)]
    private ushort _cmdTarget;

    [FieldLayout(14, 2)]
    private ushort _flagsFbi;

    [FieldLayout(26, 2)]
    private ushort _flagsPivotFbi;

    [FieldLayout(18, 2)]
    private ushort _grfHidden;

    [FieldLayout(34, 2)]
    private ushort _cItls;

    /// <summary>
    /// Holds the character count of _planetInfoFile, kept in step by the Label setter.
    /// </summary>
    [FieldLayout(42, 2)]
    private ushort _cchPufName;

    [FieldLayout(30, 2)]
    private ushort _reserved2;

    [FieldLayout(20, 2)]
    private ushort _iMpri;

    [FieldLayout(32, 2)]
    private ushort _iTlsNext;

    [FieldLayout(22, 2)]
    private ushort _iUserNext;

    [FieldLayout(4, 2)]
    private ushort _reserved4;

    [FieldLayout(12, 2)]
    private ushort _reserved3;

    [FieldLayout(10, 2)]
    private ushort _cbBsc;

    [FieldLayout(8, 2)]
    private ushort _grf;

    [FieldLayout(0, 2)]
    private ushort _cbGFITInfoPart1;

    [FieldLayout(6, 2)]
    private ushort _reserved5;

    [FieldLayout(2, 2)]
    private ushort _reserved6;

    /// <summary>
    /// Shares its word at offset 36 with the packed bits of bytes 36 and 37. On write, those bool
    /// fields replace the matching bits of this value; on read, it keeps the whole word, bits
    /// included.
    /// </summary>
    [FieldLayout(36, 2)]
    private ushort _fDefaultButton;

    [FieldLayout(28, 2)]
    private ushort _mdSave;

    [FieldLayout(16, 2)]
    private ushort _iHashAuthorText;

    [FieldLayout(24, 2)]
    private ushort _reserved7;

    /// <summary>
    /// Holds the character count of _targetForInstance (Title), kept in step by the Title setter.
    /// </summary>
    [FieldLayout(40, 2)]
    private ushort _cchPlanetInfoFile;

    public HeaderRecord()
    {
        this.SetBytes(0xb0);
    }

    public HeaderRecord(int size) : base(size)
    {
        this.SetBytes(0xb0);
    }

    public HeaderRecord(Stream biff, out int length) : base(biff, out length)
    {
        this.SetBytes(0xb0);
    }

    public override void Prepare(SerializationContext context)
    {
        // A new 44-byte array is made on every call, so nothing from an earlier Prepare or from
        // reading survives in the fixed part.
        this.m_pBytes = new byte[0x2c];
        this.SetLittleEndian(0, this._cbGFITInfoPart1);
        this.SetLittleEndian(2, this._reserved6);
        this.SetLittleEndian(4, this._reserved4);
        this.SetLittleEndian(6, this._reserved5);
        this.SetLittleEndian(8, this._grf);
        this.SetLittleEndian(10, this._cbBsc);
        this.SetLittleEndian(12, this._reserved3);
        this.SetLittleEndian(14, this._flagsFbi);
        this.SetLittleEndian(0x10, this._iHashAuthorText);
        this.SetLittleEndian(0x12, this._grfHidden);
        this.SetLittleEndian(20, this._iMpri);
        this.SetLittleEndian(0x16, this._iUserNext);
        this.SetLittleEndian(0x18, this._reserved7);
        this.SetLittleEndian(0x1a, this._flagsPivotFbi);
        this.SetLittleEndian(0x1c, this._mdSave);
        this.SetLittleEndian(30, this._reserved2);
        this.SetLittleEndian(0x20, this._iTlsNext);
        this.SetLittleEndian(0x22, this._cItls);
        // The whole word at 0x24 is written first, and the SetBit calls below must follow it; in
        // the other order, this write would wipe the individual flags.
        this.SetLittleEndian(0x24, this._fDefaultButton);
        // Bits 0, 1 and 3 to 7 of byte 0x24 and bits 0 and 1 of byte 0x25 come from the bool
        // fields. Bit 2 of 0x24 and bits 2 to 7 of 0x25 keep the values from _fDefaultButton.
        this.SetBit(0x24, this.bitCanBeListed, 0);
        this.SetBit(0x24, this.bitResetForInstance, 1);
        this.SetBit(0x24, this.bitExtraEntryIndex, 3);
        this.SetBit(0x24, this.bitProhibitLoad, 4);
        this.SetBit(0x24, this.bitExtraInfoExists, 5);
        this.SetBit(0x24, this.bitMarked, 6);
        this.SetBit(0x24, this.bitExtraPropEntryIndex, 7);
        this.SetBit(0x25, this.bitRequiresChartUI, 0);
        this.SetBit(0x25, this.bitPublishAsOfficeForm, 1);
        this.SetLittleEndian(0x26, this._cmdTarget);
        this.SetLittleEndian(0x28, this._cchPlanetInfoFile);
        this.SetLittleEndian(0x2a, this._cchPufName);
        // dataSize starts at the fixed length and grows by the byte count each SetUnicodeString
        // call returns, so Label is written exactly where Title ended.
        this.dataSize = 0x2c;
        this.dataSize = this.dataSize + this.SetUnicodeString(0x2c, this._targetForInstance);
        this.dataSize = this.dataSize + this.SetUnicodeString(this.dataSize, this._planetInfoFile);
    }

    public override void Restore()
    {
        this._cbGFITInfoPart1 = this.GetLittleEndianUInt16(0);
        this._reserved6 = this.GetLittleEndianUInt16(2);
        this._reserved4 = this.GetLittleEndianUInt16(4);
        this._reserved5 = this.GetLittleEndianUInt16(6);
        this._grf = this.GetLittleEndianUInt16(8);
        this._cbBsc = this.GetLittleEndianUInt16(10);
        this._reserved3 = this.GetLittleEndianUInt16(12);
        this._flagsFbi = this.GetLittleEndianUInt16(14);
        this._iHashAuthorText = this.GetLittleEndianUInt16(0x10);
        this._grfHidden = this.GetLittleEndianUInt16(0x12);
        this._iMpri = this.GetLittleEndianUInt16(20);
        this._iUserNext = this.GetLittleEndianUInt16(0x16);
        this._reserved7 = this.GetLittleEndianUInt16(0x18);
        this._flagsPivotFbi = this.GetLittleEndianUInt16(0x1a);
        this._mdSave = this.GetLittleEndianUInt16(0x1c);
        this._reserved2 = this.GetLittleEndianUInt16(30);
        this._iTlsNext = this.GetLittleEndianUInt16(0x20);
        this._cItls = this.GetLittleEndianUInt16(0x22);
        this._fDefaultButton = this.GetLittleEndianUInt16(0x24);
        this.bitCanBeListed = this.GetBit(0x24, 0);
        this.bitResetForInstance = this.GetBit(0x24, 1);
        this.bitExtraEntryIndex = this.GetBit(0x24, 3);
        this.bitProhibitLoad = this.GetBit(0x24, 4);
        this.bitExtraInfoExists = this.GetBit(0x24, 5);
        this.bitMarked = this.GetBit(0x24, 6);
        this.bitExtraPropEntryIndex = this.GetBit(0x24, 7);
        this.bitRequiresChartUI = this.GetBit(0x25, 0);
        this.bitPublishAsOfficeForm = this.GetBit(0x25, 1);
        this._cmdTarget = this.GetLittleEndianUInt16(0x26);
        this._cchPlanetInfoFile = this.GetLittleEndianUInt16(0x28);
        this._cchPufName = this.GetLittleEndianUInt16(0x2a);
        int index = 0x2c;
        // The ref overload moves index past the Title characters, so the Label read below starts
        // where Title ended. For example, with a stored count of 3, the Label read begins after
        // those three characters.
        this._targetForInstance = this.GetUnicodeString(ref index, this._cchPlanetInfoFile);
        // Label is read second, using the count from offset 0x2a, which matches the order Prepare
        // wrote them in.
        this._planetInfoFile = this.GetUnicodeString(index, this._cchPufName);
    }

    /// <summary>
    /// Stored as the word at offset 0x26.
    /// </summary>
    public ushort Mode
    {
        get
        {
            return this._cmdTarget;
        }
        set
        {
            this._cmdTarget = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 14.
    /// </summary>
    public ushort Level
    {
        get
        {
            return this._flagsFbi;
        }
        set
        {
            this._flagsFbi = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x1a.
    /// </summary>
    public ushort Priority
    {
        get
        {
            return this._flagsPivotFbi;
        }
        set
        {
            this._flagsPivotFbi = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x12.
    /// </summary>
    public ushort Quota
    {
        get
        {
            return this._grfHidden;
        }
        set
        {
            this._grfHidden = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x22.
    /// </summary>
    public ushort Slot
    {
        get
        {
            return this._cItls;
        }
        set
        {
            this._cItls = value;
        }
    }

    /// <summary>
    /// The setter rejects null with ArgumentNullException and also sets LabelLength to the length
    /// cast to ushort, so a string over 65535 characters stores a wrapped count (65536 becomes 0).
    /// </summary>
    public string Label
    {
        get
        {
            return this._planetInfoFile;
        }
        set
        {
            if (value == null)
            {
                int errno = 15;
                throw new ArgumentNullException(Module.Decode("", errno));
            }
            this._planetInfoFile = value;
            this._cchPufName = (ushort) value.Length;
        }
    }

    /// <summary>
    /// Read-only; it is set only by the Label setter or by Restore, and it decides how many
    /// characters Restore reads for Label.
    /// </summary>
    public ushort LabelLength
    {
        get
        {
            return this._cchPufName;
        }
    }

    /// <summary>
    /// Stored as the word at offset 30.
    /// </summary>
    public ushort Weight
    {
        get
        {
            return this._reserved2;
        }
        set
        {
            this._reserved2 = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 20.
    /// </summary>
    public ushort Delay
    {
        get
        {
            return this._iMpri;
        }
        set
        {
            this._iMpri = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x20.
    /// </summary>
    public ushort Stride
    {
        get
        {
            return this._iTlsNext;
        }
        set
        {
            this._iTlsNext = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x16.
    /// </summary>
    public ushort Limit
    {
        get
        {
            return this._iUserNext;
        }
        set
        {
            this._iUserNext = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 4.
    /// </summary>
    public ushort Port
    {
        get
        {
            return this._reserved4;
        }
        set
        {
            this._reserved4 = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 12.
    /// </summary>
    public ushort Rank
    {
        get
        {
            return this._reserved3;
        }
        set
        {
            this._reserved3 = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 10.
    /// </summary>
    public ushort Code
    {
        get
        {
            return this._cbBsc;
        }
        set
        {
            this._cbBsc = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 8.
    /// </summary>
    public ushort Sequence
    {
        get
        {
            return this._grf;
        }
        set
        {
            this._grf = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0.
    /// </summary>
    public ushort Identifier
    {
        get
        {
            return this._cbGFITInfoPart1;
        }
        set
        {
            this._cbGFITInfoPart1 = value;
        }
    }

    /// <summary>
    /// Stored as bit 6 of byte 0x24.
    /// </summary>
    public bool IsMirrored
    {
        get
        {
            return this.bitMarked;
        }
        set
        {
            this.bitMarked = value;
        }
    }

    /// <summary>
    /// Stored as bit 3 of byte 0x24.
    /// </summary>
    public bool IsHidden
    {
        get
        {
            return this.bitExtraEntryIndex;
        }
        set
        {
            this.bitExtraEntryIndex = value;
        }
    }

    /// <summary>
    /// Stored as bit 7 of byte 0x24.
    /// </summary>
    public bool IsReadOnly
    {
        get
        {
            return this.bitExtraPropEntryIndex;
        }
        set
        {
            this.bitExtraPropEntryIndex = value;
        }
    }

    /// <summary>
    /// Stored as bit 1 of byte 0x24.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            return this.bitResetForInstance;
        }
        set
        {
            this.bitResetForInstance = value;
        }
    }

    /// <summary>
    /// Stored as bit 5 of byte 0x24.
    /// </summary>
    public bool IsLocked
    {
        get
        {
            return this.bitExtraInfoExists;
        }
        set
        {
            this.bitExtraInfoExists = value;
        }
    }

    /// <summary>
    /// Stored as bit 1 of byte 0x25.
    /// </summary>
    public bool IsCompressed
    {
        get
        {
            return this.bitPublishAsOfficeForm;
        }
        set
        {
            this.bitPublishAsOfficeForm = value;
        }
    }

    /// <summary>
    /// Stored as bit 0 of byte 0x25.
    /// </summary>
    public bool IsEncrypted
    {
        get
        {
            return this.bitRequiresChartUI;
        }
        set
        {
            this.bitRequiresChartUI = value;
        }
    }

    /// <summary>
    /// Stored as bit 0 of byte 0x24.
    /// </summary>
    public bool IsDeleted
    {
        get
        {
            return this.bitCanBeListed;
        }
        set
        {
            this.bitCanBeListed = value;
        }
    }

    /// <summary>
    /// Stored as bit 4 of byte 0x24.
    /// </summary>
    public bool IsArchived
    {
        get
        {
            return this.bitProhibitLoad;
        }
        set
        {
            this.bitProhibitLoad = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 6.
    /// </summary>
    public ushort Version
    {
        get
        {
            return this._reserved5;
        }
        set
        {
            this._reserved5 = value;
        }
    }

    /// <summary>
    /// Stored as the word at offset 2.
    /// </summary>
    public ushort Revision
    {
        get
        {
            return this._reserved6;
        }
        set
        {
            this._reserved6 = value;
        }
    }

    /// <summary>
    /// This is a read-only view of the whole word at 0x24, set in this class only by Restore, so
    /// its low bits also reflect flags such as IsDeleted (bit 0) and IsVisible (bit 1).
    /// </summary>
    public ushort Checksum
    {
        get
        {
            return this._fDefaultButton;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x1c.
    /// </summary>
    public ushort Tag
    {
        get
        {
            return this._mdSave;
        }
        set
        {
            this._mdSave = value;
        }
    }

    /// <summary>
    /// Read-only; in this class only Restore sets it, from offset 0x10.
    /// </summary>
    public ushort Span
    {
        get
        {
            return this._iHashAuthorText;
        }
    }

    /// <summary>
    /// Stored as the word at offset 0x18.
    /// </summary>
    public ushort Ratio
    {
        get
        {
            return this._reserved7;
        }
        set
        {
            this._reserved7 = value;
        }
    }

    /// <summary>
    /// The setter rejects null with ArgumentNullException and also sets TitleLength to the length
    /// cast to ushort; longer than 65535 characters, the count wraps.
    /// </summary>
    public string Title
    {
        get
        {
            return this._targetForInstance;
        }
        set
        {
            if (value == null)
            {
                int errno = 11;
                throw new ArgumentNullException(Module.Decode("", errno));
            }
            this._targetForInstance = value;
            this._cchPlanetInfoFile = (ushort) value.Length;
        }
    }

    /// <summary>
    /// Read-only; it decides how many characters Restore reads for Title from offset 44.
    /// </summary>
    public ushort TitleLength
    {
        get
        {
            return this._cchPlanetInfoFile;
        }
    }
}
