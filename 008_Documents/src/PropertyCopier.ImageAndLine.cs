internal partial class PropertyCopier
{
    /// <summary>
    /// Copies each value that is present on a SourceRecord3 onto a TargetRecord, one statement per
    /// getter. Each statement reads the getter and skips it when the getter returns null. Otherwise
    /// it passes the value through a converter picked for its type and hands the result to a
    /// setter. Because a null getter leads to no setter call, the target keeps whatever it already
    /// held for that slot, so the copy overlays values rather than resetting them. Neither argument
    /// is checked for null.
    /// </summary>
    public static void CopyFields(SourceRecord3 spFrom, TargetRecord spTo)
    {
		// Each getter is called twice: once for the null test and once to read .Value. The value
		// that is checked and the value that is copied therefore come from two separate calls.
		if (spFrom.a6() != null) { spTo.i(BoolConverter2.a(spFrom.a6().Value)); }
		if (spFrom.ao() != null) { spTo.j(BoolConverter2.a(spFrom.ao().Value)); }
		// String-valued getters are passed whole, without .Value, to StringValue.a. The null test
		// is their only guard, so an empty string is still copied.
		if (spFrom.a2() != null) { spTo.c(StringValue.a(spFrom.a2())); }
		if (spFrom.g() != null) { spTo.l(BoolConverter2.a(spFrom.g().Value)); }
		// The setter name l also takes a BoolConverter2 result on the line above. C# picks the
		// member by the argument's type, so changing a converter's return type can silently move a
		// value to a different overload.
		if (spFrom.w() != null) { spTo.l(StringValue.a(spFrom.w())); }
		// The getter's .Value is cast explicitly to ColorMode before it goes to
		// EnumConverter<ColorMode>.b. ConnectorStyle2, HorizontalAlign and SizingMode slots below
		// follow the same cast-then-convert pattern with their own instantiation.
		if (spFrom.h() != null) { spTo.a(EnumConverter<ColorMode>.b((ColorMode)spFrom.h().Value)); }
		if (spFrom.aw() != null) { spTo.o(StringValue.a(spFrom.aw())); }
		if (spFrom.t() != null) { spTo.b(StringValue.a(spFrom.t())); }
		if (spFrom.l() != null) { spTo.i(StringValue.a(spFrom.l())); }
		if (spFrom.n() != null) { spTo.g(StringValue.a(spFrom.n())); }
		if (spFrom.z() != null) { spTo.t(BoolConverter2.a(spFrom.z().Value)); }
		if (spFrom.au() != null) { spTo.f(BoolConverter2.a(spFrom.au().Value)); }
		if (spFrom.ad() != null) { spTo.r(StringValue.a(spFrom.ad())); }
		if (spFrom.o() != null) { spTo.h(BoolConverter2.a(spFrom.o().Value)); }
		if (spFrom.ak() != null) { spTo.g(BoolConverter2.a(spFrom.ak().Value)); }
		// On each line, the pairing of getter and setter is the mapping itself. Changing either
		// name moves a value into another slot, and this gives no compile error when the argument
		// types still match.
		if (spFrom.a1() != null) { spTo.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)spFrom.a1().Value)); }
		if (spFrom.c() != null) { spTo.v(StringValue.a(spFrom.c())); }
		if (spFrom.m() != null) { spTo.y(StringValue.a(spFrom.m())); }
		if (spFrom.aq() != null) { spTo.f(StringValue.a(spFrom.aq())); }
		if (spFrom.ai() != null) { spTo.n(StringValue.a(spFrom.ai())); }
		if (spFrom.ap() != null) { spTo.m(StringValue.a(spFrom.ap())); }
		// Long, float and int values each go through their own converter: LongConverter,
		// FloatConverter or IntConverter. When a slot is added, its converter must match the
		// getter's underlying type.
		if (spFrom.aj() != null) { spTo.d(LongConverter.a(spFrom.aj().Value)); }
		if (spFrom.y() != null) { spTo.b(LongConverter.a(spFrom.y().Value)); }
		if (spFrom.af() != null) { spTo.c(LongConverter.a(spFrom.af().Value)); }
		if (spFrom.a0() != null) { spTo.a(BoolConverter2.a(spFrom.a0().Value)); }
		if (spFrom.j() != null) { spTo.s(StringValue.a(spFrom.j())); }
		if (spFrom.am() != null) { spTo.b(BoolConverter2.a(spFrom.am().Value)); }
		if (spFrom.e() != null) { spTo.m(BoolConverter2.a(spFrom.e().Value)); }
		if (spFrom.al() != null) { spTo.u(StringValue.a(spFrom.al())); }
		if (spFrom.az() != null) { spTo.x(StringValue.a(spFrom.az())); }
		if (spFrom.x() != null) { spTo.d(BoolConverter2.a(spFrom.x().Value)); }
		if (spFrom.v() != null) { spTo.p(BoolConverter2.a(spFrom.v().Value)); }
		if (spFrom.u() != null) { spTo.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)spFrom.u().Value)); }
		if (spFrom.ae() != null) { spTo.c(BoolConverter2.a(spFrom.ae().Value)); }
		if (spFrom.ah() != null) { spTo.a(FloatConverter.a(spFrom.ah().Value)); }
		if (spFrom.s() != null) { spTo.e(BoolConverter2.a(spFrom.s().Value)); }
		if (spFrom.a() != null) { spTo.w(StringValue.a(spFrom.a())); }
		if (spFrom.at() != null) { spTo.p(StringValue.a(spFrom.at())); }
		if (spFrom.a7() != null) { spTo.a(EnumConverter<SizingMode>.b((SizingMode)spFrom.a7().Value)); }
		if (spFrom.r() != null) { spTo.s(BoolConverter2.a(spFrom.r().Value)); }
		if (spFrom.b() != null) { spTo.c(EnumConverter<ColorMode>.b((ColorMode)spFrom.b().Value)); }
		// This is the one line in the method that uses BoolConverter instead of BoolConverter2.
		// They are separate converters, so replacing one with the other changes the type handed to
		// spTo.a.
		if (spFrom.f() != null) { spTo.a(BoolConverter.a(spFrom.f().Value)); }
		if (spFrom.av() != null) { spTo.o(BoolConverter2.a(spFrom.av().Value)); }
		if (spFrom.ab() != null) { spTo.u(BoolConverter2.a(spFrom.ab().Value)); }
		if (spFrom.k() != null) { spTo.a(IntConverter.a(spFrom.k().Value)); }
		if (spFrom.ag() != null) { spTo.k(StringValue.a(spFrom.ag())); }
		if (spFrom.@as() != null) { spTo.q(BoolConverter2.a(spFrom.@as().Value)); }
		if (spFrom.aa() != null) { spTo.r(BoolConverter2.a(spFrom.aa().Value)); }
		if (spFrom.i() != null) { spTo.b(EnumConverter<ColorMode>.b((ColorMode)spFrom.i().Value)); }
		if (spFrom.d() != null) { spTo.a(LongConverter.a(spFrom.d().Value)); }
		if (spFrom.q() != null) { spTo.t(StringValue.a(spFrom.q())); }
		if (spFrom.ax() != null) { spTo.h(StringValue.a(spFrom.ax())); }
		if (spFrom.p() != null) { spTo.k(BoolConverter2.a(spFrom.p().Value)); }
		if (spFrom.a3() != null) { spTo.e(StringValue.a(spFrom.a3())); }
		if (spFrom.a4() != null) { spTo.q(StringValue.a(spFrom.a4())); }
		if (spFrom.ac() != null) { spTo.j(StringValue.a(spFrom.ac())); }
		// The setter name a is reached here with a StringValue result. Earlier lines reach it with
		// enum, long, float, int and both boolean conversions, so overload resolution alone keeps
		// these slots apart.
		if (spFrom.ar() != null) { spTo.a(StringValue.a(spFrom.ar())); }
		if (spFrom.an() != null) { spTo.v(BoolConverter2.a(spFrom.an().Value)); }
		if (spFrom.a5() != null) { spTo.n(BoolConverter2.a(spFrom.a5().Value)); }
		if (spFrom.ay() != null) { spTo.d(StringValue.a(spFrom.ay())); }
    }
    /// <summary>
    /// Copies in the opposite direction, from a TargetRecord back onto a SourceRecord3. Each slot
    /// needs two guards: the getter must return a non-null object and HasValueCore() must be true.
    /// Only then is the stored value read with a() or b() and given to a setter, with no converter
    /// in between. A slot that is null or has no value leaves the destination untouched.
    /// </summary>
    public static void CopyFieldsBack(TargetRecord spFrom, SourceRecord3 spTo)
    { 
		// The null test must come before HasValueCore(). The && short-circuits, so HasValueCore()
		// is only called on an object that exists. Swapping the two operands would call it on null
		// for an absent slot.
		if (spFrom.a4() != null && spFrom.a4().HasValueCore()) { spTo.i(spFrom.a4().b()); }
		if (spFrom.y() != null && spFrom.y().HasValueCore()) { spTo.j(spFrom.y().b()); }
		if (spFrom.s() != null && spFrom.s().HasValueCore()) { spTo.c(spFrom.s().a()); }
		if (spFrom.bd() != null && spFrom.bd().HasValueCore()) { spTo.l(spFrom.bd().b()); }
		// Some slots are unwrapped with a() and others with b(). Keep each slot's accessor as
		// written, because that choice sets the type passed to the setter and therefore which
		// overload runs.
		if (spFrom.a8() != null && spFrom.a8().HasValueCore()) { spTo.l(spFrom.a8().a()); }
		// Explicit casts to Step, FourStepKind, Mode3d and ToggleState3 turn the unwrapped value
		// into the type the setter takes. Step is used for three slots, each written through a
		// different setter (a, c and b).
		if (spFrom.o() != null && spFrom.o().HasValueCore()) { spTo.a((Step)spFrom.o().a()); }
		if (spFrom.ba() != null && spFrom.ba().HasValueCore()) { spTo.o(spFrom.ba().a()); }
		if (spFrom.bf() != null && spFrom.bf().HasValueCore()) { spTo.b(spFrom.bf().a()); }
		if (spFrom.a9() != null && spFrom.a9().HasValueCore()) { spTo.i(spFrom.a9().a()); }
		if (spFrom.bc() != null && spFrom.bc().HasValueCore()) { spTo.g(spFrom.bc().a()); }
		if (spFrom.w() != null && spFrom.w().HasValueCore()) { spTo.t(spFrom.w().b()); }
		if (spFrom.au() != null && spFrom.au().HasValueCore()) { spTo.f(spFrom.au().b()); }
		if (spFrom.an() != null && spFrom.an().HasValueCore()) { spTo.r(spFrom.an().a()); }
		if (spFrom.ap() != null && spFrom.ap().HasValueCore()) { spTo.h(spFrom.ap().b()); }
		if (spFrom.ag() != null && spFrom.ag().HasValueCore()) { spTo.g(spFrom.ag().b()); }
		// The cast sits on the unwrapped value, not on the wrapper object. It only runs after both
		// guards have passed, so an absent slot never reaches the cast.
		if (spFrom.am() != null && spFrom.am().HasValueCore()) { spTo.a((FourStepKind)spFrom.am().a()); }
		if (spFrom.t() != null && spFrom.t().HasValueCore()) { spTo.v(spFrom.t().a()); }
		if (spFrom.c() != null && spFrom.c().HasValueCore()) { spTo.y(spFrom.c().a()); }
		if (spFrom.ab() != null && spFrom.ab().HasValueCore()) { spTo.f(spFrom.ab().a()); }
		if (spFrom.aa() != null && spFrom.aa().HasValueCore()) { spTo.n(spFrom.aa().a()); }
		if (spFrom.al() != null && spFrom.al().HasValueCore()) { spTo.m(spFrom.al().a()); }
		if (spFrom.aj() != null && spFrom.aj().HasValueCore()) { spTo.d(spFrom.aj().a()); }
		if (spFrom.ae() != null && spFrom.ae().HasValueCore()) { spTo.b(spFrom.ae().a()); }
		if (spFrom.bb() != null && spFrom.bb().HasValueCore()) { spTo.c(spFrom.bb().a()); }
		if (spFrom.v() != null && spFrom.v().HasValueCore()) { spTo.a(spFrom.v().b()); }
		if (spFrom.n() != null && spFrom.n().HasValueCore()) { spTo.s(spFrom.n().a()); }
		if (spFrom.av() != null && spFrom.av().HasValueCore()) { spTo.b(spFrom.av().b()); }
		if (spFrom.p() != null && spFrom.p().HasValueCore()) { spTo.m(spFrom.p().b()); }
		if (spFrom.ak() != null && spFrom.ak().HasValueCore()) { spTo.u(spFrom.ak().a()); }
		if (spFrom.a3() != null && spFrom.a3().HasValueCore()) { spTo.x(spFrom.a3().a()); }
		if (spFrom.az() != null && spFrom.az().HasValueCore()) { spTo.d(spFrom.az().b()); }
		if (spFrom.a0() != null && spFrom.a0().HasValueCore()) { spTo.p(spFrom.a0().b()); }
		if (spFrom.at() != null && spFrom.at().HasValueCore()) { spTo.a((Mode3d)spFrom.at().a()); }
		if (spFrom.aw() != null && spFrom.aw().HasValueCore()) { spTo.c(spFrom.aw().b()); }
		if (spFrom.ac() != null && spFrom.ac().HasValueCore()) { spTo.a(spFrom.ac().a()); }
		if (spFrom.@as() != null && spFrom.@as().HasValueCore()) { spTo.e(spFrom.@as().b()); }
		if (spFrom.r() != null && spFrom.r().HasValueCore()) { spTo.w(spFrom.r().a()); }
		if (spFrom.z() != null && spFrom.z().HasValueCore()) { spTo.p(spFrom.z().a()); }
		// ToggleState3 appears once in this method. It goes through the same a setter name as the
		// Step, FourStepKind and Mode3d casts, so the cast type alone decides which overload
		// receives it.
		if (spFrom.b() != null && spFrom.b().HasValueCore()) { spTo.a((ToggleState3)spFrom.b().a()); }
		if (spFrom.ay() != null && spFrom.ay().HasValueCore()) { spTo.s(spFrom.ay().b()); }
		if (spFrom.u() != null && spFrom.u().HasValueCore()) { spTo.c((Step)spFrom.u().a()); }
		if (spFrom.a() != null && spFrom.a().HasValueCore()) { spTo.u(spFrom.a().b()); }
		if (spFrom.a5() != null && spFrom.a5().HasValueCore()) { spTo.o(spFrom.a5().b()); }
		if (spFrom.a6() != null && spFrom.a6().HasValueCore()) { spTo.v(spFrom.a6().b()); }
		if (spFrom.a2() != null && spFrom.a2().HasValueCore()) { spTo.a(spFrom.a2().a()); }
		if (spFrom.ah() != null && spFrom.ah().HasValueCore()) { spTo.k(spFrom.ah().a()); }
		if (spFrom.ax() != null && spFrom.ax().HasValueCore()) { spTo.q(spFrom.ax().b()); }
		if (spFrom.g() != null && spFrom.g().HasValueCore()) { spTo.r(spFrom.g().b()); }
		if (spFrom.j() != null && spFrom.j().HasValueCore()) { spTo.b((Step)spFrom.j().a()); }
		if (spFrom.a7() != null && spFrom.a7().HasValueCore()) { spTo.a(spFrom.a7().a()); }
		if (spFrom.af() != null && spFrom.af().HasValueCore()) { spTo.t(spFrom.af().a()); }
		if (spFrom.x() != null && spFrom.x().HasValueCore()) { spTo.h(spFrom.x().a()); }
		if (spFrom.aq() != null && spFrom.aq().HasValueCore()) { spTo.k(spFrom.aq().b()); }
		if (spFrom.q() != null && spFrom.q().HasValueCore()) { spTo.e(spFrom.q().a()); }
		if (spFrom.ar() != null && spFrom.ar().HasValueCore()) { spTo.q(spFrom.ar().a()); }
		if (spFrom.be() != null && spFrom.be().HasValueCore()) { spTo.j(spFrom.be().a()); }
		// Follows the same two-guard pattern as every other line. The getter name jre stands as
		// written in TargetRecord.
		if (spFrom.jre() != null && spFrom.jre().HasValueCore()) { spTo.a(spFrom.jre().a()); }
		if (spFrom.ad() != null && spFrom.ad().HasValueCore()) { spTo.w(spFrom.ad().b()); }
		if (spFrom.ai() != null && spFrom.ai().HasValueCore()) { spTo.n(spFrom.ai().b()); }
		// Nothing is returned and no flag is set. Callers cannot tell how many slots were copied
		// or skipped.
		if (spFrom.a1() != null && spFrom.a1().HasValueCore()) { spTo.d(spFrom.a1().a()); }
    }
    /// <summary>
    /// Copies QueryWriter values onto a QueryFilter using the same pattern and converter set as
    /// CopyFields. A null getter result is skipped and any other value is converted and set. Unlike
    /// CopyFieldsBack there is no HasValueCore check, so null is the only signal that a value is
    /// absent.
    /// </summary>
    public static void CopyRecordFields(QueryWriter spFrom, QueryFilter spTo)
    { 
		if (spFrom.az() != null) { spTo.h(BoolConverter2.a(spFrom.az().Value)); }
		if (spFrom.ah() != null) { spTo.i(BoolConverter2.a(spFrom.ah().Value)); }
		if (spFrom.av() != null) { spTo.q(StringValue.a(spFrom.av())); }
		// ColorMode values feed three different setters in this method (a, c and b), each from its
		// own getter. Swapping the getter names between these lines would exchange the slots
		// without any compile error.
		if (spFrom.g() != null) { spTo.a(EnumConverter<ColorMode>.b((ColorMode)spFrom.g().Value)); }
		if (spFrom.aq() != null) { spTo.t(StringValue.a(spFrom.aq())); }
		if (spFrom.ak() != null) { spTo.b(StringValue.a(spFrom.ak())); }
		if (spFrom.ai() != null) { spTo.g(StringValue.a(spFrom.ai())); }
		if (spFrom.l() != null) { spTo.e(StringValue.a(spFrom.l())); }
		if (spFrom.u() != null) { spTo.r(BoolConverter2.a(spFrom.u().Value)); }
		if (spFrom.ao() != null) { spTo.e(BoolConverter2.a(spFrom.ao().Value)); }
		if (spFrom.y() != null) { spTo.o(StringValue.a(spFrom.y())); }
		if (spFrom.m() != null) { spTo.g(BoolConverter2.a(spFrom.m().Value)); }
		if (spFrom.ae() != null) { spTo.f(BoolConverter2.a(spFrom.ae().Value)); }
		if (spFrom.au() != null) { spTo.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)spFrom.au().Value)); }
		if (spFrom.al() != null) { spTo.c(StringValue.a(spFrom.al())); }
		if (spFrom.s() != null) { spTo.r(StringValue.a(spFrom.s())); }
		// The setter names d, b and c each also take boolean and string results elsewhere in this
		// method. The LongConverter call is what makes these lines target the long-typed
		// overloads.
		if (spFrom.ad() != null) { spTo.d(LongConverter.a(spFrom.ad().Value)); }
		if (spFrom.t() != null) { spTo.b(LongConverter.a(spFrom.t().Value)); }
		if (spFrom.aa() != null) { spTo.c(LongConverter.a(spFrom.aa().Value)); }
		if (spFrom.at() != null) { spTo.a(BoolConverter2.a(spFrom.at().Value)); }
		if (spFrom.i() != null) { spTo.p(StringValue.a(spFrom.i())); }
		if (spFrom.k() != null) { spTo.b(BoolConverter2.a(spFrom.k().Value)); }
		if (spFrom.d() != null) { spTo.k(BoolConverter2.a(spFrom.d().Value)); }
		if (spFrom.aw() != null) { spTo.m(StringValue.a(spFrom.aw())); }
		if (spFrom.r() != null) { spTo.n(BoolConverter2.a(spFrom.r().Value)); }
		if (spFrom.q() != null) { spTo.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)spFrom.q().Value)); }
		if (spFrom.z() != null) { spTo.c(BoolConverter2.a(spFrom.z().Value)); }
		// FloatConverter is used on this line alone. The float slot has no other source, so a null
		// getter here leaves the filter's float value as it was.
		if (spFrom.ac() != null) { spTo.a(FloatConverter.a(spFrom.ac().Value)); }
		if (spFrom.p() != null) { spTo.d(BoolConverter2.a(spFrom.p().Value)); }
		if (spFrom.a() != null) { spTo.s(StringValue.a(spFrom.a())); }
		if (spFrom.an() != null) { spTo.k(StringValue.a(spFrom.an())); }
		if (spFrom.a0() != null) { spTo.a(EnumConverter<SizingMode>.b((SizingMode)spFrom.a0().Value)); }
		if (spFrom.o() != null) { spTo.q(BoolConverter2.a(spFrom.o().Value)); }
		if (spFrom.b() != null) { spTo.c(EnumConverter<ColorMode>.b((ColorMode)spFrom.b().Value)); }
		// This is the only BoolConverter call in this method, the counterpart of the one in
		// CopyFields. Every other boolean-style line uses BoolConverter2.
		if (spFrom.e() != null) { spTo.a(BoolConverter.a(spFrom.e().Value)); }
		if (spFrom.ap() != null) { spTo.m(BoolConverter2.a(spFrom.ap().Value)); }
		if (spFrom.w() != null) { spTo.s(BoolConverter2.a(spFrom.w().Value)); }
		// IntConverter is used once here and once in CopyFields. Both feed a setter named a on
		// their targets, alongside the other converters sharing that name.
		if (spFrom.j() != null) { spTo.a(IntConverter.a(spFrom.j().Value)); }
		if (spFrom.ab() != null) { spTo.i(StringValue.a(spFrom.ab())); }
		if (spFrom.am() != null) { spTo.o(BoolConverter2.a(spFrom.am().Value)); }
		if (spFrom.v() != null) { spTo.p(BoolConverter2.a(spFrom.v().Value)); }
		if (spFrom.h() != null) { spTo.b(EnumConverter<ColorMode>.b((ColorMode)spFrom.h().Value)); }
		if (spFrom.c() != null) { spTo.a(LongConverter.a(spFrom.c().Value)); }
		if (spFrom.@as() != null) { spTo.l(StringValue.a(spFrom.@as())); }
		if (spFrom.n() != null) { spTo.j(BoolConverter2.a(spFrom.n().Value)); }
		if (spFrom.aj() != null) { spTo.d(StringValue.a(spFrom.aj())); }
		if (spFrom.ax() != null) { spTo.n(StringValue.a(spFrom.ax())); }
		if (spFrom.x() != null) { spTo.f(StringValue.a(spFrom.x())); }
		if (spFrom.f() != null) { spTo.a(StringValue.a(spFrom.f())); }
		if (spFrom.af() != null) { spTo.j(StringValue.a(spFrom.af())); }
		if (spFrom.ag() != null) { spTo.t(BoolConverter2.a(spFrom.ag().Value)); }
		if (spFrom.ay() != null) { spTo.l(BoolConverter2.a(spFrom.ay().Value)); }
		// This is the last statement, and the method ends without returning anything.
		if (spFrom.ar() != null) { spTo.h(StringValue.a(spFrom.ar())); }
    }
}
