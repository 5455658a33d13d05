/// <summary>
/// Two-byte record holding one 16-bit code at offset 0.
/// </summary>
internal class WordOnlyRecord : RecordBase2 {
    // глобальные данные

    [FieldLayout(0, 2)]
    private ushort code;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public WordOnlyRecord() {
        // Every constructor makes this same call with 64.
        this.z(64); //0x0040
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public WordOnlyRecord(int structType)
        : base(structType) {
        this.z(64); //0x0040
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public WordOnlyRecord(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(64); //0x0040
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // Only 2 bytes are written; the sizes below must stay 2 to match.
        destination.WriteUInt16(offset, this.code); //0
        this.dataSize = 2;
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        // The size argument is not checked; the code is always the first 2 bytes.
        this.code = source.ReadUInt16(offset); //0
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
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and must stay equal to the 2 bytes written.
        return (ushort)2;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)2;
    }
}
