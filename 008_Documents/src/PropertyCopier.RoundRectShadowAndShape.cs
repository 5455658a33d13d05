internal partial class PropertyCopier {
    public static void CopySourceToTarget(SourceRecord source, TargetRecord2 target) {
        // Each getter is called twice, once for the HasValue test and once to read Value. The
        // guard only protects the read if both calls return the same thing.
        if (source.ax().HasValue) {
            target.h(BoolConverter2.a(source.ax().Value));
        }
        if (source.ag().HasValue) {
            target.i(BoolConverter2.a(source.ag().Value));
        }
        // Reference-typed properties use a null test instead of HasValue. They are wrapped with
        // StringValue.a, so an empty but non-null string is still copied.
        if (source.at() != null) {
            target.c(StringValue.a(source.at()));
        }
        if (source.p() != null) {
            target.g(StringValue.a(source.p()));
        }
        if (source.g().HasValue) {
            // The value is cast to ColorMode before EnumConverter wraps it. A C# enum cast keeps
            // the underlying number and does not throw, so a number with no named ColorMode member
            // passes through as an unnamed value.
            target.a(EnumConverter<ColorMode>.b((ColorMode)source.g().Value));
        }
        if (source.ao() != null) {
            target.m(StringValue.a(source.ao()));
        }
        if (source.ai() != null) {
            target.b(StringValue.a(source.ai()));
        }
        if (source.ah() != null) {
            target.h(StringValue.a(source.ah()));
        }
        if (source.l() != null) {
            target.e(StringValue.a(source.l()));
        }
        if (source.v().HasValue) {
            target.r(BoolConverter2.a(source.v().Value));
        }
        if (source.am().HasValue) {
            target.e(BoolConverter2.a(source.am().Value));
        }
        if (source.ab() != null) {
            target.o(StringValue.a(source.ab()));
        }
        if (source.m().HasValue) {
            target.g(BoolConverter2.a(source.m().Value));
        }
        if (source.ae().HasValue) {
            target.f(BoolConverter2.a(source.ae().Value));
        }
        if (source.@as().HasValue) {
            // The same cast-then-wrap step is used here with ConnectorStyle2. Later lines do the
            // same with HorizontalAlign, SizingMode and ColorMode. Each resolves to the target.a,
            // target.b or target.c overload for that converter type.
            target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)source.@as().Value));
        }
        if (source.t() != null) {
            target.q(StringValue.a(source.t()));
        }
        if (source.ad().HasValue) {
            // Long values go through LongConverter. The calls to target.d, target.b, target.c and
            // target.a below are picked by this wrapper type, not by the source getter's name.
            target.d(LongConverter.a(source.ad().Value));
        }
        if (source.u().HasValue) {
            target.b(LongConverter.a(source.u().Value));
        }
        if (source.aa().HasValue) {
            target.c(LongConverter.a(source.aa().Value));
        }
        if (source.ar().HasValue) {
            target.a(BoolConverter2.a(source.ar().Value));
        }
        if (source.i() != null) {
            target.p(StringValue.a(source.i()));
        }
        if (source.k().HasValue) {
            target.b(BoolConverter2.a(source.k().Value));
        }
        if (source.d().HasValue) {
            target.k(BoolConverter2.a(source.d().Value));
        }
        if (source.s().HasValue) {
            target.n(BoolConverter2.a(source.s().Value));
        }
        if (source.r().HasValue) {
            target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)source.r().Value));
        }
        if (source.z().HasValue) {
            target.c(BoolConverter2.a(source.z().Value));
        }
        if (source.ac().HasValue) {
            // target.a receives a FloatConverter here. At other lines it receives BoolConverter2,
            // BoolConverter, IntConverter, LongConverter and enum wrappers. The argument type
            // alone decides which overload runs.
            target.a(FloatConverter.a(source.ac().Value));
        }
        if (source.q().HasValue) {
            target.d(BoolConverter2.a(source.q().Value));
        }
        if (source.a() != null) {
            target.r(StringValue.a(source.a()));
        }
        if (source.al() != null) {
            target.k(StringValue.a(source.al()));
        }
        if (source.ay().HasValue) {
            target.a(EnumConverter<SizingMode>.b((SizingMode)source.ay().Value));
        }
        if (source.o().HasValue) {
            target.q(BoolConverter2.a(source.o().Value));
        }
        if (source.b().HasValue) {
            target.c(EnumConverter<ColorMode>.b((ColorMode)source.b().Value));
        }
        if (source.e().HasValue) {
            target.a(BoolConverter.a(source.e().Value));
        }
        if (source.an().HasValue) {
            target.m(BoolConverter2.a(source.an().Value));
        }
        if (source.x().HasValue) {
            target.s(BoolConverter2.a(source.x().Value));
        }
        if (source.j().HasValue) {
            target.a(IntConverter.a(source.j().Value));
        }
        if (source.f() != null) {
            target.j(StringValue.a(source.f()));
        }
        if (source.ak().HasValue) {
            target.o(BoolConverter2.a(source.ak().Value));
        }
        if (source.w().HasValue) {
            target.p(BoolConverter2.a(source.w().Value));
        }
        if (source.h().HasValue) {
            // ColorMode is wrapped three times in this method, by getters g, b and h. They feed
            // target.a, target.c and target.b respectively, so swapping the setter name would move
            // a value into another target slot.
            target.b(EnumConverter<ColorMode>.b((ColorMode)source.h().Value));
        }
        if (source.c().HasValue) {
            target.a(LongConverter.a(source.c().Value));
        }
        if (source.aq() != null) {
            target.l(StringValue.a(source.aq()));
        }
        if (source.n().HasValue) {
            target.j(BoolConverter2.a(source.n().Value));
        }
        if (source.au() != null) {
            target.d(StringValue.a(source.au()));
        }
        if (source.av() != null) {
            target.n(StringValue.a(source.av()));
        }
        if (source.y() != null) {
            target.f(StringValue.a(source.y()));
        }
        if (source.aj() != null) {
            target.a(StringValue.a(source.aj()));
        }
        if (source.af().HasValue) {
            target.t(BoolConverter2.a(source.af().Value));
        }
        if (source.aw().HasValue) {
            target.l(BoolConverter2.a(source.aw().Value));
        }
        if (source.ap() != null) {
            // Copying stops after the last set property. No return value or count reports how many
            // properties were written.
            target.i(StringValue.a(source.ap()));
        }
    }
    /// <summary>
    /// Copies in the opposite direction, from TargetRecord2 wrappers back onto nullable
    /// SourceRecord properties. A wrapper is read only when it is non-null and its HasValueCore()
    /// is true. The &amp;&amp; short-circuit ensures HasValueCore is never called on a null
    /// wrapper. Bool wrappers are unwrapped with b() and all others with a(). Getter and setter
    /// names do not line up across the two types: TargetRecord2.ax feeds SourceRecord.h here, while
    /// SourceRecord.ax feeds TargetRecord2.h in the forward method. The pairing must be read from
    /// the code itself.
    /// </summary>
    public static void CopyTargetToSource(TargetRecord2 source, SourceRecord target) {
        if (source.ax() != null && source.ax().HasValueCore()) {
            // Wrapping the bool in an explicit Nullable<bool> makes the call resolve to the
            // nullable-bool overload of target.h, not another h overload.
            target.h(new System.Nullable<bool>(source.ax().b()));
        }
        if (source.x() != null && source.x().HasValueCore()) {
            target.i(new System.Nullable<bool>(source.x().b()));
        }
        if (source.q() != null && source.q().HasValueCore()) {
            // The a() result is passed as is, with no Nullable wrapper, so the overload is chosen
            // by a()'s own return type.
            target.c(source.q().a());
        }
        if (source.t() != null && source.t().HasValueCore()) {
            target.g(source.t().a());
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.a(new System.Nullable<Step>((Step)source.j().a()));
        }
        if (source.a2() != null && source.a2().HasValueCore()) {
            target.m(source.a2().a());
        }
        if (source.a6() != null && source.a6().HasValueCore()) {
            target.b(source.a6().a());
        }
        if (source.a1() != null && source.a1().HasValueCore()) {
            target.h(source.a1().a());
        }
        if (source.a4() != null && source.a4().HasValueCore()) {
            target.e(source.a4().a());
        }
        if (source.v() != null && source.v().HasValueCore()) {
            target.r(new System.Nullable<bool>(source.v().b()));
        }
        if (source.ap() != null && source.ap().HasValueCore()) {
            target.e(new System.Nullable<bool>(source.ap().b()));
        }
        if (source.ai() != null && source.ai().HasValueCore()) {
            target.o(source.ai().a());
        }
        if (source.ak() != null && source.ak().HasValueCore()) {
            target.g(new System.Nullable<bool>(source.ak().b()));
        }
        if (source.ac() != null && source.ac().HasValueCore()) {
            target.f(new System.Nullable<bool>(source.ac().b()));
        }
        if (source.ah() != null && source.ah().HasValueCore()) {
            target.a(new System.Nullable<FourStepKind>((FourStepKind)source.ah().a()));
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.q(source.r().a());
        }
        if (source.ag() != null && source.ag().HasValueCore()) {
            target.d(new System.Nullable<long>(source.ag().a()));
        }
        if (source.ab() != null && source.ab().HasValueCore()) {
            target.b(new System.Nullable<long>(source.ab().a()));
        }
        if (source.a3() != null && source.a3().HasValueCore()) {
            target.c(new System.Nullable<long>(source.a3().a()));
        }
        if (source.u() != null && source.u().HasValueCore()) {
            target.a(new System.Nullable<bool>(source.u().b()));
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.p(source.g().a());
        }
        if (source.aq() != null && source.aq().HasValueCore()) {
            target.b(new System.Nullable<bool>(source.aq().b()));
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.k(new System.Nullable<bool>(source.n().b()));
        }
        if (source.au() != null && source.au().HasValueCore()) {
            target.n(new System.Nullable<bool>(source.au().b()));
        }
        if (source.ao() != null && source.ao().HasValueCore()) {
            target.a(new System.Nullable<Mode3d>((Mode3d)source.ao().a()));
        }
        if (source.jrp() != null && source.jrp().HasValueCore()) {
            // This getter is named jrp and is used as it stands. Its value is unwrapped with b(),
            // like the other bool wrappers.
            target.c(new System.Nullable<bool>(source.jrp().b()));
        }
        if (source.z() != null && source.z().HasValueCore()) {
            // The float result is wrapped in Nullable<float>, the only float copied in this
            // direction.
            target.a(new System.Nullable<float>(source.z().a()));
        }
        if (source.an() != null && source.an().HasValueCore()) {
            target.d(new System.Nullable<bool>(source.an().b()));
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.r(source.p().a());
        }
        if (source.y() != null && source.y().HasValueCore()) {
            target.k(source.y().a());
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.a(new System.Nullable<ToggleState3>((ToggleState3)source.b().a()));
        }
        if (source.at() != null && source.at().HasValueCore()) {
            target.q(new System.Nullable<bool>(source.at().b()));
        }
        if (source.s() != null && source.s().HasValueCore()) {
            target.c(new System.Nullable<Step>((Step)source.s().a()));
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.s(new System.Nullable<bool>(source.a().b()));
        }
        if (source.ay() != null && source.ay().HasValueCore()) {
            target.m(new System.Nullable<bool>(source.ay().b()));
        }
        if (source.az() != null && source.az().HasValueCore()) {
            target.t(new System.Nullable<bool>(source.az().b()));
        }
        if (source.aw() != null && source.aw().HasValueCore()) {
            // The int result becomes Nullable<int>. It shares the setter name a with the long,
            // float, bool and enum overloads but is kept apart by type.
            target.a(new System.Nullable<int>(source.aw().a()));
        }
        if (source.ad() != null && source.ad().HasValueCore()) {
            target.j(source.ad().a());
        }
        if (source.@as() != null && source.@as().HasValueCore()) {
            target.o(new System.Nullable<bool>(source.@as().b()));
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.p(new System.Nullable<bool>(source.c().b()));
        }
        if (source.af() != null && source.af().HasValueCore()) {
            target.b(new System.Nullable<Step>((Step)source.af().a()));
        }
        if (source.a0() != null && source.a0().HasValueCore()) {
            target.a(new System.Nullable<long>(source.a0().a()));
        }
        if (source.w() != null && source.w().HasValueCore()) {
            target.l(source.w().a());
        }
        if (source.al() != null && source.al().HasValueCore()) {
            target.j(new System.Nullable<bool>(source.al().b()));
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.d(source.o().a());
        }
        if (source.am() != null && source.am().HasValueCore()) {
            target.n(source.am().a());
        }
        if (source.a5() != null && source.a5().HasValueCore()) {
            target.f(source.a5().a());
        }
        if (source.aj() != null && source.aj().HasValueCore()) {
            target.a(source.aj().a());
        }
        if (source.aa() != null && source.aa().HasValueCore()) {
            target.u(new System.Nullable<bool>(source.aa().b()));
        }
        if (source.ae() != null && source.ae().HasValueCore()) {
            target.l(new System.Nullable<bool>(source.ae().b()));
        }
        if (source.av() != null && source.av().HasValueCore()) {
            // A wrapper that is null or reports no value is skipped, so the SourceRecord property
            // keeps its earlier value and is not set to null.
            target.i(source.av().a());
        }
    }
    /// <summary>
    /// Applies the same present-only copy to eleven properties of Discount, writing them into
    /// SettingsTarget. Eight are strings wrapped with StringValue, two are bools wrapped with
    /// BoolConverter2, and one is an enum cast to ShadowType. Properties that are not set leave the
    /// matching SettingsTarget setting unchanged.
    /// </summary>
    public static void CopySettingsForward(Discount source, SettingsTarget target) {
        if (source.e() != null) {
            target.f(StringValue.a(source.e()));
        }
        if (source.c() != null) {
            target.d(StringValue.a(source.c()));
        }
        if (source.d() != null) {
            target.a(StringValue.a(source.d()));
        }
        if (source.h() != null) {
            target.b(StringValue.a(source.h()));
        }
        if (source.a().HasValue) {
            target.b(BoolConverter2.a(source.a().Value));
        }
        if (source.b() != null) {
            target.e(StringValue.a(source.b()));
        }
        if (source.k() != null) {
            target.c(StringValue.a(source.k()));
        }
        if (source.i().HasValue) {
            target.a(BoolConverter2.a(source.i().Value));
        }
        if (source.j() != null) {
            target.g(StringValue.a(source.j()));
        }
        if (source.f() != null) {
            target.h(StringValue.a(source.f()));
        }
        if (source.g().HasValue) {
            // The numeric enum value is cast to ShadowType before wrapping. An unnamed number is
            // carried through unchanged, without an exception.
            target.a(EnumConverter<ShadowType>.b((ShadowType)source.g().Value));
        }
    }
    /// <summary>
    /// Reverses CopySettingsForward for the same eleven properties. Each SettingsTarget wrapper
    /// must be non-null and report HasValueCore() before it is unwrapped. Bools are read with b()
    /// into Nullable&lt;bool&gt;, and other values are read with a().
    /// </summary>
    public static void CopySettingsBack(SettingsTarget source, Discount target) {
        if (source.s() != null && source.s().HasValueCore()) {
            target.f(source.s().a());
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.d(source.r().a());
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.a(source.q().a());
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.b(source.c().a());
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.b(new System.Nullable<bool>(source.o().b()));
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.e(source.p().a());
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.c(source.g().a());
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.a(new System.Nullable<bool>(source.b().b()));
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.g(source.j().a());
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.h(source.n().a());
        }
        if (source.a() != null && source.a().HasValueCore()) {
            // a() is cast to Status2 and wrapped in Nullable<Status2>. The cast keeps the
            // underlying number, so the result is only a named member if Status2 defines that
            // number.
            target.a(new System.Nullable<Status2>((Status2)source.a().a()));
        }
    }
    /// <summary>
    /// Forward copy from Shape2 into ExtendedTarget, using the same guard-convert-set pattern as
    /// CopySourceToTarget but with different getter names. Two properties are prepared differently
    /// from the rest: z is wrapped with Base64Value, and for bq the result of its f() is what gets
    /// wrapped. Unset properties leave the target untouched.
    /// </summary>
    public static void CopyExtendedSourceToTarget(Shape2 source, ExtendedTarget target) {
        if (source.@as() != null) {
            target.f(StringValue.a(source.@as()));
        }
        if (source.bp().HasValue) {
            target.h(BoolConverter2.a(source.bp().Value));
        }
        if (source.ba().HasValue) {
            target.i(BoolConverter2.a(source.ba().Value));
        }
        if (source.bo() != null) {
            target.s(StringValue.a(source.bo()));
        }
        if (source.ah().HasValue) {
            // The value is cast to ColorMode, as in the shorter forward method, and then passed to
            // the EnumConverter overload of target.a.
            target.a(EnumConverter<ColorMode>.b((ColorMode)source.ah().Value));
        }
        if (source.a5() != null) {
            target.o(StringValue.a(source.a5()));
        }
        if (source.bd() != null) {
            target.b(StringValue.a(source.bd()));
        }
        if (source.bb() != null) {
            target.j(StringValue.a(source.bb()));
        }
        if (source.al() != null) {
            target.g(StringValue.a(source.al()));
        }
        if (source.aw().HasValue) {
            target.r(BoolConverter2.a(source.aw().Value));
        }
        if (source.bh().HasValue) {
            target.e(BoolConverter2.a(source.bh().Value));
        }
        if (source.az() != null) {
            target.e(StringValue.a(source.az()));
        }
        if (source.am().HasValue) {
            target.g(BoolConverter2.a(source.am().Value));
        }
        if (source.ap().HasValue) {
            target.f(BoolConverter2.a(source.ap().Value));
        }
        if (source.bn().HasValue) {
            target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)source.bn().Value));
        }
        if (source.bc() != null) {
            target.c(StringValue.a(source.bc()));
        }
        if (source.au() != null) {
            target.t(StringValue.a(source.au()));
        }
        if (source.a4().HasValue) {
            target.d(LongConverter.a(source.a4().Value));
        }
        if (source.av().HasValue) {
            target.b(LongConverter.a(source.av().Value));
        }
        if (source.a1().HasValue) {
            target.c(LongConverter.a(source.a1().Value));
        }
        if (source.bm().HasValue) {
            target.a(BoolConverter2.a(source.bm().Value));
        }
        if (source.bg() != null) {
            target.v(StringValue.a(source.bg()));
        }
        if (source.z() != null) {
            target.a(Base64Value.a(source.z()));
        }
        if (source.ab() != null) {
            target.q(StringValue.a(source.ab()));
        }
        if (source.ai() != null) {
            target.r(StringValue.a(source.ai()));
        }
        if (source.a8().HasValue) {
            target.b(BoolConverter2.a(source.a8().Value));
        }
        if (source.af().HasValue) {
            target.k(BoolConverter2.a(source.af().Value));
        }
        if (source.at().HasValue) {
            target.n(BoolConverter2.a(source.at().Value));
        }
        if (source.bj().HasValue) {
            target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)source.bj().Value));
        }
        if (source.a0().HasValue) {
            target.c(BoolConverter2.a(source.a0().Value));
        }
        if (source.a3().HasValue) {
            target.a(FloatConverter.a(source.a3().Value));
        }
        if (source.ar().HasValue) {
            target.d(BoolConverter2.a(source.ar().Value));
        }
        if (source.ac() != null) {
            target.u(StringValue.a(source.ac()));
        }
        if (source.a7() != null) {
            target.m(StringValue.a(source.a7()));
        }
        if (source.bs().HasValue) {
            target.a(EnumConverter<SizingMode>.b((SizingMode)source.bs().Value));
        }
        if (source.aq().HasValue) {
            target.q(BoolConverter2.a(source.aq().Value));
        }
        if (source.ad().HasValue) {
            target.c(EnumConverter<ColorMode>.b((ColorMode)source.ad().Value));
        }
        if (source.ak().HasValue) {
            target.a(BoolConverter.a(source.ak().Value));
        }
        if (source.an().HasValue) {
            target.m(BoolConverter2.a(source.an().Value));
        }
        if (source.ay().HasValue) {
            target.s(BoolConverter2.a(source.ay().Value));
        }
        if (source.aj().HasValue) {
            // The IntConverter wrapper sends this value to the int overload of target.a.
            target.a(IntConverter.a(source.aj().Value));
        }
        if (source.a2() != null) {
            target.l(StringValue.a(source.a2()));
        }
        if (source.bf().HasValue) {
            target.o(BoolConverter2.a(source.bf().Value));
        }
        if (source.ax().HasValue) {
            target.p(BoolConverter2.a(source.ax().Value));
        }
        if (source.bi().HasValue) {
            target.b(EnumConverter<ColorMode>.b((ColorMode)source.bi().Value));
        }
        if (source.a6().HasValue) {
            target.a(LongConverter.a(source.a6().Value));
        }
        if (source.bl() != null) {
            target.n(StringValue.a(source.bl()));
        }
        if (source.ao().HasValue) {
            target.j(BoolConverter2.a(source.ao().Value));
        }
        if (source.ae() != null) {
            target.d(StringValue.a(source.ae()));
        }
        if (source.bq() != null) {
            // The null test covers what bq() returns. The string handed to StringValue.a is the
            // result of calling f() on that object, not the object itself.
            target.p(StringValue.a(source.bq().f()));
        }
        if (source.br() != null) {
            target.h(StringValue.a(source.br()));
        }
        if (source.be() != null) {
            target.a(StringValue.a(source.be()));
        }
        if (source.aa() != null) {
            target.i(StringValue.a(source.aa()));
        }
        if (source.a9().HasValue) {
            target.t(BoolConverter2.a(source.a9().Value));
        }
        if (source.ag().HasValue) {
            target.l(BoolConverter2.a(source.ag().Value));
        }
        if (source.bk() != null) {
            // This is the last optional copy. As everywhere in this method, a null bk() leaves
            // target.k's current value unchanged.
            target.k(StringValue.a(source.bk()));
        }
    }
}
