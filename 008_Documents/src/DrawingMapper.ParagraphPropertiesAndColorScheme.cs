/*
 * Converts paragraph, color-map, color-scheme, shape-default and effect-style settings between
 * in-memory model objects and their XML element counterparts. Each Write method copies model
 * values onto a freshly created element, and each Read method copies element values back onto a
 * model object the caller supplies. Write methods test each model property for null and emit only
 * the ones that are set, building nested children through helper writers and attaching them with
 * setters or Append. Read methods take attributes through getters guarded by null and HasValue
 * checks, then walk the child nodes and dispatch on each one's local name, casting the node to the
 * element class its writer produces. A WriteContext is passed down the write paths that reach the
 * run-property, list-style, shape-property and effect-list writers, and a PictureProvider is
 * passed down the matching read paths.
 */
using System.Linq;
using Valrozo.Documents.Drawing;

internal partial class DrawingMapper
{
    #region public static void WriteParagraphProperties(Valrozo.Documents.Drawing.TextParagraphProperties properties, ParagraphPropertiesBase textStyle, WriteContext settings)

    /// <summary>
    /// Scalar settings go on first through the Set methods, then the three spacing elements through
    /// setters, then the other children are appended in a fixed sequence: bullet-color flag, bullet
    /// color, size percentage, size points, size flag, font flag, bullet font, picture, none,
    /// auto-number, character, tab list and default run properties. Append places each child after
    /// the ones already there, so this sequence becomes the child order in the output. Nothing here
    /// removes existing children from textStyle, so running it twice on the same element adds each
    /// appended child again.
    /// </summary>
    public static void WriteParagraphProperties(Valrozo.Documents.Drawing.TextParagraphProperties properties, ParagraphPropertiesBase textStyle, WriteContext settings)
    {
        // Casting the model enum to TextAlignmentMode keeps the underlying number, so the two
        // enums must give matching members the same numeric values or the alignment changes
        // silently.
        if (properties.Alignment != null)
            textStyle.SetAlignment(EnumConverter<TextAlignmentMode>.FromValue((TextAlignmentMode)properties.Alignment.Value));
        // The (int) cast unwraps the nullable, and the null test above keeps that unwrap from
        // throwing when no tab size is set.
        if(properties.DefaultTabSize != null)
            textStyle.SetDefaultTabSize(IntConverter.FromValue((int)properties.DefaultTabSize));
        if(properties.EastAsianLineBreak != null)
            textStyle.SetEastAsianLineBreak(BoolValue.FromValue(properties.EastAsianLineBreak.Value));
        if(properties.FontAlignment != null)
            textStyle.SetFontAlignment(EnumConverter<TextAnchor>.FromValue((TextAnchor)properties.FontAlignment.Value));
        // Height is held as a nullable bool and goes through BoolValue, the same way as the
        // line-break and right-to-left flags.
        if(properties.Height != null)
            textStyle.SetHeight(BoolValue.FromValue((bool)properties.Height));
        if(properties.Indent != null)
            textStyle.SetIndent(IntConverter.FromValue((int)properties.Indent));
        if(properties.LatinLineBreak != null)
            textStyle.SetLatinLineBreak(BoolValue.FromValue((bool)properties.LatinLineBreak));
        if(properties.LeftMargin != null)
            textStyle.SetLeftMargin(IntConverter.FromValue((int)properties.LeftMargin));
        if(properties.Level != null)
            textStyle.SetLevel(IntConverter.FromValue((int)properties.Level));
        if(properties.RightMargin != null)
            textStyle.SetRightMargin(IntConverter.FromValue((int)properties.RightMargin));
        if(properties.RightToLeft != null)
            textStyle.SetRightToLeft(BoolValue.FromValue((bool)properties.RightToLeft));
        // Line spacing, space after and space before each get their own element class but share
        // WriteSpacing; a TextSpacing with neither percent nor points set still yields an element,
        // just an empty one.
        if(properties.LineSpacing != null)
        {
            LineSpacingElement lineSpacing = new LineSpacingElement();
            WriteSpacing(properties.LineSpacing, lineSpacing);
            textStyle.SetLineSpacing(lineSpacing);
        }
        if(properties.SpaceAfter != null)
        {
            SpaceAfterElement spaceAfter = new SpaceAfterElement();
            WriteSpacing(properties.SpaceAfter, spaceAfter);
            textStyle.SetSpaceAfter(spaceAfter);
        }
        if(properties.SpaceBefore != null)
        {
            SpaceBeforeElement spaceBefore = new SpaceBeforeElement();
            WriteSpacing(properties.SpaceBefore, spaceBefore);
            textStyle.SetSpaceBefore(spaceBefore);
        }
        // Comparing with true means both null and false write nothing; the element is a bare
        // marker, and ReadParagraphProperties turns its presence back into true.
        if(properties.BulletColorText == true)
            textStyle.Append(new XmlNode[] { new BulletColorTextElement() });
        // The color model is written into the new holder before the holder is appended, so the
        // appended child already carries its content.
        if(properties.BulletColor != null)
        {
            BulletColorElement bulletColor = new BulletColorElement();
            WriteColorModelToHolder(properties.BulletColor, bulletColor);
            textStyle.Append(new XmlNode[] { bulletColor });
        }
        // Percentage and points use different int helpers, ToNode here and ToElement below, and
        // ReadParagraphProperties uses the matching FromNode and FromElement helpers for each.
        if(properties.BulletSizePercentage != null)
        {
            BulletSizePercentageElement bulletSizePercentage = new BulletSizePercentageElement();
            WriteIntValueToNode(properties.BulletSizePercentage, bulletSizePercentage);
            textStyle.Append(new XmlNode[] { bulletSizePercentage });
        }
        if(properties.BulletSizePoints != null)
        {
            BulletSizePointsElement bulletSizePoints = new BulletSizePointsElement();
            WriteIntValueToElement(properties.BulletSizePoints, bulletSizePoints);
            textStyle.Append(new XmlNode[] { bulletSizePoints });
        }
        if(properties.BulletSizeText == true)
            textStyle.Append(new XmlNode[] { new BulletSizeTextElement() });
        // The font flag follows the same rule as the other flags through nested ifs: the marker is
        // appended only when the value is present and true.
        if (properties.BulletFontText != null)
        { if ((bool)properties.BulletFontText)
            textStyle.Append(new XmlNode[] { new BulletFontTextElement() }); }
        if(properties.BulletFont != null)
        {
            BulletFontElement bulletFont = new BulletFontElement();
            WriteTextFontToHolder(properties.BulletFont, bulletFont);
            textStyle.Append(new XmlNode[] { bulletFont });
        }
        // Picture, none, auto-number and character bullets are each appended whenever set; nothing
        // chooses among them, so a model with several set yields several bullet-kind children in
        // this order.
        if(properties.PictureBullet != null)
        {
            PictureBulletElement pictureBullet = new PictureBulletElement();
            WritePictureBullet(properties.PictureBullet, pictureBullet);
            textStyle.Append(new XmlNode[] { pictureBullet });
        }
        // NoBullet is tested for null before .Value is read, so an unset value writes nothing
        // instead of throwing.
        if(properties.NoBullet != null && properties.NoBullet.Value)
            textStyle.Append(new XmlNode[] { new NoBulletElement() });
        if(properties.AutoNumberedBullet != null)
        {
            // The auto-number settings are filled into the node by WriteAutoNumber; ReadAutoNumber
            // reads the same node class back.
            AutoNumberNode autoNumberedBullet = new AutoNumberNode();
            WriteAutoNumber(properties.AutoNumberedBullet, autoNumberedBullet);
            textStyle.Append(new XmlNode[] { autoNumberedBullet });
        }
        if(properties.CharacterBullet != null)
        {
            CharacterBulletElement characterBullet = new CharacterBulletElement();
            WriteStringValue(properties.CharacterBullet, characterBullet);
            textStyle.Append(new XmlNode[] { characterBullet });
        }
        // The tab stop list is written as one child holding all stops, built by WriteTabStopList.
        if(properties.TabStopList != null)
        {
            TabStopListElement tabStopList = new TabStopListElement();
            WriteTabStopList(properties.TabStopList, tabStopList);
            textStyle.Append(new XmlNode[] { tabStopList });
        }
        // In this method, only default run properties pass settings further down, through
        // WriteTextCharacterProperties.
        if(properties.DefaultRunProperties != null)
        {
            DefaultRunPropertiesElement defaultRunProperties = new DefaultRunPropertiesElement();
            WriteTextCharacterProperties(properties.DefaultRunProperties, defaultRunProperties, settings);
            textStyle.Append(new XmlNode[] { defaultRunProperties });
        }
    }

    #endregion

    #region public static void ReadParagraphProperties(ParagraphPropertiesBase textStyle, Valrozo.Documents.Drawing.TextParagraphProperties properties, PictureProvider provider)

    /// <summary>
    /// Reads attributes first, then walks each child node once and matches it on local name; names
    /// not listed in the switch are skipped. Any model property with no matching attribute or child
    /// keeps the value it already had, so a reused model can carry earlier values. The flag
    /// children only ever set true; a missing flag never turns a property back to false.
    /// </summary>
    public static void ReadParagraphProperties(ParagraphPropertiesBase textStyle, Valrozo.Documents.Drawing.TextParagraphProperties properties, PictureProvider provider)
    {
        // Each getter is called several times; the null check covers an absent attribute, and
        // HasValue covers one that exists without a value. The cast back to TextAlignmentType
        // keeps the underlying number, mirroring the write side.
        if (textStyle.GetAlignment() != null && textStyle.GetAlignment().HasValue())
            properties.Alignment = (Valrozo.Documents.Drawing.TextAlignmentType)textStyle.GetAlignment().GetValue();

        if (textStyle.GetDefaultTabSize() != null && textStyle.GetDefaultTabSize().HasValue())
            properties.DefaultTabSize = textStyle.GetDefaultTabSize().GetValue();

        if (textStyle.GetEastAsianLineBreak() != null && textStyle.GetEastAsianLineBreak().HasValue())
            properties.EastAsianLineBreak = textStyle.GetEastAsianLineBreak().GetValue();

        if (textStyle.GetFontAlignment() != null && textStyle.GetFontAlignment().HasValue())
            properties.FontAlignment = (Valrozo.Documents.Drawing.TextFontAlignmentType)textStyle.GetFontAlignment().GetValue();

        if (textStyle.GetHeight() != null && textStyle.GetHeight().HasValue())
            properties.Height = textStyle.GetHeight().GetValue();

        if (textStyle.GetIndent() != null && textStyle.GetIndent().HasValue())
            properties.Indent = textStyle.GetIndent().GetValue();

        if (textStyle.GetLatinLineBreak() != null && textStyle.GetLatinLineBreak().HasValue())
            properties.LatinLineBreak = textStyle.GetLatinLineBreak().GetValue();

        if (textStyle.GetLeftMargin() != null && textStyle.GetLeftMargin().HasValue())
            properties.LeftMargin = textStyle.GetLeftMargin().GetValue();

        if (textStyle.GetLevel() != null && textStyle.GetLevel().HasValue())
            properties.Level = textStyle.GetLevel().GetValue();

        if (textStyle.GetRightMargin() != null && textStyle.GetRightMargin().HasValue())
            properties.RightMargin = textStyle.GetRightMargin().GetValue();

        if (textStyle.GetRightToLeft() != null && textStyle.GetRightToLeft().HasValue())
            properties.RightToLeft = textStyle.GetRightToLeft().GetValue();

        // A child whose local name matches a case but whose object is not the expected element
        // class makes the cast throw InvalidCastException. If one local name appears twice, the
        // later child wins, because each case assigns a new result.
        foreach (XmlNode bullet in textStyle.GetChildNodes())
        {
            switch (bullet.GetLocalName())
            {
                case "buFontTx":
                    properties.BulletFontText = true;
                    break;

                case "buBlip":
                    // The model object is created before it is handed to the reader to fill, so
                    // the property is non-null even if the element turns out to be empty.
                    properties.PictureBullet = new PictureBullet();
                    ReadPictureBullet((PictureBulletElement)bullet, properties.PictureBullet);
                    break;

                // The helper's out value is assigned as it comes, so if it yields null, any
                // percentage already on the model is cleared.
                case "buSzPct":
                    int? bulletSizePercentage;
                    ReadIntValueFromNode((BulletSizePercentageElement)bullet, out bulletSizePercentage);
                    properties.BulletSizePercentage = bulletSizePercentage;
                    break;

                case "buSzPts":
                    int? bulletSizePoints;
                    ReadIntValueFromElement((BulletSizePointsElement)bullet, out bulletSizePoints);
                    properties.BulletSizePoints = bulletSizePoints;
                    break;

                case "buClrTx":
                    properties.BulletColorText = true;
                    break;

                // The color comes back through an out parameter and replaces any bullet color
                // already set.
                case "buClr":
                    Valrozo.Documents.Drawing.ColorModel bulletColor;
                    ReadColorModelFromHolder((BulletColorElement)bullet, out bulletColor);
                    properties.BulletColor = bulletColor;
                    break;

                case "buSzTx":
                    properties.BulletSizeText = true;
                    break;

                // As with the picture bullet, a new TextFont is created first and filled in place,
                // unlike the out-parameter cases above.
                case "buFont":
                    properties.BulletFont = new TextFont();
                    ReadTextFontFromHolder((BulletFontElement)bullet, properties.BulletFont);
                    break;

                case "buNone":
                    properties.NoBullet = true;
                    break;

                case "buAutoNum":
                    properties.AutoNumberedBullet = new AutoNumberedBullet();
                    ReadAutoNumber((AutoNumberNode)bullet, properties.AutoNumberedBullet);
                    break;

                // The character string is assigned exactly as the helper returns it, null
                // included.
                case "buChar":
                    string characterBullet;
                    ReadStringValue((CharacterBulletElement)bullet, out characterBullet);
                    properties.CharacterBullet = characterBullet;
                    break;
                // A new TabStopList is created and filled by ReadTabStopList, replacing any list
                // already on the model.
                case "tabLst":
                    properties.TabStopList = new TabStopList();
                    ReadTabStopList((TabStopListElement)bullet, properties.TabStopList);
                    break;

                // Default run properties are the only child here that receive the PictureProvider,
                // forwarded to ReadTextCharacterProperties.
                case "defRPr":
                    properties.DefaultRunProperties = new TextCharacterProperties();
                    ReadTextCharacterProperties((DefaultRunPropertiesElement)bullet, properties.DefaultRunProperties, provider);
                    break;
                    
                // Line spacing, space after and space before each get a fresh TextSpacing that
                // ReadSpacing fills; a child with neither value leaves both fields at their
                // initial values.
                case "lnSpc":
                    properties.LineSpacing = new TextSpacing();
                    ReadSpacing((LineSpacingElement)bullet, properties.LineSpacing);
                    break;

                case "spcAft":
                    properties.SpaceAfter = new TextSpacing();
                    ReadSpacing((SpaceAfterElement)bullet, properties.SpaceAfter);
                    break;

                case "spcBef":
                    properties.SpaceBefore = new TextSpacing();
                    ReadSpacing((SpaceBeforeElement)bullet, properties.SpaceBefore);
                    break;
            }
        }
    }

    #endregion

    #region public static void WriteSpacing(Valrozo.Documents.Drawing.TextSpacing spacing, SpacingElement spacingElement)

    /// <summary>
    /// Percent is appended before points. A TextSpacing holding both yields both children in that
    /// order, and one holding neither leaves spacingElement empty. Example: SpacingPercent 90000
    /// with SpacingPoints null gives one percent child whose val is 90000.
    /// </summary>
    public static void WriteSpacing(Valrozo.Documents.Drawing.TextSpacing spacing, SpacingElement spacingElement)
    {
        if(spacing.SpacingPercent != null)
        {
            SpacingPercentElement spacingPercent = new SpacingPercentElement();
            spacingPercent.SetVal(spacing.SpacingPercent != null ? IntConverter.FromValue((int)spacing.SpacingPercent) : null);
            spacingElement.Append(new XmlNode[] { spacingPercent });
        }

        if(spacing.SpacingPoints != null)
        {
            SpacingPointsElement spacingPoints = new SpacingPointsElement();
            // SpacingPoints is unwrapped through .Value and SpacingPercent through a direct cast;
            // both give the same int.
            spacingPoints.SetVal(spacing.SpacingPoints != null ? IntConverter.FromValue((int)spacing.SpacingPoints.Value) : null);
            spacingElement.Append(new XmlNode[] { spacingPoints });
        }
    }

    #endregion

    #region public static void ReadSpacing(SpacingElement spacingElement, Valrozo.Documents.Drawing.TextSpacing spacing)

    /// <summary>
    /// Each value is copied only when its child exists and carries a val; otherwise the field on
    /// spacing keeps what it held.
    /// </summary>
    public static void ReadSpacing(SpacingElement spacingElement, Valrozo.Documents.Drawing.TextSpacing spacing)
    {
        if (spacingElement.GetSpacingPercent() != null)
            if (spacingElement.GetSpacingPercent().GetVal() != null)
                spacing.SpacingPercent = spacingElement.GetSpacingPercent().GetVal().GetValue();

        if (spacingElement.GetSpacingPoints() != null)
            if (spacingElement.GetSpacingPoints().GetVal() != null)
                spacing.SpacingPoints = spacingElement.GetSpacingPoints().GetVal().GetValue();
    }

    #endregion

    #region public static void WriteColorMappingElement(Valrozo.Documents.Drawing.ColorMapping mapping, ColorMapXml colorMap)

    /// <summary>
    /// Casts to ColorMappingBaseElement so this element class shares WriteColorMapping rather than
    /// having its own slot-by-slot code.
    /// </summary>
    public static void WriteColorMappingElement(Valrozo.Documents.Drawing.ColorMapping mapping, ColorMapXml colorMap)
    {
        WriteColorMapping(mapping, (ColorMappingBaseElement)colorMap);
    }

    #endregion

    #region public static void ReadColorMappingElement(ColorMapXml colorMap, Valrozo.Documents.Drawing.ColorMapping properties)

    /// <summary>
    /// Same delegation on the read side, reusing ReadColorMapping through the base element class.
    /// </summary>
    public static void ReadColorMappingElement(ColorMapXml colorMap, Valrozo.Documents.Drawing.ColorMapping properties)
    {
        ReadColorMapping((ColorMappingBaseElement)colorMap, properties);
    }

    #endregion

    #region public static void WriteColorMapping(Valrozo.Documents.Drawing.ColorMapping mapping, ColorMappingBaseElement colorMap)

    /// <summary>
    /// Each of the twelve slots (six accents, two backgrounds, two text slots, hyperlink and
    /// followed hyperlink) is set only when the model holds a value. The conversion casts the model
    /// enum to ColorSchemeIndexValue, which keeps the underlying number; for example, a model value
    /// numbered 4 becomes whichever ColorSchemeIndexValue member is numbered 4. The two enums
    /// therefore have to agree member by member.
    /// </summary>
    public static void WriteColorMapping(Valrozo.Documents.Drawing.ColorMapping mapping, ColorMappingBaseElement colorMap)
    {
        if (mapping.Accent1 != null)
            colorMap.SetAccent1(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent1.Value));

        if (mapping.Accent2 != null)
            colorMap.SetAccent2(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent2.Value));

        if (mapping.Accent3 != null)
            colorMap.SetAccent3(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent3.Value));

        if (mapping.Accent4 != null)
            colorMap.SetAccent4(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent4.Value));

        if (mapping.Accent5 != null)
            colorMap.SetAccent5(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent5.Value));

        if (mapping.Accent6 != null)
            colorMap.SetAccent6(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Accent6.Value));

        if (mapping.Background1 != null)
            colorMap.SetBackground1(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Background1.Value));

        if (mapping.Background2 != null)
            colorMap.SetBackground2(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Background2.Value));

        if (mapping.FollowedHyperlink != null)
            colorMap.SetFollowedHyperlink(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.FollowedHyperlink.Value));

        if (mapping.Hyperlink != null)
            colorMap.SetHyperlink(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Hyperlink.Value));

        if (mapping.Text1 != null)
            colorMap.SetText1(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Text1.Value));

        if (mapping.Text2 != null)
            colorMap.SetText2(EnumConverter<ColorSchemeIndexValue>.FromValue((ColorSchemeIndexValue)mapping.Text2.Value));
    }

    #endregion

    #region public static void ReadColorMapping(ColorMappingBaseElement colorMap, Valrozo.Documents.Drawing.ColorMapping properties)

    /// <summary>
    /// Reverse of WriteColorMapping with the same numeric cast. A slot is copied only if its
    /// attribute exists and has a value, so absent slots leave the model's current value in place.
    /// </summary>
    public static void ReadColorMapping(ColorMappingBaseElement colorMap, Valrozo.Documents.Drawing.ColorMapping properties)
    {
        if(colorMap.GetAccent1() != null)
            if (colorMap.GetAccent1().HasValue())
                properties.Accent1 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent1().GetValue();

        if (colorMap.GetAccent2() != null)
            if (colorMap.GetAccent2().HasValue())
                properties.Accent2 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent2().GetValue();

        if (colorMap.GetAccent3() != null)
            if (colorMap.GetAccent3().HasValue())
                properties.Accent3 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent3().GetValue();

        if (colorMap.GetAccent4() != null)
            if (colorMap.GetAccent4().HasValue())
                properties.Accent4 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent4().GetValue();

        if (colorMap.GetAccent5() != null)
            if (colorMap.GetAccent5().HasValue())
                properties.Accent5 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent5().GetValue();

        if (colorMap.GetAccent6() != null)
            if (colorMap.GetAccent6().HasValue())
                properties.Accent6 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetAccent6().GetValue();

        if (colorMap.GetBackground1() != null)
            if (colorMap.GetBackground1().HasValue())
                properties.Background1 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetBackground1().GetValue();

        if (colorMap.GetBackground2() != null)
            if (colorMap.GetBackground2().HasValue())
                properties.Background2 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetBackground2().GetValue();

        if(colorMap.GetFollowedHyperlink() != null)
            if (colorMap.GetFollowedHyperlink().HasValue() == true)
            {
                // Followed hyperlink uses the same numeric mapping as the other slots; only the
                // cast target is written without the nullable marker.
                properties.FollowedHyperlink = (Valrozo.Documents.Drawing.ColorSchemeIndexType)colorMap.GetFollowedHyperlink().GetValue();
            }

        if (colorMap.GetHyperlink() != null)
            if (colorMap.GetHyperlink().HasValue())
                properties.Hyperlink = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetHyperlink().GetValue();

        if (colorMap.GetText1() != null)
            if (colorMap.GetText1().HasValue())
                properties.Text1 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetText1().GetValue();

        if (colorMap.GetText2() != null)
            if (colorMap.GetText2().HasValue())
                properties.Text2 = (Valrozo.Documents.Drawing.ColorSchemeIndexType?)colorMap.GetText2().GetValue();
    }

    #endregion

    #region public static void WriteColorScheme(Valrozo.Documents.Drawing.ColorScheme colorSchemeProperties, ColorSchemeElement colorScheme)

    /// <summary>
    /// Each color slot uses its own element class and writer helper: dark 1 uses ColorElement2 with
    /// WriteColorElement, light 1 uses ColorModelSourceB, dark 2 uses ColorContainerNode, light 2
    /// uses ColorModelSourceC and hyperlink uses ColorModelSource2, while the six accents and the
    /// followed-hyperlink color go through ApplyColorNode on their own classes. ReadColorScheme
    /// casts each child back to that same class, so a slot's writer class and its reader cast have
    /// to change together. Colors are attached by setters, and Name is written as an attribute.
    /// </summary>
    public static void WriteColorScheme(Valrozo.Documents.Drawing.ColorScheme colorSchemeProperties, ColorSchemeElement colorScheme)
    {
        if (colorSchemeProperties.Dark1Color != null)
        {
            ColorElement2 color = new ColorElement2();
            WriteColorElement(colorSchemeProperties.Dark1Color, color);
            colorScheme.SetDark1Color(color);
        }
        if(colorSchemeProperties.Light1Color != null)
        {
            ColorModelSourceB color = new ColorModelSourceB();
            WriteColorModelB(colorSchemeProperties.Light1Color, color);
            colorScheme.SetLight1Color(color);
        }
        if (colorSchemeProperties.Dark2Color != null)
        {
            ColorContainerNode color = new ColorContainerNode();
            WriteColorContainerNode(colorSchemeProperties.Dark2Color, color);
            colorScheme.SetDark2Color(color);
        }
        if(colorSchemeProperties.Light2Color != null)
        {
            ColorModelSourceC color = new ColorModelSourceC();
            WriteColorModelC(colorSchemeProperties.Light2Color, color);
            colorScheme.SetLight2Color(color);
        }
        if(colorSchemeProperties.Accent1Color != null)
        {
            Accent1ColorElement color = new Accent1ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent1Color, color);
            colorScheme.SetAccent1Color(color);
        }
        if(colorSchemeProperties.Accent2Color != null)
        {
            Accent2ColorElement color = new Accent2ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent2Color, color);
            colorScheme.SetAccent2Color(color);
        }
        if(colorSchemeProperties.Accent3Color != null)
        {
            Accent3ColorElement color = new Accent3ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent3Color, color);
            colorScheme.SetAccent3Color(color);
        }
        if(colorSchemeProperties.Accent4Color != null)
        {
            Accent4ColorElement color = new Accent4ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent4Color, color);
            colorScheme.SetAccent4Color(color);
        }
        if(colorSchemeProperties.Accent5Color != null)
        {
            Accent5ColorElement color = new Accent5ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent5Color, color);
            colorScheme.SetAccent5Color(color);
        }
        if(colorSchemeProperties.Accent6Color != null)
        {
            Accent6ColorElement color = new Accent6ColorElement();
            ApplyColorNode(colorSchemeProperties.Accent6Color, color);
            colorScheme.SetAccent6Color(color);
        }
        if(colorSchemeProperties.Hyperlink != null)
        {
            ColorModelSource2 color = new ColorModelSource2();
            WriteColorModel(colorSchemeProperties.Hyperlink, color);
            colorScheme.SetHyperlink(color);
        }
        if(colorSchemeProperties.FollowedHyperlinkColor != null)
        {
            FollowedHyperlinkColorElement color = new FollowedHyperlinkColorElement();
            ApplyColorNode(colorSchemeProperties.FollowedHyperlinkColor, color);
            colorScheme.SetFollowedHyperlinkColor(color);
        }
        // The name is written only when it is non-null; an unset name leaves the attribute off.
        if(colorSchemeProperties.Name != null)
        {
            colorScheme.SetName(StringValue.FromValue(colorSchemeProperties.Name));
        }
    }

    #endregion

    #region public static void ReadColorScheme(ColorSchemeElement colorScheme, Valrozo.Documents.Drawing.ColorScheme colorSchemeProperties)

    /// <summary>
    /// Reads the name attribute first, then dispatches children by local name. Twelve names are
    /// recognized, one for each color slot, and each case passes the cast node to the reader that
    /// matches its writer, for example lt1 to ReadColorModelB, then stores the resulting model.
    /// Unrecognized children are ignored, and a repeated name overwrites the earlier result.
    /// </summary>
    public static void ReadColorScheme(ColorSchemeElement colorScheme, Valrozo.Documents.Drawing.ColorScheme colorSchemeProperties)
    {
        if(colorScheme.GetName() != null)
        {
            if (colorScheme.GetName().HasValue())
            {
                colorSchemeProperties.Name = colorScheme.GetName().GetValue();
            }
        }

        foreach (XmlNode color in colorScheme.GetChildNodes())
        {
            switch (color.GetLocalName())
            {
                case "accent1":
                    Valrozo.Documents.Drawing.ColorModel accent1;
                    ReadColorNode((Accent1ColorElement)color, out accent1);
                    colorSchemeProperties.Accent1Color = accent1;
                    break;
                case "accent2":
                    Valrozo.Documents.Drawing.ColorModel accent2;
                    ReadColorNode((Accent2ColorElement)color, out accent2);
                    colorSchemeProperties.Accent2Color = accent2;
                    break;
                case "accent3":
                    Valrozo.Documents.Drawing.ColorModel accent3;
                    ReadColorNode((Accent3ColorElement)color, out accent3);
                    colorSchemeProperties.Accent3Color = accent3;
                    break;
                case "accent4":
                    Valrozo.Documents.Drawing.ColorModel accent4;
                    ReadColorNode((Accent4ColorElement)color, out accent4);
                    colorSchemeProperties.Accent4Color = accent4;
                    break;
                case "accent5":
                    Valrozo.Documents.Drawing.ColorModel accent5;
                    ReadColorNode((Accent5ColorElement)color, out accent5);
                    colorSchemeProperties.Accent5Color = accent5;
                    break;
                case "accent6":
                    Valrozo.Documents.Drawing.ColorModel accent6;
                    ReadColorNode((Accent6ColorElement)color, out accent6);
                    colorSchemeProperties.Accent6Color = accent6;
                    break;
                // dk1, dk2, hlink, lt1 and lt2 each need their own reader because their writers
                // use distinct element classes; the six accents and folHlink share ReadColorNode.
                case "dk1":
                    Valrozo.Documents.Drawing.ColorModel dark1;
                    ReadColorElement((ColorElement2)color, out dark1);
                    colorSchemeProperties.Dark1Color = dark1;
                    break;
                case "dk2":
                    Valrozo.Documents.Drawing.ColorModel dark2;
                    ReadColorContainerNode((ColorContainerNode)color, out dark2);
                    colorSchemeProperties.Dark2Color = dark2;
                    break;
                case "folHlink":
                    Valrozo.Documents.Drawing.ColorModel folHlink;
                    ReadColorNode((FollowedHyperlinkColorElement)color, out folHlink);
                    colorSchemeProperties.FollowedHyperlinkColor = folHlink;
                    break;
                case "hlink":
                    Valrozo.Documents.Drawing.ColorModel hlink;
                    ReadColorModel((ColorModelSource2)color, out hlink);
                    colorSchemeProperties.Hyperlink = hlink;
                    break;
                case "lt1":
                    Valrozo.Documents.Drawing.ColorModel light1;
                    ReadColorModelB((ColorModelSourceB)color, out light1);
                    colorSchemeProperties.Light1Color = light1;
                    break;
                case "lt2":
                    Valrozo.Documents.Drawing.ColorModel light2;
                    ReadColorModelC((ColorModelSourceC)color, out light2);
                    colorSchemeProperties.Light2Color = light2;
                    break;
            }
        }
    }

    #endregion

    #region public static void WriteShapeDefinition(Valrozo.Documents.Drawing.DefaultShapeDefinition definitions, ShapeDefinitionElement definitionsOpenXml, WriteContext settings)

    /// <summary>
    /// Four optional parts are each built on a new element and attached by their setter: body
    /// properties, list style, shape properties and shape style. The settings reach only the
    /// list-style and shape-property writers.
    /// </summary>
    public static void WriteShapeDefinition(Valrozo.Documents.Drawing.DefaultShapeDefinition definitions, ShapeDefinitionElement definitionsOpenXml, WriteContext settings)
    {
        if(definitions.BodyProperties != null)
        {
            BodyPropertiesElement properties = new BodyPropertiesElement();
            WriteBodyProperties(definitions.BodyProperties, properties);
            definitionsOpenXml.SetBodyProperties(properties);
        }
        if(definitions.ListStyle != null)
        {
            ListStyleElement listStyle = new ListStyleElement();
            WriteListStyle(definitions.ListStyle, listStyle, settings);
            definitionsOpenXml.SetListStyle(listStyle);
        }
        if(definitions.ShapeProperties != null)
        {                
            DrawingElement properties = new DrawingElement();
            WriteShapeProperties(definitions.ShapeProperties, properties, settings);
            definitionsOpenXml.SetShapeProperties(properties);
        }
        if(definitions.ShapeStyle != null)
        {
            ShapeStyleElement shapeStyle = new ShapeStyleElement();
            WriteShapeStyle(definitions.ShapeStyle, shapeStyle);
            definitionsOpenXml.SetShapeStyle(shapeStyle);
        }
    }

    #endregion

    #region public static void ReadShapeDefinition(ShapeDefinitionElement definitionsOpenXml, Valrozo.Documents.Drawing.DefaultShapeDefinition definitions, PictureProvider provider)

    /// <summary>
    /// Children are matched by local name to the four parts, and each match replaces the model's
    /// part with a new object filled by the matching reader. Body properties go through
    /// CopyBodyProperties. The provider is forwarded only to the list-style and shape-property
    /// readers, mirroring where the writer forwards settings.
    /// </summary>
    public static void ReadShapeDefinition(ShapeDefinitionElement definitionsOpenXml, Valrozo.Documents.Drawing.DefaultShapeDefinition definitions, PictureProvider provider)
    {
        foreach (XmlNode definition in definitionsOpenXml.GetChildNodes())
        {
            switch (definition.GetLocalName())
            {
                case "bodyPr":
                    definitions.BodyProperties = new BodyProperties();
                    CopyBodyProperties((BodyPropertiesElement)definition, definitions.BodyProperties);
                    break;
                case "lstStyle":
                    definitions.ListStyle = new Valrozo.Documents.Drawing.ListStyle();
                    ReadListStyle((ListStyleElement)definition, definitions.ListStyle, provider);
                    break;
                case "spPr":
                    definitions.ShapeProperties = new ShapeProperties();
                    ReadShapeProperties((DrawingElement)definition, definitions.ShapeProperties, provider);
                    break;
                case "style":
                    definitions.ShapeStyle = new Valrozo.Documents.Drawing.ShapeStyle();
                    ReadShapeStyle((ShapeStyleElement)definition, definitions.ShapeStyle);
                    break;
            }
        }
    }

    #endregion

    #region public static void WriteEffectStyle(Valrozo.Documents.Drawing.EffectStyle effectStyle, EffectStyleElement effectStyleOpenXml, WriteContext settings)

    /// <summary>
    /// Appends the effect list, effect DAG, 3-D scene and 3-D shape in that order, so the output
    /// child order is the same whichever parts are set. Only the effect-list writer receives
    /// settings. If both EffectList and EffectDag are set, both are appended; nothing here chooses
    /// one.
    /// </summary>
    public static void WriteEffectStyle(Valrozo.Documents.Drawing.EffectStyle effectStyle, EffectStyleElement effectStyleOpenXml, WriteContext settings)
    {
        if(effectStyle.EffectList != null)
        {
            EffectListElement effectList = new EffectListElement();
            WriteEffectList(effectStyle.EffectList, effectList, settings);
            effectStyleOpenXml.Append(new XmlNode[] { effectList });
        }

        if(effectStyle.EffectDag != null)
        {
            EffectDagElement effectDag = new EffectDagElement();
            WriteEffectDag(effectStyle.EffectDag, effectDag);
            effectStyleOpenXml.Append(new XmlNode[] { effectDag });
        }

        if(effectStyle.Scene3DType != null)
        {
            Scene3DNode scene3Didtype = new Scene3DNode();
            WriteScene3D(effectStyle.Scene3DType, scene3Didtype);
            effectStyleOpenXml.Append(new XmlNode[] { scene3Didtype });
        }

        if(effectStyle.Shape3DType != null)
        {
            Shape3DNode shape3Didtype = new Shape3DNode();
            WriteShape3D(effectStyle.Shape3DType, shape3Didtype);
            effectStyleOpenXml.Append(new XmlNode[] { shape3Didtype });
        }
    }

    #endregion

    #region public static void ReadEffectStyle(EffectStyleElement effectStyleOpenXml, Valrozo.Documents.Drawing.EffectStyle effectStyle, PictureProvider provider)

    /// <summary>
    /// The order of children in the XML does not matter here; each recognized local name replaces
    /// the matching part. The model object created for effectDag is an EffectContainer, and only
    /// the effect-list reader receives the provider.
    /// </summary>
    public static void ReadEffectStyle(EffectStyleElement effectStyleOpenXml, Valrozo.Documents.Drawing.EffectStyle effectStyle, PictureProvider provider)
    {
        foreach (XmlNode style in effectStyleOpenXml.GetChildNodes())
        {
            switch (style.GetLocalName())
            {
                case "scene3d":
                    effectStyle.Scene3DType = new Scene3D();
                    ReadScene3D((Scene3DNode)style, effectStyle.Scene3DType);
                    break;
                case "effectDag":
                    effectStyle.EffectDag = new Valrozo.Documents.Drawing.EffectContainer();
                    ReadEffectDag((EffectDagElement)style, effectStyle.EffectDag);
                    break;
                case "effectLst":
                    effectStyle.EffectList = new Valrozo.Documents.Drawing.EffectList();
                    ReadEffectList((EffectListElement)style, effectStyle.EffectList, provider);
                    break;
                case "sp3d":
                    effectStyle.Shape3DType = new Shape3D();
                    ReadShape3D((Shape3DNode)style, effectStyle.Shape3DType);
                    break;
            }
        }
    }

    #endregion

    #region public static void WriteEffectStyleList(Valrozo.Documents.Drawing.EffectStyleList effectStyles, EffectStyleListElement effectStylesOpenXml, WriteContext settings)

    /// <summary>
    /// Produces one effect style element per entry, in the order the list enumerates them, each
    /// written by WriteEffectStyle with the same settings; an empty list appends nothing.
    /// </summary>
    public static void WriteEffectStyleList(Valrozo.Documents.Drawing.EffectStyleList effectStyles, EffectStyleListElement effectStylesOpenXml, WriteContext settings)
    {
        foreach (Valrozo.Documents.Drawing.EffectStyle effectStyle in effectStyles)
        {
            EffectStyleElement effectStyleOpenXml = new EffectStyleElement();
            WriteEffectStyle(effectStyle, effectStyleOpenXml, settings);
            effectStylesOpenXml.Append(new XmlNode[] { effectStyleOpenXml });
        }
    }

    #endregion
}
