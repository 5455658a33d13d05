/// <summary>
/// Eighteen-byte record. It serializes through its own buffer: flags word at 0, category at 2,
/// checksum at 4, count at 8, extra at 10, size at 12, serial at 14.
/// </summary>
internal class HeaderRecord2 : RecordBase {
    /// <summary>
    /// TypeMask covers bits 1 to 3 of flags (0x0E) and KindMask covers bits 4 to 6 (0x70). Priority
    /// and Route use the same masks as literals.
    /// </summary>
    internal const ushort TypeMask = 14; //0x000E	
    internal const ushort KindMask = 112; //0x0070	

    // глобальные данные
    [FieldLayout(1, 2, FieldKind.Packed)]
    private bool isFlagged;
    /// <summary>
    /// Checksum is 32-bit at offset 4, so it takes bytes 4 to 7 and count starts at 8.
    /// </summary>
    [FieldLayout(4, 4)]
    private uint checksum;
    [FieldLayout(14, 4)]
    private uint serial;
    [FieldLayout(12, 2)]
    private ushort size;
    [FieldLayout(0, 2)]
    private ushort flags;
    [FieldLayout(8, 2)]
    private ushort count;
    [FieldLayout(2, 2)]
    private ushort category;
    [FieldLayout(10, 2)]
    private ushort extra;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public HeaderRecord2() {
        // Every constructor makes this same call with 438.
        this.z(438); //0x01B6
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public HeaderRecord2(int structType)
        : base(structType) {
        this.z(438); //0x01B6
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public HeaderRecord2(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(438); //0x01B6
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов записи.
    /// </summary>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void Prepare(SerializationContext wholeStorageData) {
        // The buffer is sized from GetByteSize, so the last field, serial at 14 to 17, must fit
        // inside 18 bytes.
        this.dataSize = this.GetFixedSize();
        this.rawData = new byte[this.dataSize];
        // Flags is written before the flag bits in byte 1, so the bit writes that follow set bits
        // on top of it. Bit 9 (fLockText of [MS-XLS] TxO) keeps the bit read into flags and is
        // also set by the flag.
        this.a(0, this.flags); //0
        this.a(1, this.isFlagged, 2); //0
        this.a(1, this.isFlagged || (this.flags & 0x0200) != 0, 1); //0
        this.a(2, this.category); //0
        this.a(4, this.checksum); //0
        this.a(8, this.count); //0
        this.a(10, this.extra); //0
        this.a(12, this.size); //0
        this.a(14, this.serial); //0
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    public override void Restore() {
        this.flags = this.q(0); //0
        // IsFlagged is read from bit 2 of byte 1, which is also bit 10 of the flags word read just
        // above.
        this.isFlagged = this.f(1, 2); //0
        this.category = this.q(2); //2
        this.checksum = this.t(4); //4
        this.count = this.q(8); //8
        this.extra = this.q(10); //10
        this.size = this.q(12); //12
        this.serial = this.t(14); //14
        // After the fields are read, the buffer is replaced with an empty array, so the raw bytes
        // are gone until Serialize runs again.
        this.rawData = new byte[0];
    }

    /// <summary>
    /// Возвращает значение свойства Size.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Size() {
        return (ushort)this.size;
    }

    /// <summary>
    /// Утанавливает значение свойства Size.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Size(ushort value) {
        this.size = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства Priority.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ColumnKind2 Priority() {
        // Priority is the 3-bit field under mask 0x0E, shifted down by 1, so it ranges 0 to 7.
        // Example: flags 0x000A gives 5.
        return (ColumnKind2)((ushort)RecordBase2.a(this.flags, (ushort)0x000E) >> 1); //0
    }

    /// <summary>
    /// Утанавливает значение свойства Priority.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Priority(ColumnKind2 value) {
        // The value is shifted into bits 1 to 3. Example: 5 becomes 0x0A under the mask.
        RecordBase2.a(ref this.flags, (ushort)0x000E, (ushort)((int)value << 1)); //0
    }

    /// <summary>
    /// Возвращает значение свойства IsFlagged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsFlagged() {
        return this.isFlagged; //0
    }

    /// <summary>
    /// Утанавливает значение свойства IsFlagged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void IsFlagged(bool value) {
        this.isFlagged = (bool)value;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and has to match GetByteSize, 18.
        return (ushort)18;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)18;
    }

    /// <summary>
    /// Возвращает значение свойства Checksum.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public uint Checksum() {
        return (uint)this.checksum;
    }

    /// <summary>
    /// Возвращает значение свойства Count.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Count() {
        return (ushort)this.count;
    }

    /// <summary>
    /// Возвращает значение свойства Serial.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public uint Serial() {
        return (uint)this.serial;
    }

    /// <summary>
    /// Возвращает значение свойства Category.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public Pattern Category() {
        return (Pattern)(ushort)category; //2
    }

    /// <summary>
    /// Утанавливает значение свойства Category.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Category(Pattern value) {
        this.category = (ushort)(int)value;
    }

    /// <summary>
    /// Возвращает значение свойства Extra.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Extra() {
        return (ushort)this.extra;
    }

    /// <summary>
    /// Утанавливает значение свойства Extra.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Extra(ushort value) {
        this.extra = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства Route.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public Precision Route() {
        // Route is the 3-bit field under mask 0x70, shifted down by 4, so it ranges 0 to 7.
        // Example: flags 0x0050 gives 5.
        return (Precision)((int)(ushort)RecordBase2.a(this.flags, (ushort)0x070) >> 4); //0
    }

    /// <summary>
    /// Утанавливает значение свойства Route.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Route(Precision value) {
        // The value is shifted into bits 4 to 6. Example: 5 becomes 0x50 under the mask.
        RecordBase2.a(ref this.flags, (ushort)0x070, (ushort)((int)value << 4)); //0
    }
}
