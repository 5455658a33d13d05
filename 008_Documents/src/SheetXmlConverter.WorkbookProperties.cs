/*
 * Copies workbook-level settings between the spreadsheet model and its XML element wrappers in
 * both directions. Workbook properties, workbook protection and the workbook view each have a
 * Write method (model to element) and a Read method (element to model). Every transfer is guarded,
 * so only values set on the source are copied, and anything unset leaves the target's existing
 * value in place. Most integers are cast to uint on the way out, and enums are converted by
 * casting their underlying numbers. The method pairs share no state and can be called in any
 * order.
 */
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Writes a workbook property to the element only when it holds a value. When a property is
    /// null its setter is skipped, so an attribute already on the element is neither cleared nor
    /// overwritten. The setter letters used here differ from the getter letters
    /// ReadWorkbookProperties uses for the same property (AllowRefreshQuery is written through k
    /// but read through j). Adding a property therefore needs a matching entry on both sides.
    /// </summary>
    public static void WriteWorkbookProperties(Workbook workbook, WorkbookPropertiesElement properties)
    {
        if (workbook.AllowRefreshQuery.HasValue)
        { properties.k(BoolValue.a(workbook.AllowRefreshQuery.Value)); }
        if (workbook.AutoCompressPictures.HasValue)
        { properties.o(BoolValue.a(workbook.AutoCompressPictures.Value)); }
        if (workbook.BackupFile.HasValue)
        { properties.g(BoolValue.a(workbook.BackupFile.Value)); }
        if (workbook.CheckCompatibility.HasValue)
        { properties.n(BoolValue.a(workbook.CheckCompatibility.Value)); }
        // CodeName is a reference type, so null rather than HasValue marks it as unset.
        if (workbook.CodeName != null)
        { properties.a(StringValue.a(workbook.CodeName)); }
        if (workbook.Date1904.HasValue)
        { properties.f(BoolValue.a(workbook.Date1904.Value)); }
        if (workbook.DateCompatibility.HasValue)
        { properties.j(BoolValue.a(workbook.DateCompatibility.Value)); }
        // The int is cast to uint. Under unchecked conversion a negative version such as -1
        // becomes 4294967295, and the int cast in ReadWorkbookProperties turns it back into -1.
        if (workbook.DefaultThemeVersion.HasValue)
        { properties.a(UIntValue.a((uint)workbook.DefaultThemeVersion.Value)); }
        if (workbook.FilterPrivacy.HasValue)
        { properties.e(BoolValue.a(workbook.FilterPrivacy.Value)); }
        if (workbook.HidePivotFieldList.HasValue)
        { properties.m(BoolValue.a(workbook.HidePivotFieldList.Value)); }
        if (workbook.PromptedSolutions.HasValue)
        { properties.h(BoolValue.a(workbook.PromptedSolutions.Value)); }
        if (workbook.PublishItems.HasValue)
        { properties.d(BoolValue.a(workbook.PublishItems.Value)); }
        if (workbook.RefreshAllConnections.HasValue)
        { properties.b(BoolValue.a(workbook.RefreshAllConnections.Value)); }
        if (workbook.SaveExternalLinkValues.HasValue)
        { properties.a(BoolValue.a(workbook.SaveExternalLinkValues.Value)); }
        if (workbook.ShowBorderUnselectedTables.HasValue)
        { properties.i(BoolValue.a(workbook.ShowBorderUnselectedTables.Value)); }
        if (workbook.ShowInkAnnotation.HasValue)
        { properties.l(BoolValue.a(workbook.ShowInkAnnotation.Value)); }
        // An enum-to-enum cast keeps the numeric value, so ShowObjects maps to the PlaceholderShow
        // member with the same number. Reading casts back to ObjectDisplayType the same way, so
        // the two enums must keep their values aligned.
        if (workbook.ShowObjects.HasValue)
        { properties.a(EnumConverter<PlaceholderShow>.b((PlaceholderShow)workbook.ShowObjects.Value)); }
        if (workbook.ShowPivotChartFilter.HasValue)
        { properties.c(BoolValue.a(workbook.ShowPivotChartFilter.Value)); }
        // The same numeric cast applies here, with Alignment2 as the model type on the read side.
        if (workbook.UpdateLinks.HasValue)
        { properties.a(EnumConverter<LinkUpdateXmlValue>.b((LinkUpdateXmlValue)workbook.UpdateLinks.Value)); }
    }
    /// <summary>
    /// Reads an attribute only when its accessor returns a non-null object whose HasValueCore
    /// reports a value. Otherwise the workbook property keeps whatever it held before, so reading
    /// into an already populated Workbook merges rather than resets. Each accessor is called again
    /// for the check and for the read.
    /// </summary>
    public static void ReadWorkbookProperties(WorkbookPropertiesElement properties, Workbook workbook)
    {
        if (properties.j() != null && properties.j().HasValueCore())
        { workbook.AllowRefreshQuery = properties.j().a(); }
        if (properties.n() != null && properties.n().HasValueCore())
        { workbook.AutoCompressPictures = properties.n().a(); }
        if (properties.a() != null && properties.a().HasValueCore())
        { workbook.BackupFile = properties.a().a(); }
        if (properties.r() != null && properties.r().HasValueCore())
        { workbook.CheckCompatibility = properties.r().a(); }
        if (properties.v() != null && properties.v().HasValueCore())
        { workbook.CodeName = properties.v().a(); }
        if (properties.q() != null && properties.q().HasValueCore())
        { workbook.Date1904 = properties.q().a(); }
        if (properties.b() != null && properties.b().HasValueCore())
        { workbook.DateCompatibility = properties.b().a(); }
        // A stored value above int.MaxValue wraps under unchecked conversion; for example,
        // 3000000000 becomes -1294967296.
        if (properties.w() != null && properties.w().HasValueCore())
        { workbook.DefaultThemeVersion = (int)properties.w().a(); }
        if (properties.o() != null && properties.o().HasValueCore())
        { workbook.FilterPrivacy = properties.o().a(); }
        if (properties.g() != null && properties.g().HasValueCore())
        { workbook.HidePivotFieldList = properties.g().a(); }
        if (properties.aa() != null && properties.aa().HasValueCore())
        { workbook.PromptedSolutions = properties.aa().a(); }
        if (properties.c() != null && properties.c().HasValueCore())
        { workbook.PublishItems = properties.c().a(); }
        if (properties.x() != null && properties.x().HasValueCore())
        { workbook.RefreshAllConnections = properties.x().a(); }
        if (properties.y() != null && properties.y().HasValueCore())
        { workbook.SaveExternalLinkValues = properties.y().a(); }
        if (properties.z() != null && properties.z().HasValueCore())
        { workbook.ShowBorderUnselectedTables = properties.z().a(); }
        if (properties.t() != null && properties.t().HasValueCore())
        { workbook.ShowInkAnnotation = properties.t().a(); }
        if (properties.s() != null && properties.s().HasValueCore())
        { workbook.ShowObjects = (ObjectDisplayType)properties.s().a(); }
        if (properties.u() != null && properties.u().HasValueCore())
        { workbook.ShowPivotChartFilter = properties.u().a(); }
        if (properties.p() != null && properties.p().HasValueCore())
        { workbook.UpdateLinks = (Alignment2)properties.p().a(); }
    }
    /// <summary>
    /// Copies three lock flags and two sets of credentials, one for revisions and one for the
    /// workbook, each made of algorithm name, hash, password, salt and spin count. The same setter
    /// letter is overloaded for different value types here. Which attribute a call sets therefore
    /// depends on both the letter and the argument type: b takes a BoolValue for LockRevision but a
    /// Base64Value for RevisionsHashValue.
    /// </summary>
    public static void WriteWorkbookProtection(WorkbookProtection protection, WorkbookProtectionElement element)
    {
        if (protection.LockRevision.HasValue)
        { element.b(BoolValue.a(protection.LockRevision.Value)); }
        if (protection.LockStructure.HasValue)
        { element.a(BoolValue.a(protection.LockStructure.Value)); }
        if (protection.LockWindows.HasValue)
        { element.c(BoolValue.a(protection.LockWindows.Value)); }
        // Null algorithm names, hashes, passwords and salts are skipped the same way as unset
        // flags.
        if (protection.RevisionsAlgorithmName != null)
        { element.b(StringValue.a(protection.RevisionsAlgorithmName)); }
        if (protection.RevisionsHashValue != null)
        { element.b(Base64Value.a(protection.RevisionsHashValue)); }
        if (protection.RevisionsPassword != null)
        { element.a(CellFormatElement.a(protection.RevisionsPassword)); }
        if (protection.RevisionsSaltValue != null)
        { element.c(Base64Value.a(protection.RevisionsSaltValue)); }
        // Spin counts use the same int-to-uint cast as the theme version, so negative counts wrap
        // the same way.
        if (protection.RevisionsSpinCount.HasValue)
        { element.a(UIntValue.a((uint)protection.RevisionsSpinCount.Value)); }
        if (protection.WorkbookAlgorithmName != null)
        { element.a(StringValue.a(protection.WorkbookAlgorithmName)); }
        if (protection.WorkbookHashValue != null)
        { element.d(Base64Value.a(protection.WorkbookHashValue)); }
        if (protection.WorkbookPassword != null)
        { element.b(CellFormatElement.a(protection.WorkbookPassword)); }
        if (protection.WorkbookSaltValue != null)
        { element.a(Base64Value.a(protection.WorkbookSaltValue)); }
        if (protection.WorkbookSpinCount.HasValue)
        { element.b(UIntValue.a((uint)protection.WorkbookSpinCount.Value)); }
    }
    /// <summary>
    /// Mirrors WriteWorkbookProtection with the same presence checks. Names, hashes, passwords and
    /// salts are assigned straight from the accessor results, and only the two spin counts are cast
    /// from uint back to int.
    /// </summary>
    public static void ReadWorkbookProtection(WorkbookProtectionElement element, WorkbookProtection protection)
    {
        if (element.g() != null && element.g().HasValueCore())
        { protection.LockRevision = element.g().a(); }
        if (element.r() != null && element.r().HasValueCore())
        { protection.LockStructure = element.r().a(); }
        if (element.t() != null && element.t().HasValueCore())
        { protection.LockWindows = element.t().a(); }
        if (element.u() != null && element.u().HasValueCore())
        { protection.RevisionsAlgorithmName = element.u().a(); }
        if (element.a() != null && element.a().HasValueCore())
        { protection.RevisionsHashValue = element.a().a(); }
        if (element.p() != null && element.p().HasValueCore())
        { protection.RevisionsPassword = element.p().a(); }
        if (element.s() != null && element.s().HasValueCore())
        { protection.RevisionsSaltValue = element.s().a(); }
        if (element.j() != null && element.j().HasValueCore())
        { protection.RevisionsSpinCount = (int)element.j().a(); }
        if (element.q() != null && element.q().HasValueCore())
        { protection.WorkbookAlgorithmName = element.q().a(); }
        if (element.b() != null && element.b().HasValueCore())
        { protection.WorkbookHashValue = element.b().a(); }
        if (element.n() != null && element.n().HasValueCore())
        { protection.WorkbookPassword = element.n().a(); }
        if (element.o() != null && element.o().HasValueCore())
        { protection.WorkbookSaltValue = element.o().a(); }
        if (element.c() != null && element.c().HasValueCore())
        { protection.WorkbookSpinCount = (int)element.c().a(); }
    }
    /// <summary>
    /// Writes the window and tab settings of one view. Most numeric fields go through the uint
    /// cast. XWindow and YWindow are instead passed as int to IntConverter.a and read back without
    /// a cast.
    /// </summary>
    public static void WriteWorkbookView(WorkbookView view, WorkbookViewElement2 element)
    {
        if (view.ActiveTab.HasValue)
        { element.d(UIntValue.a((uint)view.ActiveTab.Value)); }
        if (view.AutoFilterDateGrouping.HasValue)
        { element.c(BoolValue.a(view.AutoFilterDateGrouping.Value)); }
        if (view.FirstSheet.HasValue)
        { element.a(UIntValue.a((uint)view.FirstSheet.Value)); }
        if (view.Minimized.HasValue)
        { element.b(BoolValue.a(view.Minimized.Value)); }
        if (view.ShowHorizontalScroll.HasValue)
        { element.d(BoolValue.a(view.ShowHorizontalScroll.Value)); }
        if (view.ShowSheetTabs.HasValue)
        { element.a(BoolValue.a(view.ShowSheetTabs.Value)); }
        if (view.ShowVerticalScroll.HasValue)
        { element.e(BoolValue.a(view.ShowVerticalScroll.Value)); }
        if (view.TabRatio.HasValue)
        { element.b(UIntValue.a((uint)view.TabRatio.Value)); }
        // Visibility crosses enums by number, like the workbook enums; the read side casts to
        // VisibilityType.
        if (view.Visibility.HasValue)
        { element.a(EnumConverter<VisibilityState>.b((VisibilityState)view.Visibility.Value)); }
        if (view.WindowHeight.HasValue)
        { element.e(UIntValue.a((uint)view.WindowHeight.Value)); }
        if (view.WindowWidth.HasValue)
        { element.c(UIntValue.a((uint)view.WindowWidth.Value)); }
        if (view.XWindow.HasValue)
        { element.b(IntConverter.a(view.XWindow.Value)); }
        if (view.YWindow.HasValue)
        { element.a(IntConverter.a(view.YWindow.Value)); }
    }
    /// <summary>
    /// Uses the same non-null and HasValueCore checks, leaving unset fields on the view untouched.
    /// ActiveTab, FirstSheet, TabRatio, WindowHeight and WindowWidth are cast from uint to int, so
    /// a stored ActiveTab of 2 reads back as 2.
    /// </summary>
    public static void ReadWorkbookView(WorkbookViewElement2 element, WorkbookView view)
    {
        if (element.n() != null && element.n().HasValueCore())
        { view.ActiveTab = (int)element.n().a(); }
        if (element.g() != null && element.g().HasValueCore())
        { view.AutoFilterDateGrouping = element.g().a(); }
        if (element.c() != null && element.c().HasValueCore())
        { view.FirstSheet = (int)element.c().a(); }
        if (element.j() != null && element.j().HasValueCore())
        { view.Minimized = element.j().a(); }
        if (element.t() != null && element.t().HasValueCore())
        { view.ShowHorizontalScroll = element.t().a(); }
        if (element.a() != null && element.a().HasValueCore())
        { view.ShowSheetTabs = element.a().a(); }
        if (element.v() != null && element.v().HasValueCore())
        { view.ShowVerticalScroll = element.v().a(); }
        if (element.s() != null && element.s().HasValueCore())
        { view.TabRatio = (int)element.s().a(); }
        if (element.u() != null && element.u().HasValueCore())
        { view.Visibility = (VisibilityType)element.u().a(); }
        if (element.q() != null && element.q().HasValueCore())
        { view.WindowHeight = (int)element.q().a(); }
        if (element.r() != null && element.r().HasValueCore())
        { view.WindowWidth = (int)element.r().a(); }
        // The window position is assigned directly, with no uint cast to undo.
        if (element.p() != null && element.p().HasValueCore())
        { view.XWindow = element.p().a(); }
        if (element.o() != null && element.o().HasValueCore())
        { view.YWindow = element.o().a(); }
    }
}
