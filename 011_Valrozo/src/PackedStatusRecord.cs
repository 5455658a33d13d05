/// <summary>
/// Eight-byte record: header byte at 0, tag byte at 1, payload word at 2, counter at 4, trailer at
/// 6. Eleven flags overlap the payload bytes.
/// </summary>
internal class PackedStatusRecord : RecordBase2 {
    /// <summary>
    /// NibbleShift and NibbleMask describe the high nibble of payload's low byte. HighNibble uses
    /// the same shift and mask as literals.
    /// </summary>
    private const ushort NibbleShift = 4; //0x0004	
    private const ushort NibbleMask = 240; //0x00F0	
    private const int PackedSize = 8;

    // глобальные данные
    [FieldLayout(3, 6, FieldKind.Packed)]
    private bool flag3Bit6;
    /// <summary>
    /// Flags 2Bit0 to 2Bit3 are bits 0 to 3 of byte 2. The flag3 fields are bits 1 to 7 of byte 3,
    /// so bit 0 of byte 3 is carried only by payload.
    /// </summary>
    [FieldLayout(2, 1, FieldKind.Packed)]
    private bool flag2Bit1;
    [FieldLayout(2, 3, FieldKind.Packed)]
    private bool flag2Bit3;
    [FieldLayout(3, 7, FieldKind.Packed)]
    private bool flag3Bit7;
    [FieldLayout(3, 4, FieldKind.Packed)]
    private bool flag3Bit4;
    [FieldLayout(3, 3, FieldKind.Packed)]
    private bool flag3Bit3;
    [FieldLayout(3, 5, FieldKind.Packed)]
    private bool flag3Bit5;
    [FieldLayout(3, 2, FieldKind.Packed)]
    private bool flag3Bit2;
    [FieldLayout(3, 1, FieldKind.Packed)]
    private bool flag3Bit1;
    [FieldLayout(2, 2, FieldKind.Packed)]
    private bool flag2Bit2;
    [FieldLayout(2, 0, FieldKind.Packed)]
    private bool flag2Bit0;
    [FieldLayout(1, 1)]
    private byte tag;
    [FieldLayout(0, 1)]
    private byte header;
    [FieldLayout(6, 2)]
    private ushort trailer;
    [FieldLayout(2, 2)]
    private ushort payload;
    [FieldLayout(4, 2)]
    private ushort counter;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public PackedStatusRecord() {
        // Every constructor makes this same call with 240.
        this.z(240); //0x00F0
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных за типизированных структур.
    /// </summary>
    public PackedStatusRecord(int structType)
        : base(structType) {
        this.z(240); //0x00F0
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public PackedStatusRecord(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.z(240); //0x00F0
    }

    /// <summary>
    /// Возвращает записываемый размер структуры.
    /// </summary>
    internal override int GetSize(SerializationContext context) {
        // Fixed at 8 bytes: two bytes followed by three words.
        return PackedSize;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов BinaryAccessor.
    /// </summary>
    /// <param name="destination">Блок байтов, в котоый будут записаны данные структуры.</param>
    /// <param name="offset">Начального смещения структуры в приемном блоке байтов.</param>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void WriteFields(BinaryAccessor destination, int offset, SerializationContext wholeStorageData) {
        destination.WriteByte(offset, this.header); //0
        destination.WriteByte(offset + 1, tag); //1
        // Payload has to be written before the flag bits. The calls below then set bits 0 to 3 of
        // byte 2 and bits 1 to 7 of byte 3, replacing those bits of payload.
        destination.WriteUInt16(offset + 2, payload); //2
        // The high nibble of byte 2 (bits 4 to 7) is not touched by any flag, so it keeps what
        // payload wrote. HighNibble works on those bits.
        destination.WriteBool(offset + 2, flag2Bit0, 0); //2
        destination.WriteBool(offset + 2, flag2Bit1, 1); //2
        destination.WriteBool(offset + 2, flag2Bit2, 2); //2
        destination.WriteBool(offset + 2, flag2Bit3, 3); //2
        // Bit 0 of byte 3 has no flag, so it keeps payload's bit 8.
        destination.WriteBool(offset + 3, flag3Bit1, 1); //3
        destination.WriteBool(offset + 3, flag3Bit2, 2); //3
        destination.WriteBool(offset + 3, flag3Bit3, 3); //3
        destination.WriteBool(offset + 3, flag3Bit4, 4); //3
        destination.WriteBool(offset + 3, flag3Bit5, 5); //3
        destination.WriteBool(offset + 3, flag3Bit6, 6); //3
        // The bit indexes must match those in ReadFields, or the flags move on a round trip.
        destination.WriteBool(offset + 3, flag3Bit7, 7); //3
        destination.WriteUInt16(offset + 4, counter); //4
        destination.WriteUInt16(offset + 6, trailer); //6
        // Counter and trailer come after the packed area, so the record ends at byte 8.
        this.dataSize = PackedSize;
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    /// <param name="source">Источник данных.</param>
    /// <param name="offset">Смещение блока байтов источника данных.</param>
    /// <param name="wholeBuffer">Экземпляр блока байтов, являющегося совокупностб данных хранимых вне структуры.</param>
    public override void ReadFields(BinaryAccessor source, int offset, int size, SerializationContext wholeBuffer) {
        this.header = source.ReadByte(offset); //0
        this.tag = source.ReadByte(offset + 1); //1
        // Payload is read whole, so the flag bits read next also stay inside it.
        this.payload = source.ReadUInt16(offset + 2); //2
        this.flag2Bit0 = source.HasBit(offset + 2, 0); //2
        this.flag2Bit1 = source.HasBit(offset + 2, 1); //2
        this.flag2Bit2 = source.HasBit(offset + 2, 2); //2
        this.flag2Bit3 = source.HasBit(offset + 2, 3); //2
        this.flag3Bit1 = source.HasBit(offset + 3, 1); //3
        this.flag3Bit2 = source.HasBit(offset + 3, 2); //3
        this.flag3Bit3 = source.HasBit(offset + 3, 3); //3
        this.flag3Bit4 = source.HasBit(offset + 3, 4); //3
        this.flag3Bit5 = source.HasBit(offset + 3, 5); //3
        this.flag3Bit6 = source.HasBit(offset + 3, 6); //3
        this.flag3Bit7 = source.HasBit(offset + 3, 7); //3
        this.counter = source.ReadUInt16(offset + 4); //4
        this.trailer = source.ReadUInt16(offset + 6); //6
    }

    /// <summary>
    /// Возвращает значение свойства Tag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public byte Tag() {
        return (byte)this.tag;
    }

    /// <summary>
    /// Утанавливает значение свойства Tag.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Tag(byte value) {
        this.tag = (byte)value;
    }

    /// <summary>
    /// Возвращает значение свойства Header.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public byte Header() {
        return (byte)this.header;
    }

    /// <summary>
    /// Утанавливает значение свойства Header.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Header(byte value) {
        this.header = (byte)value;
    }

    /// <summary>
    /// Возвращает значение свойства Trailer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Trailer() {
        return (ushort)this.trailer;
    }

    /// <summary>
    /// Утанавливает значение свойства Trailer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Trailer(ushort value) {
        this.trailer = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit6.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit6() {
        return (bool)this.flag3Bit6;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit6.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit6(bool value) {
        this.flag3Bit6 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag2Bit1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag2Bit1() {
        return (bool)this.flag2Bit1;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag2Bit1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag2Bit1(bool value) {
        this.flag2Bit1 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag2Bit3.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag2Bit3() {
        return (bool)this.flag2Bit3;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag2Bit3.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag2Bit3(bool value) {
        this.flag2Bit3 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit7.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit7() {
        return (bool)this.flag3Bit7;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit7.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit7(bool value) {
        this.flag3Bit7 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit4.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit4() {
        return (bool)this.flag3Bit4;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit4.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit4(bool value) {
        this.flag3Bit4 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit3.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit3() {
        return (bool)this.flag3Bit3;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit3.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit3(bool value) {
        this.flag3Bit3 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit5.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit5() {
        return (bool)this.flag3Bit5;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit5.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit5(bool value) {
        this.flag3Bit5 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit2.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit2() {
        return (bool)this.flag3Bit2;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit2.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit2(bool value) {
        this.flag3Bit2 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag3Bit1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag3Bit1() {
        return (bool)this.flag3Bit1;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag3Bit1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag3Bit1(bool value) {
        this.flag3Bit1 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag2Bit2.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag2Bit2() {
        return (bool)this.flag2Bit2;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag2Bit2.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag2Bit2(bool value) {
        this.flag2Bit2 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Flag2Bit0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool Flag2Bit0() {
        return (bool)this.flag2Bit0;
    }

    /// <summary>
    /// Утанавливает значение свойства Flag2Bit0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Flag2Bit0(bool value) {
        this.flag2Bit0 = (bool)value;
    }

    /// <summary>
    /// Возвращает значение свойства Payload.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Payload() {
        // Payload has no public setter; it changes only through ReadFields and HighNibble.
        return (ushort)this.payload;
    }

    /// <summary>
    /// Возвращает значение свойства Counter.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Counter() {
        return (ushort)this.counter;
    }

    /// <summary>
    /// Утанавливает значение свойства Counter.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void Counter(ushort value) {
        this.counter = (ushort)value;
    }

    /// <summary>
    /// Возвращает значение свойства HighNibble.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort HighNibble() {
        // This gives bits 4 to 7 of payload, 0 to 15. Example: payload 0x00A5 gives 0xA.
        return (ushort)(RecordBase2.a(this.payload, (ushort)0x000000F0) >> 4); //2
    }

    /// <summary>
    /// Утанавливает значение свойства HighNibble.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void HighNibble(ushort value) {
        // The value moves into bits 4 to 7. Example: 0xA becomes 0xA0 before the mask is applied.
        ushort shifted = (ushort)((int)value << 4);
        RecordBase2.a(ref this.payload, (ushort)0x000000F0, (ushort)shifted); //2
    }
}
