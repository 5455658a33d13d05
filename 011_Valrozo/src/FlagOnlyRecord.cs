/// <summary>
/// Twelve-byte record. The only stored field is one flag, at bit 4 of byte 4; the rest is written
/// from fixed values or from ek().
/// </summary>
internal class FlagOnlyRecord : RecordBase2 {
    /// <summary>Размер структуры соответствущий размеру, величина которого представлена в этом экземпляре.</summary>
    internal const int FlagSize = 12;

    // глобальные данные

    [FieldLayout(4, 4, FieldKind.Packed)]
    private bool flag;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public FlagOnlyRecord() {
        // Every constructor makes this same call with 2132.
        this.z(2132); //0x854
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public FlagOnlyRecord(int structType)
        : base(structType) {
        this.z(2132); //0x854
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public FlagOnlyRecord(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(2132); //0x854
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // Fixed at 12 bytes: two words followed by two 32-bit words.
        return FlagSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        // The first word comes from ek(), not from a field, so ReadFields has nothing to restore
        // for it.
        destination.WriteUInt16(offset, (ushort)(int)this.ek()); //2
        offset = offset + 2; //2
        destination.WriteUInt16(offset, (ushort)0); //2
        offset = offset + 2; //4
        // The start of the first 32-bit word is remembered because the flag is set there only
        // after the zero words are written.
        int flagsOffset = offset; //4
        destination.WriteUInt32(offset, (uint)(int)0); //4
        offset = offset + 4; //8
        destination.WriteUInt32(offset, (uint)(int)0); //8
        offset = offset + 4; //12
        // This must come after the zero writes; written earlier, the zero at flagsOffset would
        // clear the flag. Example: flag true gives 0x10 in byte 4.
        destination.WriteBool(flagsOffset, this.flag, 4); //12
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностью данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        // The first 4 bytes are skipped on read; only bit 4 of byte 4 is restored.
        offset = offset + 4; //4
        this.flag = source.HasBit(offset, 4); //4
    }

    /// <summary>
    /// Возвращает значение свойства Flag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag() {
        return (bool)this.flag;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag(bool value) {
        this.flag = (bool)value;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        // This size is in bytes despite the name and must equal FlagSize, 12.
        return (ushort)FlagSize;
    }

    /// <summary>
    /// Возвращает размер экземпляра объектной структуры в байтах с учетом необходимости выравнивания размера.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return (int)FlagSize;
    }
}
