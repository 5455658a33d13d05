internal partial class PropertyCopier {
    /// <summary>
    /// Copies each scalar property that is present on the source into the target, then rebuilds
    /// border child objects from the source's child elements. A property counts as present only
    /// when its getter returns a non-null wrapper whose HasValueCore() is true. Otherwise the
    /// target's setter is not called, so whatever the target already holds stays as it is rather
    /// than being cleared. Enumerated values are read with a() and explicitly cast to the target's
    /// type, and flags are read with b() and wrapped in a Nullable&lt;bool&gt;.
    /// </summary>
    public static void CopyAllProperties(DetailSink source, DetailSource target) {
        if (source.y() != null && source.y().HasValueCore()) {
            target.f(source.y().a());
        }
        if (source.ai() != null && source.ai().HasValueCore()) {
            target.c(source.ai().a());
        }
        if (source.z() != null && source.z().HasValueCore()) {
            target.i(source.z().a());
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.m(source.j().a());
        }
        if (source.ao() != null && source.ao().HasValueCore()) {
            // Stage, BorderStyle2 and LimitValue each reach the target through two setters of the
            // same type: b here, and a further down for ah, t and a. Only the method letter
            // decides which target property receives the value, so exchanging a pair would still
            // compile.
            target.b(new System.Nullable<Stage>((Stage)source.ao().a()));
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.b(new System.Nullable<BorderStyle2>((BorderStyle2)source.b().a()));
        }
        if (source.u() != null && source.u().HasValueCore()) {
            target.b(new System.Nullable<LimitValue>((LimitValue)source.u().a()));
        }
        if (source.aa() != null && source.aa().HasValueCore()) {
            target.a(new System.Nullable<CellAlignment>((CellAlignment)source.aa().a()));
        }
        if (source.ag() != null && source.ag().HasValueCore()) {
            target.a(new System.Nullable<Bits>((Bits)source.ag().a()));
        }
        if (source.af() != null && source.af().HasValueCore()) {
            target.d(new System.Nullable<bool>(source.af().b()));
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.b(source.g().a());
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.h(source.q().a());
        }
        if (source.am() != null && source.am().HasValueCore()) {
            target.a(new System.Nullable<bool>(source.am().b()));
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.a(new System.Nullable<Mode3e>((Mode3e)source.c().a()));
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.e(source.o().a());
        }
        if (source.an() != null && source.an().HasValueCore()) {
            target.c(new System.Nullable<bool>(source.an().b()));
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.a(new System.Nullable<Option>((Option)source.p().a()));
        }
        if (source.ac() != null && source.ac().HasValueCore()) {
            target.a(new System.Nullable<Shade2>((Shade2)source.ac().a()));
        }
        if (source.ab() != null && source.ab().HasValueCore()) {
            target.d(source.ab().a());
        }
        if (source.aj() != null && source.aj().HasValueCore()) {
            target.b(new System.Nullable<bool>(source.aj().b()));
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.k(source.r().a());
        }
        if (source.x() != null && source.x().HasValueCore()) {
            target.g(source.x().a());
        }
        if (source.v() != null && source.v().HasValueCore()) {
            target.j(source.v().a());
        }
        if (source.ah() != null && source.ah().HasValueCore()) {
            target.a(new System.Nullable<Stage>((Stage)source.ah().a()));
        }
        if (source.t() != null && source.t().HasValueCore()) {
            target.a(new System.Nullable<BorderStyle2>((BorderStyle2)source.t().a()));
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.a(new System.Nullable<LimitValue>((LimitValue)source.a().a()));
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.a(source.n().a());
        }
        if (source.w() != null && source.w().HasValueCore()) {
            target.l(source.w().a());
        }
        // Only the five names below are handled, and any other child element is passed over with
        // no effect. Each match first installs a fresh border object on the target and then fills
        // it through the matching target getter. The setter call must therefore stay before the
        // getter so that the converter writes into the new object.
        foreach (XmlNode node in source.ChildNodeArray()) {
            switch (node.ElementLocalName()) {
            case "bottom":
                target.a(new BottomBorder3());
                // The node is cast through object to the converter's parameter type. This compiles
                // for any type but throws InvalidCastException at run time if the node is not
                // actually of that type.
                BorderCopier.ConvertArvToLc((BottomBorderTarget)(object)node, target.b());
                break;
            case "column":
                target.a(new ExtendedOptions());
                BorderCopier.ConvertA08ToB6b((ColumnBorderTarget)(object)node, target.t());
                break;
            case "left":
                target.a(new RecordExtension());
                BorderCopier.ConvertFmToBkd((LeftBorderTarget)(object)node, target.v());
                break;
            case "right":
                target.a(new AuditRecord());
                BorderCopier.ConvertAiyToAw5((RightBorderTarget)(object)node, target.m());
                break;
            case "top":
                target.a(new DefaultHandler2());
                BorderCopier.ConvertA51ToDh((TopBorderTarget)(object)node, target.o());
                break;
            }
        }
    }

    /// <summary>
    /// Copies three text fields and one flag from a Billing into a BorderTarget2, wrapping text
    /// with StringValue.a and the flag with BoolConverter2.a. A null string or a flag without a
    /// value is skipped, leaving the target's property untouched.
    /// </summary>
    public static void CopyBorderToTarget(Billing source, BorderTarget2 target) {
        if (source.b() != null) {
            target.c(StringValue.a(source.b()));
        }
        if (source.d() != null) {
            target.a(StringValue.a(source.d()));
        }
        System.Nullable<bool> flag = source.a();
        if (flag.HasValue) {
            target.a(BoolConverter2.a(source.a().Value));
        }
        if (source.c() != null) {
            target.b(StringValue.a(source.c()));
        }
    }

    /// <summary>
    /// Copies in the opposite direction to CopyBorderToTarget, from BorderTarget2 into Billing,
    /// unwrapping text with a() and the flag with b(). A wrapper that is null or reports no value
    /// leaves the Billing field as it was.
    /// </summary>
    public static void CopyBorderFromSource(BorderTarget2 source, Billing target) {
        if (source.b() != null && source.b().HasValueCore()) {
            target.c(source.b().a());
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.a(source.a().a());
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.a(new System.Nullable<bool>(source.c().b()));
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.b(source.g().a());
        }
    }

    /// <summary>
    /// Copies five nullable flags and three strings from a CellSet into a CellTarget2, following
    /// the same skip-when-absent rule as CopyBorderToTarget. Each flag is converted with
    /// BoolConverter2.a only when it has a value, and each string is wrapped with StringValue.a
    /// only when non-null. For example, a CellSet whose a() is null and whose e() is "x" leaves
    /// target.d uncalled and passes StringValue.a("x") to target.b.
    /// </summary>
    public static void CopyCellProperties(CellSet source, CellTarget2 target) {
        System.Nullable<bool> first = source.a();
        if (first.HasValue) {
            target.d(BoolConverter2.a(source.a().Value));
        }
        System.Nullable<bool> second = source.f();
        if (second.HasValue) {
            target.a(BoolConverter2.a(source.f().Value));
        }
        if (source.e() != null) {
            target.b(StringValue.a(source.e()));
        }
        System.Nullable<bool> third = source.h();
        if (third.HasValue) {
            target.c(BoolConverter2.a(source.h().Value));
        }
        if (source.b() != null) {
            target.c(StringValue.a(source.b()));
        }
        if (source.g() != null) {
            target.a(StringValue.a(source.g()));
        }
        System.Nullable<bool> fourth = source.c();
        if (fourth.HasValue) {
            target.e(BoolConverter2.a(source.c().Value));
        }
        System.Nullable<bool> fifth = source.d();
        if (fifth.HasValue) {
            target.b(BoolConverter2.a(source.d().Value));
        }
    }

    /// <summary>
    /// Copies from CellTarget2 back into CellSet. Five wrappers are read with b() and passed on as
    /// Nullable&lt;bool&gt;, and three are read with a() as text. Any wrapper that is null or has
    /// no value is skipped.
    /// </summary>
    public static void CopyCellPropertiesBack(CellTarget2 source, CellSet target) {
        if (source.o() != null && source.o().HasValueCore()) {
            target.d(new System.Nullable<bool>(source.o().b()));
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.a(new System.Nullable<bool>(source.g().b()));
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.b(source.c().a());
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.c(new System.Nullable<bool>(source.b().b()));
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.c(source.a().a());
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.a(source.p().a());
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.e(new System.Nullable<bool>(source.j().b()));
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.b(new System.Nullable<bool>(source.n().b()));
        }
    }
}
