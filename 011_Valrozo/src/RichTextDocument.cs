using System;
using System.Collections;
using System.Drawing;

// Представляет фрагмент текста.
internal class RichTextDocument : ReferenceCounted, IWorksheetPart {

    // Конструктор.
    // Создает объект RichTextDocument.
    public RichTextDocument(OwnerContext manager, object parent) {
        if (parent == null) throw new ArgumentNullException("parent");

        this.parent = parent;

        AddRef();
    }

    // Конструктор.
    // Создает объект RichTextDocument с указанным буфером текста.
    public RichTextDocument(OwnerContext manager, object parent, SortedIntMap font) : this(manager, parent) {
        this.Buffer = font;
    }

    // Конструктор.
    // Создает объект RichTextDocument.
    public RichTextDocument(OwnerContext manager, object parent, bool readOnly) : this(manager, parent, readOnly, false) {
    }

    // Конструктор.
    // Создает объект RichTextDocument.
    public RichTextDocument(OwnerContext manager, object parent, bool readOnly, bool note) : this(manager, parent) {
        this.readOnly = readOnly;

        // Создаем буфер текста.
        if (note) this.Buffer = new SortedIntMap();
    }

    // Возвращает индекс шрифта указанного элемента.
    internal virtual int GetNodeOffset(IVisualElement cell) {
        CellStyle2 style = (CellStyle2)cell;
        FontItem font = style.Self();

        // Получаем значение шрифта из коллекции документа.
        font = this.document.Fonts().Resolve(font) as FontItem;
        return font.CacheIndex();
    }

    // Регистрирует шрифт и цвет формата.
    private void ApplyFont(FontItem format, RtfWriter property) {
        if (format == null) throw new ArgumentNullException("format");
        if (property == null) throw new ArgumentNullException("property");

        Font formatFont = format.GetFont();

        // Задаем шрифт и цвет.
        property.GetFontIndex(formatFont);
        property.GetColorIndex(format.Tint());
    }

    // Формирует таблицы шрифтов и цветов.
    private void WriteTables(RtfWriter property) {
        if (property == null) throw new ArgumentNullException("property");

        int len = this.Buffer.Count();

        for (int i = 0; i < len; i++) {
            int type = this.Buffer.ValueAt(i);

            if (type != 0) {
                FontItem format = this.GetNode(type);

                // Задаем шрифт части.
                this.ApplyFont(format, property);
            }
        }

        // Задаем шрифт по умолчанию.
        this.ApplyFont(this.Caption(), property);
        property.WriteControl(OperatorKind.BeginDocument);
        property.WriteFontTable();
        property.WriteColorTable();
    }

    // Добавляет строку в конец фрагмента.
    internal void Add(string text, IVisualElement cell) {
        int oldLen = this.Buffer.Label().Length;

        // Дополняем текст.
        this.Buffer.Label(this.Buffer.Label() + text);

        // Задаем формат добавленного текста.
        this.Assign(oldLen, this.Buffer.Label().Length - 1, cell);
    }

    // Добавляет строку в конец фрагмента.
    public void InsertText(string text, IVisualElement cell) {
        ((ReferenceCounted)this).AddRef();

        int oldLen = this.Buffer.Label().Length;

        // Дополняем текст.
        this.Buffer.Label(this.Buffer.Label() + text);

        // Задаем формат добавленного текста.
        this.Assign(oldLen, oldLen + text.Length - 1, cell);

        ((ReferenceCounted)this).Resume();
    }

    // Добавляет строку в конец фрагмента.
    void IWorksheetPart.Add(string text, IVisualElement cell) {
        this.InsertText(text, cell);
    }

    // Запрещает изменение фрагмента, доступного только для чтения.
    public override void Reset() {
        if (this.readOnly) throw new ReadOnlyHyperlinkException();

        base.Reset();
    }

    // Выполняет подготовку фрагмента для добавления текста.
    public virtual void Resume() {
        this.Buffer = this.Buffer.ShallowCopy();

        // Сбрасываем кэш.
        this.Buffer.Clear();

        // Очищаем буфер текста фрагмента.
        this.Buffer.Label(string.Empty);
    }

    // Выполняет подготовку фрагмента для добавления текста.
    void IWorksheetPart.Reset() {
        this.Resume();
    }

    // Выполняет окончание добавления текста в фрагменте.
    public void GetOwnerProxy() {
        if (this.Buffer != null && this.HasContent()) {
            // Сбрасываем кэш.
            ((ReferenceCounted)this).AddRef();
            this.Buffer.Clear();
            ((ReferenceCounted)this).Resume();
        }
    }

    void IWorksheetPart.b() {
        this.GetOwnerProxy();
    }

    // Выполняет окончание добавления текста в фрагменте.
    void Complete() {
        this.GetOwnerProxy();
    }

    ///
    /// <summary>Create a new object that is copy of the current instance.</summary>
    /// <returns>A new object that is copy of this instance.</returns>
    /// 
    public override object Convert(object parent) {
        if (parent == null) throw new ArgumentNullException("parent");

        RichTextDocument clone = (RichTextDocument)base.Convert(parent);

        // Сохраняем родительский объект.
        clone.parent = parent;

        // Создаем буфер текста.
        clone.Buffer = this.Buffer.ShallowCopy();

        this.AddRef();

        return clone;
    }

    ///
    /// <summary>Initializes the object from an existing object.</summary>
    /// <param name="source">An existing object from which to base values.</param>
    /// <param name="map">A collection of pairs source and its clone.</param>
    /// 
    public virtual void LoadState(RichTextDocument source, IDictionary map) {
        ((ReferenceCounted)this).AddRef();

        this.Buffer = source.Buffer.CloneWith(map);

        ((ReferenceCounted)this).Resume();
    }

    public override void Finish() {
        base.Resume();
    }
    
    // Формирует RTF-представление фрагмента.
    internal string BuildText() {
        this.Buffer.Normalize();

        RtfWriter property = new RtfWriter();

        // Задаем таблицы шрифтов и цветов.
        this.WriteTables(property);

        string text = this.Buffer.Label();
        int len = this.Buffer.Count();

        int start = 0;

        if (text.Length > 0) {
            if (len > 0) {
                for (int i = 0; i <= len; i++) {
                    start = this.WriteSegment(property, i, start);
                }
            }
            else {
                // Выводим текст шрифтом по умолчанию.
                this.WriteText(property, this.Caption().CacheIndex(), text);
            }
        }

        property.WriteControl(OperatorKind.EndDocument);
        return property.ToString();
    }

    ///
    /// <summary>Translates position to cell fragment.</summary>
    /// <param name="position">Position to translate.</param>
    /// <returns>Cell fragment whose position is nearest to specified.</returns>
    /// 
    public IVisualElement GetSegment(int position) {
        if (position < 0 || position >= this.Buffer.Label().Length)
            throw new ArgumentOutOfRangeException("position");

        int type = Buffer.GetValueOrDefault(position);

        return new ItemWrapper3(GetNode(type), true, false);
    }

    IVisualElement IWorksheetPart.Fetch(int p) {
        return this.GetSegment(p);
    }

    // Возвращает шрифт с указанным типом идентификатора шрифта.
    internal virtual FontItem GetNode(int type) {
        if (type == 0) return Caption(); else return (FontItem)this.document.Fonts().GetAt(type);
    }

    // Возвращает тип шрифта с указанным индексом.
    internal virtual int GetCharOffset(int position) {
        return Buffer.ValueAt(position);
    }

    // Возвращает шрифт указанного символа.
    private FontItem GetFontAt(int p) {
        if (p < 0 || p >= this.Buffer.Label().Length) throw new ArgumentOutOfRangeException("p");

        int type = Buffer.GetValueOrDefault(p);

        return GetNode(type);
    }

    // Вычисляет размер указанного текста.
    private SizeF MeasureRange(int start, int end) {
        if (start < end) {
            // Получаем шрифт фрагмента.
            FontItem font = this.GetFontAt(start);

            int len = end - start;

            string text = this.RawText().Substring(start, len);
            text.IndexOfAny(Digits);

            return font.MeasureTextSize(text);
        }
        else {
            // Текст пуст.
            return new SizeF(0F, 0F);
        }
    }

    ///
    /// <summary>Assigns the specified value without any additional checks.</summary>
    /// <param name="map">A collection of pairs source and its clone.</param>
    /// 
    public virtual void Layout(SortedIntMap source, IDictionary map, ControlSite site) {
        if (source == null) throw new ArgumentNullException(Module.Decode("", 19));

        this.Buffer = source.ShallowCopy();

        int type = 0;

        NodeCollection4 fonts = this.document.Fonts();

        int count = source.Count();

        if (count > 0) {
            Hashtable history = new Hashtable();

            for (int i = 0; i < count; i++) {
                type = FontItem.LookupCacheIndex(source.ValueAt(i), map, site);

                if (!history.Contains(type) && type > fonts.Count) type = 0;

                // Задаем тип шрифта последовательности.
                this.Buffer.SetValueAt(i, type);
            }
        }
    }

    // Задает формат ячейки.
    public void Assign(int start, int end, IVisualElement cell) {
        ((ReferenceCounted)this).AddRef();

        int type = this.GetNodeOffset(cell);

        // Задаем последовательность с указанным типом шрифта.
        this.Buffer.SetEntry(start, end, type);

        ((ReferenceCounted)this).Resume();
    }

    // Выполняет инициализацию объекта.
    internal virtual void AddRef() {
        this.document = ProxyWrapper.CastTo(this.parent, typeof(Document2)) as Document2;
        if (this.document == null) throw new ArgumentNullException(Module.Decode("", 7));
    }

    // Задает буфер текста.
    internal void SetBuffer(SortedIntMap source) {
        if (source == null) throw new ArgumentNullException(Module.Decode("", 16));

        this.Buffer = source;
    }

    // Выводит фрагмент указанного текста.
    private int WriteSegment(RtfWriter property, int type, int start) {
        if (property == null) throw new ArgumentNullException("property");

        int count = this.Buffer.Count();

        if (type < 0 || type > count)
            throw new ArgumentOutOfRangeException(Module.Decode("", 3), type, Module.Decode("", 3));

        string text = this.Buffer.Label();

        int end = type == count ? text.Length : Buffer.KeyAt(type);

        if (end == start) return start;

        string tail = text.Substring(start, end - start);
        int font = type == 0 ? 0 : Buffer.ValueAt(type - 1);

        // Для пустого типа используем шрифт по умолчанию.
        if (font == 0) font = this.Caption().CacheIndex();

        // Выводим фрагмент текста указанным типом шрифта.
        this.WriteText(property, font, tail);

        return end;
    }

    // Выводит фрагмент указанного текста.
    private void WriteText(RtfWriter property, int font, string text) {
        if (property == null) throw new ArgumentNullException("property");
        if (text == null) throw new ArgumentNullException("text");
        if (text.Length == 0) throw new ArgumentException(Module.Decode("", 14));

        IVisualElement cell = GetNode(font);
        
        // Выводим текст указанным шрифтом.
        property.WriteTextWithLines(cell, text);
    }

    // Возвращает контекст документа.
    public OwnerContext Context() {
        return this.document.Owner();
    }

    // Возвращает шрифт по умолчанию.
    public virtual FontItem Caption() {
        return (FontItem)this.document.Fonts().GetAt(this.defaultFontIndex);
    }

    public int GetCaretPosition() {
        return this.defaultFontIndex;
    }

    public void SetCaretPosition(int value) {
        this.defaultFontIndex = value;
    }

    // Возвращает значение true, если фрагмент не пуст.
    public bool HasContent() {
        return this.Buffer.Count() > 0;
    }

    bool IWorksheetPart.IsReady {
        get { return this.HasContent(); }
    }

    // Возвращает родительский объект фрагмента.
    public object GetTargetProxy() {
        return this.parent;
    }

    // Возвращает RTF-представление фрагмента.
    public string GetText() {
        return this.BuildText();
    }

    string IWorksheetPart.Caption {
        get { return this.GetText(); }
        set { this.Caption(value); }
    }

    // Возвращает ширину и высоту фрагмента.
    public SizeF Measure() {
        SizeF size = new SizeF(0F, 0F);

        int start = 0;
        int len = Buffer.Count();

        for (int i = 0; i < len; i++) {
            int end = Buffer.KeyAt(i);
            SizeF mSize = this.MeasureRange(start, end);

            size.Width += mSize.Width;
            size.Height = (float)Math.Max((double)mSize.Height, (double)size.Height);

            start = end;
        }

        SizeF sSize = this.MeasureRange(start, this.RawText().Length);

        size.Width += sSize.Width;
        size.Height = (float)Math.Max((double)sSize.Height, (double)size.Height);

        return size;
    }

    // Возвращает текст фрагмента.
    public string RawText() {
        return this.Buffer.Label();
    }

    string IWorksheetPart.Name {
        get { return this.RawText(); }
    }

    // Задает текст фрагмента.
    public void Caption(string value) {
        ((ReferenceCounted)this).AddRef();

        this.Buffer.Label(value);

        // Сбрасываем кэш.
        this.Buffer.Clear();

        ((ReferenceCounted)this).Resume();
    }

    // Возвращает буфер текста.
    public SortedIntMap GetBuffer() {
        return this.Buffer;
    }

    // Возвращает документ.
    public Document2 GetHost() {
        return this.document;
    }

    IContextProvider IContextProvider.GetOwnerProxy() {
        return this.Context();
    }

    IContextProvider IContextProvider.GetTargetProxy() {
        return (IContextProvider)this.GetTargetProxy();
    }

    private const char PlaceholderChar = 'X';

    // Определяет, доступен ли фрагмент только для чтения.
    private bool readOnly;

    // Документ.
    internal Document2 document;

    // Индекс шрифта по умолчанию.
    private int defaultFontIndex;

    // Сохраняет родительский объект.
    private object parent;

    // Буфер текста и шрифтов.
    internal SortedIntMap Buffer;

    // Символы цифр.
    private static readonly char[] Digits = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
}
