internal partial class PropertyCopier
{
    /// <summary>
    /// Copies every value set on the SourceReader onto the TargetWriter, one property at a time in
    /// a fixed sequence. Each step reads a getter and skips it when it is null or has no value.
    /// Otherwise it wraps the raw value in a converter object such as StringValue, BoolConverter2,
    /// LongConverter or EnumConverter and passes it to a setter. Skipped properties are not
    /// cleared, so whatever the target already held for them stays as it was.
    /// </summary>
    public static void CopySourceToTarget(SourceReader from, TargetWriter to) {
        // The getter is called once for the HasValue test and again for .Value, so each copied
        // property is read twice.
        if (from.ay().HasValue) {
            // TargetWriter setters share short names, and the C# compiler picks among same-named
            // setters by argument type. The converter's type, not just the name, decides which
            // setter runs, so changing a converter can route the value to a different overload.
            to.h(BoolConverter2.a(from.ay().Value));
        }
        if (from.ah().HasValue) {
            to.i(BoolConverter2.a(from.ah().Value));
        }
        // String values are tested against null rather than through HasValue, so an empty string
        // still passes and is copied.
        if (from.au() != null) {
            to.o(StringValue.a(from.au()));
        }
        if (from.g().HasValue) {
            // The raw value is cast to ColorMode before conversion. An enum cast keeps the
            // underlying number, so a value with no named ColorMode member is passed on unchanged
            // rather than rejected.
            to.a(EnumConverter<ColorMode>.b((ColorMode)from.g().Value));
        }
        if (from.ap() != null) {
            to.k(StringValue.a(from.ap()));
        }
        if (from.aj() != null) {
            // This method makes eleven calls to to.a, each with a different converter type:
            // ColorMode, string, ConnectorStyle2, BoolConverter2, decimal, HorizontalAlign, float,
            // SizingMode, BoolConverter, int and long. This one is the StringValue overload.
            to.a(StringValue.a(from.aj()));
        }
        if (from.ai() != null) {
            to.f(StringValue.a(from.ai()));
        }
        if (from.m() != null) {
            to.d(StringValue.a(from.m()));
        }
        if (from.w().HasValue) {
            to.r(BoolConverter2.a(from.w().Value));
        }
        if (from.an().HasValue) {
            to.e(BoolConverter2.a(from.an().Value));
        }
        if (from.n().HasValue) {
            to.g(BoolConverter2.a(from.n().Value));
        }
        if (from.af().HasValue) {
            // to.f already received a StringValue for from.ai(). This call passes a
            // BoolConverter2, so it goes to a different overload.
            to.f(BoolConverter2.a(from.af().Value));
        }
        if (from.at().HasValue) {
            to.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)from.at().Value));
        }
        if (from.ak() != null) {
            to.b(StringValue.a(from.ak()));
        }
        if (from.u() != null) {
            to.p(StringValue.a(from.u()));
        }
        if (from.ae().HasValue) {
            // Three long values go to the d, b and c overloads through LongConverter. A fourth,
            // from.c(), is copied near the end to to.a.
            to.d(LongConverter.a(from.ae().Value));
        }
        if (from.v().HasValue) {
            to.b(LongConverter.a(from.v().Value));
        }
        if (from.ab().HasValue) {
            to.c(LongConverter.a(from.ab().Value));
        }
        if (from.@as().HasValue) {
            to.a(BoolConverter2.a(from.@as().Value));
        }
        if (from.j().HasValue) {
            // Two decimals are copied through DecimalConverter: this one to to.a and from.ax()
            // later to to.b.
            to.a(DecimalConverter.a(from.j().Value));
        }
        if (from.i() != null) {
            to.n(StringValue.a(from.i()));
        }
        if (from.l().HasValue) {
            to.b(BoolConverter2.a(from.l().Value));
        }
        if (from.d().HasValue) {
            to.k(BoolConverter2.a(from.d().Value));
        }
        if (from.t().HasValue) {
            to.n(BoolConverter2.a(from.t().Value));
        }
        if (from.s().HasValue) {
            to.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)from.s().Value));
        }
        if (from.aa().HasValue) {
            to.c(BoolConverter2.a(from.aa().Value));
        }
        if (from.ad().HasValue) {
            to.a(FloatConverter.a(from.ad().Value));
        }
        if (from.r().HasValue) {
            to.d(BoolConverter2.a(from.r().Value));
        }
        if (from.a() != null) {
            to.q(StringValue.a(from.a()));
        }
        if (from.am() != null) {
            to.i(StringValue.a(from.am()));
        }
        if (from.az().HasValue) {
            to.a(EnumConverter<SizingMode>.b((SizingMode)from.az().Value));
        }
        if (from.q().HasValue) {
            to.q(BoolConverter2.a(from.q().Value));
        }
        if (from.b().HasValue) {
            to.c(EnumConverter<ColorMode>.b((ColorMode)from.b().Value));
        }
        if (from.e().HasValue) {
            // This boolean goes through BoolConverter rather than BoolConverter2, which is what
            // selects a different to.a overload from the one used for from.@as().
            to.a(BoolConverter.a(from.e().Value));
        }
        if (from.ao().HasValue) {
            to.m(BoolConverter2.a(from.ao().Value));
        }
        if (from.y().HasValue) {
            to.s(BoolConverter2.a(from.y().Value));
        }
        if (from.k().HasValue) {
            to.a(IntConverter.a(from.k().Value));
        }
        if (from.ac() != null) {
            to.h(StringValue.a(from.ac()));
        }
        // from.al() is tested against null instead of HasValue before .Value is read. The same
        // pattern appears for x, h, p, ag and aq below.
        if (from.al() != null) {
            // This is the BoolConverter2 overload of to.o; the StringValue overload of to.o
            // received from.au() near the start.
            to.o(BoolConverter2.a(from.al().Value));
        }
        if (from.x() != null) {
            to.p(BoolConverter2.a(from.x().Value));
        }
        if (from.h() != null) {
            to.b(EnumConverter<ColorMode>.b((ColorMode)from.h().Value));
        }
        if (from.c().HasValue) {
            to.a(LongConverter.a(from.c().Value));
        }
        if (from.ax().HasValue) {
            to.b(DecimalConverter.a(from.ax().Value));
        }
        if (from.ar() != null) {
            to.j(StringValue.a(from.ar()));
        }
        if (from.p() != null) {
            to.j(BoolConverter2.a(from.p().Value));
        }
        if (from.av() != null) {
            to.c(StringValue.a(from.av()));
        }
        if (from.aw() != null) {
            to.l(StringValue.a(from.aw()));
        }
        if (from.z() != null) {
            to.e(StringValue.a(from.z()));
        }
        if (from.f() != null) {
            to.m(StringValue.a(from.f()));
        }
        if (from.ag() != null) {
            // Each getter is paired with its setter only through these explicit blocks. A property
            // added here is not copied back unless CopyTargetToSource has a block for it too.
            to.t(BoolConverter2.a(from.ag().Value));
        }
        if (from.aq() != null) {
            to.l(BoolConverter2.a(from.aq().Value));
        }
        if (from.o() != null) {
            to.g(StringValue.a(from.o()));
        }
    }
    /// <summary>
    /// Copies values back from the TargetWriter to the SourceReader. Each writer getter returns a
    /// wrapper object, and a property is copied only when that wrapper exists and HasValueCore()
    /// reports a value. A missing wrapper and an empty one both leave the reader's property
    /// untouched. Booleans are read with b() and wrapped in bool?, and every other value is read
    /// with a().
    /// </summary>
    public static void CopyTargetToSource(TargetWriter from, SourceReader to) {
        // The null test must come first, because && short-circuits and so HasValueCore() is never
        // called on a null wrapper. Each getter can be called up to three times for one property.
        if (from.az() != null && from.az().HasValueCore()) {
            // new bool?(...) gives the argument the nullable type by which the reader's same-named
            // setters are told apart.
            to.h(new bool?(from.az().b()));
        }
        if (from.x() != null && from.x().HasValueCore()) {
            to.i(new bool?(from.x().b()));
        }
        if (from.q() != null && from.q().HasValueCore()) {
            // The a() result is passed on as it comes, with no nullable wrapping.
            to.o(from.q().a());
        }
        if (from.j() != null && from.j().HasValueCore()) {
            // The number from a() is cast to Step, and a value with no named Step member keeps its
            // raw number. This method writes to four enum types: Step three times, and
            // FourStepKind, Mode3d and ToggleState3 once each.
            to.a(new Step?((Step)from.j().a()));
        }
        if (from.a4() != null && from.a4().HasValueCore()) {
            to.k(from.a4().a());
        }
        if (from.a7() != null && from.a7().HasValueCore()) {
            to.a(from.a7().a());
        }
        if (from.a3() != null && from.a3().HasValueCore()) {
            to.f(from.a3().a());
        }
        if (from.a6() != null && from.a6().HasValueCore()) {
            to.d(from.a6().a());
        }
        if (from.u() != null && from.u().HasValueCore()) {
            to.r(new bool?(from.u().b()));
        }
        if (from.aq() != null && from.aq().HasValueCore()) {
            to.e(new bool?(from.aq().b()));
        }
        if (from.ak() != null && from.ak().HasValueCore()) {
            to.g(new bool?(from.ak().b()));
        }
        if (from.ac() != null && from.ac().HasValueCore()) {
            to.f(new bool?(from.ac().b()));
        }
        if (from.ai() != null && from.ai().HasValueCore()) {
            to.a(new FourStepKind?((FourStepKind)from.ai().a()));
        }
        if (from.av() != null && from.av().HasValueCore()) {
            to.b(from.av().a());
        }
        if (from.r() != null && from.r().HasValueCore()) {
            to.p(from.r().a());
        }
        if (from.ag() != null && from.ag().HasValueCore()) {
            to.d(new long?(from.ag().a()));
        }
        if (from.ab() != null && from.ab().HasValueCore()) {
            to.b(new long?(from.ab().a()));
        }
        if (from.a5() != null && from.a5().HasValueCore()) {
            to.c(new long?(from.a5().a()));
        }
        if (from.t() != null && from.t().HasValueCore()) {
            to.a(new bool?(from.t().b()));
        }
        if (from.g() != null && from.g().HasValueCore()) {
            // to.n receives the a() result here and a bool? from aw() below; argument type
            // separates the two overloads. The same holds for to.q from p() and au().
            to.n(from.g().a());
        }
        if (from.ar() != null && from.ar().HasValueCore()) {
            to.b(new bool?(from.ar().b()));
        }
        if (from.n() != null && from.n().HasValueCore()) {
            to.k(new bool?(from.n().b()));
        }
        if (from.aw() != null && from.aw().HasValueCore()) {
            to.n(new bool?(from.aw().b()));
        }
        if (from.ap() != null && from.ap().HasValueCore()) {
            to.a(new Mode3d?((Mode3d)from.ap().a()));
        }
        if (from.@as() != null && from.@as().HasValueCore()) {
            to.c(new bool?(from.@as().b()));
        }
        if (from.z() != null && from.z().HasValueCore()) {
            // The float from a() is wrapped in float? to reach the float overload of to.a, which
            // is distinct from the Step, bool, Mode3d, int, long and other overloads of to.a.
            to.a(new float?(from.z().a()));
        }
        if (from.an() != null && from.an().HasValueCore()) {
            to.d(new bool?(from.an().b()));
        }
        if (from.p() != null && from.p().HasValueCore()) {
            to.q(from.p().a());
        }
        if (from.y() != null && from.y().HasValueCore()) {
            to.i(from.y().a());
        }
        if (from.b() != null && from.b().HasValueCore()) {
            to.a(new ToggleState3?((ToggleState3)from.b().a()));
        }
        if (from.au() != null && from.au().HasValueCore()) {
            to.q(new bool?(from.au().b()));
        }
        if (from.s() != null && from.s().HasValueCore()) {
            to.c(new Step?((Step)from.s().a()));
        }
        if (from.a() != null && from.a().HasValueCore()) {
            to.s(new bool?(from.a().b()));
        }
        if (from.a0() != null && from.a0().HasValueCore()) {
            to.m(new bool?(from.a0().b()));
        }
        if (from.a1() != null && from.a1().HasValueCore()) {
            to.t(new bool?(from.a1().b()));
        }
        if (from.ay() != null && from.ay().HasValueCore()) {
            // int? selects the int overload of to.a.
            to.a(new int?(from.ay().a()));
        }
        if (from.ad() != null && from.ad().HasValueCore()) {
            to.h(from.ad().a());
        }
        if (from.at() != null && from.at().HasValueCore()) {
            to.o(new bool?(from.at().b()));
        }
        if (from.c() != null && from.c().HasValueCore()) {
            to.p(new bool?(from.c().b()));
        }
        if (from.af() != null && from.af().HasValueCore()) {
            to.b(new Step?((Step)from.af().a()));
        }
        if (from.a2() != null && from.a2().HasValueCore()) {
            // This is the fourth long copy; the others go to d, b and c from ag, ab and a5.
            to.a(new long?(from.a2().a()));
        }
        if (from.w() != null && from.w().HasValueCore()) {
            to.j(from.w().a());
        }
        if (from.al() != null && from.al().HasValueCore()) {
            to.j(new bool?(from.al().b()));
        }
        if (from.o() != null && from.o().HasValueCore()) {
            to.c(from.o().a());
        }
        if (from.am() != null && from.am().HasValueCore()) {
            to.l(from.am().a());
        }
        if (from.ax() != null && from.ax().HasValueCore()) {
            to.e(from.ax().a());
        }
        if (from.aj() != null && from.aj().HasValueCore()) {
            to.m(from.aj().a());
        }
        if (from.aa() != null && from.aa().HasValueCore()) {
            to.u(new bool?(from.aa().b()));
        }
        if (from.ae() != null && from.ae().HasValueCore()) {
            to.l(new bool?(from.ae().b()));
        }
        if (from.ao() != null && from.ao().HasValueCore()) {
            // Properties whose wrapper is absent get no call at all, so the reader keeps its
            // earlier value rather than being reset to null.
            to.g(from.ao().a());
        }
    }
    /// <summary>
    /// Copies the seven set values of an ExportSettings onto a FrameTarget, following the same
    /// skip-if-absent rule as CopySourceToTarget. Width, Height and Offset are cast to ColorMode
    /// and converted with EnumConverter&lt;ColorMode&gt;. Alignment goes through
    /// EnumConverter&lt;ScreenSize&gt;, IsVisible through BoolConverter2, and Title and Label
    /// through StringValue.
    /// </summary>
    public static void CopyFrameToTarget(ExportSettings from, FrameTarget to) {
        if (from.Width().HasValue) {
            // Width, Offset and Height all use the ColorMode converter but reach the a, b and c
            // overloads respectively.
            to.a(EnumConverter<ColorMode>.b((ColorMode)from.Width().Value));
        }
        if (from.Title() != null) {
            to.b(StringValue.a(from.Title()));
        }
        if (from.IsVisible().HasValue) {
            to.a(BoolConverter2.a(from.IsVisible().Value));
        }
        if (from.Label() != null) {
            to.a(StringValue.a(from.Label()));
        }
        if (from.Height().HasValue) {
            to.c(EnumConverter<ColorMode>.b((ColorMode)from.Height().Value));
        }
        if (from.Offset().HasValue) {
            to.b(EnumConverter<ColorMode>.b((ColorMode)from.Offset().Value));
        }
        if (from.Alignment().HasValue) {
            to.a(EnumConverter<ScreenSize>.b((ScreenSize)from.Alignment().Value));
        }
    }
    /// <summary>
    /// Reverses CopyFrameToTarget. It reads seven wrappers with the usual null and HasValueCore()
    /// test, then scans the frame's child nodes for fill elements. Enum values come back as Step
    /// (three of them) and Level2.
    /// </summary>
    public static void CopyTargetToFrame(FrameTarget from, ExportSettings to) {
        if (from.b() != null && from.b().HasValueCore()) {
            to.a(new Step?((Step)from.b().a()));
        }
        if (from.g() != null && from.g().HasValueCore()) {
            to.b(from.g().a());
        }
        if (from.p() != null && from.p().HasValueCore()) {
            to.a(new bool?(from.p().b()));
        }
        if (from.j() != null && from.j().HasValueCore()) {
            to.a(from.j().a());
        }
        if (from.a() != null && from.a().HasValueCore()) {
            to.c(new Step?((Step)from.a().a()));
        }
        if (from.n() != null && from.n().HasValueCore()) {
            to.b(new Step?((Step)from.n().a()));
        }
        if (from.o() != null && from.o().HasValueCore()) {
            to.a(new Level2?((Level2)from.o().a()));
        }
        // Child nodes are visited in the order ChildNodeArray returns them. The string switch is
        // ordinal and case-sensitive, so only a local name exactly equal to "fill" is handled.
        // Every other child is passed over without error.
        foreach (XmlNode attrib in from.ChildNodeArray()) {
            switch (attrib.ElementLocalName()) {
                case "fill":
                    // A new ContactRecord is assigned before each copy. This gives
                    // ReadCellFormatting a fresh object to fill through to.Style(). When several
                    // fill children are present, each replaces the one before, so the last one
                    // wins.
                    to.a(new ContactRecord());
                    // The explicit cast throws InvalidCastException if a node named fill is not a
                    // CellTarget.
                    ReadCellFormatting((CellTarget)attrib, to.Style());
                    continue;
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as CopySourceToTarget for a TableSource and a SourceRecord2: each
    /// present value is converted and set, and absent ones are left alone. The getter-to-setter
    /// pairings are different here. For example, from.m() goes to to.f in this method but to to.d
    /// in CopySourceToTarget.
    /// </summary>
    public static void CopyMainProperties(TableSource from, SourceRecord2 to) {
        if (from.a1().HasValue) {
            to.h(BoolConverter2.a(from.a1().Value));
        }
        if (from.aj().HasValue) {
            to.i(BoolConverter2.a(from.aj().Value));
        }
        if (from.ax() != null) {
            to.s(StringValue.a(from.ax()));
        }
        if (from.q().HasValue) {
            to.a(EnumConverter<ColorMode>.b((ColorMode)from.q().Value));
        }
        if (from.@as() != null) {
            to.v(StringValue.a(from.@as()));
        }
        if (from.am() != null) {
            to.b(StringValue.a(from.am()));
        }
        if (from.ak() != null) {
            to.h(StringValue.a(from.ak()));
        }
        // Setter names do not match getter names, so each pairing must be checked against this
        // block rather than inferred.
        if (from.m() != null) {
            to.f(StringValue.a(from.m()));
        }
        if (from.w().HasValue) {
            to.r(BoolConverter2.a(from.w().Value));
        }
        if (from.aq().HasValue) {
            to.e(BoolConverter2.a(from.aq().Value));
        }
        if (from.ad() != null) {
            to.q(StringValue.a(from.ad()));
        }
        if (from.n().HasValue) {
            to.g(BoolConverter2.a(from.n().Value));
        }
        if (from.ag().HasValue) {
            to.f(BoolConverter2.a(from.ag().Value));
        }
        if (from.aw().HasValue) {
            to.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)from.aw().Value));
        }
        if (from.h() != null) {
            to.j(StringValue.a(from.h()));
        }
        if (from.aa() != null) {
            to.k(StringValue.a(from.aa()));
        }
        if (from.an() != null) {
            to.c(StringValue.a(from.an()));
        }
        if (from.u() != null) {
            to.t(StringValue.a(from.u()));
        }
        if (from.af().HasValue) {
            to.d(LongConverter.a(from.af().Value));
        }
        if (from.v().HasValue) {
            to.b(LongConverter.a(from.v().Value));
        }
        if (from.ac().HasValue) {
            to.c(LongConverter.a(from.ac().Value));
        }
        if (from.av().HasValue) {
            to.a(BoolConverter2.a(from.av().Value));
        }
        if (from.j() != null) {
            to.r(StringValue.a(from.j()));
        }
        if (from.l().HasValue) {
            to.b(BoolConverter2.a(from.l().Value));
        }
        if (from.d().HasValue) {
            to.k(BoolConverter2.a(from.d().Value));
        }
        if (from.ay() != null) {
            to.n(StringValue.a(from.ay()));
        }
        if (from.t().HasValue) {
            to.n(BoolConverter2.a(from.t().Value));
        }
        if (from.s().HasValue) {
            // The value is cast to HorizontalAlign before EnumConverter wraps it, which selects
            // the HorizontalAlign overload of to.a.
            to.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)from.s().Value));
        }
        if (from.ab().HasValue) {
            to.c(BoolConverter2.a(from.ab().Value));
        }
        if (from.ae().HasValue) {
            to.a(FloatConverter.a(from.ae().Value));
        }
        if (from.r().HasValue) {
            to.d(BoolConverter2.a(from.r().Value));
        }
        if (from.a() != null) {
            to.u(StringValue.a(from.a()));
        }
        if (from.ap() != null) {
            to.l(StringValue.a(from.ap()));
        }
        if (from.a2().HasValue) {
            to.a(EnumConverter<SizingMode>.b((SizingMode)from.a2().Value));
        }
        if (from.p().HasValue) {
            to.q(BoolConverter2.a(from.p().Value));
        }
        if (from.b().HasValue) {
            to.c(EnumConverter<ColorMode>.b((ColorMode)from.b().Value));
        }
        if (from.e().HasValue) {
            // As in CopySourceToTarget, this boolean uses BoolConverter rather than
            // BoolConverter2, which decides which to.a overload receives it.
            to.a(BoolConverter.a(from.e().Value));
        }
        if (from.ar().HasValue) {
            to.m(BoolConverter2.a(from.ar().Value));
        }
        if (from.y().HasValue) {
            to.s(BoolConverter2.a(from.y().Value));
        }
        if (from.k().HasValue) {
            to.a(IntConverter.a(from.k().Value));
        }
        if (from.g() != null) {
            to.i(StringValue.a(from.g()));
        }
        if (from.ao().HasValue) {
            to.o(BoolConverter2.a(from.ao().Value));
        }
        if (from.x().HasValue) {
            to.p(BoolConverter2.a(from.x().Value));
        }
        // from.i() is tested against null and read through .Value, then cast to ColorMode for the
        // b overload.
        if (from.i() != null) {
            to.b(EnumConverter<ColorMode>.b((ColorMode)from.i().Value));
        }
        if (from.c().HasValue) {
            to.a(LongConverter.a(from.c().Value));
        }
        if (from.au() != null) {
            // to.m receives a string here and a BoolConverter2 from from.ar() earlier; the
            // converter type picks the overload.
            to.m(StringValue.a(from.au()));
        }
        if (from.o().HasValue) {
            to.j(BoolConverter2.a(from.o().Value));
        }
        if (from.al() != null) {
            to.e(StringValue.a(from.al()));
        }
        if (from.az() != null) {
            to.p(StringValue.a(from.az()));
        }
        if (from.z() != null) {
            to.g(StringValue.a(from.z()));
        }
        if (from.f() != null) {
            to.a(StringValue.a(from.f()));
        }
        if (from.ah() != null) {
            to.o(StringValue.a(from.ah()));
        }
        if (from.ai().HasValue) {
            to.t(BoolConverter2.a(from.ai().Value));
        }
        if (from.a0().HasValue) {
            to.l(BoolConverter2.a(from.a0().Value));
        }
        if (from.at() != null) {
            // This is the last copy. The method returns nothing and reports no count of copied
            // properties, so callers cannot tell which values were absent.
            to.d(StringValue.a(from.at()));
        }
    }
}
