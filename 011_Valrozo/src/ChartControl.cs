using System;
using System.Collections;

/// <summary>
/// A value axis [MS-XLS 2.4.341 ValueRange, 2.4.350 YMult]: minimum, maximum, major and minor units, the crossing value and their
/// automatic flags, logarithmic scale, reverse order, crossing at the maximum, and the display units. Scatter and bubble charts
/// also put a value axis where the category axis goes: <see cref="PageRenderer"/> derives from this class for that reason.
/// </summary>
internal class ChartControl : AxisCore, IChartSettings
{
	internal const int RangeId = 0x101F;
	internal const int UnitsId = 0x0857;
	private const int RangeSize = 42;

	private byte[] range;
	private byte[] units;
	private bool crossesBetween = true;

	public ChartControl(OwnerContext owner, DocumentView view, BindingMode kind, bool primary) : base(owner, view, kind, primary)
	{
		this.range = DefaultRange();
	}

	public ChartControl(OwnerContext owner, DocumentView view, IList records, ref int index, bool primary) : base(owner, view, records, ref index, primary)
	{
	}

	internal static byte[] DefaultRange()
	{
		byte[] data = new byte[RangeSize];
		ChartRecords.U16(data, 40, 0x1F);
		return data;
	}

	/// <summary>Whether the axis has a value range.</summary>
	internal bool HasValueRange()
	{
		return this.range != null;
	}

	/// <summary>Drops the value range: a category axis has none.</summary>
	internal void ClearValueRange()
	{
		this.range = null;
	}

	internal void EnsureValueRange()
	{
		if (this.range == null)
			this.range = DefaultRange();
	}

	internal override bool ReadRange(RecordBase2 record)
	{
		int id = (int)record.ek();
		if (id == RangeId)
		{
			this.range = ChartRecords.Payload(record, RangeSize);
			return true;
		}
		if (id == UnitsId)
		{
			this.units = ChartRecords.Payload(record, 16);
			return true;
		}
		return false;
	}

	internal override void WriteRange(IList records)
	{
		if (this.range != null)
			records.Add(ChartRecords.WithPayload(RangeId, (byte[])this.range.Clone()));
		if (this.units != null)
			records.Add(ChartRecords.WithPayload(UnitsId, (byte[])this.units.Clone()));
	}

	internal override void CopyRange(AxisCore copy)
	{
		ChartControl target = (ChartControl)copy;
		target.range = this.range == null ? null : (byte[])this.range.Clone();
		target.units = this.units == null ? null : (byte[])this.units.Clone();
	}

	private double Value(int slot)
	{
		this.EnsureValueRange();
		return ChartRecords.F64(this.range, slot * 8);
	}

	private void Value(int slot, double value, int autoBit)
	{
		this.EnsureValueRange();
		ChartRecords.F64(this.range, slot * 8, value);
		ChartRecords.Bit(this.range, 40, autoBit, false);
	}

	private bool Flag(int bit)
	{
		this.EnsureValueRange();
		return ChartRecords.Bit(this.range, 40, bit);
	}

	private void Flag(int bit, bool value)
	{
		this.EnsureValueRange();
		ChartRecords.Bit(this.range, 40, bit, value);
	}

	#region Scale

	/// <summary>The minimum.</summary>
	public double o()
	{
		return this.Value(0);
	}

	/// <summary>Sets the minimum; it stops being automatic.</summary>
	public void f(double value)
	{
		this.Value(0, value, 0);
	}

	/// <summary>The maximum.</summary>
	public double a3()
	{
		return this.Value(1);
	}

	/// <summary>Sets the maximum; it stops being automatic.</summary>
	public void g(double value)
	{
		this.Value(1, value, 1);
	}

	/// <summary>The major unit.</summary>
	public double m()
	{
		return this.Value(2);
	}

	public void SetMajorUnit(double value)
	{
		this.Value(2, value, 2);
	}

	/// <summary>The minor unit.</summary>
	public double p()
	{
		return this.Value(3);
	}

	public void SetMinorUnit(double value)
	{
		this.Value(3, value, 3);
	}

	/// <summary>The value at which the other axis crosses.</summary>
	public new double s()
	{
		return this.Value(4);
	}

	/// <summary>Sets the value at which the other axis crosses; the crossing stops being automatic.</summary>
	public void a(double value)
	{
		this.Value(4, value, 4);
	}

	/// <summary>Whether the minimum is automatic.</summary>
	public bool i()
	{
		return this.Flag(0);
	}

	/// <summary>Whether the maximum is automatic.</summary>
	public bool h()
	{
		return this.Flag(1);
	}

	/// <summary>Whether the major unit is automatic.</summary>
	public bool g()
	{
		return this.Flag(2);
	}

	/// <summary>Whether the minor unit is automatic.</summary>
	public bool j()
	{
		return this.Flag(3);
	}

	/// <summary>Whether the crossing value is automatic.</summary>
	public new bool ae()
	{
		return this.Flag(4);
	}

	/// <summary>Whether the scale is logarithmic.</summary>
	public bool k()
	{
		return this.Flag(5);
	}

	/// <summary>Sets whether the scale is logarithmic.</summary>
	public void l(bool value)
	{
		this.Flag(5, value);
	}

	/// <summary>Whether the values run in reverse order.</summary>
	public override bool b4()
	{
		return this.Flag(6);
	}

	public bool gi()
	{
		return this.b4();
	}

	/// <summary>Sets whether the values run in reverse order.</summary>
	public void r(bool value)
	{
		this.Flag(6, value);
	}

	public void gj(bool value)
	{
		this.r(value);
	}

	/// <summary>Whether the other axis crosses at the maximum.</summary>
	public new bool q()
	{
		return this.Flag(7);
	}

	/// <summary>Sets whether the other axis crosses at the maximum.</summary>
	public void h(bool value)
	{
		this.Flag(7, value);
	}

	/// <summary>Sets whether the value axis crosses the category axis between categories.</summary>
	public void SetHandlesEnabled(bool value)
	{
		this.crossesBetween = value;
	}

	public bool GetHandlesEnabled()
	{
		return this.crossesBetween;
	}

	#endregion

	#region Display units

	/// <summary>The display units.</summary>
	public FontSize bg()
	{
		if (this.units == null)
			return FontSize.None;
		return (FontSize)(short)ChartRecords.U16(this.units, 4);
	}

	/// <summary>The factor of custom display units.</summary>
	public double bj()
	{
		return this.units == null ? 1.0 : ChartRecords.F64(this.units, 6);
	}

	/// <summary>Sets the display units.</summary>
	public void a(FontSize value)
	{
		if (value == FontSize.None)
		{
			this.units = null;
			return;
		}
		if (this.units == null)
		{
			this.units = new byte[16];
			ChartRecords.U16(this.units, 0, UnitsId);
		}
		ChartRecords.U16(this.units, 4, (ushort)(short)value);
		ChartRecords.F64(this.units, 6, Multiplier(value));
	}

	/// <summary>Sets custom display units with the given factor.</summary>
	public void SetUnitFactor(double factor)
	{
		this.a(FontSize.Automatic);
		ChartRecords.F64(this.units, 6, factor);
	}

	private static double Multiplier(FontSize value)
	{
		switch (value)
		{
			case FontSize.Hundreds:
				return 100;
			case FontSize.Thousands:
				return 1e3;
			case FontSize.TenThousands:
				return 1e4;
			case FontSize.HundredThousands:
				return 1e5;
			case FontSize.Millions:
				return 1e6;
			case FontSize.TenMillions:
				return 1e7;
			case FontSize.HundredMillions:
				return 1e8;
			case FontSize.Billions:
				return 1e9;
			case FontSize.MillionMillions:
				return 1e12;
			default:
				return 1;
		}
	}

	#endregion

	#region IChartSettings

	double IChartSettings.Opacity() { return this.s(); }
	void IChartSettings.Opacity(double value) { this.a(value); }
	FontSize IChartSettings.TextSize() { return this.bg(); }
	void IChartSettings.TextSize(FontSize value) { this.a(value); }
	double IChartSettings.Scale() { return this.bj(); }
	void IChartSettings.Scale(double value) { this.SetUnitFactor(value); }
	IStyleSheet IChartSettings.StyleSheet() { return ((AxisCore)this).ae(); }
	bool IChartSettings.ShowTitle() { return this.i(); }
	void IChartSettings.ShowTitle(bool value) { this.Flag(0, value); }
	bool IChartSettings.ShowLegend() { return this.h(); }
	void IChartSettings.ShowLegend(bool value) { this.Flag(1, value); }
	bool IChartSettings.ShowGrid() { return this.g(); }
	void IChartSettings.ShowGrid(bool value) { this.Flag(2, value); }
	bool IChartSettings.ShowAxes() { return this.j(); }
	void IChartSettings.ShowAxes(bool value) { this.Flag(3, value); }
	bool IChartSettings.AutoScale() { return this.ae(); }
	void IChartSettings.AutoScale(bool value) { this.Flag(4, value); }
	bool IChartSettings.AutoSize() { return this.k(); }
	void IChartSettings.AutoSize(bool value) { this.l(value); }
	bool IChartSettings.Rounded() { return this.b4(); }
	void IChartSettings.Rounded(bool value) { this.r(value); }
	bool IChartSettings.Shadowed() { return this.q(); }
	void IChartSettings.Shadowed(bool value) { this.h(value); }
	double IChartSettings.PositionX() { return this.o(); }
	void IChartSettings.PositionX(double value) { this.f(value); }
	double IChartSettings.PositionY() { return this.a3(); }
	void IChartSettings.PositionY(double value) { this.g(value); }
	double IChartSettings.SizeX() { return this.m(); }
	void IChartSettings.SizeX(double value) { this.SetMajorUnit(value); }
	double IChartSettings.SizeY() { return this.p(); }
	void IChartSettings.SizeY(double value) { this.SetMinorUnit(value); }

	#endregion
}
