/// <summary>
/// Two-byte record that holds one 16-bit word at offset 0 and has no flags or bit fields.
/// </summary>
internal class WordField : RecordBase2 {
    /// <summary>Размер структуры соответствущий размеру, величина которого представлена в этом экземпляре.</summary>
    private const int ValueSize = 2;

    // глобальные данные
    [FieldLayout(0, 2)]
    private ushort word;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public WordField() {
        // Every constructor of this class makes this same call with 141, so a record built by any
        // path is set up the same way.
        this.z(141); //0x008D
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public WordField(int structType)
        : base(structType) {
        this.z(141); //0x008D
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public WordField(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(141); //0x008D
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // The written size is fixed at 2 bytes whatever the context, and it matches GetBitSize and
        // GetByteSize.
        return ValueSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // The word is written at the start of the block; nothing follows it, so the block needs
        // only 2 bytes from offset.
        destination.WriteUInt16(offset, this.word); //0
        this.dataSize = ValueSize;
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        // The size argument is not checked; the word is always read from the first 2 bytes at
        // offset.
        this.word = source.ReadUInt16(offset); //0
    }

    /// <summary>
    /// Возвращает значение свойства Value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Value() {
        return (ushort)this.word;
    }

    /// <summary>
    /// Утанавливает значение свойства Value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Value(ushort value) {
        this.word = (ushort)value;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and has to stay equal to ValueSize and GetLength,
        // or the writer and reader disagree.
        return (ushort)ValueSize;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)ValueSize;
    }
}
