internal partial class PropertyCopier
{
    /// <summary>
    /// Copies every defined attribute of an ExtendedTarget onto a Shape2, one field at a time. An
    /// attribute is read only when its getter returns an object and that object reports IsDefined.
    /// Otherwise the matching Shape2 setter is never called, so the target keeps whatever it held
    /// before rather than being cleared. Flags, numbers and enums are rewrapped as nullables on the
    /// way in, and strings pass through exactly as GetValue returns them.
    /// </summary>
    public static void WriteCommonFields(ExtendedTarget source, Shape2 target)
    {
        // The nested null and IsDefined tests mean the same as the combined && form used for every
        // later field. Both checks must pass before GetValue is reached, and the short-circuit
        // keeps IsDefined from being called on a null attribute.
        if (source.GetText1() != null)
        {
            if (source.GetText1().IsDefined())
            {
                target.SetText1(source.GetText1().GetValue());
            }
        }

        if (source.GetFlag1() != null && source.GetFlag1().IsDefined())
        {
            // ToBoolean yields a plain bool, and new bool? around it always has a value. A defined
            // flag therefore always reaches the setter, whether it is true or false.
            target.SetFlag1(new bool?(source.GetFlag1().ToBoolean()));
        }

        if (source.GetFlag2() != null && source.GetFlag2().IsDefined())
        {
            target.SetFlag2(new bool?(source.GetFlag2().ToBoolean()));
        }

        if (source.GetText2() != null && source.GetText2().IsDefined())
        {
            target.SetText2(source.GetText2().GetValue());
        }

        if (source.GetColorMode1() != null && source.GetColorMode1().IsDefined())
        {
            // This enum cast converts by underlying number, and C# does not check the number
            // against Step's declared members. A stored value with no matching Step name still
            // passes through unchanged.
            target.SetColorMode1(new Step?((Step)source.GetColorMode1().GetValue()));
        }

        if (source.GetText3() != null && source.GetText3().IsDefined())
        {
            target.SetText3(source.GetText3().GetValue());
        }

        if (source.GetText4() != null && source.GetText4().IsDefined())
        {
            target.SetText4(source.GetText4().GetValue());
        }

        if (source.GetText5() != null && source.GetText5().IsDefined())
        {
            target.SetText5(source.GetText5().GetValue());
        }

        if (source.GetText6() != null && source.GetText6().IsDefined())
        {
            target.SetText6(source.GetText6().GetValue());
        }

        if (source.GetFlag3() != null && source.GetFlag3().IsDefined())
        {
            target.SetFlag3(new bool?(source.GetFlag3().ToBoolean()));
        }

        if (source.GetFlag4() != null && source.GetFlag4().IsDefined())
        {
            target.SetFlag4(new bool?(source.GetFlag4().ToBoolean()));
        }

        if (source.GetText7() != null && source.GetText7().IsDefined())
        {
            target.SetText7(source.GetText7().GetValue());
        }

        if (source.GetFlag5() != null && source.GetFlag5().IsDefined())
        {
            target.SetFlag5(new bool?(source.GetFlag5().ToBoolean()));
        }

        if (source.GetFlag6() != null && source.GetFlag6().IsDefined())
        {
            target.SetFlag6(new bool?(source.GetFlag6().ToBoolean()));
        }

        if (source.GetConnectorType() != null && source.GetConnectorType().IsDefined())
        {
            // Same numeric cast pattern as the colour modes, here into FourStepKind. The result is
            // correct only while the attribute's numbers line up with FourStepKind's members;
            // nothing here compares names.
            target.SetConnectorType(new FourStepKind?((FourStepKind)source.GetConnectorType().GetValue()));
        }

        if (source.GetText8() != null && source.GetText8().IsDefined())
        {
            target.SetText8(source.GetText8().GetValue());
        }

        if (source.GetText9() != null && source.GetText9().IsDefined())
        {
            target.SetText9(source.GetText9().GetValue());
        }

        if (source.GetNumber1() != null && source.GetNumber1().IsDefined())
        {
            // The value lands in a long? without any range check, so whatever the attribute holds
            // is copied as is. A defined zero is still set, because only IsDefined decides.
            target.SetNumber1(new long?(source.GetNumber1().GetValue()));
        }

        if (source.GetNumber2() != null && source.GetNumber2().IsDefined())
        {
            target.SetNumber2(new long?(source.GetNumber2().GetValue()));
        }

        if (source.GetNumber3() != null && source.GetNumber3().IsDefined())
        {
            target.SetNumber3(new long?(source.GetNumber3().GetValue()));
        }

        if (source.GetFlag7() != null && source.GetFlag7().IsDefined())
        {
            target.SetFlag7(new bool?(source.GetFlag7().ToBoolean()));
        }

        if (source.GetText10() != null && source.GetText10().IsDefined())
        {
            target.SetText10(source.GetText10().GetValue());
        }

        if (source.GetExtra1() != null && source.GetExtra1().IsDefined())
        {
            // Unlike the TaggedContext pair further down, this method also carries Extra1 and
            // Extra2. Their values are handed on without any conversion or wrapping.
            target.SetExtra1(source.GetExtra1().GetValue());
        }

        if (source.GetExtra2() != null && source.GetExtra2().IsDefined())
        {
            target.SetExtra2(source.GetExtra2().GetValue());
        }

        if (source.GetText11() != null && source.GetText11().IsDefined())
        {
            target.SetText11(source.GetText11().GetValue());
        }

        if (source.GetFlag8() != null && source.GetFlag8().IsDefined())
        {
            target.SetFlag8(new bool?(source.GetFlag8().ToBoolean()));
        }

        if (source.GetFlag9() != null && source.GetFlag9().IsDefined())
        {
            target.SetFlag9(new bool?(source.GetFlag9().ToBoolean()));
        }

        if (source.GetFlag10() != null && source.GetFlag10().IsDefined())
        {
            target.SetFlag10(new bool?(source.GetFlag10().ToBoolean()));
        }

        if (source.GetHorizontalAlign() != null && source.GetHorizontalAlign().IsDefined())
        {
            // The getter's name and the target enum differ: the value becomes the Mode3d member
            // with the same underlying number. The target therefore receives a Mode3d, not an
            // alignment-typed value.
            target.SetHorizontalAlign(new Mode3d?((Mode3d)source.GetHorizontalAlign().GetValue()));
        }

        if (source.GetFlag11() != null && source.GetFlag11().IsDefined())
        {
            target.SetFlag11(new bool?(source.GetFlag11().ToBoolean()));
        }

        if (source.GetRatio() != null && source.GetRatio().IsDefined())
        {
            // Ratio is carried through a float?, so a defined 0.0 or a negative ratio is written
            // just like any other value; no clamping happens here.
            target.SetRatio(new float?(source.GetRatio().GetValue()));
        }

        if (source.GetFlag12() != null && source.GetFlag12().IsDefined())
        {
            target.SetFlag12(new bool?(source.GetFlag12().ToBoolean()));
        }

        if (source.GetText12() != null && source.GetText12().IsDefined())
        {
            target.SetText12(source.GetText12().GetValue());
        }

        if (source.GetText13() != null && source.GetText13().IsDefined())
        {
            target.SetText13(source.GetText13().GetValue());
        }

        if (source.GetSizingMode() != null && source.GetSizingMode().IsDefined())
        {
            // Another numeric enum cast, into ToggleState3. If the attribute stores a number that
            // ToggleState3 does not name, that number is still set on the target.
            target.SetSizingMode(new ToggleState3?((ToggleState3)source.GetSizingMode().GetValue()));
        }

        if (source.GetFlag13() != null && source.GetFlag13().IsDefined())
        {
            target.SetFlag13(new bool?(source.GetFlag13().ToBoolean()));
        }

        if (source.GetColorMode2() != null && source.GetColorMode2().IsDefined())
        {
            target.SetColorMode2(new Step?((Step)source.GetColorMode2().GetValue()));
        }

        if (source.GetFlag14() != null && source.GetFlag14().IsDefined())
        {
            target.SetFlag14(new bool?(source.GetFlag14().ToBoolean()));
        }

        if (source.GetFlag15() != null && source.GetFlag15().IsDefined())
        {
            target.SetFlag15(new bool?(source.GetFlag15().ToBoolean()));
        }

        if (source.GetFlag16() != null && source.GetFlag16().IsDefined())
        {
            target.SetFlag16(new bool?(source.GetFlag16().ToBoolean()));
        }

        if (source.GetInteger() != null && source.GetInteger().IsDefined())
        {
            // Integer goes into an int? rather than the long? used for the Number fields, so the
            // target sees a 32-bit value for this field.
            target.SetInteger(new int?(source.GetInteger().GetValue()));
        }

        if (source.GetText14() != null && source.GetText14().IsDefined())
        {
            target.SetText14(source.GetText14().GetValue());
        }

        if (source.GetFlag17() != null && source.GetFlag17().IsDefined())
        {
            target.SetFlag17(new bool?(source.GetFlag17().ToBoolean()));
        }

        if (source.GetFlag18() != null && source.GetFlag18().IsDefined())
        {
            target.SetFlag18(new bool?(source.GetFlag18().ToBoolean()));
        }

        if (source.GetColorMode3() != null && source.GetColorMode3().IsDefined())
        {
            target.SetColorMode3(new Step?((Step)source.GetColorMode3().GetValue()));
        }

        if (source.GetNumber4() != null && source.GetNumber4().IsDefined())
        {
            target.SetNumber4(new long?(source.GetNumber4().GetValue()));
        }

        if (source.GetText15() != null && source.GetText15().IsDefined())
        {
            target.SetText15(source.GetText15().GetValue());
        }

        if (source.GetFlag19() != null && source.GetFlag19().IsDefined())
        {
            target.SetFlag19(new bool?(source.GetFlag19().ToBoolean()));
        }

        if (source.GetText16() != null && source.GetText16().IsDefined())
        {
            target.SetText16(source.GetText16().GetValue());
        }

        if (source.GetWrappedValue() != null && source.GetWrappedValue().IsDefined())
        {
            // The target does not receive GetValue's result bare. A new SimpleValueWrapper is
            // built around it on each call, so every copy hands the target its own wrapper object.
            target.SetWrappedValue(new SimpleValueWrapper(source.GetWrappedValue().GetValue()));
        }

        if (source.GetText17() != null && source.GetText17().IsDefined())
        {
            target.SetText17(source.GetText17().GetValue());
        }

        if (source.GetText18() != null && source.GetText18().IsDefined())
        {
            target.SetText18(source.GetText18().GetValue());
        }

        if (source.GetLabel() != null && source.GetLabel().IsDefined())
        {
            // Label is copied near the end here, whereas WriteProperties and ReadProperties handle
            // it between Flag13 and ColorMode2. Its position changes only the order in which the
            // setters run.
            target.SetLabel(source.GetLabel().GetValue());
        }

        if (source.GetFlag20() != null && source.GetFlag20().IsDefined())
        {
            target.SetFlag20(new bool?(source.GetFlag20().ToBoolean()));
        }

        if (source.GetFlag21() != null && source.GetFlag21().IsDefined())
        {
            target.SetFlag21(new bool?(source.GetFlag21().ToBoolean()));
        }

        if (source.GetText19() != null && source.GetText19().IsDefined())
        {
            target.SetText19(source.GetText19().GetValue());
        }
    }

    /// <summary>
    /// Writes a RowValues entry into a RowWriter node; ReadRowToEntry is its reverse. Nullable
    /// flags are copied only when HasValue is true and strings only when non-null, each converted
    /// through BoolConverter.Create or StringValue.Create. Both methods cover the same three flags
    /// and six texts in the same order, so they mirror each other field for field.
    /// </summary>
    public static void CopyEntryToWriter(RowValues source, RowWriter target)
    {
        if (source.GetFlag1().HasValue)
        {
            // Value is read only after the HasValue check. A null flag therefore never reaches
            // Nullable.Value, which would throw InvalidOperationException.
            target.SetFlag1(BoolConverter.Create(source.GetFlag1().Value));
        }

        if (source.GetFlag2().HasValue)
        {
            target.SetFlag2(BoolConverter.Create(source.GetFlag2().Value));
        }

        if (source.GetText1() != null)
        {
            // An empty string is not null, so it is written as an attribute; only null counts as
            // absent and leaves the writer's Text1 unset.
            target.SetText1(StringValue.Create(source.GetText1()));
        }

        if (source.GetText2() != null)
        {
            target.SetText2(StringValue.Create(source.GetText2()));
        }

        if (source.GetText3() != null)
        {
            target.SetText3(StringValue.Create(source.GetText3()));
        }

        if (source.GetText4() != null)
        {
            target.SetText4(StringValue.Create(source.GetText4()));
        }

        // Flag3 sits between Text4 and Text5 here and in ReadRowToEntry. Keep both methods in step
        // if a field is added or moved.
        if (source.GetFlag3().HasValue)
        {
            target.SetFlag3(BoolConverter.Create(source.GetFlag3().Value));
        }

        if (source.GetText5() != null)
        {
            target.SetText5(StringValue.Create(source.GetText5()));
        }

        if (source.GetText6() != null)
        {
            target.SetText6(StringValue.Create(source.GetText6()));
        }
    }

    /// <summary>
    /// Reads a RowWriter back into a RowValues entry, the reverse of CopyEntryToWriter. Each
    /// attribute must be non-null and report IsDefined before its value is taken. An attribute that
    /// is absent or undefined leaves the entry's field untouched, so a fresh RowValues keeps its
    /// initial value there.
    /// </summary>
    public static void ReadRowToEntry(RowWriter source, RowValues target)
    {
        if (source.GetFlag1() != null)
        {
            if (source.GetFlag1().IsDefined())
            {
                // ToBoolean always produces a value, so once a flag is defined the entry's
                // nullable flag becomes set, false included.
                target.SetFlag1(new bool?(source.GetFlag1().ToBoolean()));
            }
        }

        if (source.GetFlag2() != null && source.GetFlag2().IsDefined())
        {
            target.SetFlag2(new bool?(source.GetFlag2().ToBoolean()));
        }

        if (source.GetText1() != null && source.GetText1().IsDefined())
        {
            // GetValue's string is stored directly on the entry with no StringValue wrapping. The
            // wrapping happens only in the writing direction.
            target.SetText1(source.GetText1().GetValue());
        }

        if (source.GetText2() != null && source.GetText2().IsDefined())
        {
            target.SetText2(source.GetText2().GetValue());
        }

        if (source.GetText3() != null && source.GetText3().IsDefined())
        {
            target.SetText3(source.GetText3().GetValue());
        }

        if (source.GetText4() != null && source.GetText4().IsDefined())
        {
            target.SetText4(source.GetText4().GetValue());
        }

        if (source.GetFlag3() != null && source.GetFlag3().IsDefined())
        {
            target.SetFlag3(new bool?(source.GetFlag3().ToBoolean()));
        }

        if (source.GetText5() != null && source.GetText5().IsDefined())
        {
            target.SetText5(source.GetText5().GetValue());
        }

        if (source.GetText6() != null && source.GetText6().IsDefined())
        {
            target.SetText6(source.GetText6().GetValue());
        }
    }

    /// <summary>
    /// Exports every non-null entry of the list as a new RowWriter child of the model, in list
    /// order. Children already on the model are left alone, and the new ones are appended after
    /// them.
    /// </summary>
    public static void ExportEntries(RowList source, HandlesModel target)
    {
        foreach (RowValues entry in source)
        {
            // Null entries are skipped silently, so the number of children added can be smaller
            // than the list's count. For example, a list of three with one null adds two writers.
            if (entry != null)
            {
                RowWriter writer = new RowWriter();
                // The new writer is attached to the model first and filled by CopyEntryToWriter on
                // the next line. Each entry gets its own child, and an empty list adds nothing.
                target.AddChildren(new XmlNode[] { writer });
                CopyEntryToWriter(entry, writer);
            }
        }
    }

    /// <summary>
    /// Rebuilds RowList entries from the model's children, the inverse of ExportEntries. Only
    /// children whose name is exactly "h" are read; string equality here is ordinal and
    /// case-sensitive, so "H" is passed over. Each match becomes a new RowValues appended to the
    /// target, so entries already in the target stay ahead of the imported ones.
    /// </summary>
    public static void ImportEntries(HandlesModel source, RowList target)
    {
        foreach (XmlNode child in source.GetChildren())
        {
            string name = child.GetName();
            // A child whose GetName returns null fails the first test and is skipped, like any
            // child with a different name.
            if (name != null && name == "h")
            {
                RowValues entry = new RowValues();
                // The cast assumes every child named "h" is a RowWriter. A child with that name
                // but another type throws InvalidCastException here and ends the loop, leaving the
                // entries read so far already added to the target.
                ReadRowToEntry((RowWriter)child, entry);
                target.Add(entry);
            }
        }
    }

    /// <summary>
    /// Writes a TaggedContext's set values into a ControlWriter; ReadProperties reads the same
    /// fields back in the same order. Strings go through StringValue.Create and flags through a
    /// bool converter. Numbers use LongConverter, IntConverter or FloatConverter, and enums are
    /// first cast by number and then passed to EnumConverter&lt;T&gt;.FromValue. Unset nullables
    /// and null strings are skipped, so the writer never gets an attribute for them.
    /// </summary>
    public static void WriteProperties(TaggedContext source, ControlWriter target)
    {
        if (source.GetText1() != null)
        {
            target.SetText1(StringValue.Create(source.GetText1()));
        }

        if (source.GetFlag1().HasValue)
        {
            target.SetFlag1(BoolConverter2.Create(source.GetFlag1().Value));
        }

        if (source.GetFlag2().HasValue)
        {
            target.SetFlag2(BoolConverter2.Create(source.GetFlag2().Value));
        }

        if (source.GetText2() != null)
        {
            target.SetText2(StringValue.Create(source.GetText2()));
        }

        if (source.GetColorMode1().HasValue)
        {
            // The stored value is cast to ColorMode by its underlying number before EnumConverter
            // sees it. For example, a value numbered 2 becomes the ColorMode member numbered 2,
            // whatever its name. ReadProperties reverses this with a cast to Step, again by
            // number.
            target.SetColorMode1(EnumConverter<ColorMode>.FromValue((ColorMode)source.GetColorMode1().Value));
        }

        if (source.GetText3() != null)
        {
            target.SetText3(StringValue.Create(source.GetText3()));
        }

        if (source.GetText4() != null)
        {
            target.SetText4(StringValue.Create(source.GetText4()));
        }

        if (source.GetText5() != null)
        {
            target.SetText5(StringValue.Create(source.GetText5()));
        }

        if (source.GetText6() != null)
        {
            target.SetText6(StringValue.Create(source.GetText6()));
        }

        if (source.GetFlag3().HasValue)
        {
            target.SetFlag3(BoolConverter2.Create(source.GetFlag3().Value));
        }

        if (source.GetFlag4().HasValue)
        {
            target.SetFlag4(BoolConverter2.Create(source.GetFlag4().Value));
        }

        if (source.GetText7() != null)
        {
            target.SetText7(StringValue.Create(source.GetText7()));
        }

        if (source.GetFlag5().HasValue)
        {
            target.SetFlag5(BoolConverter2.Create(source.GetFlag5().Value));
        }

        if (source.GetFlag6().HasValue)
        {
            target.SetFlag6(BoolConverter2.Create(source.GetFlag6().Value));
        }

        if (source.GetConnectorType().HasValue)
        {
            // The connector value is cast by number into ConnectorStyle2 for writing, and
            // ReadProperties casts it back into FourStepKind. Both ends must agree on the
            // numbering for a value to survive the round trip.
            target.SetConnectorType(EnumConverter<ConnectorStyle2>.FromValue((ConnectorStyle2)source.GetConnectorType().Value));
        }

        if (source.GetText8() != null)
        {
            target.SetText8(StringValue.Create(source.GetText8()));
        }

        if (source.GetText9() != null)
        {
            target.SetText9(StringValue.Create(source.GetText9()));
        }

        if (source.GetNumber1().HasValue)
        {
            // The three Number fields and Number4 all use LongConverter. ReadProperties rewraps
            // them as long?, so a set value of zero is still written and read back.
            target.SetNumber1(LongConverter.Create(source.GetNumber1().Value));
        }

        if (source.GetNumber2().HasValue)
        {
            target.SetNumber2(LongConverter.Create(source.GetNumber2().Value));
        }

        if (source.GetNumber3().HasValue)
        {
            target.SetNumber3(LongConverter.Create(source.GetNumber3().Value));
        }

        if (source.GetFlag7().HasValue)
        {
            target.SetFlag7(BoolConverter2.Create(source.GetFlag7().Value));
        }

        if (source.GetText10() != null)
        {
            target.SetText10(StringValue.Create(source.GetText10()));
        }

        if (source.GetText11() != null)
        {
            target.SetText11(StringValue.Create(source.GetText11()));
        }

        if (source.GetFlag8().HasValue)
        {
            target.SetFlag8(BoolConverter2.Create(source.GetFlag8().Value));
        }

        if (source.GetFlag9().HasValue)
        {
            target.SetFlag9(BoolConverter2.Create(source.GetFlag9().Value));
        }

        if (source.GetFlag10().HasValue)
        {
            target.SetFlag10(BoolConverter2.Create(source.GetFlag10().Value));
        }

        if (source.GetHorizontalAlign().HasValue)
        {
            // HorizontalAlign is written as a HorizontalAlign enum but read back as Mode3d. Only
            // the underlying number links the two.
            target.SetHorizontalAlign(EnumConverter<HorizontalAlign>.FromValue((HorizontalAlign)source.GetHorizontalAlign().Value));
        }

        if (source.GetFlag11().HasValue)
        {
            target.SetFlag11(BoolConverter2.Create(source.GetFlag11().Value));
        }

        if (source.GetRatio().HasValue)
        {
            // Ratio is converted with FloatConverter and read back into a float?. No range check
            // is applied on either side.
            target.SetRatio(FloatConverter.Create(source.GetRatio().Value));
        }

        if (source.GetFlag12().HasValue)
        {
            target.SetFlag12(BoolConverter2.Create(source.GetFlag12().Value));
        }

        if (source.GetText12() != null)
        {
            target.SetText12(StringValue.Create(source.GetText12()));
        }

        if (source.GetText13() != null)
        {
            target.SetText13(StringValue.Create(source.GetText13()));
        }

        if (source.GetSizingMode().HasValue)
        {
            // SizingMode is cast by number into SizingMode on write and into ToggleState3 on read.
            target.SetSizingMode(EnumConverter<SizingMode>.FromValue((SizingMode)source.GetSizingMode().Value));
        }

        if (source.GetFlag13().HasValue)
        {
            target.SetFlag13(BoolConverter2.Create(source.GetFlag13().Value));
        }

        // Label is written between Flag13 and ColorMode2, the same slot ReadProperties reads it
        // from.
        if (source.GetLabel() != null)
        {
            target.SetLabel(StringValue.Create(source.GetLabel()));
        }

        if (source.GetColorMode2().HasValue)
        {
            target.SetColorMode2(EnumConverter<ColorMode>.FromValue((ColorMode)source.GetColorMode2().Value));
        }

        if (source.GetFlag14().HasValue)
        {
            target.SetFlag14(BoolConverter.Create(source.GetFlag14().Value));
        }

        if (source.GetFlag15().HasValue)
        {
            target.SetFlag15(BoolConverter2.Create(source.GetFlag15().Value));
        }

        if (source.GetFlag16().HasValue)
        {
            target.SetFlag16(BoolConverter2.Create(source.GetFlag16().Value));
        }

        if (source.GetInteger().HasValue)
        {
            // Integer uses IntConverter, unlike the long-based Number fields, and ReadProperties
            // restores it as int?.
            target.SetInteger(IntConverter.Create(source.GetInteger().Value));
        }

        if (source.GetText14() != null)
        {
            target.SetText14(StringValue.Create(source.GetText14()));
        }

        if (source.GetFlag17().HasValue)
        {
            target.SetFlag17(BoolConverter2.Create(source.GetFlag17().Value));
        }

        if (source.GetFlag18().HasValue)
        {
            target.SetFlag18(BoolConverter2.Create(source.GetFlag18().Value));
        }

        if (source.GetColorMode3().HasValue)
        {
            // ColorMode3 follows the same by-number cast into ColorMode as ColorMode1 and
            // ColorMode2.
            target.SetColorMode3(EnumConverter<ColorMode>.FromValue((ColorMode)source.GetColorMode3().Value));
        }

        if (source.GetNumber4().HasValue)
        {
            target.SetNumber4(LongConverter.Create(source.GetNumber4().Value));
        }

        if (source.GetText15() != null)
        {
            target.SetText15(StringValue.Create(source.GetText15()));
        }

        if (source.GetFlag19().HasValue)
        {
            target.SetFlag19(BoolConverter2.Create(source.GetFlag19().Value));
        }

        if (source.GetText16() != null)
        {
            target.SetText16(StringValue.Create(source.GetText16()));
        }

        if (source.GetWrappedValue() != null)
        {
            // Only the wrapper's text goes out: GetText() is turned into a StringValue. On the way
            // back, ReadProperties builds a new SimpleValueWrapper from the stored value, so the
            // context ends up with a different wrapper object holding that value.
            target.SetWrappedValue(StringValue.Create(source.GetWrappedValue().GetText()));
        }

        if (source.GetText17() != null)
        {
            target.SetText17(StringValue.Create(source.GetText17()));
        }

        if (source.GetText18() != null)
        {
            target.SetText18(StringValue.Create(source.GetText18()));
        }

        if (source.GetFlag20().HasValue)
        {
            target.SetFlag20(BoolConverter2.Create(source.GetFlag20().Value));
        }

        if (source.GetFlag21().HasValue)
        {
            target.SetFlag21(BoolConverter2.Create(source.GetFlag21().Value));
        }

        if (source.GetText19() != null)
        {
            target.SetText19(StringValue.Create(source.GetText19()));
        }
    }

    /// <summary>
    /// Reads a ControlWriter back into a TaggedContext, covering the same fields in the same order
    /// as WriteProperties. Each attribute must be non-null and defined before its value is taken.
    /// Absent or undefined attributes leave the context's field as it was, so reading into an
    /// existing context merges rather than replaces. Enums are cast back by number into Step,
    /// FourStepKind, Mode3d and ToggleState3.
    /// </summary>
    public static void ReadProperties(ControlWriter source, TaggedContext target)
    {
        if (source.GetText1() != null)
        {
            // The nested form is equivalent to the combined null && IsDefined checks used for
            // every other field in this method.
            if (source.GetText1().IsDefined())
            {
                target.SetText1(source.GetText1().GetValue());
            }
        }

        if (source.GetFlag1() != null && source.GetFlag1().IsDefined())
        {
            target.SetFlag1(new bool?(source.GetFlag1().ToBoolean()));
        }

        if (source.GetFlag2() != null && source.GetFlag2().IsDefined())
        {
            target.SetFlag2(new bool?(source.GetFlag2().ToBoolean()));
        }

        if (source.GetText2() != null && source.GetText2().IsDefined())
        {
            target.SetText2(source.GetText2().GetValue());
        }

        if (source.GetColorMode1() != null && source.GetColorMode1().IsDefined())
        {
            // GetValue's result is cast to Step by number. A value written by WriteProperties as a
            // ColorMode member comes back as the Step member with the same number.
            target.SetColorMode1(new Step?((Step)source.GetColorMode1().GetValue()));
        }

        if (source.GetText3() != null && source.GetText3().IsDefined())
        {
            target.SetText3(source.GetText3().GetValue());
        }

        if (source.GetText4() != null && source.GetText4().IsDefined())
        {
            target.SetText4(source.GetText4().GetValue());
        }

        if (source.GetText5() != null && source.GetText5().IsDefined())
        {
            target.SetText5(source.GetText5().GetValue());
        }

        if (source.GetText6() != null && source.GetText6().IsDefined())
        {
            target.SetText6(source.GetText6().GetValue());
        }

        if (source.GetFlag3() != null && source.GetFlag3().IsDefined())
        {
            target.SetFlag3(new bool?(source.GetFlag3().ToBoolean()));
        }

        if (source.GetFlag4() != null && source.GetFlag4().IsDefined())
        {
            target.SetFlag4(new bool?(source.GetFlag4().ToBoolean()));
        }

        if (source.GetText7() != null && source.GetText7().IsDefined())
        {
            target.SetText7(source.GetText7().GetValue());
        }

        if (source.GetFlag5() != null && source.GetFlag5().IsDefined())
        {
            target.SetFlag5(new bool?(source.GetFlag5().ToBoolean()));
        }

        if (source.GetFlag6() != null && source.GetFlag6().IsDefined())
        {
            target.SetFlag6(new bool?(source.GetFlag6().ToBoolean()));
        }

        if (source.GetConnectorType() != null && source.GetConnectorType().IsDefined())
        {
            // The connector comes back as FourStepKind by numeric cast. Values with no named
            // member are still stored.
            target.SetConnectorType(new FourStepKind?((FourStepKind)source.GetConnectorType().GetValue()));
        }

        if (source.GetText8() != null && source.GetText8().IsDefined())
        {
            target.SetText8(source.GetText8().GetValue());
        }

        if (source.GetText9() != null && source.GetText9().IsDefined())
        {
            target.SetText9(source.GetText9().GetValue());
        }

        if (source.GetNumber1() != null && source.GetNumber1().IsDefined())
        {
            target.SetNumber1(new long?(source.GetNumber1().GetValue()));
        }

        if (source.GetNumber2() != null && source.GetNumber2().IsDefined())
        {
            target.SetNumber2(new long?(source.GetNumber2().GetValue()));
        }

        if (source.GetNumber3() != null && source.GetNumber3().IsDefined())
        {
            target.SetNumber3(new long?(source.GetNumber3().GetValue()));
        }

        if (source.GetFlag7() != null && source.GetFlag7().IsDefined())
        {
            target.SetFlag7(new bool?(source.GetFlag7().ToBoolean()));
        }

        if (source.GetText10() != null && source.GetText10().IsDefined())
        {
            target.SetText10(source.GetText10().GetValue());
        }

        if (source.GetText11() != null && source.GetText11().IsDefined())
        {
            target.SetText11(source.GetText11().GetValue());
        }

        if (source.GetFlag8() != null && source.GetFlag8().IsDefined())
        {
            target.SetFlag8(new bool?(source.GetFlag8().ToBoolean()));
        }

        if (source.GetFlag9() != null && source.GetFlag9().IsDefined())
        {
            target.SetFlag9(new bool?(source.GetFlag9().ToBoolean()));
        }

        if (source.GetFlag10() != null && source.GetFlag10().IsDefined())
        {
            target.SetFlag10(new bool?(source.GetFlag10().ToBoolean()));
        }

        if (source.GetHorizontalAlign() != null && source.GetHorizontalAlign().IsDefined())
        {
            // HorizontalAlign is restored as Mode3d by underlying number, the counterpart of the
            // HorizontalAlign cast in WriteProperties.
            target.SetHorizontalAlign(new Mode3d?((Mode3d)source.GetHorizontalAlign().GetValue()));
        }

        if (source.GetFlag11() != null && source.GetFlag11().IsDefined())
        {
            target.SetFlag11(new bool?(source.GetFlag11().ToBoolean()));
        }

        if (source.GetRatio() != null && source.GetRatio().IsDefined())
        {
            target.SetRatio(new float?(source.GetRatio().GetValue()));
        }

        if (source.GetFlag12() != null && source.GetFlag12().IsDefined())
        {
            target.SetFlag12(new bool?(source.GetFlag12().ToBoolean()));
        }

        if (source.GetText12() != null && source.GetText12().IsDefined())
        {
            target.SetText12(source.GetText12().GetValue());
        }

        if (source.GetText13() != null && source.GetText13().IsDefined())
        {
            target.SetText13(source.GetText13().GetValue());
        }

        if (source.GetSizingMode() != null && source.GetSizingMode().IsDefined())
        {
            // SizingMode is restored as ToggleState3 by underlying number.
            target.SetSizingMode(new ToggleState3?((ToggleState3)source.GetSizingMode().GetValue()));
        }

        if (source.GetFlag13() != null && source.GetFlag13().IsDefined())
        {
            target.SetFlag13(new bool?(source.GetFlag13().ToBoolean()));
        }

        if (source.GetLabel() != null && source.GetLabel().IsDefined())
        {
            // Label is taken as a plain string; an empty but defined label is stored as empty, not
            // skipped.
            target.SetLabel(source.GetLabel().GetValue());
        }

        if (source.GetColorMode2() != null && source.GetColorMode2().IsDefined())
        {
            target.SetColorMode2(new Step?((Step)source.GetColorMode2().GetValue()));
        }

        if (source.GetFlag14() != null && source.GetFlag14().IsDefined())
        {
            target.SetFlag14(new bool?(source.GetFlag14().ToBoolean()));
        }

        if (source.GetFlag15() != null && source.GetFlag15().IsDefined())
        {
            target.SetFlag15(new bool?(source.GetFlag15().ToBoolean()));
        }

        if (source.GetFlag16() != null && source.GetFlag16().IsDefined())
        {
            target.SetFlag16(new bool?(source.GetFlag16().ToBoolean()));
        }

        if (source.GetInteger() != null && source.GetInteger().IsDefined())
        {
            // Integer is rewrapped as int?, matching the IntConverter used in WriteProperties.
            target.SetInteger(new int?(source.GetInteger().GetValue()));
        }

        if (source.GetText14() != null && source.GetText14().IsDefined())
        {
            target.SetText14(source.GetText14().GetValue());
        }

        if (source.GetFlag17() != null && source.GetFlag17().IsDefined())
        {
            target.SetFlag17(new bool?(source.GetFlag17().ToBoolean()));
        }

        if (source.GetFlag18() != null && source.GetFlag18().IsDefined())
        {
            target.SetFlag18(new bool?(source.GetFlag18().ToBoolean()));
        }

        if (source.GetColorMode3() != null && source.GetColorMode3().IsDefined())
        {
            target.SetColorMode3(new Step?((Step)source.GetColorMode3().GetValue()));
        }

        if (source.GetNumber4() != null && source.GetNumber4().IsDefined())
        {
            target.SetNumber4(new long?(source.GetNumber4().GetValue()));
        }

        if (source.GetText15() != null && source.GetText15().IsDefined())
        {
            target.SetText15(source.GetText15().GetValue());
        }

        if (source.GetFlag19() != null && source.GetFlag19().IsDefined())
        {
            target.SetFlag19(new bool?(source.GetFlag19().ToBoolean()));
        }

        if (source.GetText16() != null && source.GetText16().IsDefined())
        {
            target.SetText16(source.GetText16().GetValue());
        }

        if (source.GetWrappedValue() != null && source.GetWrappedValue().IsDefined())
        {
            // A fresh SimpleValueWrapper is built around the stored value, since the writer holds
            // only the text that WriteProperties took from GetText().
            target.SetWrappedValue(new SimpleValueWrapper(source.GetWrappedValue().GetValue()));
        }

        if (source.GetText17() != null && source.GetText17().IsDefined())
        {
            target.SetText17(source.GetText17().GetValue());
        }

        if (source.GetText18() != null && source.GetText18().IsDefined())
        {
            target.SetText18(source.GetText18().GetValue());
        }

        if (source.GetFlag20() != null && source.GetFlag20().IsDefined())
        {
            target.SetFlag20(new bool?(source.GetFlag20().ToBoolean()));
        }

        if (source.GetFlag21() != null && source.GetFlag21().IsDefined())
        {
            target.SetFlag21(new bool?(source.GetFlag21().ToBoolean()));
        }

        if (source.GetText19() != null && source.GetText19().IsDefined())
        {
            // Text19 is the last field in both directions. A new field has to be added at matching
            // points in WriteProperties and here to round-trip.
            target.SetText19(source.GetText19().GetValue());
        }
    }

    /// <summary>
    /// Writes a DetailSource's set values into a DetailSink, using the same skip rules: null
    /// strings and unset nullables produce no attribute. Flags use BoolConverter2 and strings use
    /// StringValue.Create. Every enum-valued field is cast by number into its target enum before
    /// EnumConverter&lt;T&gt;.FromValue. Both arrow ends use the same three enum types, so a
    /// first-end and a second-end value with equal numbers are written identically.
    /// </summary>
    public static void WriteDetails(DetailSource source, DetailSink target)
    {
        if (source.GetText1() != null)
        {
            target.SetText1(StringValue.Create(source.GetText1()));
        }

        if (source.GetText2() != null)
        {
            target.SetText2(StringValue.Create(source.GetText2()));
        }

        if (source.GetText3() != null)
        {
            target.SetText3(StringValue.Create(source.GetText3()));
        }

        if (source.GetText4() != null)
        {
            target.SetText4(StringValue.Create(source.GetText4()));
        }

        if (source.GetFirstArrowHead().HasValue)
        {
            // The first arrow end is described by three separate fields: head, length and width.
            // Each is written only if set, so a head can be written without a length or width.
            target.SetFirstArrowHead(EnumConverter<ArrowHeadStyle>.FromValue((ArrowHeadStyle)source.GetFirstArrowHead().Value));
        }

        if (source.GetFirstArrowLength().HasValue)
        {
            // Length is cast into TextLength by underlying number; the same conversion is reused
            // for the second arrow's length.
            target.SetFirstArrowLength(EnumConverter<TextLength>.FromValue((TextLength)source.GetFirstArrowLength().Value));
        }

        if (source.GetFirstArrowWidth().HasValue)
        {
            target.SetFirstArrowWidth(EnumConverter<Width2>.FromValue((Width2)source.GetFirstArrowWidth().Value));
        }

        if (source.GetEndCap().HasValue)
        {
            // EndCap goes through MarkerShape by number. A number outside MarkerShape's members
            // still reaches FromValue unchanged, because the cast does not check it.
            target.SetEndCap(EnumConverter<MarkerShape>.FromValue((MarkerShape)source.GetEndCap().Value));
        }

        if (source.GetFillType().HasValue)
        {
            // FillType is cast into BorderFillType by number, under the same unchecked-cast rule
            // as the other enums.
            target.SetFillType(EnumConverter<BorderFillType>.FromValue((BorderFillType)source.GetFillType().Value));
        }

        if (source.GetFlag1().HasValue)
        {
            target.SetFlag1(BoolConverter2.Create(source.GetFlag1().Value));
        }

        if (source.GetText5() != null)
        {
            target.SetText5(StringValue.Create(source.GetText5()));
        }

        if (source.GetText6() != null)
        {
            target.SetText6(StringValue.Create(source.GetText6()));
        }

        if (source.GetFlag2().HasValue)
        {
            target.SetFlag2(BoolConverter2.Create(source.GetFlag2().Value));
        }

        if (source.GetImageAspect().HasValue)
        {
            // ImageAspect is converted through OperatorLimit. Only the underlying number connects
            // the getter's value to that enum.
            target.SetImageAspect(EnumConverter<OperatorLimit>.FromValue((OperatorLimit)source.GetImageAspect().Value));
        }

        if (source.GetText7() != null)
        {
            target.SetText7(StringValue.Create(source.GetText7()));
        }

        if (source.GetFlag3().HasValue)
        {
            target.SetFlag3(BoolConverter2.Create(source.GetFlag3().Value));
        }

        if (source.GetJoinStyle().HasValue)
        {
            // JoinStyle and the line style below each map by number into LineJoin and
            // CompoundLineStyle.
            target.SetJoinStyle(EnumConverter<LineJoin>.FromValue((LineJoin)source.GetJoinStyle().Value));
        }

        if (source.GetLineStyle().HasValue)
        {
            target.SetLineStyle(EnumConverter<CompoundLineStyle>.FromValue((CompoundLineStyle)source.GetLineStyle().Value));
        }

        if (source.GetText8() != null)
        {
            target.SetText8(StringValue.Create(source.GetText8()));
        }

        if (source.GetFlag4().HasValue)
        {
            target.SetFlag4(BoolConverter2.Create(source.GetFlag4().Value));
        }

        if (source.GetText9() != null)
        {
            target.SetText9(StringValue.Create(source.GetText9()));
        }

        if (source.GetText10() != null)
        {
            target.SetText10(StringValue.Create(source.GetText10()));
        }

        if (source.GetText11() != null)
        {
            target.SetText11(StringValue.Create(source.GetText11()));
        }

        // The second arrow end mirrors the first with the same ArrowHeadStyle, TextLength and
        // Width2 conversions, but it is set through its own setters. Setting one end never touches
        // the other.
        if (source.GetSecondArrowHead().HasValue)
        {
            target.SetSecondArrowHead(EnumConverter<ArrowHeadStyle>.FromValue((ArrowHeadStyle)source.GetSecondArrowHead().Value));
        }

        if (source.GetSecondArrowLength().HasValue)
        {
            target.SetSecondArrowLength(EnumConverter<TextLength>.FromValue((TextLength)source.GetSecondArrowLength().Value));
        }

        if (source.GetSecondArrowWidth().HasValue)
        {
            target.SetSecondArrowWidth(EnumConverter<Width2>.FromValue((Width2)source.GetSecondArrowWidth().Value));
        }

        if (source.GetText12() != null)
        {
            target.SetText12(StringValue.Create(source.GetText12()));
        }

        if (source.GetText13() != null)
        {
            // Text13 is the final field. When nothing in the source is set, the method returns
            // with the sink unchanged.
            target.SetText13(StringValue.Create(source.GetText13()));
        }
    }
}
