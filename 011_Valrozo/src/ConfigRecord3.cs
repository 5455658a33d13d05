/// <summary>
/// Twenty-byte record. Offsets: start at 0, interval at 4 (both signed 32-bit), kind at 8, a word
/// at 10 that also carries three flags, code at 12, tag at 14, and a signed 32-bit limit at 16.
/// </summary>
internal class ConfigRecord3 : RecordBase2 {
    /// <summary>Размер структуры соответствущий размеру, величина которого представлена в этом экземпляре.</summary>
    internal const int ConfigSize = 20;

    internal enum SlotKind : int {
        Zero = 0x0000,
        One = 0x0001,
        Two = 0x0002,
        Three = 0x0003,
        Four = 0x0004,
        Five = 0x0005,
        Six = 0x0006,
        Seven = 0x0007,
        Eight = 0x0008,
        Nine = 0x0009,
    }

    // глобальные данные

    [FieldLayout(10, 0, FieldKind.Packed)]
    private bool enabled;
    /// <summary>
    /// The flags use bits 0, 4 and 5 of byte 10, which overlap the low byte of checksum.
    /// </summary>
    [FieldLayout(10, 5, FieldKind.Packed)]
    private bool locked;
    [FieldLayout(10, 4, FieldKind.Packed)]
    private bool hidden;
    [FieldLayout(4, 4, true)]
    private int interval;
    [FieldLayout(0, 4, true)]
    private int start;
    [FieldLayout(16, 4, true)]
    private int limit;
    [FieldLayout(12, 2)]
    private ushort code;
    [FieldLayout(14, 2)]
    private ushort tag;
    [FieldLayout(8, 2)]
    private ushort kind;
    [FieldLayout(10, 2)]
    private ushort checksum;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public ConfigRecord3() {
        // These defaults are set in every constructor: enabled on, limit 100, kind 1. Any other
        // field not set here stays 0.
        this.enabled = true; //1
        this.limit = 100; //100
        this.kind = 1; //1
        this.z(4105); //0x1009
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public ConfigRecord3(int structType)
        : base(structType) {
        // Same defaults as the parameterless constructor; the three constructors must be kept in
        // step.
        this.enabled = true; //1
        this.limit = 100; //100
        this.kind = 1; //1
        this.z(4105); //0x1009
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public ConfigRecord3(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        // These assignments run after the base constructor that takes the stream, so after it
        // returns these three fields hold the defaults.
        this.enabled = true; //1
        this.limit = 100; //100
        this.kind = 1; //1
        this.z(4105); //0x1009
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // This class does not override GetLength, so the written size comes from the base
        // implementation rather than from ConfigSize.
        this.dataSize = this.GetLength(wholeStorageData);
        destination.WriteInt32(offset, this.start); //0
        // Each step moves offset by the width just written: 4 for the int fields, 2 for the words.
        // Together they reach 20 bytes.
        offset = offset + 4; //4
        destination.WriteInt32(offset, this.interval); //4
        offset = offset + 4; //8
        destination.WriteUInt16(offset, this.kind); //8
        offset = offset + 2; //10
        // Checksum has to be written before the flags. The calls below then set bits 0, 4 and 5 of
        // byte 10, so those bits of checksum are replaced by the bool values.
        destination.WriteUInt16(offset, this.checksum); //10
        destination.WriteBool(offset, this.enabled, 0); //10
        destination.WriteBool(offset, this.hidden, 4); //10
        // The flag bits here must match ReadFields: enabled 0, hidden 4, locked 5.
        destination.WriteBool(offset, this.locked, 5); //10
        offset = offset + 2; //12
        destination.WriteUInt16(offset, this.code); //12
        offset = offset + 2; //14
        destination.WriteUInt16(offset, this.tag); //14
        offset = offset + 2; //16
        // Limit is the last field and ends at byte 20, which is ConfigSize.
        destination.WriteInt32(offset, this.limit); //16
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        this.start = source.ReadInt32(offset); //0
        offset = offset + 4; //4
        this.interval = source.ReadInt32(offset); //4
        offset = offset + 4; //8
        this.kind = source.ReadUInt16(offset); //8
        offset = offset + 2; //10
        // Checksum is read whole, so bits 0, 4 and 5 also show up in the flags read next.
        this.checksum = source.ReadUInt16(offset); //10
        this.enabled = source.HasBit(offset, 0); //10
        this.hidden = source.HasBit(offset, 4); //10
        this.locked = source.HasBit(offset, 5); //10
        offset = offset + 2; //12
        this.code = source.ReadUInt16(offset); //12
        offset = offset + 2; //14
        this.tag = source.ReadUInt16(offset); //14
        offset = offset + 2; //16
        // Read order and offsets mirror WriteFields. Moving one step shifts every later field.
        this.limit = source.ReadInt32(offset); //16
    }

    /// <summary>
    /// Возвращает значение свойства Interval.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int Interval() {
        return (int)this.interval;
    }

    /// <summary>
    /// Утанавливает значение свойства Interval.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Interval(int value) {
        this.interval = (int)value;
    }

    /// <summary>
    /// Возвращает значение свойства Code.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Code() {
        return (ushort)this.code;
    }

    /// <summary>
    /// Утанавливает значение свойства Code.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Code(ushort value) {
        this.code = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства Tag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Tag() {
        return (ushort)this.tag;
    }

    /// <summary>
    /// Утанавливает значение свойства Tag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Tag(ushort value) {
        this.tag = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства Start.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int Start() {
        return (int)this.start;
    }

    /// <summary>
    /// Утанавливает значение свойства Start.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Start(int value) {
        this.start = (int)value;
    }

    /// <summary>
    /// Возвращает значение свойства Enabled.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Enabled() {
        return (bool)this.enabled;
    }

    /// <summary>
    /// Утанавливает значение свойства Enabled.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Enabled(bool value) {
        this.enabled = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Locked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Locked() {
        return (bool)this.locked;
    }

    /// <summary>
    /// Утанавливает значение свойства Locked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Locked(bool value) {
        this.locked = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Hidden.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Hidden() {
        return (bool)this.hidden;
    }

    /// <summary>
    /// Утанавливает значение свойства Hidden.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Hidden(bool value) {
        this.hidden = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Limit.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public int Limit() {
        return (int)this.limit;
    }

    /// <summary>
    /// Утанавливает значение свойства Limit.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Limit(int value) {
        this.limit = (int)value;
    }

    /// <summary>
    /// Возвращает значение свойства Kind.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public AxisKind Kind() {
        // Kind is stored as a 16-bit word; any stored value passes through the cast even if
        // AxisKind has no name for it.
        return (AxisKind)(ushort)kind; //8
    }

    /// <summary>
    /// Утанавливает значение свойства Kind.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Kind(AxisKind value) {
        // An enum value above 65535 keeps only its low 16 bits.
        this.kind = (ushort)(int)value;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and must stay equal to ConfigSize, 20.
        return (ushort)ConfigSize;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)ConfigSize;
    }

    /// <summary>
    /// Возвращает значение свойства Checksum.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Checksum() {
        // Checksum can only be read here; it changes only through ReadFields.
        return (ushort)this.checksum;
    }
}
