internal partial class PropertyCopier {
	/// <summary>
	/// Copies every set member of source into target; a null Nullable or a null string is skipped,
	/// so the matching target slot keeps whatever it held before. Members are converted one by one,
	/// so an exception from a converter leaves target partly written.
	/// </summary>
	public static void CopyToWriter(ProfileRecord source, TargetRecord3 target) {
		// A null source throws NullReferenceException here, on the first member read. A null
		// target throws only once some member has a value, so a source with every member empty and
		// a null target returns without error.
		if (source.IsEnabled.HasValue) {
			// Each set member is wrapped by a static converter chosen by its value type, such as
			// StringValue, BoolConverter2, LongConverter or an EnumConverter, then handed to a
			// target setter; nothing else is checked beyond HasValue or null.
			target.h(BoolConverter2.a(source.IsEnabled.Value));
		}
		if (source.IsSelected.HasValue) {
			target.i(BoolConverter2.a(source.IsSelected.Value));
		}
		if (source.Name != null) {
			// Only null is skipped: an empty string is not null, so it still passes through
			// StringValue.a.
			target.q(StringValue.a(source.Name));
		}
		if (source.Kind.HasValue) {
			// The enum cast is numeric and unchecked. Kind's underlying number becomes the
			// ColorMode value unchanged, so a number that names no ColorMode member is still
			// passed to the converter.
			target.a(EnumConverter<ColorMode>.b((ColorMode)source.Kind.Value));
		}
		if (source.Address != null) {
			// Setter letters are reused across value types: m takes a StringValue here and a
			// BoolConverter2 result for IsRequired. The argument's type, not the letter alone,
			// identifies the slot being written.
			target.m(StringValue.a(source.Address));
		}
		if (source.Email != null) {
			target.b(StringValue.a(source.Email));
		}
		if (source.Phone != null) {
			target.g(StringValue.a(source.Phone));
		}
		if (source.City != null) {
			target.e(StringValue.a(source.City));
		}
		if (source.IsVerified.HasValue) {
			// r takes this flag, and Reference later passes a StringValue to r as well.
			target.r(BoolConverter2.a(source.IsVerified.Value));
		}
		if (source.IsApproved.HasValue) {
			// e was already called with a StringValue for City. Which e overload runs for each
			// call depends on the result types of StringValue.a and BoolConverter2.a.
			target.e(BoolConverter2.a(source.IsApproved.Value));
		}
		if (source.Province != null) {
			target.o(StringValue.a(source.Province));
		}
		if (source.IsActive.HasValue) {
			target.g(BoolConverter2.a(source.IsActive.Value));
		}
		if (source.IsDeleted.HasValue) {
			target.f(BoolConverter2.a(source.IsDeleted.Value));
		}
		if (source.Category.HasValue) {
			// The setter name a is overloaded by argument type here; the converter's result type
			// picks which slot is written, so changing a converter type moves the value to a
			// different slot.
			target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)source.Category.Value));
		}
		if (source.Code != null) {
			target.c(StringValue.a(source.Code));
		}
		if (source.Reference != null) {
			target.r(StringValue.a(source.Reference));
		}
		if (source.CreatedTicks.HasValue) {
			// The three tick members go to d, b and c through LongConverter.a. Those same letters
			// also take strings, flags and enum converters elsewhere in this method.
			target.d(LongConverter.a(source.CreatedTicks.Value));
		}
		if (source.UpdatedTicks.HasValue) {
			target.b(LongConverter.a(source.UpdatedTicks.Value));
		}
		if (source.ExpiresTicks.HasValue) {
			target.c(LongConverter.a(source.ExpiresTicks.Value));
		}
		if (source.IsPinned.HasValue) {
			// IsPinned's flag goes to a, as does IsExported's through BoolConverter, so two bool
			// members share a letter and differ only by converter.
			target.a(BoolConverter2.a(source.IsPinned.Value));
		}
		if (source.Comment != null) {
			target.p(StringValue.a(source.Comment));
		}
		if (source.IsLocked.HasValue) {
			target.b(BoolConverter2.a(source.IsLocked.Value));
		}
		if (source.IsHidden.HasValue) {
			target.k(BoolConverter2.a(source.IsHidden.Value));
		}
		if (source.IsFeatured.HasValue) {
			target.n(BoolConverter2.a(source.IsFeatured.Value));
		}
		if (source.Priority.HasValue) {
			// As with Kind, Priority's number is reinterpreted as a HorizontalAlign value by a
			// plain cast before conversion.
			target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)source.Priority.Value));
		}
		if (source.IsArchived.HasValue) {
			target.c(BoolConverter2.a(source.IsArchived.Value));
		}
		if (source.Weight.HasValue) {
			// Weight reaches a through FloatConverter. Across this method, a receives enum, bool,
			// float, int, long and string conversions.
			target.a(FloatConverter.a(source.Weight.Value));
		}
		if (source.IsDraft.HasValue) {
			target.d(BoolConverter2.a(source.IsDraft.Value));
		}
		if (source.Summary != null) {
			target.s(StringValue.a(source.Summary));
		}
		if (source.Tag != null) {
			target.k(StringValue.a(source.Tag));
		}
		if (source.Level.HasValue) {
			// Level's number is carried into SizingMode by the cast, just as Category's is into
			// ConnectorStyle2.
			target.a(EnumConverter<SizingMode>.b((SizingMode)source.Level.Value));
		}
		if (source.IsShared.HasValue) {
			target.q(BoolConverter2.a(source.IsShared.Value));
		}
		if (source.Origin.HasValue) {
			// Origin and Source go through the same ColorMode converter as Kind but into setters c
			// and b instead of a, so each keeps its own slot.
			target.c(EnumConverter<ColorMode>.b((ColorMode)source.Origin.Value));
		}
		if (source.IsExported.HasValue) {
			// IsExported uses BoolConverter rather than BoolConverter2, unlike every other flag;
			// the a overload chosen depends on that converter's result type.
			target.a(BoolConverter.a(source.IsExported.Value));
		}
		if (source.IsRequired.HasValue) {
			target.m(BoolConverter2.a(source.IsRequired.Value));
		}
		if (source.IsMuted.HasValue) {
			target.s(BoolConverter2.a(source.IsMuted.Value));
		}
		if (source.Rank.HasValue) {
			// Rank is the only member written through IntConverter.
			target.a(IntConverter.a(source.Rank.Value));
		}
		if (source.FirstName != null) {
			target.j(StringValue.a(source.FirstName));
		}
		if (source.LastName != null) {
			target.i(StringValue.a(source.LastName));
		}
		if (source.IsConfirmed.HasValue) {
			target.o(BoolConverter2.a(source.IsConfirmed.Value));
		}
		if (source.IsTrusted.HasValue) {
			target.p(BoolConverter2.a(source.IsTrusted.Value));
		}
		if (source.Source.HasValue) {
			target.b(EnumConverter<ColorMode>.b((ColorMode)source.Source.Value));
		}
		if (source.SizeBytes.HasValue) {
			// SizeBytes also reaches a, via LongConverter, while the other long members use b, c
			// and d.
			target.a(LongConverter.a(source.SizeBytes.Value));
		}
		if (source.Nickname != null) {
			target.l(StringValue.a(source.Nickname));
		}
		if (source.IsRemote.HasValue) {
			target.j(BoolConverter2.a(source.IsRemote.Value));
		}
		if (source.Department != null) {
			target.d(StringValue.a(source.Department));
		}
		if (source.Team != null) {
			target.n(StringValue.a(source.Team));
		}
		if (source.Street != null) {
			target.f(StringValue.a(source.Street));
		}
		if (source.Title != null) {
			// Each string member uses its own letter, and Title is the one sent to a.
			target.a(StringValue.a(source.Title));
		}
		if (source.IsOptional.HasValue) {
			target.t(BoolConverter2.a(source.IsOptional.Value));
		}
		if (source.IsVisibleToAll.HasValue) {
			target.l(BoolConverter2.a(source.IsVisibleToAll.Value));
		}
		if (source.Website != null) {
			target.h(StringValue.a(source.Website));
		}
	}

	/// <summary>
	/// Reverse of CopyToWriter: a target member is assigned only when the slot object exists and
	/// its au() check passes, so absent or unset slots leave the ProfileRecord member unchanged
	/// rather than clearing it.
	/// </summary>
	public static void CopyToSource(TargetRecord3 source, ProfileRecord target) {
		// Each slot getter is called again for the null test, the HasValueCore test and the read,
		// rather than being held in a local. Flag slots are read through b() and all other slots
		// through a().
		if (source.ay() != null && source.ay().HasValueCore()) {
			// Slot letters on this side do not mirror the writer's setters: IsEnabled is written
			// through h but read from ay(), so each member must be traced through its own getter.
			target.IsEnabled = source.ay().b();
		}
		// A null source throws at the first ay() call. A null target throws only when some slot
		// passes both tests.
		if (source.w() != null && source.w().HasValueCore()) {
			target.IsSelected = source.w().b();
		}
		if (source.q() != null && source.q().HasValueCore()) {
			target.Name = source.q().a();
		}
		if (source.j() != null && source.j().HasValueCore()) {
			// The raw value is cast to Step, while CopyToWriter converts Kind through ColorMode; a
			// round trip depends on both enumerations sharing the same underlying numbers.
			target.Kind = (Step)source.j().a();
		}
		if (source.a3() != null && source.a3().HasValueCore()) {
			target.Address = source.a3().a();
		}
		if (source.a7() != null && source.a7().HasValueCore()) {
			target.Email = source.a7().a();
		}
		if (source.a2() != null && source.a2().HasValueCore()) {
			target.Phone = source.a2().a();
		}
		if (source.a5() != null && source.a5().HasValueCore()) {
			target.City = source.a5().a();
		}
		if (source.u() != null && source.u().HasValueCore()) {
			target.IsVerified = source.u().b();
		}
		if (source.ao() != null && source.ao().HasValueCore()) {
			target.IsApproved = source.ao().b();
		}
		if (source.ah() != null && source.ah().HasValueCore()) {
			target.Province = source.ah().a();
		}
		if (source.aj() != null && source.aj().HasValueCore()) {
			target.IsActive = source.aj().b();
		}
		if (source.ab() != null && source.ab().HasValueCore()) {
			target.IsDeleted = source.ab().b();
		}
		if (source.ag() != null && source.ag().HasValueCore()) {
			// Cast to FourStepKind here against ConnectorStyle2 on the writing side; values must
			// line up numerically for Category to survive a round trip.
			target.Category = (FourStepKind)source.ag().a();
		}
		// au() is both a slot getter on the record and the presence check on each slot, so this
		// line calls it twice with different meanings.
		if (source.au() != null && source.au().HasValueCore()) {
			target.Code = source.au().a();
		}
		if (source.r() != null && source.r().HasValueCore()) {
			target.Reference = source.r().a();
		}
		if (source.af() != null && source.af().HasValueCore()) {
			// CreatedTicks, UpdatedTicks and ExpiresTicks come from af(), aa() and a4(), although
			// they are written through the d, b and c setters.
			target.CreatedTicks = source.af().a();
		}
		if (source.aa() != null && source.aa().HasValueCore()) {
			target.UpdatedTicks = source.aa().a();
		}
		if (source.a4() != null && source.a4().HasValueCore()) {
			target.ExpiresTicks = source.a4().a();
		}
		if (source.t() != null && source.t().HasValueCore()) {
			target.IsPinned = source.t().b();
		}
		if (source.g() != null && source.g().HasValueCore()) {
			target.Comment = source.g().a();
		}
		if (source.ap() != null && source.ap().HasValueCore()) {
			target.IsLocked = source.ap().b();
		}
		if (source.n() != null && source.n().HasValueCore()) {
			target.IsHidden = source.n().b();
		}
		if (source.av() != null && source.av().HasValueCore()) {
			target.IsFeatured = source.av().b();
		}
		if (source.an() != null && source.an().HasValueCore()) {
			// Priority is read as Mode3d but written through HorizontalAlign, so the two
			// enumerations must agree on numeric values.
			target.Priority = (Mode3d)source.an().a();
		}
		if (source.ar() != null && source.ar().HasValueCore()) {
			target.IsArchived = source.ar().b();
		}
		if (source.y() != null && source.y().HasValueCore()) {
			// Weight is read through a(), like strings, because only flag slots use b(). It is
			// assigned as a() returns it, with no converter on this side.
			target.Weight = source.y().a();
		}
		if (source.am() != null && source.am().HasValueCore()) {
			target.IsDraft = source.am().b();
		}
		if (source.p() != null && source.p().HasValueCore()) {
			target.Summary = source.p().a();
		}
		if (source.x() != null && source.x().HasValueCore()) {
			target.Tag = source.x().a();
		}
		if (source.b() != null && source.b().HasValueCore()) {
			// Level is read as ToggleState3 but written through SizingMode; the same numeric
			// agreement applies.
			target.Level = (ToggleState3)source.b().a();
		}
		if (source.at() != null && source.at().HasValueCore()) {
			target.IsShared = source.at().b();
		}
		if (source.s() != null && source.s().HasValueCore()) {
			target.Origin = (Step)source.s().a();
		}
		if (source.a() != null && source.a().HasValueCore()) {
			// a() here is the slot getter for IsExported. Being a flag slot, it is read with b().
			target.IsExported = source.a().b();
		}
		if (source.az() != null && source.az().HasValueCore()) {
			target.IsRequired = source.az().b();
		}
		if (source.a0() != null && source.a0().HasValueCore()) {
			target.IsMuted = source.a0().b();
		}
		if (source.ax() != null && source.ax().HasValueCore()) {
			// Rank comes back from ax() and SizeBytes from a1() without any converter, the reverse
			// of the IntConverter and LongConverter wrapping used when writing.
			target.Rank = source.ax().a();
		}
		if (source.ac() != null && source.ac().HasValueCore()) {
			target.FirstName = source.ac().a();
		}
		if (source.aq() != null && source.aq().HasValueCore()) {
			target.LastName = source.aq().a();
		}
		// @as escapes the C# keyword as so it can be used as a method name.
		if (source.@as() != null && source.@as().HasValueCore()) {
			target.IsConfirmed = source.@as().b();
		}
		if (source.c() != null && source.c().HasValueCore()) {
			target.IsTrusted = source.c().b();
		}
		if (source.ae() != null && source.ae().HasValueCore()) {
			target.Source = (Step)source.ae().a();
		}
		if (source.a1() != null && source.a1().HasValueCore()) {
			target.SizeBytes = source.a1().a();
		}
		if (source.v() != null && source.v().HasValueCore()) {
			target.Nickname = source.v().a();
		}
		if (source.ak() != null && source.ak().HasValueCore()) {
			target.IsRemote = source.ak().b();
		}
		if (source.o() != null && source.o().HasValueCore()) {
			target.Department = source.o().a();
		}
		if (source.al() != null && source.al().HasValueCore()) {
			target.Team = source.al().a();
		}
		if (source.a6() != null && source.a6().HasValueCore()) {
			target.Street = source.a6().a();
		}
		if (source.ai() != null && source.ai().HasValueCore()) {
			// Title is read from ai(), not from a slot named a, though it was written through a.
			target.Title = source.ai().a();
		}
		if (source.z() != null && source.z().HasValueCore()) {
			target.IsOptional = source.z().b();
		}
		if (source.ad() != null && source.ad().HasValueCore()) {
			target.IsVisibleToAll = source.ad().b();
		}
		// Because unset slots are skipped, calling this on a reused ProfileRecord mixes values
		// from earlier calls with values from this source.
		if (source.aw() != null && source.aw().HasValueCore()) {
			target.Website = source.aw().a();
		}
	}

	/// <summary>
	/// Same mapping as CopyToWriter for the alternate record pair, with getters instead of
	/// properties; a null string or a Nullable without a value is skipped, leaving that target slot
	/// as it was.
	/// </summary>
	public static void CopyToAltWriter(SourceAltRecord source, TargetAltRecord target) {
		// Each getter is called twice, once for HasValue and once for Value, so its result is not
		// cached. String getters are likewise called twice, for the null test and for the
		// conversion.
		if (source.ax().HasValue) {
			// A null source throws at ax(). A null target throws only when some member is set.
			target.h(BoolConverter2.a(source.ax().Value));
		}
		if (source.ag().HasValue) {
			target.i(BoolConverter2.a(source.ag().Value));
		}
		if (source.at() != null) {
			// The string setter letters differ from CopyToWriter's at the same positions: the
			// third member goes to p here but to q there. Lines cannot be copied between the two
			// methods unchanged.
			target.p(StringValue.a(source.at()));
		}
		if (source.h().HasValue) {
			// h() is cast to ColorMode by number, like Kind in CopyToWriter. @as(), r() and ay()
			// likewise feed ConnectorStyle2, HorizontalAlign and SizingMode.
			target.a(EnumConverter<ColorMode>.b((ColorMode)source.h().Value));
		}
		if (source.ao() != null) {
			target.l(StringValue.a(source.ao()));
		}
		if (source.ai() != null) {
			target.b(StringValue.a(source.ai()));
		}
		if (source.ah() != null) {
			target.g(StringValue.a(source.ah()));
		}
		if (source.m() != null) {
			target.e(StringValue.a(source.m()));
		}
		if (source.v().HasValue) {
			target.r(BoolConverter2.a(source.v().Value));
		}
		if (source.am().HasValue) {
			target.e(BoolConverter2.a(source.am().Value));
		}
		if (source.ab() != null) {
			target.n(StringValue.a(source.ab()));
		}
		if (source.n().HasValue) {
			target.g(BoolConverter2.a(source.n().Value));
		}
		if (source.ae().HasValue) {
			target.f(BoolConverter2.a(source.ae().Value));
		}
		if (source.@as().HasValue) {
			target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)source.@as().Value));
		}
		if (source.aj() != null) {
			target.c(StringValue.a(source.aj()));
		}
		if (source.t() != null) {
			target.q(StringValue.a(source.t()));
		}
		if (source.ad().HasValue) {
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
		if (source.j() != null) {
			target.o(StringValue.a(source.j()));
		}
		if (source.l().HasValue) {
			target.b(BoolConverter2.a(source.l().Value));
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
			// ac() goes through FloatConverter and k() later through IntConverter, both into the
			// overloaded a setter.
			target.a(FloatConverter.a(source.ac().Value));
		}
		if (source.q().HasValue) {
			target.d(BoolConverter2.a(source.q().Value));
		}
		if (source.a() != null) {
			target.r(StringValue.a(source.a()));
		}
		if (source.al() != null) {
			target.j(StringValue.a(source.al()));
		}
		if (source.ay().HasValue) {
			target.a(EnumConverter<SizingMode>.b((SizingMode)source.ay().Value));
		}
		if (source.p().HasValue) {
			target.q(BoolConverter2.a(source.p().Value));
		}
		if (source.b().HasValue) {
			target.c(EnumConverter<ColorMode>.b((ColorMode)source.b().Value));
		}
		if (source.e().HasValue) {
			// As in CopyToWriter, this one flag goes through BoolConverter instead of
			// BoolConverter2, which selects a different a overload.
			target.a(BoolConverter.a(source.e().Value));
		}
		if (source.an().HasValue) {
			target.m(BoolConverter2.a(source.an().Value));
		}
		if (source.x().HasValue) {
			target.s(BoolConverter2.a(source.x().Value));
		}
		if (source.k().HasValue) {
			target.a(IntConverter.a(source.k().Value));
		}
		if (source.g() != null) {
			target.i(StringValue.a(source.g()));
		}
		if (source.ak().HasValue) {
			target.o(BoolConverter2.a(source.ak().Value));
		}
		if (source.w().HasValue) {
			target.p(BoolConverter2.a(source.w().Value));
		}
		if (source.i().HasValue) {
			target.b(EnumConverter<ColorMode>.b((ColorMode)source.i().Value));
		}
		if (source.c().HasValue) {
			// c() is the one long getter routed to a; ad(), u() and aa() go to d, b and c.
			target.a(LongConverter.a(source.c().Value));
		}
		if (source.aq() != null) {
			target.k(StringValue.a(source.aq()));
		}
		if (source.o().HasValue) {
			target.j(BoolConverter2.a(source.o().Value));
		}
		if (source.au() != null) {
			target.d(StringValue.a(source.au()));
		}
		if (source.av() != null) {
			target.m(StringValue.a(source.av()));
		}
		if (source.y() != null) {
			target.f(StringValue.a(source.y()));
		}
		if (source.f() != null) {
			// Each string getter has its own setter letter, and f() is the one sent to a.
			target.a(StringValue.a(source.f()));
		}
		if (source.af().HasValue) {
			target.t(BoolConverter2.a(source.af().Value));
		}
		if (source.aw().HasValue) {
			target.l(BoolConverter2.a(source.aw().Value));
		}
		// Each block runs on its own, so an exception from a converter or setter partway through
		// leaves the earlier setters already applied to target.
		if (source.ap() != null) {
			target.h(StringValue.a(source.ap()));
		}
	}

	/// <summary>
	/// Reverse of CopyToAltWriter: each setter on SourceAltRecord runs only for a slot that exists
	/// and passes au(); other members keep their previous values.
	/// </summary>
	public static void CopyToAltSource(TargetAltRecord source, SourceAltRecord target) {
		// SourceAltRecord setters are overloaded like the writer's. a receives the enum casts, a
		// flag from t(), and the a() values of y(), aw(), a0() and ai(), so the argument type
		// selects the member.
		if (source.ax() != null && source.ax().HasValueCore()) {
			// A null source throws at the first ax() call. A null target is reached only when a
			// slot passes both tests.
			target.h(source.ax().b());
		}
		if (source.w() != null && source.w().HasValueCore()) {
			target.i(source.w().b());
		}
		if (source.q() != null && source.q().HasValueCore()) {
			target.p(source.q().a());
		}
		if (source.j() != null && source.j().HasValueCore()) {
			// Enumeration slots are cast straight to the reading-side types Step, FourStepKind,
			// Mode3d and ToggleState3, while writing uses other enumeration types, so numeric
			// values must match on both sides.
			target.a((Step)source.j().a());
		}
		if (source.a2() != null && source.a2().HasValueCore()) {
			target.l(source.a2().a());
		}
		if (source.a6() != null && source.a6().HasValueCore()) {
			target.b(source.a6().a());
		}
		if (source.a1() != null && source.a1().HasValueCore()) {
			target.g(source.a1().a());
		}
		if (source.a4() != null && source.a4().HasValueCore()) {
			target.e(source.a4().a());
		}
		if (source.u() != null && source.u().HasValueCore()) {
			target.r(source.u().b());
		}
		if (source.ao() != null && source.ao().HasValueCore()) {
			// e is called twice in this method, once with a4().a() and once with ao().b(). The
			// result types of those reads decide which e overload each call reaches.
			target.e(source.ao().b());
		}
		if (source.ah() != null && source.ah().HasValueCore()) {
			target.n(source.ah().a());
		}
		if (source.aj() != null && source.aj().HasValueCore()) {
			target.g(source.aj().b());
		}
		if (source.ab() != null && source.ab().HasValueCore()) {
			target.f(source.ab().b());
		}
		if (source.ag() != null && source.ag().HasValueCore()) {
			// FourStepKind takes the slot's number directly, the same numeric reinterpretation
			// CopyToSource applies to Category.
			target.a((FourStepKind)source.ag().a());
		}
		if (source.at() != null && source.at().HasValueCore()) {
			target.c(source.at().a());
		}
		if (source.r() != null && source.r().HasValueCore()) {
			target.q(source.r().a());
		}
		if (source.af() != null && source.af().HasValueCore()) {
			target.d(source.af().a());
		}
		if (source.aa() != null && source.aa().HasValueCore()) {
			target.b(source.aa().a());
		}
		if (source.a3() != null && source.a3().HasValueCore()) {
			target.c(source.a3().a());
		}
		if (source.t() != null && source.t().HasValueCore()) {
			target.a(source.t().b());
		}
		if (source.g() != null && source.g().HasValueCore()) {
			target.o(source.g().a());
		}
		if (source.ap() != null && source.ap().HasValueCore()) {
			target.b(source.ap().b());
		}
		if (source.n() != null && source.n().HasValueCore()) {
			target.k(source.n().b());
		}
		if (source.au() != null && source.au().HasValueCore()) {
			// au() here is read with b() as a flag, while in CopyToSource the au() slot of
			// TargetRecord3 is read with a(). The two record types give the same letter different
			// meanings.
			target.n(source.au().b());
		}
		if (source.an() != null && source.an().HasValueCore()) {
			target.a((Mode3d)source.an().a());
		}
		if (source.aq() != null && source.aq().HasValueCore()) {
			target.c(source.aq().b());
		}
		if (source.y() != null && source.y().HasValueCore()) {
			target.a(source.y().a());
		}
		if (source.am() != null && source.am().HasValueCore()) {
			target.d(source.am().b());
		}
		if (source.p() != null && source.p().HasValueCore()) {
			target.r(source.p().a());
		}
		if (source.x() != null && source.x().HasValueCore()) {
			target.j(source.x().a());
		}
		if (source.b() != null && source.b().HasValueCore()) {
			target.a((ToggleState3)source.b().a());
		}
		if (source.@as() != null && source.@as().HasValueCore()) {
			target.q(source.@as().b());
		}
		if (source.s() != null && source.s().HasValueCore()) {
			target.c((Step)source.s().a());
		}
		if (source.a() != null && source.a().HasValueCore()) {
			target.s(source.a().b());
		}
		if (source.ay() != null && source.ay().HasValueCore()) {
			target.m(source.ay().b());
		}
		if (source.az() != null && source.az().HasValueCore()) {
			target.t(source.az().b());
		}
		if (source.aw() != null && source.aw().HasValueCore()) {
			target.a(source.aw().a());
		}
		if (source.ac() != null && source.ac().HasValueCore()) {
			target.i(source.ac().a());
		}
		if (source.ar() != null && source.ar().HasValueCore()) {
			target.o(source.ar().b());
		}
		if (source.c() != null && source.c().HasValueCore()) {
			target.p(source.c().b());
		}
		if (source.ae() != null && source.ae().HasValueCore()) {
			// Enum casts here are unchecked: any number stored in the slot becomes a Step, even
			// one that names no Step member.
			target.b((Step)source.ae().a());
		}
		if (source.a0() != null && source.a0().HasValueCore()) {
			target.a(source.a0().a());
		}
		if (source.v() != null && source.v().HasValueCore()) {
			target.k(source.v().a());
		}
		if (source.ak() != null && source.ak().HasValueCore()) {
			target.j(source.ak().b());
		}
		if (source.o() != null && source.o().HasValueCore()) {
			target.d(source.o().a());
		}
		if (source.al() != null && source.al().HasValueCore()) {
			target.m(source.al().a());
		}
		if (source.a5() != null && source.a5().HasValueCore()) {
			target.f(source.a5().a());
		}
		if (source.ai() != null && source.ai().HasValueCore()) {
			target.a(source.ai().a());
		}
		if (source.z() != null && source.z().HasValueCore()) {
			target.u(source.z().b());
		}
		if (source.ad() != null && source.ad().HasValueCore()) {
			target.l(source.ad().b());
		}
		// Members whose slot is missing or fails HasValueCore are never touched, so this can merge
		// a partly filled TargetAltRecord into an existing SourceAltRecord.
		if (source.av() != null && source.av().HasValueCore()) {
			target.h(source.av().a());
		}
	}
}
