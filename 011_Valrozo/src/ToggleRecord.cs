/// <summary>
/// Six-byte record: delta at 0, threshold at 2, and level at 4. Level's low four bits also hold
/// four flags.
/// </summary>
internal class ToggleRecord : RecordBase2, IToggleable {
    private const int ToggleSize = 6;
    /// <summary>
    /// The flags use bits 0 to 3 of byte 4: active 0, locked 1, open 2, silenced 3.
    /// </summary>
    [FieldLayout(4, 2, FieldKind.Packed)]
    private bool isOpen;
    [FieldLayout(4, 3, FieldKind.Packed)]
    private bool isSilenced;
    [FieldLayout(4, 0, FieldKind.Packed)]
    private bool isActive;
    [FieldLayout(4, 1, FieldKind.Packed)]
    private bool isLocked;
    [FieldLayout(2, 2)]
    private ushort threshold;
    [FieldLayout(4, 2)]
    private ushort level;
    [FieldLayout(0, 2)]
    private ushort delta;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public ToggleRecord()
        : base() {
        // Threshold defaults to 150 in every constructor; the other fields start at 0.
        threshold = 150;
        this.z(4119); //0x1017
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public ToggleRecord(int structType)
        : base(structType) {
        threshold = 150;
        this.z(4119); //0x1017
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public ToggleRecord(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        // This runs after the base constructor that takes the stream, so threshold is 150 when
        // this constructor returns.
        threshold = 150;
        this.z(4119); //0x1017
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // Fixed at 6 bytes: three 16-bit words.
        return ToggleSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // Level is cut to its low four bits before writing, and the stored field changes too.
        // Example: 0x1F becomes 0x0F. Those four bits are then replaced by the flag bits below.
        this.level = (ushort)((int)this.level & 0x0F);
        this.dataSize = this.GetSize(wholeStorageData);
        destination.WriteUInt16(offset, this.delta); //0
        offset = offset + 2; //2
        destination.WriteUInt16(offset, this.threshold); //2
        offset = offset + 2; //4
        destination.WriteUInt16(offset, this.level); //4
        destination.WriteBool(offset, this.isActive, 0); //4
        destination.WriteBool(offset, this.isLocked, 1); //4
        destination.WriteBool(offset, this.isOpen, 2); //4
        // The bit indexes must match ReadFields so the flags survive a round trip.
        destination.WriteBool(offset, this.isSilenced, 3); //4
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        this.delta = source.ReadUInt16(offset); //0
        offset = offset + 2; //2
        this.threshold = source.ReadUInt16(offset); //2
        offset = offset + 2; //4
        // Level is read whole, so its low bits mirror the four flags read next.
        this.level = source.ReadUInt16(offset); //4
        this.isActive = source.HasBit(offset, 0); //4
        this.isLocked = source.HasBit(offset, 1); //4
        this.isOpen = source.HasBit(offset, 2); //4
        this.isSilenced = source.HasBit(offset, 3); //4
    }

    /// <summary>
    /// Возвращает значение свойства Threshold.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Threshold() {
        return (ushort)this.threshold;
    }

    /// <summary>
    /// Утанавливает значение свойства Threshold.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Threshold(ushort value) {
        // Storing the same value again is skipped; the stored word is the same either way.
        if (value != this.threshold) {
            this.threshold = (ushort)value;
        }
    }

    /// <summary>
    /// Возвращает значение свойства IsSilenced.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsSilenced() {
        return (bool)this.isSilenced;
    }

    /// <summary>
    /// Утанавливает значение свойства IsSilenced.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsSilenced(bool value) {
        this.isSilenced = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства IsActive.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsActive() {
        return (bool)this.isActive;
    }

    /// <summary>
    /// Утанавливает значение свойства IsActive.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsActive(bool value) {
        this.isActive = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Level.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Level() {
        return (ushort)this.level;
    }

    /// <summary>
    /// Возвращает значение свойства Delta.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int Delta() {
        // Delta is stored negated as a 16-bit word. Example: a stored 0xFFFB reads as short -5,
        // which gives 5.
        return (int)-(short)this.delta;
    }

    /// <summary>
    /// Утанавливает значение свойства Delta.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Delta(int value) {
        // The comparison is against the decoded value, so setting the current delta again leaves
        // the word alone.
        if (value != this.Delta()) {
            // The value is negated and cut to 16 bits. Example: 5 is stored as 0xFFFB. Values
            // outside the short range do not read back the same.
            this.delta = (ushort)(-value);
        }
    }

    /// <summary>
    /// Возвращает значение свойства IsOpen.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsOpen() {
        return (bool)this.isOpen;
    }

    /// <summary>
    /// Возвращает значение свойства IsOpen.
    /// </summary>
    bool IToggleable.Threshold() {
        // Through IToggleable, Threshold reports IsOpen, not the threshold word.
        return this.IsOpen();
    }

    /// <summary>
    /// Утанавливает значение свойства IsOpen.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsOpen(bool value) {
        this.isOpen = (bool)value;
    }

    /// <summary>
    /// Утанавливает значение свойства IsOpen.
    /// </summary>
    void IToggleable.IsActive(bool value) {
        // Through IToggleable, setting IsActive sets IsOpen, not isActive.
        this.IsOpen(value);
    }

    /// <summary>
    /// Возвращает значение свойства IsLocked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsLocked() {
        return (bool)this.isLocked;
    }

    /// <summary>
    /// Возвращает значение свойства IsLocked.
    /// </summary>
    bool IToggleable.Delta() {
        // Through IToggleable, Delta reports IsLocked.
        return this.IsLocked();
    }

    /// <summary>
    /// Утанавливает значение свойства IsLocked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsLocked(bool value) {
        this.isLocked = (bool)value;
    }
}
