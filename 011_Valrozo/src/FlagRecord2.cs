/// <summary>
/// Six-byte record: width at 0, kind at 2, and a word at 4 whose low three bits also carry the
/// three flags.
/// </summary>
internal class FlagRecord2 : RecordBase2 {
    /// <summary>Размер структуры соответствущий размеру, величина которого представлена в этом экземпляре.</summary>
    internal const int FlagRecordSize = 6;

    // глобальные данные

    [FieldLayout(4, 0, FieldKind.Packed)]
    private bool isEnabled;
    /// <summary>
    /// The flags sit in byte 4 at bits 0, 1 and 2, in the same bytes as position, so these fields
    /// overlap on disk.
    /// </summary>
    [FieldLayout(4, 2, FieldKind.Packed)]
    private bool isLocked;
    [FieldLayout(4, 1, FieldKind.Packed)]
    private bool isHidden;
    [FieldLayout(2, 2)]
    private ushort kind;
    [FieldLayout(0, 2)]
    private ushort width;
    [FieldLayout(4, 2)]
    private ushort position;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public FlagRecord2() {
        // All three constructors end with this same call, so the record is set up the same way
        // whichever one runs.
        this.z(4123); //0x101B
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public FlagRecord2(int structType)
        : base(structType) {
        this.z(4123); //0x101B
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public FlagRecord2(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(4123); //0x101B
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // Fixed at 6 bytes: three 16-bit words with no trailing data.
        return FlagRecordSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        destination.WriteUInt16(offset, width); //0
        destination.WriteUInt16(offset + 2, kind); //2
        // Position has to be written before the flags. The three calls below then set bits 0 to 2
        // of byte 4 from the bool fields, so those bits of position are replaced. Writing position
        // last would wipe the flags.
        destination.WriteUInt16(offset + 4, position); //4
        // The bit indexes used here must match the ones in ReadFields (enabled 0, hidden 1, locked
        // 2) for a round trip to keep the flags.
        destination.WriteBool(offset + 4, isEnabled, 0); //4
        destination.WriteBool(offset + 4, isHidden, 1); //4
        destination.WriteBool(offset + 4, isLocked, 2); //4
        this.dataSize = FlagRecordSize;
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        width = source.ReadUInt16(offset); //0
        kind = source.ReadUInt16(offset + 2); //2
        // Position is read whole, so its low three bits still hold the flag values read just
        // below.
        position = source.ReadUInt16(offset + 4); //4
        isEnabled = source.HasBit(offset + 4, 0); //4
        isHidden = source.HasBit(offset + 4, 1); //4
        isLocked = source.HasBit(offset + 4, 2); //4
    }

    /// <summary>
    /// Возвращает значение свойства Kind.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public IntValue Kind() {
        // Kind is stored as a plain 16-bit word; this cast keeps any value in the word, even one
        // no named IntValue has.
        return (IntValue)this.kind; //2
    }

    /// <summary>
    /// Утанавливает значение свойства Kind.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Kind(IntValue value) {
        // Values above 65535 lose their high bits in this cast.
        this.kind = (ushort)(int)value;
    }

    /// <summary>
    /// Возвращает значение свойства Width.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Width() {
        return (ushort)this.width;
    }

    /// <summary>
    /// Утанавливает значение свойства Width.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Width(ushort value) {
        this.width = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства IsLocked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsLocked() {
        return (bool)this.isLocked;
    }

    /// <summary>
    /// Утанавливает значение свойства IsLocked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsLocked(bool value) {
        this.isLocked = (bool)value; //4
    }

    /// <summary>
    /// Возвращает значение свойства IsEnabled.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsEnabled() {
        return (bool)this.isEnabled;
    }

    /// <summary>
    /// Утанавливает значение свойства IsEnabled.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsEnabled(bool value) {
        this.isEnabled = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства IsHidden.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsHidden() {
        return (bool)this.isHidden;
    }

    /// <summary>
    /// Утанавливает значение свойства IsHidden.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsHidden(bool value) {
        this.isHidden = (bool)value;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and has to stay equal to FlagRecordSize.
        return (ushort)FlagRecordSize;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)FlagRecordSize;
    }

    /// <summary>
    /// Возвращает значение свойства Position.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Position() {
        return (ushort)this.position;
    }

    /// <summary>
    /// Утанавливает значение свойства Position.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Position(ushort value) {
        this.position = (ushort)value;
    }
}
