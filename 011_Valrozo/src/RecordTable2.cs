/// <summary>
/// Variable-length record: a list of entries, each three 16-bit words, 6 bytes per entry and no
/// count prefix.
/// </summary>
internal class RecordTable2 : RecordBase, System.ICloneable {
    private System.Collections.Generic.List<RecordTable2.Entry2> records;

    /// <summary>
    /// Инициализирует новый экземпляр структуры.
    /// </summary>
    public RecordTable2() {
        // Every constructor creates the list before the call below, so the list is never null
        // after construction.
        this.records = new System.Collections.Generic.List<RecordTable2.Entry2>();
        this.z(182); //0x00B6
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из заранее определенного тела определенной в спецификации структуры для оригинальных или типизированных структур.
    /// </summary>
    public RecordTable2(int structType)
        : base(structType) {
        this.records = new System.Collections.Generic.List<RecordTable2.Entry2>();
        this.z(182); //0x00B6
    }

    /// <summary>
    /// Инициализирует новый экземпляр структуры из внешнего источника данных.
    /// </summary>
    /// <param name="stm">Источник данных.</param>
    /// <param name="readedSize">Количество обработанных стрруктурой байтов.</param>
    public RecordTable2(System.IO.Stream stm, out int readedSize)
        : base(stm, out readedSize) {
        this.records = new System.Collections.Generic.List<RecordTable2.Entry2>();
        this.z(182); //0x00B6
    }

    /// <summary>
    /// Создает глубокую копию текущего экземпляра RecordTable2.
    /// </summary>
    /// <returns>Копия текущего экземпляра RecordTable2.</returns>
    public override object DeepCopy() {
        // MemberwiseClone alone would share the list, so the copy gets its own list with its own
        // copy of each entry.
        RecordTable2 copy = (RecordTable2)this.MemberwiseClone();
        copy.records = new System.Collections.Generic.List<RecordTable2.Entry2>();
        for (int i = 0, count = this.records.Count; i < count; i++)
            copy.records.Add(this.records[i].Copy());
        return copy;
    }

    /// <summary>
    /// Записывает все поля объектной структуры в блок байтов записи.
    /// </summary>
    /// <param name="wholeStorageData">Блок байтов хранилища всех объектных данных.</param>
    public override void Prepare(SerializationContext wholeStorageData) {
        int count = this.records.Count; //0
        this.dataSize = 0;
        // The buffer holds exactly 6 bytes per entry. Example: 3 entries give 18 bytes; with no
        // entries it is empty.
        this.rawData = new byte[count * 6];
        for (int i = 0; i < count; i++) {
            RecordTable2.Entry2 entry = this.records[i]; //0
            // The running position starts at 0 and grows by 2 per word, so it ends at count * 6.
            this.a(this.dataSize, entry.First); //0
            this.dataSize = this.dataSize + 2; //2
            this.a(this.dataSize, entry.Second); //2
            this.dataSize = this.dataSize + 2; //4
            this.a(this.dataSize, entry.Extra); //4
            this.dataSize = this.dataSize + 2; //6
        }
    }

    /// <summary>
    /// Восстанавливает все поля типизированной структуры из блока байтов.
    /// </summary>
    public override void Restore() {
        int offset = 0; //0
        // Entries are read in 6-byte steps until the stored length is reached. They are added to
        // the current list without clearing it first.
        while (offset < this.dataSize) {
            RecordTable2.Entry2 entry = new RecordTable2.Entry2();
            entry.First = this.q(offset); //0
            offset = offset + 2; //2
            entry.Second = this.q(offset); //2
            offset = offset + 2; //4
            entry.Extra = this.q(offset); //4
            offset = offset + 2; //6
            this.records.Add(entry);
        }
    }

    /// <summary>
    /// Возвращает значение свойства Records.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<RecordTable2.Entry2> Records() {
        // The live list is returned, not a copy, so changes made through it go into the next
        // write.
        return (System.Collections.Generic.List<RecordTable2.Entry2>)this.records;
    }

    /// <summary>
    /// One table entry: First at 0, Second at 2, Extra at 4.
    /// </summary>
    internal class Entry2 {
        [FieldLayout(4, 2)]
        public ushort Extra;
        [FieldLayout(2, 2)]
        public ushort Second;
        [FieldLayout(0, 2)]
        public ushort First;

        /// <summary>
        /// Создает глубокую копию текущего экземпляра Entry2.
        /// </summary>
        /// <returns>Копия текущего экземпляра Entry2.</returns>
        internal RecordTable2.Entry2 Copy() {
            // All members are ushort, so a memberwise clone gives a fully independent copy.
            return (RecordTable2.Entry2)MemberwiseClone();
        }
    }
}
