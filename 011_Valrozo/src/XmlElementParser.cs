/*
 * Turns XML 2003 spreadsheet markup into the program's table, axis, renderer and cell objects,
 * using a forward-only XmlReader. Each public reader checks that it is on its expected start tag
 * and steps inside. It then hands the children to ReadTableContent, which dispatches on each local
 * name to the private readers and applies the collected width, expansion flag and placement once
 * it reaches the closing tag. ReadColumns, ReadConsole, ReadPlacement and the public readers each
 * start on their own start tag and finish past its end tag, so the loop that called them can go on
 * with the next sibling. The class holds no instance state; its only shared data are two lookup
 * tables that the static constructor fills once and that are only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Сдесь живут чтецы. 
/// </summary>
internal class XmlElementParser
{
    /// <summary>
    /// Словарь соответствий видов заполнений ячейки.
    /// </summary>
    static Dictionary<string, ColorMode> fillKinds;

    /// <summary>
    /// Словарь соответствий видов границ ячейки.
    /// </summary>
    static Dictionary<string, ItemMode> borderKinds;

    /// <summary>
    /// Runs once, before the class is first used, so both tables are full before any reader looks
    /// up a key.
    /// </summary>
    static XmlElementParser()
    {
        // The capacity of 4 matches the four entries added to each table. Adding a fifth entry
        // only makes the table grow.
        fillKinds = new Dictionary<string, ColorMode>(4);
        borderKinds = new Dictionary<string, ItemMode>(4);

        #region Видыы Заполнения Ячейки

        // Keys are compared with the default case-sensitive ordinal comparer, so "Gray75" does not
        // match this entry. Add throws ArgumentException on a repeated key, so each key must stay
        // unique within its table.
        fillKinds.Add("gray75", ColorMode.Stroke);
        fillKinds.Add("gray125", ColorMode.Fill);
        fillKinds.Add("gray0625", ColorMode.Both);
        // The same text "solid" is also a key in borderKinds. The two tables are separate, so the
        // keys do not clash.
        fillKinds.Add("solid", ColorMode.Empty);

        #endregion

        #region Видыы Узора Заполнения Ячейки

        // Each border text maps to one ItemMode member. For example, "thin" gives ItemMode.c when
        // looked up.
        borderKinds.Add("solid", ItemMode.a);
        borderKinds.Add("thick", ItemMode.b);
        borderKinds.Add("thin", ItemMode.c);
        borderKinds.Add("hairline", ItemMode.d);

        #endregion
    }

    //
    // Таблица
    //

    /// <summary>
    /// Читает содержимое узла таблицы книги Excel.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    /// <param name="formatting">Настройки чтения и записи.</param>
    /// <param name="version">Версия целевого формата документа.</param>
    private void ReadTableContent(XmlReader reader, AxisCore table, ItemRegistry formatting, RecordKind version)
    {
        // This null check runs before the table check, so a null reader is reported first even
        // when the table is also null.
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            // series is fetched once at the top. documentStyle is passed to the Styles,
            // WorksheetOptions, layer and container readers, while storageType is used only by
            // ReadLayer.
            ChartSeries series = table.c4();
            DocumentPackage documentStyle = series.GetCommentsWriter().o();
            ItemRegistry storageType = series.GetExtras();

            // isCreated starts true and is part of the loop condition alongside the closing-tag
            // test.
            bool isCreated = true;
            NullableValueSet placement = null;

            // -1 is the value passed to table.f at the end when no DefaultWidth element appears.
            int defaultWidth = -1;
            // Nullable so that null means the ExpandedColumnCount element never appeared. Only
            // that presence is tested after the loop, not the stored value.
            bool? expandedDefaultWidthIsSpecified = null;

            table.q(true);

            //
            // Содержимое
            //

            while (reader.NodeType != XmlNodeType.EndElement && isCreated)
            {
                // Text, whitespace and comment nodes between elements fall through to the Skip at
                // the bottom.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.LocalName;

                    if (name == "DefaultWidth")
                    {
                        defaultWidth = XmlHelper.ReadIntElement(reader);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        placement = ReadPlacement(reader);
                    }
                    else if (name == "ExpandedColumnCount")
                    {
                        expandedDefaultWidthIsSpecified = !XmlHelper.ReadBoolElement(reader);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        string className = ReadClassName(reader, table);

                        // Only the versions aa and au allow the target to be replaced; with any
                        // other version the class name is read and not used.
                        if (version == RecordKind.aa || version == RecordKind.au)
                        {
                            if (className == Module.Decode("", 10) || className == Module.Decode("", 10))
                            {
                                PageRenderer renderer;

                                // table.cn() chooses between the primary and the secondary profile
                                // of the same ChartSeries.
                                if (table.cn())
                                {
                                    renderer = table.c4().GetPrimaryProfile();
                                }
                                else
                                {
                                    renderer = table.c4().GetSecondaryProfile();
                                }

                                // From here on the remaining children and the final steps after
                                // the loop apply to this renderer, not to the table passed in.
                                table = renderer as ChartControl;
                                table.q(true);
                            }
                        }
                    }
                    else if (name == "Styles")
                    {
                        // The flag is set before the children are read, so it is set even when the
                        // Styles element is empty.
                        table.p(true);
                        // Styles and WorksheetOptions share ReadConsole, but they pass different
                        // grid-line targets, table.w() and table.y().
                        ReadConsole(reader, table.w(), documentStyle, formatting);
                    }
                    else if (name == "WorksheetOptions")
                    {
                        table.o(true);
                        ReadConsole(reader, table.y(), documentStyle, formatting);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        IDocumentNode layer = table.ae() as IDocumentNode;
                        XmlHelper.ReadLayer(reader, layer, documentStyle, storageType);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        ReadStyleId(reader, table);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        table.a(ReadBorderStyle(reader));
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        table.b(ReadBorderStyle(reader));
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        ReadFillPattern(reader, table);
                    }
                    else if (name == "Column")
                    {
                        // SkipExpected only checks the name and skips the element, so columns seen
                        // here are not turned into objects.
                        SkipExpected(reader, table);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        ReadFlagNode(reader, table);
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        // Applies the double read from the element to the content resolved from
                        // the table, but only when that content is a ChartControl.
                        ChartControl control = XmlWriterHelper.ResolveContent(table) as ChartControl;

                        if (control != null)
                        {
                            control.a(XmlHelper.ReadDoubleElement(reader));
                        }
                    }
                    else if (name == Module.Decode("", 10))
                    {
                        EventSink sink = table.ae().b3().c();
                        // The link wraps table.s() and the event sink obtained through table.ae().
                        // The third argument is null here, and it is also null in ReadConsole.
                        IWorkbookLink link = new ResolvedServices(table.s(), sink, null);
                        XmlHelper.ReadContainer(reader, link, documentStyle, formatting);
                    }
                    else if (name == "Row")
                    {
                        // A Row element is handed to ReadColumns, which itself checks the name
                        // against its own decoded value and throws XmlException on a mismatch.
                        ReadColumns(reader, table);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Skip();
                }
            }

            // Always called, and gets -1 when no DefaultWidth was read.
            table.f(defaultWidth);

            if (expandedDefaultWidthIsSpecified.HasValue)
            {
                table.s(true);
            }

            // Placement is applied last, after all children, to the table cast to ChartControl.
            if (placement != null)
            {
                placement.Write(table as ChartControl);
            }
        }
        else
        {
            // Reached only after the reader check has passed, so a null table is reported only
            // when the reader is non-null.
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Читает узел столбцов книги Excel.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    private void ReadColumns(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            // The element name must match, or XmlException is thrown without reading anything.
            if (reader.LocalName != Module.Decode("", 17))
            {
                throw new XmlException();
            }

            // For an empty element, one Read steps past it. There is no end tag to consume.
            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.Read();

                // Child elements go to the width or the style reader by name, and others are
                // skipped. The Read after the loop consumes this element's end tag.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string name = reader.LocalName;

                        if (name == Module.Decode("", 17))
                        {
                            ReadColumnWidth(reader, table);
                        }
                        else if (name == Module.Decode("", 17))
                        {
                            // ReadStyles runs until it has read past a matching end tag, so it
                            // returns control here already past that element.
                            ReadStyles(reader, table);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }
                    else
                    {
                        reader.Skip();
                    }
                }

                reader.Read();
            }
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Читает ширину столбца книги Excel.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    private void ReadColumnWidth(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 3))
            {
                throw new XmlException();
            }

            // A missing Width attribute leaves the table unchanged, and the element is still
            // skipped below.
            if (reader.MoveToAttribute("Width"))
            {
                // The division is integer division, so any fraction is dropped. For example,
                // 120000 gives 2 and 59999 gives 0. XmlConvert.ToInt32 throws FormatException for
                // text that is not a number and OverflowException for values outside the int
                // range.
                table.h(XmlConvert.ToInt32(reader.Value) / 60000);
            }

            // MoveToElement returns from the attribute to the element, so Skip then passes over
            // the whole element and not just the attribute.
            reader.MoveToElement();
            reader.Skip();
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Читает стили ячеек книги Excel до закрывающего узла.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    private void ReadStyles(XmlReader reader, AxisCore table)
    {
        // There are no null checks here. The loop exits only by reading past an end tag with the
        // decoded name, and that test comes first, so the end tag is consumed before the break.
        while (true)
        {
            if (reader.LocalName == Module.Decode("", 5) && reader.NodeType == XmlNodeType.EndElement)
            {
                reader.Read();

                break;
            }

            // Each start tag with that name is read into settings and applied to the table's t()
            // style, cast to CellStyle2. Any other node is stepped over one node at a time.
            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Module.Decode("", 5))
            {
                OptionalSettings settings = XmlHelper.ReadStyleElement(reader);
                XmlHelper.ApplyStyleProperties(table.t() as CellStyle2, settings);
            }
            else
            {
                reader.Read();
            }
        }
    }

    /// <summary>
    /// Читает признак узла книги Excel.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    private void ReadFlagNode(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 5))
            {
                throw new XmlException(Module.Decode("", 5));
            }

            // Only when the attribute text equals the decoded value does the resolved content get
            // h(true). Any other text leaves it unchanged.
            if (XmlHelper.ReadAttributeText(reader) == Module.Decode("", 5))
            {
                ChartControl r0 = XmlWriterHelper.ResolveContent(table) as ChartControl;

                r0.h(true);
            }
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Проверяет имя узла книги Excel и пропускает его.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    private void SkipExpected(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            // The name check means this reader throws XmlException on any other element instead of
            // silently skipping it.
            if (reader.LocalName != Module.Decode("", 11))
            {
                throw new XmlException(Module.Decode("", 11));
            }

            reader.Skip();
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Читает узел страницы книги Excel.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    /// <param name="formatting">Настройки чтения и записи.</param>
    /// <param name="version">Версия целевого формата документа.</param>
    /// <summary>Reads a value axis: what all axes have, then its major and minor units.</summary>
    public void ReadBlock(XmlReader reader, ChartControl axis, ItemRegistry formatting, RecordKind version)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");
        if (axis == null)
            throw new ArgumentNullException("axis");
        // The name must match before anything is read. After that, ReadTableContent handles the
        // shared children and stops at the closing tag without consuming it.
        if (reader.LocalName != Module.Decode("", 29))
        {
            throw new XmlException(Module.Decode("", 29));
        }
        reader.Read();
        ReadTableContent(reader, axis, formatting, version);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string name = reader.LocalName;
            // Elements in this loop are matched against decoded names for the major and minor
            // unit, and unmatched ones are skipped so the reader advances.
            if (name == Module.Decode("", 29))
            {
                axis.SetMajorUnit(XmlHelper.ReadDoubleElement(reader));
            }
            else if (name == Module.Decode("", 29))
            {
                axis.SetMinorUnit(XmlHelper.ReadDoubleElement(reader));
            }
            else
            {
                reader.Skip();
            }
        }
        // Consumes the closing tag of this element, so the caller continues with the next sibling.
        reader.Read();
    }

    /// <summary>
    /// Follows the same pattern as ReadBlock. Its own loop stores integers read from decoded
    /// element names through table.e, table.d and table.b.
    /// </summary>
    public void ReadNode(XmlReader reader, PageRenderer table, ItemRegistry formatting, RecordKind version)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 8))
            {
                throw new XmlException(Module.Decode("", 8));
            }

            reader.Read();
            ReadTableContent(reader, table, formatting, version);

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.LocalName;

                    // The three names compared here are separate decoded values. The first one
                    // that matches decides which setter gets the integer.
                    if (name == Module.Decode("", 8))
                    {
                        table.e(XmlHelper.ReadIntElement(reader));
                    }
                    else if (name == Module.Decode("", 8))
                    {
                        table.d(XmlHelper.ReadIntElement(reader));
                    }
                    else if (name == Module.Decode("", 8))
                    {
                        table.b(XmlHelper.ReadIntElement(reader));
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Skip();
                }
            }

            // Consumes the closing tag left by the loop above.
            reader.Read();
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    /// <summary>
    /// Читает узел "Cell" книги Excel или Word.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    /// <param name="formatting">Настройки чтения и записи.</param>
    /// <param name="version">Версия целевого формата документа.</param>
    public void ReadValueNode(XmlReader reader, PageRenderer table, ItemRegistry formatting, RecordKind version)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 19))
            {
                throw new XmlException(Module.Decode("", 19));
            }

            reader.Read();
            ReadTableContent(reader, table, formatting, version);

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // A Column child here is read as an integer into table.e.
                    if (reader.LocalName == "Column")
                    {
                        table.e(XmlHelper.ReadIntElement(reader));
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Skip();
                }
            }

            reader.Read();
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    //
    // Книга
    //

    /// <summary>
    /// Читает узел "Console" книги Excel или Word.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="table">Таблица.</param>
    /// <param name="documentStyle">Объект директив стилизации документа.</param>
    /// <param name="formatting">Настройки чтения и записи.</param>
    private void ReadConsole(XmlReader reader, GridLineCore table, DocumentPackage documentStyle, ItemRegistry formatting)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            //
            // Содержимое
            //

            if (reader.IsEmptyElement == false)
            {
                reader.Read();

                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "ConsoleSheetMete")
                    {
                        // A new link around table.ak() is created for each ConsoleSheetMete
                        // element, with no event sink. Other children are skipped.
                        IWorkbookLink child = new ResolvedServices(table.ak(), null, null);
                        XmlHelper.ReadContainer(reader, child, documentStyle, formatting);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }

                reader.Read();
            }
            else
            {
                reader.Read();
            }
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }

    //
    // Прочее
    //

    /// <summary>
    /// Читает информацию о размещении относительно контекста Excel в формате XML 2003.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <returns>Информация о размещении.</returns>
    private NullableValueSet ReadPlacement(XmlReader reader)
    {
        NullableValueSet result = default;
        string name = default;

        if (reader == null)
            throw new ArgumentNullException("reader");

        if (reader.LocalName != Module.Decode("", 13))
        {
            throw new XmlException(Module.Decode("", 13));
        }

        reader.Read();
        // The result is created only after the name check passes. Any property not set by a child
        // element keeps the value that NullableValueSet's constructor gives it.
        result = new NullableValueSet();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                name = reader.LocalName;

                if (name == "FriendlyUseOrStore")
                {
                    // The element's presence alone enables the placement. Its value is never read;
                    // the reader only steps one node into it.
                    reader.Read();
                    result.IsEnabled = true;
                }
                else if (name == "_lxLinkedAttribute_")
                {
                    // The element counts as visible only when its attribute text equals the
                    // decoded value.
                    if (XmlHelper.ReadAttributeText(reader) == Module.Decode("", 13))
                    {
                        result.IsVisible = true;
                    }
                }
                else if (name == "AliasER")
                {
                    // The width and the height come from separate elements, so either one may be
                    // missing.
                    result.Width = XmlHelper.ReadDoubleElement(reader);
                }
                else if (name == "AliasUK")
                {
                    result.Height = XmlHelper.ReadDoubleElement(reader);
                }
                else
                {
                    reader.Skip();
                }
            }
            else
            {
                reader.Skip();
            }
        }

        // Consumes the placement element's end tag before the result is returned.
        reader.Read();

        return result;
    }

    /// <summary>
    /// Читает информацию об ячейке в формате XML 2003.
    /// </summary>
    /// <param name="reader">Читатель канала.</param>
    /// <param name="cell">Ячейка таблицы.</param>
    /// <param name="formatting">Настройки чтения и записи.</param>
    /// <param name="version">Версия целевого формата документа.</param>
    public void ReadItem(XmlReader reader, Counter cell, ItemRegistry formatting, RecordKind version)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (cell == null)
            throw new ArgumentNullException("cell");

        if (reader.LocalName != Module.Decode("", 13))
        {
            throw new XmlException(Module.Decode("", 13));
        }

        reader.Read();
        // The cell goes through the same shared pass as tables, and then Data and Text are read
        // below as integers.
        ReadTableContent(reader, cell, formatting, version);

        string name = default;

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                name = reader.LocalName;

                if (name == "Data")
                {
                    // Data feeds cell.b and Text feeds cell.a. Both are read with ReadIntElement,
                    // even for the element named Text.
                    cell.b(XmlHelper.ReadIntElement(reader));
                }
                else if (name == "Text")
                {
                    cell.a(XmlHelper.ReadIntElement(reader));
                }
                else
                {
                    reader.Skip();
                }
            }
            else
            {
                reader.Skip();
            }
        }

        reader.Read();
    }

    /// <summary>
    /// Читает имя класса в формате XML 2003.
    /// </summary>
    /// <param name="reader">Читатель IXmlReader.</param>
    /// <param name="table">Страница.</param>
    /// <returns>Строка! Получаемый текст</returns>
    private string ReadClassName(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            // Only the attribute text is returned. The table argument is checked for null but is
            // not otherwise used.
            return XmlHelper.ReadAttributeText(reader);
        }
        else
        {
            throw new ArgumentNullException("reader");
        }
    }

    /// <summary>
    /// Получает идентификатор стиля ячейки Excel в формате XML 2003.
    /// </summary>
    /// <param name="reader">Читатель IXmlReader.</param>
    /// <param name="table">Страница.</param>
    private void ReadStyleId(XmlReader reader, AxisCore table)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 9))
            {
                throw new XmlException(Module.Decode("", 9));
            }

            // A missing StyleID attribute leaves the table's style id unchanged.
            if (reader.MoveToAttribute("StyleID"))
            {
                table.b(reader.Value);
            }
        }
        else
        {
            throw new ArgumentNullException("table");
        }

        // This runs after both checks, so when a StyleID attribute was found it is called while
        // the reader is positioned on that attribute.
        reader.Read();
    }

    /// <summary>
    /// Получает вид графического оформления шрифта в формате XML 2003.
    /// </summary>
    /// <param name="reader">Читатель IXmlReader.</param>
    /// <returns>Перечисление вида графического оформления шрифта.</returns>
    private ItemMode ReadBorderStyle(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        else
        {
            string buffer = XmlHelper.ReadAttributeText(reader);

            // The lookup throws KeyNotFoundException for any text that is not one of the four
            // keys, such as "Thin" in a different case.
            return borderKinds[buffer];
        }
    }

    /// <summary>
    /// Получает вид слоя фона ячейки таблицы XML 2003.
    /// </summary>
    /// <param name="reader">Читатель IXmlReader.</param>
    /// <param name="table">Страница.</param>
    private void ReadFillPattern(XmlReader reader, AxisCore table)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        else if (table != null)
        {
            if (reader.LocalName != Module.Decode("", 16))
            {
                throw new XmlException(Module.Decode("", 16));
            }

            string buffer = XmlHelper.ReadAttributeText(reader);

            // For example, "gray125" gives ColorMode.Fill. Text outside the four keys throws
            // KeyNotFoundException, and the table is then left unchanged.
            table.a(fillKinds[buffer]);
        }
        else
        {
            throw new ArgumentNullException("table");
        }
    }
}
