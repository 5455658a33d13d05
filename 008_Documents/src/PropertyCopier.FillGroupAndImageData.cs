internal partial class PropertyCopier
{
    public static void CopyMainProperties(SourceRecord2 source, TableSource target)
    {
        if (source.a1() != null && source.a1().HasValueCore())
            target.h(new bool?(source.a1().b()));
        if (source.y() != null && source.y().HasValueCore())
            target.i(new bool?(source.y().b()));
        if (source.s() != null && source.s().HasValueCore())
            target.s(source.s().a());
        if (source.o() != null && source.o().HasValueCore())
            target.a(new Step?((Step) source.o().a()));
        if (source.a6() != null && source.a6().HasValueCore())
            target.v(source.a6().a());
        if (source.ba() != null && source.ba().HasValueCore())
            target.b(source.ba().a());
        if (source.a5() != null && source.a5().HasValueCore())
            target.h(source.a5().a());
        if (source.a8() != null && source.a8().HasValueCore())
            target.f(source.a8().a());
        if (source.w() != null && source.w().HasValueCore())
            target.r(new bool?(source.w().b()));
        if (source.aq() != null && source.aq().HasValueCore())
            target.e(new bool?(source.aq().b()));
        if (source.aj() != null && source.aj().HasValueCore())
            target.q(source.aj().a());
        if (source.al() != null && source.al().HasValueCore())
            target.g(new bool?(source.al().b()));
        if (source.ae() != null && source.ae().HasValueCore())
            target.f(new bool?(source.ae().b()));
        if (source.ai() != null && source.ai().HasValueCore())
            target.a(new FourStepKind?((FourStepKind) source.ai().a()));
        if (source.a0() != null && source.a0().HasValueCore())
            target.j(source.a0().a());
        if (source.a() != null && source.a().HasValueCore())
            target.k(source.a().a());
        if (source.aw() != null && source.aw().HasValueCore())
            target.c(source.aw().a());
        if (source.t() != null && source.t().HasValueCore())
            target.t(source.t().a());
        if (source.ah() != null && source.ah().HasValueCore())
            target.d(new long?(source.ah().a()));
        if (source.ad() != null && source.ad().HasValueCore())
            target.b(new long?(source.ad().a()));
        if (source.a7() != null && source.a7().HasValueCore())
            target.c(new long?(source.a7().a()));
        if (source.v() != null && source.v().HasValueCore())
            target.a(new bool?(source.v().b()));
        if (source.n() != null && source.n().HasValueCore())
            target.r(source.n().a());
        if (source.ar() != null && source.ar().HasValueCore())
            target.b(new bool?(source.ar().b()));
        if (source.p() != null && source.p().HasValueCore())
            target.k(new bool?(source.p().b()));
        if (source.ax() != null && source.ax().HasValueCore())
            target.n(source.ax().a());
        if (source.au() != null && source.au().HasValueCore())
            target.n(new bool?(source.au().b()));
        if (source.ap() != null && source.ap().HasValueCore())
            target.a(new Mode3d?((Mode3d) source.ap().a()));
        if (source.@as() != null && source.@as().HasValueCore())
            target.c(new bool?(source.@as().b()));
        if (source.aa() != null && source.aa().HasValueCore())
            target.a(new float?(source.aa().a()));
        if (source.ao() != null && source.ao().HasValueCore())
            target.d(new bool?(source.ao().b()));
        if (source.r() != null && source.r().HasValueCore())
            target.u(source.r().a());
        if (source.z() != null && source.z().HasValueCore())
            target.l(source.z().a());
        if (source.c() != null && source.c().HasValueCore())
            target.a(new ToggleState3?((ToggleState3) source.c().a()));
        if (source.av() != null && source.av().HasValueCore())
            target.q(new bool?(source.av().b()));
        if (source.u() != null && source.u().HasValueCore())
            target.c(new Step?((Step) source.u().a()));
        if (source.b() != null && source.b().HasValueCore())
            target.s(new bool?(source.b().b()));
        if (source.a2() != null && source.a2().HasValueCore())
            target.m(new bool?(source.a2().b()));
        if (source.a3() != null && source.a3().HasValueCore())
            target.t(new bool?(source.a3().b()));
        if (source.az() != null && source.az().HasValueCore())
            target.a(new int?(source.az().a()));
        if (source.af() != null && source.af().HasValueCore())
            target.i(source.af().a());
        if (source.at() != null && source.at().HasValueCore())
            target.o(new bool?(source.at().b()));
        if (source.ab() != null && source.ab().HasValueCore())
            target.p(new bool?(source.ab().b()));
        if (source.j() != null && source.j().HasValueCore())
            target.b(new Step?((Step) source.j().a()));
        if (source.a4() != null && source.a4().HasValueCore())
            target.a(new long?(source.a4().a()));
        if (source.x() != null && source.x().HasValueCore())
            target.m(source.x().a());
        if (source.am() != null && source.am().HasValueCore())
            target.j(new bool?(source.am().b()));
        if (source.q() != null && source.q().HasValueCore())
            target.e(source.q().a());
        if (source.an() != null && source.an().HasValueCore())
            target.p(source.an().a());
        if (source.a9() != null && source.a9().HasValueCore())
            target.g(source.a9().a());
        if (source.ak() != null && source.ak().HasValueCore())
            target.a(source.ak().a());
        if (source.g() != null && source.g().HasValueCore())
            target.o(source.g().a());
        if (source.ac() != null && source.ac().HasValueCore())
            target.u(new bool?(source.ac().b()));
        if (source.ag() != null && source.ag().HasValueCore())
            target.l(new bool?(source.ag().b()));
        if (source.ay() == null || !source.ay().HasValueCore())
            return;
        target.d(source.ay().a());
    }

    /// <summary>
    /// Copies a ContactRecord into a CellTarget, field by field, leaving unset fields untouched.
    /// Nullable value-type fields are tested with HasValue and reference fields against null; only
    /// present values are wrapped by a converter and passed on. Strings go through StringValue.a,
    /// bools through BoolConverter2.a, the decimal through DecimalConverter.a, and enums through
    /// EnumConverter. ReadCellFormatting moves values in the opposite direction.
    /// </summary>
    public static void CopyCellFormatting(ContactRecord source, CellTarget target)
    {
        // The local serves only the HasValue test. The value that is written comes from a second
        // call to IsEnabled().
        bool? isEnabled = source.IsEnabled();
        if (isEnabled.HasValue)
            target.e(BoolConverter2.a(source.IsEnabled().Value));
        // A null Title means "not set", so no call is made and whatever the target already holds
        // stays.
        if (source.Title() != null)
            target.i(StringValue.a(source.Title()));
        decimal? price = source.Price();
        if (price.HasValue)
            target.a(DecimalConverter.a(source.Price().Value));
        Mode3e? status = source.Status();
        // The cast converts between the two enum types by underlying integer value. For example, a
        // Status whose underlying value is 1 becomes the OperatorLimit member with underlying
        // value 1. Only then is it wrapped by EnumConverter<OperatorLimit>.b, so the two enums
        // must keep matching numeric values.
        if (status.HasValue)
            target.a(EnumConverter<OperatorLimit>.b((OperatorLimit) source.Status().Value));
        if (source.Description() != null)
            target.m(StringValue.a(source.Description()));
        if (source.Code() != null)
            target.n(StringValue.a(source.Code()));
        if (source.Owner() != null)
            target.d(StringValue.a(source.Owner()));
        bool? isVisible = source.IsVisible();
        if (isVisible.HasValue)
            target.c(BoolConverter2.a(source.IsVisible().Value));
        if (source.Notes() != null)
            target.c(StringValue.a(source.Notes()));
        if (source.Region() != null)
            target.l(StringValue.a(source.Region()));
        if (source.Category() != null)
            target.e(StringValue.a(source.Category()));
        if (source.Email() != null)
            target.f(StringValue.a(source.Email()));
        if (source.Phone() != null)
            target.q(StringValue.a(source.Phone()));
        Priority2? priority = source.Priority();
        // Priority2 is mapped to RegressionType in the same way, by underlying integer value.
        if (priority.HasValue)
            target.a(EnumConverter<RegressionType>.b((RegressionType) source.Priority().Value));
        bool? isArchived = source.IsArchived();
        if (isArchived.HasValue)
            target.a(BoolConverter2.a(source.IsArchived().Value));
        if (source.Street() != null)
            target.p(StringValue.a(source.Street()));
        if (source.City() != null)
            target.k(StringValue.a(source.City()));
        if (source.Country() != null)
            target.h(StringValue.a(source.Country()));
        if (source.PostalCode() != null)
            target.g(StringValue.a(source.PostalCode()));
        bool? isLocked = source.IsLocked();
        if (isLocked.HasValue)
            target.b(BoolConverter2.a(source.IsLocked().Value));
        if (source.Alias() != null)
            target.j(StringValue.a(source.Alias()));
        bool? isDeleted = source.IsDeleted();
        if (isDeleted.HasValue)
            target.d(BoolConverter2.a(source.IsDeleted().Value));
        if (source.Label() != null)
            target.b(StringValue.a(source.Label()));
        if (source.Comment() != null)
            target.o(StringValue.a(source.Comment()));
        if (source.Reference() != null)
            target.a(StringValue.a(source.Reference()));
        Index2? level = source.Level();
        // Same guard as every other field, written as an early return. Any step added to the end
        // of this method must go above this line, or it will be skipped whenever Level is unset.
        if (!level.HasValue)
            return;
        target.a(EnumConverter<FillType>.b((FillType) source.Level().Value));
    }

    /// <summary>
    /// Fills a ContactRecord from a CellTarget. Each accessor on the source returns an object, or
    /// null when the field is absent. HasValueCore must also be true before the value is read, with
    /// .b() for booleans and .a() otherwise. Enum-typed values are cast back into the record's enum
    /// types. After the scalar fields, the child nodes are scanned for a nested "fill" element.
    /// </summary>
    public static void ReadCellFormatting(CellTarget source, ContactRecord target)
    {
        // Both checks are needed: null means the field object is missing, and HasValueCore false
        // means it exists but carries no value. Either way the record is left as it was.
        if (source.z() != null && source.z().HasValueCore())
            target.SetIsEnabled(new bool?(source.z().b()));
        if (source.v() != null && source.v().HasValueCore())
            target.SetTitle(source.v().a());
        // The raw value from .a() is cast to Mode3e, and the nullable type chooses which
        // SetIsArchived overload receives it.
        if (source.t() != null && source.t().HasValueCore())
            target.SetIsArchived(new Mode3e?((Mode3e) source.t().a()));
        if (source.ac() != null && source.ac().HasValueCore())
            target.SetDescription(source.ac().a());
        if (source.x() != null && source.x().HasValueCore())
            target.SetCode(source.x().a());
        if (source.ab() != null && source.ab().HasValueCore())
            target.SetOwner(source.ab().a());
        if (source.b() != null && source.b().HasValueCore())
            target.SetIsVisible(new bool?(source.b().b()));
        if (source.a() != null && source.a().HasValueCore())
            target.SetNotes(source.a().a());
        if (source.af() != null && source.af().HasValueCore())
            target.SetRegion(source.af().a());
        if (source.aa() != null && source.aa().HasValueCore())
            target.SetCategory(source.aa().a());
        if (source.ag() != null && source.ag().HasValueCore())
            target.SetEmail(source.ag().a());
        if (source.o() != null && source.o().HasValueCore())
            target.SetPhone(source.o().a());
        if (source.ad() != null && source.ad().HasValueCore())
            target.SetIsArchived(new Priority2?((Priority2) source.ad().a()));
        if (source.y() != null && source.y().HasValueCore())
            target.SetIsArchived(new bool?(source.y().b()));
        if (source.p() != null && source.p().HasValueCore())
            target.SetStreet(source.p().a());
        if (source.j() != null && source.j().HasValueCore())
            target.SetCity(source.j().a());
        if (source.ai() != null && source.ai().HasValueCore())
            target.SetCountry(source.ai().a());
        if (source.r() != null && source.r().HasValueCore())
            target.SetPostalCode(source.r().a());
        if (source.ae() != null && source.ae().HasValueCore())
            target.SetIsLocked(new bool?(source.ae().b()));
        if (source.u() != null && source.u().HasValueCore())
            target.SetAlias(source.u().a());
        if (source.q() != null && source.q().HasValueCore())
            target.SetIsDeleted(new bool?(source.q().b()));
        if (source.g() != null && source.g().HasValueCore())
            target.SetLabel(source.g().a());
        if (source.c() != null && source.c().HasValueCore())
            target.SetComment(source.c().a());
        if (source.n() != null && source.n().HasValueCore())
            target.SetReference(source.n().a());
        if (source.w() != null && source.w().HasValueCore())
            target.SetIsArchived(new Index2?((Index2) source.w().a()));
        // Children are visited in document order. Nodes whose local name is not "fill" are
        // ignored.
        foreach (XmlNode node in source.ChildNodeArray())
        {
            string key = node.ElementLocalName();
            // The null check skips nodes that report no local name before the string comparison.
            if (key != null && key == "fill")
            {
                // A fresh SchedulePair is attached before it is read into, so ReadLockFromWriter
                // receives the object through target.Parent(). If there are several "fill"
                // children, each one replaces the previous pair, and the last one wins.
                target.SetParent(new SchedulePair());
                // The cast to ElementBase2 assumes every "fill" child is of that node type. Any
                // other type throws InvalidCastException here.
                BorderCopier.ReadLockFromWriter((ElementBase2) node, target.Parent());
            }
        }
    }

    /// <summary>
    /// Writes a TagItem's Text into an ItemSink, and nothing else.
    /// </summary>
    public static void CopyItemToSink(TagItem source, ItemSink target)
    {
        // A null Text leaves the sink as it was created, with no value set.
        if (source.Text() == null)
            return;
        target.a(StringValue.a(source.Text()));
    }

    /// <summary>
    /// The reverse of CopyItemToSink. The item's text is set only when the sink's value object
    /// exists and HasValueCore reports a value.
    /// </summary>
    public static void ReadItemFromSource(ItemSink source, TagItem target)
    {
        // When the value is missing, the TagItem keeps the text it already had, which is its
        // default for a newly created item.
        if (source.a() == null || !source.a().HasValueCore())
            return;
        target.SetText(source.a().a());
    }

    /// <summary>
    /// Turns each entry of a TagList into an ItemSink node under the FormulasModel, in list order.
    /// </summary>
    public static void CopyItemsToCollector(TagList source, FormulasModel target)
    {
        foreach (TagItem item in source)
        {
            // Null entries produce no node, so the target can end up with fewer children than the
            // list has entries.
            if (item != null)
            {
                // The sink is created empty, passed to target.a as a one-element node array, and
                // only then filled from the item.
                ItemSink sink = new ItemSink();
                FormulasModel collector = target;
                XmlNode[] nodes = new XmlNode[] { sink };
                collector.a(nodes);
                // Filling runs after the node has been handed to the collector. The text therefore
                // goes into the same sink object that was passed to target.a.
                CopyItemToSink(item, sink);
            }
        }
    }

    /// <summary>
    /// Rebuilds a TagList from a FormulasModel. Each child element named "f" becomes one TagItem,
    /// appended in document order; other children are skipped.
    /// </summary>
    public static void ReadItemsFromCollector(FormulasModel source, TagList target)
    {
        foreach (XmlNode node in source.ChildNodeArray())
        {
            string key = node.ElementLocalName();
            if (key != null && key == "f")
            {
                TagItem item = new TagItem();
                // Every "f" child is cast to ItemSink, so a child with that name but a different
                // node type throws InvalidCastException.
                ReadItemFromSource((ItemSink) node, item);
                // The item is added even when the sink held no value. The list length therefore
                // matches the number of "f" children, not the number of texts.
                target.Add(item);
            }
        }
    }

    /// <summary>
    /// Copies an ArticleRecord into a TextTarget with the same presence rules as
    /// CopyCellFormatting. In addition, the long fields go through LongConverter.a and the float
    /// through FloatConverter.a. Each enum is cast by underlying integer value to the target's enum
    /// type before EnumConverter wraps it. Fields that are unset on the record make no call on the
    /// target.
    /// </summary>
    public static void CopyTextProperties(ArticleRecord source, TextTarget target)
    {
        bool? isApproved = source.IsApproved();
        if (isApproved.HasValue)
            target.a(BoolConverter2.a(source.IsApproved().Value));
        bool? isReviewed = source.IsReviewed();
        if (isReviewed.HasValue)
            target.f(BoolConverter2.a(source.IsReviewed().Value));
        // target.k is called with a string here and with a bool later. The argument's type picks
        // the overload, so both calls stay distinct as long as the converters return different
        // types.
        if (source.Summary() != null)
            target.k(StringValue.a(source.Summary()));
        bool? isPublished = source.IsPublished();
        if (isPublished.HasValue)
            target.e(BoolConverter2.a(source.IsPublished().Value));
        bool? isHidden = source.IsHidden();
        if (isHidden.HasValue)
            target.k(BoolConverter2.a(source.IsHidden().Value));
        if (source.Author() != null)
            target.b(StringValue.a(source.Author()));
        if (source.Editor() != null)
            target.a(StringValue.a(source.Editor()));
        if (source.Publisher() != null)
            target.l(StringValue.a(source.Publisher()));
        // The nullable long is unwrapped with .Value only after HasValue is confirmed, so a null
        // Views never reaches LongConverter.
        long? views = source.Views();
        if (views.HasValue)
            target.d(LongConverter.a(source.Views().Value));
        long? likes = source.Likes();
        if (likes.HasValue)
            target.b(LongConverter.a(source.Likes().Value));
        long? shares = source.Shares();
        if (shares.HasValue)
            target.c(LongConverter.a(source.Shares().Value));
        bool? isFeatured = source.IsFeatured();
        if (isFeatured.HasValue)
            target.i(BoolConverter2.a(source.IsFeatured().Value));
        Sequence? genre = source.Genre();
        // Sequence is cast to DiagramLayout by underlying integer value. For example, a member
        // with underlying value 3 becomes the DiagramLayout member with value 3.
        if (genre.HasValue)
            target.a(EnumConverter<DiagramLayout>.b((DiagramLayout) source.Genre().Value));
        bool? isLocalized = source.IsLocalized();
        if (isLocalized.HasValue)
            target.g(BoolConverter2.a(source.IsLocalized().Value));
        Mode3d? tier = source.Tier();
        if (tier.HasValue)
            target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign) source.Tier().Value));
        bool? isSponsored = source.IsSponsored();
        if (isSponsored.HasValue)
            target.l(BoolConverter2.a(source.IsSponsored().Value));
        // The float is passed through without rounding before FloatConverter.a receives it.
        float? score = source.Score();
        if (score.HasValue)
            target.a(FloatConverter.a(source.Score().Value));
        bool? isPinned = source.IsPinned();
        if (isPinned.HasValue)
            target.d(BoolConverter2.a(source.IsPinned().Value));
        if (source.Headline() != null)
            target.c(StringValue.a(source.Headline()));
        if (source.Subtitle() != null)
            target.m(StringValue.a(source.Subtitle()));
        ToggleState3? stamp = source.Stamp();
        if (stamp.HasValue)
            target.a(EnumConverter<SizingMode>.b((SizingMode) source.Stamp().Value));
        bool? isExported = source.IsExported();
        if (isExported.HasValue)
            target.h(BoolConverter2.a(source.IsExported().Value));
        if (source.Slug() != null)
            target.f(StringValue.a(source.Slug()));
        bool? isIndexed = source.IsIndexed();
        if (isIndexed.HasValue)
            target.c(BoolConverter2.a(source.IsIndexed().Value));
        long? size = source.Size();
        if (size.HasValue)
            target.a(LongConverter.a(source.Size().Value));
        if (source.Body() != null)
            target.i(StringValue.a(source.Body()));
        if (source.Caption() != null)
            target.g(StringValue.a(source.Caption()));
        if (source.Footer() != null)
            target.h(StringValue.a(source.Footer()));
        if (source.Header() != null)
            target.d(StringValue.a(source.Header()));
        if (source.Tagline() != null)
            target.j(StringValue.a(source.Tagline()));
        bool? isCached = source.IsCached();
        if (isCached.HasValue)
            target.b(BoolConverter2.a(source.IsCached().Value));
        bool? isDraft = source.IsDraft();
        if (isDraft.HasValue)
            target.j(BoolConverter2.a(source.IsDraft().Value));
        // Early-return form of the usual guard. Code appended after Path's copy would run only
        // when Path is non-null.
        if (source.Path() == null)
            return;
        target.e(StringValue.a(source.Path()));
    }

    /// <summary>
    /// Fills an ArticleRecord from a TextTarget. Every field follows the same rule: the accessor
    /// must return an object with HasValueCore true, and booleans are read with .b() and other
    /// values with .a(). Several setters are called with values of different types, and the
    /// wrapping with new bool?, new long?, new float? or an enum type decides which overload runs.
    /// </summary>
    public static void ReadTextProperties(TextTarget source, ArticleRecord target)
    {
        if (source.ak() != null && source.ak().HasValueCore())
            target.SetGenre(new bool?(source.ak().b()));
        if (source.an() != null && source.an().HasValueCore())
            target.SetIsReviewed(new bool?(source.an().b()));
        if (source.g() != null && source.g().HasValueCore())
            target.SetSummary(source.g().a());
        if (source.n() != null && source.n().HasValueCore())
            target.SetIsPublished(new bool?(source.n().b()));
        if (source.ab() != null && source.ab().HasValueCore())
            target.SetIsHidden(new bool?(source.ab().b()));
        if (source.w() != null && source.w().HasValueCore())
            target.SetAuthor(source.w().a());
        if (source.ag() != null && source.ag().HasValueCore())
            target.SetEditor(source.ag().a());
        if (source.ai() != null && source.ai().HasValueCore())
            target.SetPublisher(source.ai().a());
        // The value from .a() is wrapped as long?, and that type selects the setter overload that
        // receives it.
        if (source.v() != null && source.v().HasValueCore())
            target.SetIsPinned(new long?(source.v().a()));
        if (source.s() != null && source.s().HasValueCore())
            target.SetIsCached(new long?(source.s().a()));
        if (source.ao() != null && source.ao().HasValueCore())
            target.SetIsIndexed(new long?(source.ao().a()));
        if (source.j() != null && source.j().HasValueCore())
            target.SetIsFeatured(new bool?(source.j().b()));
        // The raw value is cast to Sequence so that the enum-typed overload receives it rather
        // than a numeric one.
        if (source.af() != null && source.af().HasValueCore())
            target.SetGenre(new Sequence?((Sequence) source.af().a()));
        if (source.ac() != null && source.ac().HasValueCore())
            target.SetIsLocalized(new bool?(source.ac().b()));
        if (source.aa() != null && source.aa().HasValueCore())
            target.SetGenre(new Mode3d?((Mode3d) source.aa().a()));
        if (source.ae() != null && source.ae().HasValueCore())
            target.SetIsSponsored(new bool?(source.ae().b()));
        if (source.q() != null && source.q().HasValueCore())
            target.SetGenre(new float?(source.q().a()));
        if (source.z() != null && source.z().HasValueCore())
            target.SetIsPinned(new bool?(source.z().b()));
        if (source.c() != null && source.c().HasValueCore())
            target.SetHeadline(source.c().a());
        if (source.p() != null && source.p().HasValueCore())
            target.SetSubtitle(source.p().a());
        if (source.a() != null && source.a().HasValueCore())
            target.SetGenre(new ToggleState3?((ToggleState3) source.a().a()));
        if (source.al() != null && source.al().HasValueCore())
            target.SetIsExported(new bool?(source.al().b()));
        if (source.t() != null && source.t().HasValueCore())
            target.SetSlug(source.t().a());
        if (source.b() != null && source.b().HasValueCore())
            target.SetIsIndexed(new bool?(source.b().b()));
        if (source.am() != null && source.am().HasValueCore())
            target.SetGenre(new long?(source.am().a()));
        if (source.y() != null && source.y().HasValueCore())
            target.SetBody(source.y().a());
        if (source.o() != null && source.o().HasValueCore())
            target.SetCaption(source.o().a());
        if (source.ah() != null && source.ah().HasValueCore())
            target.SetFooter(source.ah().a());
        if (source.u() != null && source.u().HasValueCore())
            target.SetHeader(source.u().a());
        if (source.x() != null && source.x().HasValueCore())
            target.SetTagline(source.x().a());
        if (source.r() != null && source.r().HasValueCore())
            target.SetIsCached(new bool?(source.r().b()));
        if (source.ad() != null && source.ad().HasValueCore())
            target.SetIsDraft(new bool?(source.ad().b()));
        // Last field, guarded by an early return. Anything added after it runs only when Path is
        // present.
        if (source.aj() == null || !source.aj().HasValueCore())
            return;
        target.SetPath(source.aj().a());
    }

    /// <summary>
    /// Copies a SessionOptions into a BorderTarget. The three nullable booleans are written only
    /// when they have a value, and the string fields only when non-null, each wrapped by its
    /// converter. Fields that are absent make no call, so values already on the target survive.
    /// </summary>
    public static void CopyBorderProperties(SessionOptions source, BorderTarget target)
    {
        bool? enabled = source.GetEnabled();
        // GetEnabled() is read twice, once for the test and once for the value.
        if (enabled.HasValue)
            target.b(BoolConverter2.a(source.GetEnabled().Value));
        if (source.GetUserName() != null)
            target.j(StringValue.a(source.GetUserName()));
        if (source.GetDisplayName() != null)
            target.l(StringValue.a(source.GetDisplayName()));
        if (source.GetEmailAddress() != null)
            target.m(StringValue.a(source.GetEmailAddress()));
        if (source.GetPhoneNumber() != null)
            target.d(StringValue.a(source.GetPhoneNumber()));
        if (source.GetStreetAddress() != null)
            target.e(StringValue.a(source.GetStreetAddress()));
        if (source.GetCityName() != null)
            target.k(StringValue.a(source.GetCityName()));
        bool? subscribed = source.GetSubscribed();
        if (subscribed.HasValue)
            target.c(BoolConverter2.a(source.GetSubscribed().Value));
        if (source.GetPostalCode() != null)
            target.a(StringValue.a(source.GetPostalCode()));
        if (source.GetCountryCode() != null)
            target.o(StringValue.a(source.GetCountryCode()));
        if (source.GetStateName() != null)
            target.p(StringValue.a(source.GetStateName()));
        bool? verified = source.GetVerified();
        if (verified.HasValue)
            target.a(BoolConverter2.a(source.GetVerified().Value));
        if (source.GetCompanyName() != null)
            target.f(StringValue.a(source.GetCompanyName()));
        if (source.GetJobTitle() != null)
            target.g(StringValue.a(source.GetJobTitle()));
        if (source.GetWebsiteUrl() != null)
            target.i(StringValue.a(source.GetWebsiteUrl()));
        if (source.GetAvatarUrl() != null)
            target.h(StringValue.a(source.GetAvatarUrl()));
        // target.b receives a bool wrapper for Enabled and a string wrapper here. Overload
        // resolution on the converted type keeps the two apart.
        if (source.GetBioText() != null)
            target.b(StringValue.a(source.GetBioText()));
        if (source.GetTimeZoneName() != null)
            target.c(StringValue.a(source.GetTimeZoneName()));
        // Early-return guard for the final field. New steps belong above it.
        if (source.GetLanguageCode() == null)
            return;
        target.n(StringValue.a(source.GetLanguageCode()));
    }

    /// <summary>
    /// The counterpart of CopyBorderProperties, from BorderTarget back into SessionOptions. A field
    /// is read only when its accessor returns an object and HasValueCore is true; otherwise the
    /// option keeps its prior value. Booleans come from .b() and strings from .a().
    /// </summary>
    public static void ReadBorderProperties(BorderTarget source, SessionOptions target)
    {
        // The null test comes first so that HasValueCore is never called on a missing field
        // object.
        if (source.b() != null && source.b().HasValueCore())
            target.SetEnabled(new bool?(source.b().b()));
        if (source.p() != null && source.p().HasValueCore())
            target.SetUserName(source.p().a());
        if (source.g() != null && source.g().HasValueCore())
            target.SetDisplayName(source.g().a());
        if (source.j() != null && source.j().HasValueCore())
            target.SetEmailAddress(source.j().a());
        if (source.y() != null && source.y().HasValueCore())
            target.SetPhoneNumber(source.y().a());
        if (source.q() != null && source.q().HasValueCore())
            target.SetStreetAddress(source.q().a());
        if (source.x() != null && source.x().HasValueCore())
            target.SetCityName(source.x().a());
        if (source.o() != null && source.o().HasValueCore())
            target.SetSubscribed(new bool?(source.o().b()));
        if (source.r() != null && source.r().HasValueCore())
            target.SetPostalCode(source.r().a());
        if (source.w() != null && source.w().HasValueCore())
            target.SetCountryCode(source.w().a());
        if (source.aa() != null && source.aa().HasValueCore())
            target.SetStateName(source.aa().a());
        if (source.n() != null && source.n().HasValueCore())
            target.SetVerified(new bool?(source.n().b()));
        if (source.v() != null && source.v().HasValueCore())
            target.SetCompanyName(source.v().a());
        if (source.c() != null && source.c().HasValueCore())
            target.SetJobTitle(source.c().a());
        if (source.t() != null && source.t().HasValueCore())
            target.SetWebsiteUrl(source.t().a());
        if (source.a() != null && source.a().HasValueCore())
            target.SetAvatarUrl(source.a().a());
        if (source.s() != null && source.s().HasValueCore())
            target.SetBioText(source.s().a());
        if (source.u() != null && source.u().HasValueCore())
            target.SetTimeZoneName(source.u().a());
        // Same two-part guard, inverted into an early return for the last field.
        if (source.z() == null || !source.z().HasValueCore())
            return;
        target.SetLanguageCode(source.z().a());
    }
}
