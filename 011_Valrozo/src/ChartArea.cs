using System;
using System.Collections;

/// <summary>
/// A data point of a chart series, or (index 0xFFFF) the series as a whole: its format (a DATAFORMAT block, <see cref="AttributeList2"/>)
/// and its data label (an attached TEXT linked to the series and point, <see cref="ChartOptions"/>).
/// </summary>
internal class ChartArea : ProxyWrapper, IValueConverter
{
	internal const int WholeSeries = 0xFFFF;

	private SlotTable table;
	private int index;
	private AttributeList2 format;
	private ChartOptions label;

	public ChartArea(OwnerContext owner, SlotTable table, int index) : base(owner, table)
	{
		if (table == null)
			throw new ArgumentNullException("table");
		this.table = table;
		this.index = index;
	}

	/// <summary>The index of the point; 0xFFFF for the whole series.</summary>
	public int ae()
	{
		return this.index;
	}

	public int GetIndex()
	{
		return this.index;
	}

	public int GetPointIndex()
	{
		return this.index;
	}

	/// <summary>Whether this stands for the whole series.</summary>
	public bool IsDefault()
	{
		return this.index == WholeSeries;
	}

	private SeriesItem Series()
	{
		return (SeriesItem)GetAs(typeof(SeriesItem));
	}

	#region Format

	/// <summary>The format; null when the point keeps the series' format.</summary>
	public AttributeList2 n()
	{
		return this.format;
	}

	/// <summary>The format, made from the series' when the point has none.</summary>
	public AttributeList2 u()
	{
		if (this.format == null)
		{
			this.format = new AttributeList2(Owner(), this, this.index);
			SeriesItem series = this.Series();
			if (series != null)
			{
				this.format.SetSeriesIndex(series.ax());
				this.format.SetOrder(series.ax());
			}
		}
		return this.format;
	}

	public AttributeList2 GetAttributes()
	{
		return this.u();
	}

	public AttributeList2 GetFormat()
	{
		return this.u();
	}

	/// <summary>Takes a format read for this point.</summary>
	public void SetFormat(AttributeList2 value)
	{
		this.format = value;
		if (value != null)
			value.SetTarget(this);
	}

	/// <summary>Gives the point a copy of another format (all points of a series take the same one).</summary>
	public void a(AttributeList2 source)
	{
		if (source == null)
			return;
		this.u().CopyFrom(source);
		this.format.SetPointIndex(this.index);
	}

	/// <summary>Gives the point the defaults of its chart group unless its format was changed.</summary>
	public void b(AttributeList2 defaults)
	{
		if (defaults == null)
			return;
		if (this.format != null && this.format.HasCustomFormat())
			return;
		this.a(defaults);
	}

	#endregion

	#region Data label

	public bool HasDataLabel()
	{
		return this.label != null;
	}

	/// <summary>The data label, made when the point has none.</summary>
	public DataLabelsRecord GetDataLabel()
	{
		if (this.label == null)
		{
			this.label = new ChartOptions(Owner(), this, Encoding2.DataLabel);
			SeriesItem series = this.Series();
			if (series != null)
				this.label.an().b((ushort)series.ax());
			this.label.an().c((ushort)this.index);
		}
		return this.label;
	}

	public DataLabelsRecord GetDataLabels()
	{
		return this.GetDataLabel();
	}

	public DataLabelsRecord s()
	{
		return this.GetDataLabel();
	}

	/// <summary>Takes a data label read for this point.</summary>
	public void SetDataLabel(ChartOptions value)
	{
		this.label = value;
		if (value != null)
			value.SetTarget(this);
	}

	#endregion

	#region Writing and copying

	/// <summary>Writes the format (a DATAFORMAT block inside the SERIES block).</summary>
	public void a(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		if (this.format == null)
			return;
		SeriesItem series = this.Series();
		if (series != null)
		{
			this.format.SetSeriesIndex(series.ax());
			this.format.SetOrder(series.ax());
		}
		this.format.SetPointIndex(this.index);
		this.format.a(items);
	}

	/// <summary>Writes the data label (an attached TEXT block at chart level).</summary>
	public void b(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		if (this.label == null)
			return;
		SeriesItem series = this.Series();
		if (series != null)
			this.label.an().b((ushort)series.ax());
		this.label.an().c((ushort)this.index);
		this.label.b(items);
	}

	public ChartArea a(SlotTable parent, IDictionary fonts, IDictionary formats)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		ChartArea copy = (ChartArea)MemberwiseClone();
		copy.SetTarget(parent);
		copy.table = parent;
		copy.format = this.format == null ? null : this.format.Duplicate(copy);
		copy.label = this.label == null ? null : this.label.a(copy, fonts, formats);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.a((SlotTable)value, null, null);
	}

	/// <summary>Marks the font of the data label.</summary>
	public void a(bool[] used)
	{
		if (this.label != null)
			this.label.a(used);
	}

	public void a(int[] map)
	{
		if (this.label != null)
			this.label.a(map);
	}

	/// <summary>Releases the point from its table.</summary>
	public void l()
	{
		this.label = null;
		this.format = null;
	}

	#endregion
}
