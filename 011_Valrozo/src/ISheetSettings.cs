/*
 * Declares a chart's settings: kind and data range, legend, axes and series, plot and outer
 * frames, gap and overlap, rotation, elevation, perspective, tilt, spin and zoom, and primary and
 * secondary settings. Scalar values mostly have a getter and setter marked SpecialName, while
 * object parts such as the shadow, background and counts are returned without a setter.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// Accessors pair by name; Depth and Overlap are the getter and setter of one value. Frame, Legend, Axis and Series have
/// only a getter.
/// </summary>
internal interface ISheetSettings : IWorksheetPart2
{
	/// <summary>
	/// Each boolean pair, AutoFit among them, carries one independent flag.
	/// </summary>
	[SpecialName]
	bool AutoFit();

	[SpecialName]
	void AutoFit(bool value);

	[SpecialName]
	ChartFrameCore Frame();

	[SpecialName]
	string Name();

	[SpecialName]
	void Name(string value);

	[SpecialName]
	IStyleSheet StyleSheet();

	/// <summary>
	/// Kind takes RecordKind, a different type from the RecordKind2 that IMeasurable returns.
	/// </summary>
	[SpecialName]
	RecordKind Kind();

	[SpecialName]
	void Kind(RecordKind value);

	/// <summary>
	/// DataRange takes and returns a CellRange, the type IItemCollection extends.
	/// </summary>
	[SpecialName]
	CellRange DataRange();

	[SpecialName]
	void DataRange(CellRange value);

	[SpecialName]
	ChartLegend Legend();

	[SpecialName]
	int StartIndex();

	[SpecialName]
	void StartIndex(int value);

	[SpecialName]
	PageOrientation Orientation();

	[SpecialName]
	void Orientation(PageOrientation value);

	[SpecialName]
	int Gap();

	[SpecialName]
	void Gap(int value);

	[SpecialName]
	AxisModel Axis();

	[SpecialName]
	int Depth();

	[SpecialName]
	void Overlap(int value);

	[SpecialName]
	bool Stacked();

	[SpecialName]
	void Stacked(bool value);

	[SpecialName]
	bool Rotated();

	[SpecialName]
	void Rotated(bool value);

	[SpecialName]
	bool Varied();

	[SpecialName]
	void Varied(bool value);

	/// <summary>
	/// Ratio, Zoom, Tilt and Spin are doubles while Rotation, Elevation, Gap, Depth and
	/// HeightPercent are ints, so only the former hold fractional values.
	/// </summary>
	[SpecialName]
	double Ratio();

	[SpecialName]
	void Ratio(double value);

	[SpecialName]
	int Elevation();

	[SpecialName]
	void Elevation(int value);

	[SpecialName]
	bool Plotted();

	[SpecialName]
	void Plotted(bool value);

	[SpecialName]
	ChartShadow Shadow();

	[SpecialName]
	BackgroundNode Background();

	[SpecialName]
	int Rotation();

	[SpecialName]
	void Rotation(int value);

	[SpecialName]
	ChartFrameCore PlotFrame();

	[SpecialName]
	bool Perspective();

	[SpecialName]
	void Perspective(bool value);

	[SpecialName]
	Counter Counts();

	/// <summary>
	/// Primary and secondary each come as two read-only views, a PageRenderer and an
	/// IChartSettings.
	/// </summary>
	[SpecialName]
	PageRenderer AsPrimaryProfile();

	[SpecialName]
	IChartSettings PrimarySettings();

	[SpecialName]
	bool RightAngles();

	[SpecialName]
	void RightAngles(bool value);

	[SpecialName]
	int HeightPercent();

	[SpecialName]
	void HeightPercent(int value);

	[SpecialName]
	PageRenderer AsSecondaryProfile();

	[SpecialName]
	IChartSettings SecondarySettings();

	[SpecialName]
	SeriesCollection Series();

	[SpecialName]
	bool Smooth();

	[SpecialName]
	void Smooth(bool value);

	/// <summary>
	/// AsResultCache returns an AxisModel, the same type as Axis.
	/// </summary>
	[SpecialName]
	AxisModel AsResultCache();

	[SpecialName]
	bool Wireframe();

	[SpecialName]
	void Wireframe(bool value);

	[SpecialName]
	double Zoom();

	[SpecialName]
	void Zoom(double value);

	[SpecialName]
	double Tilt();

	[SpecialName]
	void Tilt(double value);

	[SpecialName]
	double Spin();

	[SpecialName]
	void Spin(double value);
}
