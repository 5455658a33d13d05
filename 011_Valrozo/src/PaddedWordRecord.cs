/// <summary>
/// Two-byte record holding a single 16-bit word at offset 0.
/// </summary>
internal class PaddedWordRecord : RecordBase2 {
    /// <summary>Размер структуры соответствущий размеру, величина которого представлена в этом экземпляре.</summary>
    internal const int PaddedWordSize = 2;

    // глобальные данные
    [FieldLayout(0, 2)]
    private ushort word;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public PaddedWordRecord() {
        // Each constructor makes this same call with 4107, so all three build the record the same
        // way.
        this.z(4107); //0x100B
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public PaddedWordRecord(int structType)
        : base(structType) {
        this.z(4107); //0x100B
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public PaddedWordRecord(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(4107); //0x100B
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // The written size is fixed at 2 bytes and does not depend on the context.
        return PaddedWordSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // The size is taken from GetLength here, so changing PaddedWordSize changes the written
        // length and the reported size together.
        this.dataSize = this.GetSize(wholeStorageData);
        // Only 2 bytes from offset are touched; the word is the whole body.
        destination.WriteUInt16(offset, this.word); //0
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        // The size argument is ignored, so a longer block has only its first 2 bytes read.
        this.word = source.ReadUInt16(offset); //0
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name; it must match PaddedWordSize and GetLength.
        return (ushort)PaddedWordSize;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)PaddedWordSize;
    }

    /// <summary>
    /// Возвращает значение свойства Word.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Word() {
        return (ushort)this.word;
    }

    /// <summary>
    /// Утанавливает значение свойства Word.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Word(ushort value) {
        this.word = (ushort)value;
    }
}
