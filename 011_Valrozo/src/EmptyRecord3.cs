/// <summary>
/// Record with no body: it writes no bytes and reads none.
/// </summary>
internal class EmptyRecord3 : RecordBase2 {
    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public EmptyRecord3() {
        // Every constructor makes this same call with 211.
        this.z(211); //0x00D3
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public EmptyRecord3(int structType)
        : base(structType) {
        this.z(211); //0x00D3
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public EmptyRecord3(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(211); //0x00D3
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // Nothing is written to the destination, and the size is set to 0 to match.
        this.dataSize = 0;
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        // The size is 0 bytes; the record carries no data.
        return (ushort)0;
    }
}
