/*
 * Exposes the chart's settings as public get/set pairs. Each pair forwards to the first series, to
 * RadarGate, to the active or paired DocumentView, or to a stored field, and every explicit
 * ISheetSettings member only calls its public counterpart, so both names always read and write the
 * same place. A few parts are built on first request and kept afterwards: the antenna and channel
 * records, the extras registry and the result cache. Several predicates combine the kind tests,
 * and IsFrozen blocks changes to the enabled flag and the base binding.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

internal partial class ChartSeries : SheetBase, ISheetSettings, IRangeSource, IActivatable, IValueConverter
{
    public bool IsAttached()
    {
        return base.ownerWorkbook.@as();
    }

    /// <summary>
    /// True when the kind is in any of the waterfall, scatter, radar, bubble or surface groups, or
    /// equals an or av. The kind at always yields false, and a kind in none of these groups also
    /// yields false.
    /// </summary>
    public bool IsPendingActivation()
    {
        if (!IsWaterfallKind() && !IsScatterKind() && (!this.IsRadarKind() && this.GetKind() != RecordKind.an) && (!IsBubbleKind() && !this.IsSurfaceKind()) && this.GetKind() != RecordKind.av)
            return false;
        return this.GetKind() != RecordKind.at;
    }

    /// <summary>
    /// True only for the kinds ax and az.
    /// </summary>
    public bool IsBusy()
    {
        if (this.GetKind() != RecordKind.ax)
            return this.GetKind() == RecordKind.az;
        return true;
    }

    public bool IsReadyToStart()
    {
        if (!IsNameTokenEighteen() && !this.IsNameTokenFourteen())
            return this.IsNameTokenTwo();
        return true;
    }

    /// <summary>
    /// True when the token-twelve check, the token-fourteen alternative check or the kind-valid
    /// check passes, or when the kind is at.
    /// </summary>
    public bool IsAcquired()
    {
        if (!this.IsNameTokenTwelve() && !IsNameTokenFourteenAlt() && !IsKindValid())
            return this.GetKind() == RecordKind.at;
        return true;
    }

    public BackgroundNode GetTransceiver()
    {
        return Transceiver;
    }

    BackgroundNode ISheetSettings.Background()
    {
        return this.GetTransceiver();
    }

    /// <summary>
    /// Returns the same Transceiver object that GetTransceiver and ISheetSettings.Background hand
    /// out, so a change made through one is seen through the others.
    /// </summary>
    public override PageSetup GetGridModel()
    {
        return Transceiver;
    }

    public int GetSignalLevel()
    {
        return this.FirstSeries().au();
    }

    int ISheetSettings.Rotation()
    {
        return this.GetSignalLevel();
    }

    public void SetSignalLevel(int value)
    {
        this.FirstSeries().n(value);
    }

    void ISheetSettings.Rotation(int value)
    {
        this.SetSignalLevel(value);
    }

    public ChartFrameCore GetSession()
    {
        return Grid;
    }

    ChartFrameCore ISheetSettings.PlotFrame()
    {
        return this.GetSession();
    }

    /// <summary>
    /// The as cast stores null instead of throwing when the value is not a ChartGrid, and
    /// GetSession then returns that null.
    /// </summary>
    public void SetSession(ChartFrameCore value)
    {
        Grid = value as ChartGrid;
    }

    /// <summary>
    /// Builds the record only once. Version and Kind are set to 2 at creation and never reset, so
    /// later calls return the same record with whatever values it holds by then.
    /// </summary>
    private IntervalRecord EnsureAntenna()
    {
        if (Antenna == null)
        {
            Antenna = RecordFactory2.Create(RecordKind2.bc) as IntervalRecord;
            Antenna.Version = (ushort)2;
            Antenna.Kind = (ushort)2;
        }
        return Antenna;
    }

    /// <summary>
    /// Follows the same build-once pattern as EnsureAntenna, but sets no fields after creation.
    /// </summary>
    private ChannelDriver EnsureChannel()
    {
        if (this.Channel == null)
            this.Channel = RecordFactory2.Create(RecordKind2.bb) as ChannelDriver;
        return this.Channel;
    }

    public bool IsLockEngaged()
    {
        return this.RadarGate.i();
    }

    bool ISheetSettings.Perspective()
    {
        return this.IsLockEngaged();
    }

    public void SetLockEngaged(bool value)
    {
        this.RadarGate.b(value);
    }

    void ISheetSettings.Perspective(bool value)
    {
        this.SetLockEngaged(value);
    }

    public PageRenderer GetPrimaryProfile()
    {
        return ActiveUnit.Renderer();
    }

    PageRenderer ISheetSettings.AsPrimaryProfile()
    {
        return this.GetPrimaryProfile();
    }

    public ItemStore GetPrimaryView()
    {
        return ActiveUnit.Storage();
    }

    public DocumentView GetActiveUnit()
    {
        return ActiveUnit;
    }

    /// <summary>
    /// Throws NotSupportedException unless the chart is attached or of a map kind. GetScannerName,
    /// SetScannerName and ISheetSettings.Counts all pass through here and share this restriction.
    /// </summary>
    public Counter GetScanner()
    {
        if (!IsAttached() && !IsMapKind())
            throw new NotSupportedException(Module.Decode("44F56BD5-D0EA-47da-BBF0-41C4585A428C", 9));
        return ActiveUnit.Binder();
    }

    Counter ISheetSettings.Counts()
    {
        return this.GetScanner();
    }

    public IChartSettings GetActiveConfig()
    {
        return ActiveUnit.GetOwnerProxy();
    }

    IChartSettings ISheetSettings.PrimarySettings()
    {
        return this.GetActiveConfig();
    }

    /// <summary>
    /// Created on first request and reused afterwards, so callers never see null.
    /// </summary>
    public ItemRegistry GetExtras()
    {
        if (Extras == null)
            Extras = new ItemRegistry();
        return Extras;
    }

    public bool IsSignalEnabled()
    {
        return this.FirstSeries().eg();
    }

    bool ISheetSettings.RightAngles()
    {
        return this.IsSignalEnabled();
    }

    public void SetSignalEnabled(bool value)
    {
        this.FirstSeries().b(value);
    }

    void ISheetSettings.RightAngles(bool value)
    {
        this.SetSignalEnabled(value);
    }

    public int GetStepCount()
    {
        return this.FirstSeries().dn();
    }

    int ISheetSettings.HeightPercent()
    {
        return this.GetStepCount();
    }

    public void SetStepCount(int value)
    {
        this.FirstSeries().k(value);
    }

    void ISheetSettings.HeightPercent(int value)
    {
        this.SetStepCount(value);
    }

    /// <summary>
    /// The secondary profile, view and config all come from PairedUnit, just as the primary ones
    /// come from ActiveUnit.
    /// </summary>
    public PageRenderer GetSecondaryProfile()
    {
        return PairedUnit.Renderer();
    }

    PageRenderer ISheetSettings.AsSecondaryProfile()
    {
        return this.GetSecondaryProfile();
    }

    public string GetSecondaryName()
    {
        return GetSecondaryProfile().ad();
    }

    /// <summary>
    /// The explicit cast throws InvalidCastException when the secondary profile is not an AxisCore.
    /// </summary>
    public void SetSecondaryName(string value)
    {
        (GetSecondaryProfile() as AxisCore).a(value);
    }

    public ItemStore GetSecondaryView()
    {
        return PairedUnit.Storage();
    }

    public DocumentView GetPairedUnit()
    {
        return PairedUnit;
    }

    public IChartSettings GetPairedConfig()
    {
        return PairedUnit.GetOwnerProxy();
    }

    IChartSettings ISheetSettings.SecondarySettings()
    {
        return this.GetPairedConfig();
    }

    public string GetPairedName()
    {
        return GetPairedConfig().ad();
    }

    public void SetPairedName(string value)
    {
        (GetPairedConfig() as IDocumentState).Title(value);
    }

    public SeriesCollection GetMonitor()
    {
        return Monitor;
    }

    SeriesCollection ISheetSettings.Series()
    {
        return this.GetMonitor();
    }

    public string GetScannerName()
    {
        return this.GetScanner().ad();
    }

    public void SetScannerName(string value)
    {
        this.GetScanner().a(value);
    }

    /// <summary>
    /// A frozen chart always reports true; otherwise the result is the negation of RadarGate.d().
    /// </summary>
    public bool IsNotDisabled()
    {
        if (!IsFrozen)
            return !this.RadarGate.d();
        return true;
    }

    bool ISheetSettings.Smooth()
    {
        return this.IsNotDisabled();
    }

    /// <summary>
    /// Ignored on a frozen chart. Otherwise RadarGate receives the inverted value, so passing false
    /// calls c(true).
    /// </summary>
    public void SetEnabledFlag(bool value)
    {
        if (!IsFrozen)
            this.RadarGate.c(!value);
    }

    void ISheetSettings.Smooth(bool value)
    {
        this.SetEnabledFlag(value);
    }

    public int GetIndex()
    {
        return this.Index;
    }

    public void SetIndex(int value)
    {
        this.Index = value;
    }

    /// <summary>
    /// True only when the current kind is one of ListeningModes.
    /// </summary>
    public bool IsListeningState()
    {
        return System.Array.IndexOf<RecordKind>(ListeningModes, this.GetKind()) >= 0;
    }

    public override Alignment2 GetBaseBinding()
    {
        return base.bi();
    }

    /// <summary>
    /// Refuses any change on a frozen chart, even one that would set the current value, before
    /// delegating to the base setter.
    /// </summary>
    public override void SetBaseBinding(Alignment2 value)
    {
        if (IsFrozen)
            throw new NotSupportedException();
        base.SetBaseBinding(value);
    }

    public bool GetIsTracking()
    {
        return IsTracking;
    }

    public void SetIsTracking(bool value)
    {
        IsTracking = value;
    }

    public string GetActiveName()
    {
        return this.GetActiveConfig().ad();
    }

    public void SetActiveName(string value)
    {
        (this.GetActiveConfig() as IDocumentState).Title(value);
    }

    /// <summary>
    /// Builds the cache once, with true as its third argument, and only while ownerWorkbook.@as()
    /// is false. If that call is true and nothing was stored, the result is null.
    /// </summary>
    public AxisModel GetResultCache()
    {
        if (this.Cache == null && !base.ownerWorkbook.@as())
        {
            this.Cache = new AxisModel(this.h7(), this, true);
        }
        return this.Cache;
    }

    AxisModel ISheetSettings.AsResultCache()
    {
        return this.GetResultCache();
    }

    /// <summary>
    /// Replaces the cache outright; storing null lets the next GetResultCache build a fresh one
    /// under the same condition.
    /// </summary>
    public void SetResultCache(AxisModel value)
    {
        this.Cache = value;
    }

    public bool IsCached()
    {
        return this.FirstSeries().cj();
    }

    bool ISheetSettings.Wireframe()
    {
        return this.IsCached();
    }

    public void SetCached(bool value)
    {
        this.FirstSeries().q(value);
    }

    void ISheetSettings.Wireframe(bool value)
    {
        this.SetCached(value);
    }

    /// <summary>
    /// The three range values are plain fields behind Zoom, Tilt and Spin and are stored without
    /// any range check.
    /// </summary>
    public double GetPrimaryRange()
    {
        return PrimaryRange;
    }

    double ISheetSettings.Zoom()
    {
        return this.GetPrimaryRange();
    }

    public void SetPrimaryRange(double value)
    {
        PrimaryRange = value;
    }

    void ISheetSettings.Zoom(double value)
    {
        this.SetPrimaryRange(value);
    }

    public double GetSecondaryRange()
    {
        return this.SecondaryRange;
    }

    double ISheetSettings.Tilt()
    {
        return this.GetSecondaryRange();
    }

    public void SetSecondaryRange(double value)
    {
        this.SecondaryRange = value;
    }

    public double GetTertiaryRange()
    {
        return TertiaryRange;
    }

    double ISheetSettings.Spin()
    {
        return this.GetTertiaryRange();
    }

    public void SetTertiaryRange(double value)
    {
        TertiaryRange = value;
    }
}
