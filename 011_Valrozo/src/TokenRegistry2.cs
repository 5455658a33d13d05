/*
 * Serves as the central lookup for formula tokens, built once into the static Instance. The
 * constructor fills a seven-entry table of named values with numeric codes and indexes it both
 * ways, in codeByName and nameByCode. It then registers a factory and a prototype token for every
 * kind each token type supports, so a token kind leads to its factory. CreateByName turns one of
 * the seven names into an ErrorToken or a SmallIntToken through a lazily built dictionary. An
 * exception while filling the tables stops filling at that point without failing construction.
 */
using System.Collections;
using System.Reflection;
using System;
using System.Collections.Generic;

class TokenRegistry2
{
    TypeEntry[] entries;
    internal TypeEntry[] Entries
    {
        get
        {
            return entries;
        }
    }

    /// <summary>
    /// Builds the name-to-case table on first use; a null or unknown name throws ArgumentException.
    /// </summary>
    internal object CreateByName(string name)
    {
        int key = 11;
        if (name == null)
        {
            throw new ArgumentException();
        }

        // The table is stored in Lookups, so later calls reuse it instead of rebuilding it.
        if (Lookups.TokenTable01 == null)
        {
            Dictionary<string, int> table = new Dictionary<string, int>(7);
            table.Add(Module.Decode("", key), 0);
            table.Add(Module.Decode("", key), 1);
            table.Add(Module.Decode("", key), 2);
            table.Add(Module.Decode("", key), 3);
            table.Add(Module.Decode("", key), 4);
            table.Add(Module.Decode("", key), 5);
            table.Add(Module.Decode("", key), 6);
            Lookups.TokenTable01 = table;
        }

        int index;
        if (!Lookups.TokenTable01.TryGetValue(name, out index))
        {
            throw new ArgumentException();
        }

        // Case 0 yields the error token. Cases 1 to 6 yield a SmallIntToken, whose code is looked
        // up in codeByName by the decoded name.
        switch (index)
        {
            case 0:
                return new ErrorToken(Module.Decode("", key));
            case 1:
                return new SmallIntToken(Module.Decode("", key));
            case 2:
                return new SmallIntToken(Module.Decode("", key));
            case 3:
                return new SmallIntToken(Module.Decode("", key));
            case 4:
                return new SmallIntToken(Module.Decode("", key));
            case 5:
                return new SmallIntToken(Module.Decode("", key));
            case 6:
                return new SmallIntToken(Module.Decode("", key));
        }

        // Reached only if the table held an index outside 0 to 6.
        throw new ArgumentException();
    }

    /// <summary>
    /// Maps a code, as a boxed int, to its name; it is filled from entries in the constructor and
    /// read by SmallIntToken when formatting.
    /// </summary>
    internal System.Collections.Hashtable nameByCode = new Hashtable(6);
    /// <summary>
    /// Maps a name to its code as a boxed int; SmallIntToken unboxes the result, so lookups must
    /// use names present here.
    /// </summary>
    internal System.Collections.Hashtable codeByName = new Hashtable(6);
    /// <summary>
    /// Maps each TokenKind3 to the factory registered for it; 25 is only the initial capacity.
    /// </summary>
    internal System.Collections.Hashtable factoryByKey = new Hashtable(25);
    /// <summary>
    /// Maps each TokenKind3 to a prototype made by its factory's Create; all kinds of one type
    /// share the same prototype instance.
    /// </summary>
    internal System.Collections.Hashtable tokenByKind = new Hashtable();
    /// <summary>
    /// Lists token types in registration order, with CellRef at both ends of the array.
    /// </summary>
    internal Type[] knownTypes = new Type[] { typeof(CellRef), typeof(ErrorToken), typeof(BoolToken), typeof(StringConcatOperator), typeof(SingleTokenOperator), typeof(ArrayLiteral), typeof(GridSpan), typeof(CallFactory), typeof(Segment), typeof(CellRecord3), typeof(RefError3dToken), typeof(ExtendedRef), typeof(FunctionFactory), typeof(NumberItem), typeof(CharClassifier), typeof(QuotedStringType), typeof(ElementReference), typeof(FlaggedRecord), typeof(WordDescriptor), typeof(DataToken), typeof(SmallIntToken), typeof(SerialDateItem), typeof(ShortValue), typeof(ShortValueVariant), typeof(CalendarField), typeof(UShortField), typeof(ReferenceToken), typeof(TextNode), typeof(ElementNode), typeof(ComponentNode), typeof(CellRef) };
    internal TokenRegistry2()
    {
        int key = 8;
        try
        {
            // Each entry pairs a prototype value provider with a name and its code. For example,
            // entry 1 puts name → 15 in codeByName and 15 → name in nameByCode.
            TypeEntry[] items = new TypeEntry[7];
            items[0] = new TypeEntry(new ErrorToken(), Module.Decode("", key), 23);
            items[1] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 15);
            items[2] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 29);
            items[3] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 36);
            items[4] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 42);
            items[5] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 0);
            items[6] = new TypeEntry(new SmallIntToken(), Module.Decode("", key), 7);
            this.entries = items;
            // Hashtable.Add throws on a duplicate key, so names and codes must each be distinct; a
            // duplicate ends the loop and skips every registration below.
            foreach (TypeEntry entry in entries)
            {
                codeByName.Add(entry.Name, entry.Code);
                this.nameByCode.Add(entry.Code, entry.Name);
            }

            // Each registration calls factory.Create, so a factory that keeps the throwing
            // UnsupportedTokenFactory.Create would stop the registrations that follow it.
            Register(typeof(CellRef), new PrimaryRecordFactory(), CellRef.CreateKinds());
            Register(typeof(ErrorToken), new TokenRegistry(), ErrorToken.CreateKinds());
            Register(typeof(BoolToken), new BasicRecordFactory(), BoolToken.GetSupportedKinds());
            Register(typeof(StringConcatOperator), new ExtendedRecordFactory(), StringConcatOperator.Entries());
            Register(typeof(SingleTokenOperator), new LabelRecordFactory(), SingleTokenOperator.Entries());
            Register(typeof(ArrayLiteral), new NamedRecordFactory(), ArrayLiteral.GetSupportedTypes());
            Register(typeof(GridSpan), new TableRecordFactory(), GridSpan.CreateDefaultOrientations());
            Register(typeof(CallFactory), new ControlRecordFactory(), CallFactory.CreateEntries());
            Register(typeof(Segment), new MemberFactory(), Segment.a());
            Register(typeof(CellRecord3), new CellRecordFactory(), CellRecord3.CreateKinds());
            Register(typeof(RefError3dToken), new FunctionTokenFactory(), RefError3dToken.a());
            Register(typeof(ExtendedRef), new RangeFactory(), ExtendedRef.a());
            Register(typeof(FunctionFactory), new BaseRecordFactory(), FunctionFactory.CreateEntries());
            Register(typeof(NumberItem), new DocumentFactory(), NumberItem.a());
            Register(typeof(CharClassifier), new CaptionRecordFactory(), CharClassifier.CreateEntries());
            Register(typeof(QuotedStringType), new LiteralFactory(), QuotedStringType.CreateEntries());
            Register(typeof(ElementReference), new ReferenceTokenFactory(), ElementReference.GetVariants());
            Register(typeof(FlaggedRecord), new InstructionEmitter(), FlaggedRecord.CreateEntries());
            Register(typeof(WordDescriptor), new WordDescriptorFactory(), WordDescriptor.CreateDefaultOrientations());
            Register(typeof(DataToken), new DataRecordFactory(), DataToken.a());
            Register(typeof(SmallIntToken), new FormatRecordFactory(), SmallIntToken.GetSupportedKinds());
            Register(typeof(SerialDateItem), new StyleRecordFactory(), SerialDateItem.CreateEntries());
            Register(typeof(ShortValue), new ElementFactory2(), ShortValue.CreateDefaultOrientations());
            Register(typeof(ShortValueVariant), new NameRecordFactory(), ShortValueVariant.CreateDefaultOrientations());
            Register(typeof(CalendarField), new PlaceholderRecordFactory(), CalendarField.CreateKinds());
            Register(typeof(UShortField), new EmptyRecordFactory(), UShortField.GetWordKinds());
            Register(typeof(ReferenceToken), new DefaultTokenFactory(), ReferenceToken.a());
            Register(typeof(TextNode), new DefaultNodeFactory(), TextNode.CreateDefaultOrientations());
            Register(typeof(ElementNode), new UiNodeFactory(), ElementNode.GetRecordTypes());
            Register(typeof(ComponentNode), new WfNodeFactory(), ComponentNode.GetRecordTypes());
        }
        catch (Exception)
        {
        }
    }


    /// <summary>
    /// Adds the factory and one shared prototype for each kind in descriptors. Create is still
    /// called when descriptors is empty, though nothing is added then. A kind registered twice
    /// makes Hashtable.Add throw, which the constructor's catch absorbs.
    /// </summary>
    private void Register(Type type, TokenFactory2 factory, CellDescriptor[] descriptors)
    {
        FormulaToken token = factory.Create();
        for (int k = 0; k < descriptors.Length; k++)
        {
            TokenKind3 kind = descriptors[k].GetKind();
            factoryByKey.Add(descriptors[k].GetKind(), factory);
            tokenByKind.Add(kind, token);
        }
    }

    /// <summary>
    /// Created during type initialization, so the first access to TokenRegistry2 runs the whole
    /// constructor.
    /// </summary>
    internal static TokenRegistry2 Instance = new TokenRegistry2();
}
