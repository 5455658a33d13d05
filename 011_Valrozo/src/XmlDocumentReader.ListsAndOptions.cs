/*
 * Turns XML fragments into workbook style and sheet objects. It builds a CellFormat from an angle
 * attribute and a list of ColorValue children, refreshes named cells, and resolves named colors in
 * document order. It also reads indexed palette colors, turns nested formats into canonical format
 * indexes, and copies small attribute sets into option objects. Each reader checks its arguments,
 * confirms the element it is on, and then leaves the XmlReader where the calling loop expects it.
 * Some readers do that by skipping the element, others by stopping on a closing tag that the
 * caller steps past. The shared state is the documentContext and styleResolver fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal partial class XmlDocumentReader
{
    /// <summary>
    /// 指定されたリーダから塗りつぶしの設定を復元します。
    /// </summary>
    private CellFormat ParseEntry(XmlReader does)
    {
        // The reader must be on the element start, because the angle attribute is read before Read
        // moves into the children.
        CellFormat effect = null;
        double angle = double.NaN;
        List<ColorValue> points = null;
        int type = -1;

        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹͛̾Ώ͐͊ͷ͌ͯ͌μ̝̭̪̬̤̭̯̞̠̿̿ͣͨ͌͆ͫ˹̋̋̒ͨͅʕ", 0));

        effect = new CellFormat();
        effect.a(Direction.Default2);

        angle = ReadDoubleAttribute(does, Module.Decode("̵̸̿ͫ̊ͦʺ̎̌ͤͭ͌", 0));

        // This steps into the element's content so that ReadItemList starts at the first child and
        // stops on this element's closing tag.
        does.Read();

        // The first two ColorValues are always copied into b() and f(), so at least two children
        // are required, or the indexer throws.
        points = ReadItemList(does);
        effect.b().CopyFrom(points[0], true);
        effect.f().CopyFrom(points[1], true);
        // Any count other than three keeps the format as it is and only applies the raw angle
        // through ApplyRotation. Exactly three switches to Alignment3.Standard and maps the angle
        // to a Phase.
        if (points.Count != 3)
        {
            ApplyRotation(effect, angle);
            return effect;
        }

        effect.a(Alignment3.Standard);

        // A missing angle (NaN) counts as 0, and the cast truncates. For example, 45.7 becomes 45
        // and selects Phase.Terminated. Only 0, 45, 90 and 135 are accepted; 30 or 180 throw
        // ArgumentException.
        type = double.IsNaN(angle) ? 0 : (int)angle;
        if (type == 0)
            effect.a(Phase.Empty2);
        else if (type == 45)
            effect.a(Phase.Terminated);
        else if (type == 90)
            effect.a(Phase.Ended);
        else if (type == 135)
            effect.a(Phase.Failed);
        else
            throw new ArgumentException(Module.Decode("̵̸̿ͫ̊ͦʺ̎̂ͥ͂͊", 0));

        return effect;
    }

    /// <summary>
    /// 子要素ごとにセル参照を読み込みます。
    /// </summary>
    public void ReadItems(XmlReader does, Worksheet sheet)
    {
        if (does == null) throw new ArgumentNullException(Module.Decode("", 1));
        if (sheet == null) throw new ArgumentNullException(Module.Decode("", 1));
        // On any other node this returns without reading anything, so the caller must advance the
        // reader itself.
        if (does.NodeType != XmlNodeType.Element) return;
        if (does.LocalName != Module.Decode("", 1)) return;

        does.Read();
        // Child elements go to ReadAttributeValue, which skips each one it handles. Text and
        // whitespace nodes are passed over with Read.
        while (does.NodeType != XmlNodeType.EndElement)
        {
            if (does.NodeType == XmlNodeType.Element)
                ReadAttributeValue(does, sheet);
            else
                does.Read();
        }
        // Consumes this element's closing tag.
        does.Read();
    }

    /// <summary>
    /// 名前で指定されたセルを更新します。
    /// </summary>
    private void ReadAttributeValue(XmlReader does, Worksheet sheet)
    {
        string name = null;

        if (does == null) throw new ArgumentNullException(Module.Decode("", 17));
        if (sheet == null) throw new ArgumentNullException(Module.Decode("", 17));
        if (does.LocalName != Module.Decode("", 17)) return;

        // The attribute value is a cell name resolved through the sheet's range access. A missing
        // attribute throws InvalidDataException instead of being ignored.
        if (does.MoveToAttribute(Module.Decode("", 17)))
        {
            name = does.Value;
            sheet.GetRangeAccess().GetCellByName(name).Refresh();
            does.Skip();
        }
        else throw new InvalidDataException(Module.Decode("", 17));
    }

    /// <summary>
    /// 指定されたリーダから色を読み込みます。
    /// </summary>
    private string ReadNameAttribute(XmlReader does)
    {
        string color = null, colorIndex = null;
        bool hasIndex = false;
        int index = -1;
        bool tinted = false;
        CellFormula wdith = null;
        Worksheet ext = null;
        CellFormula tmpcolor = null;
        if (does == null) throw new ArgumentNullException(Module.Decode("̶͙̣", 11));
        if (does.LocalName != Module.Decode("̴͹͛̾Ώ͐͊ͷ͌ͯ͌μ", 11)) return colorIndex;

        // The first attribute is the name looked up below. When the optional index attribute is
        // present, that index picks the sheet whose theme colors resolve the name; otherwise the
        // name is resolved in the document names.
        does.MoveToAttribute(Module.Decode("̩̾̓͐̐̋͗̏̌ͩ͘μ̰̯̚ͅ", 11));
        color = does.Value;
        if (does.MoveToAttribute(Module.Decode("̵̸̿ͫ̊ͦʺ̖͚̳̬̤͚̹͈ͥ͂͊", 11)))
        {
            hasIndex = true;
            index = int.Parse(does.Value);
        }
        if (does.MoveToAttribute(Module.Decode("̵̸̿ͫ̊ͦʺ̋͐ͣͥ̓ͫͥ", 11)))
            tinted = XmlConvert.ToBoolean(does.Value);

        ext = hasIndex ? (documentContext.GetSheets().b(index) as Worksheet) : null;
        if (hasIndex)
            wdith = ext.GetThemeColors().a(color);
        else
            wdith = documentContext.GetNames().c(color);

        // Moves onto the element's text node, whose value becomes the return value.
        does.Read();
        colorIndex = does.Value;
        tmpcolor = wdith;
        tmpcolor.f(!tinted);
        if (hasIndex)
            tmpcolor.GetRecord().b((ushort)(index + 1));
        // Skip on the text node moves onto the child's closing tag; the caller's Read then steps
        // past it.
        does.Skip();
        return colorIndex;
    }

    /// <summary>
    /// Paletteを読み込む
    /// </summary>
    public void ReadStringList2(XmlReader does)
    {
        List<string> cnavas = null;
        IRowSet wdith = null;
        string color = null;
        int i = 0, count = 0;

        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̶͙̣͛", 12));
        if (does.NodeType != XmlNodeType.Element) return;
        if (does.LocalName != Module.Decode("̴̞͔̰͙̠̣", 12)) return;
        // An empty element is consumed and leaves every name entry unchanged.
        if (does.IsEmptyElement)
        {
            does.Read();
            return;
        }
        does.Read();
        cnavas = new List<string>();
        // Collects the text of each child in document order. The loop stops on the closing tag
        // without consuming it.
        while (true)
        {
            if (does.NodeType == XmlNodeType.Element)
            {
                color = ReadNameAttribute(does);
                cnavas.Add(color);
                does.Read();
            }
            else if (does.NodeType == XmlNodeType.EndElement)
            {
                break;
            }
            else
                does.Read();
        }
        wdith = documentContext.GetNames();
        i = 0;
        count = cnavas.Count;
        // The value at position i is resolved through styleResolver and assigned to name entry i.
        // The second child therefore always updates entry 1.
        while (i < count)
        {
            wdith.NotifyEntries(i).a(styleResolver.d(cnavas[i]));
            i++;
        }
        // Consumes the closing tag left by the collecting loop.
        does.Read();
    }

    /// <summary>
    /// 子要素の書式を読み込み、登録された書式の一覧を返します。
    /// </summary>
    private ArrayList ReadNestedList(XmlReader does, List<int> ids, ArrayList entries, ArrayList extras)
    {
        ArrayList list = null;
        CellFormat5 format = null;

        if (does == null) throw new ArgumentNullException(Module.Decode("", 15));
        if (ids == null) throw new ArgumentNullException(Module.Decode("", 15));
        if (entries == null) throw new ArgumentNullException(Module.Decode("", 15));
        if (extras == null) throw new ArgumentNullException(Module.Decode("", 15));
        if (does.NodeType != XmlNodeType.Element || does.Name != Module.Decode("", 15))
            throw new XmlException(Module.Decode("", 15) + does.Name);
        // An empty element returns null rather than an empty list, and the reader stays on it.
        if (does.IsEmptyElement) return null;

        does.Read();
        list = new ArrayList();
        while (does.NodeType != XmlNodeType.EndElement)
        {
            if (does.NodeType == XmlNodeType.Element)
            {
                // Canonicalize returns the shared equivalent of the parsed format. The list
                // therefore maps child position to a registered format index, which ReadEntryFlags
                // later looks up by position.
                format = ReadItem(does, ids, entries, extras, null);
                format = documentContext.GetCellFormats().Canonicalize(format);
                list.Add(format.GetIndex());
            }
            does.Read();
        }
        return list;
    }

    /// <summary>
    /// Palette属性を読み込む
    /// </summary>
    private void ReadIndexedValue(XmlReader does)
    {
        int index = -1;
        string color = null;

        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̶͙̣͛", 3));
        if (does.NodeType != XmlNodeType.Element || does.Name != Module.Decode("̸̑͞ͅ͏̚̚̚", 3))
            throw new XmlException(Module.Decode("̸̑͞ͅ͏̚̚̚̕̕̚ͅʩ͕ͧͭͯͮʺͦͨ͌", 3) + does.Name);

        // Convert.ToInt32 throws FormatException when the index attribute is not numeric.
        if (does.MoveToAttribute(Module.Decode("̩̾̓͐̐̋͗̏̌ͩ͘μ̵ͮ̈ͬ̅", 3)))
            index = Convert.ToInt32(does.Value);
        else throw new XmlException("PaletteColor must have an 'index' attribute.");

        if (does.MoveToAttribute(Module.Decode("̩̾̓͐̐̋͗̏̌ͩ͘", 3)))
            color = does.Value;
        else throw new XmlException(Module.Decode("̢̪", 3));

        // The reader is left on the color attribute; the caller's Read moves on to the node after
        // this element.
        documentContext.GetNumberFormats().a(index, color);
    }

    /// <summary>
    /// indexedColors要素を読み込む
    /// </summary>
    private void ReadElementBlock(XmlReader does)
    {
        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̶͙̣͛", 10));
        if (does.NodeType != XmlNodeType.Element || does.Name != Module.Decode("̸̑͞ͅ͏̚̚̚̕̕̚", 10))
            throw new XmlException(Module.Decode("̵̸̿ͫ̊ͦʺ̎̂ͥ͂͊̕̚ͅ", 10) + does.Name);

        does.Read();
        // Stops on the closing tag without consuming it. ReadDocument's trailing Read steps past
        // it.
        while (does.NodeType != XmlNodeType.EndElement)
        {
            if (does.NodeType == XmlNodeType.Element) ReadIndexedValue(does);
            does.Read();
        }
    }

    /// <summary>
    /// 指定されたリーダから二つの属性値を読み込みます。
    /// </summary>
    internal static void ReadTextContent(XmlReader reader, IDeepCopyable cm)
    {
        if (reader == null) throw new ArgumentNullException(Module.Decode("̴͹̶͙̣͛̕", 0));
        if (cm == null) throw new ArgumentNullException(Module.Decode("", 0));
        if (reader.LocalName != Module.Decode("", 0)) throw new XmlException(Module.Decode("", 0));

        // Both attributes are optional; a missing one leaves that member of cm unchanged.
        if (reader.MoveToAttribute(Module.Decode("̵̟̪̾̽̒͌̋̐ͫʶ͘,̤̣̬͉̻̉̑ͪ̚ͅʷ̷ͯͬͫ͐", 0)))
            cm.b(reader.Value);

        if (reader.MoveToAttribute(Module.Decode("̵̟̪̾̽̒͌̋̐ͫʶ͘", 0)))
            cm.a(reader.Value);

        // Returning to the element first makes Skip pass over the whole element and not just the
        // current attribute.
        reader.MoveToElement();
        reader.Skip();
    }

    /// <summary>
    /// 要素名を検証して読み飛ばします。
    /// </summary>
    private void SkipUnknownElement(XmlReader does, ChartLayoutCore columns)
    {
        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̶͙̣͛", 5));
        if (columns == null) throw new ArgumentNullException(Module.Decode("̸̑ͅ", 5));
        if (does.LocalName != Module.Decode("̸̑ͅ", 5)) throw new XmlException(Module.Decode("̸̑͞ͅ͏̚̚̚̕̕̚ͅʩ͕ͧͭͯͮʺͦͨ͌", 5));
        // The columns argument is only null-checked; the element's content is discarded.
        does.Skip();
    }

    /// <summary>
    /// 指定されたリーダからオプションのフラグを読み込みます。
    /// </summary>
    private void ReadBooleanFlags(XmlReader does, CellBuilder options)
    {
        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̣̣̣̣̣͛", 4));
        if (options == null) throw new ArgumentNullException(Module.Decode("", 4));
        if (does.MoveToAttribute(Module.Decode("̤̺ͯ̾ͨ̃ͨͤ̉ͅͅ", 4)))
            options.c(XmlConvert.ToBoolean(does.Value));
        if (does.MoveToAttribute(Module.Decode("̤̺ͯ̾ͨ̃ͨͤ̉ͅͅ", 4)))
            options.b(XmlConvert.ToBoolean(does.Value));
        // Returns from the attribute to the element so that Skip moves past the whole element.
        does.MoveToElement();
        does.Skip();
    }

    /// <summary>
    /// 指定されたリーダから数値の設定を読み込みます。
    /// </summary>
    private void ReadDoubleAttributes(XmlReader does, IChartOptions property)
    {
        if (does == null) throw new ArgumentNullException(Module.Decode("̴͹̰͙̣͛", 5));
        if (property == null) throw new ArgumentNullException(Module.Decode("", 5));
        if (does.LocalName != Module.Decode("̸̍ͅ", 5)) throw new XmlException(Module.Decode("̸̍͞ͅ͏̚̚̚", 5));
        // Each value is optional and is parsed with XmlConvert, which uses invariant number
        // formatting and throws FormatException on bad text.
        if (does.MoveToAttribute(Module.Decode("̴̻͈̖̻̻͊ͫ̄ͤ͂͟ʮͅ", 5)))
            property.Weight = XmlConvert.ToDouble(does.Value);
        if (does.MoveToAttribute(Module.Decode("̡̬ͅͅʺ̓ͪ̄ʺͣͭͣ͛", 5)))
            property.Scale = XmlConvert.ToDouble(does.Value);
        if (does.MoveToAttribute(Module.Decode("̵̰͚̖ͩ̑ͯͪͭ̕̚ʹ̽ͪ", 5)))
            property.Offset = XmlConvert.ToDouble(does.Value);
        if (does.MoveToAttribute(Module.Decode("̵̆̎ͯ͒̋͑̐ͅʡ̿ʭ", 5)))
            property.Opacity = XmlConvert.ToDouble(does.Value);
        if (does.MoveToAttribute(Module.Decode("̩͙̲͆ͭͬ̎̏ͬ̐ͅʶ͘", 5)))
            property.Minimum = XmlConvert.ToDouble(does.Value);
        if (does.MoveToAttribute(Module.Decode("̩͎̒̓̓̍̄ͣͮͫʩ", 5)))
            property.Maximum = XmlConvert.ToDouble(does.Value);
        does.MoveToElement();
        does.Skip();
    }
}
