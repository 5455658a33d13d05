/*
 * A PDF417 barcode whose columns, rows, error level, compaction mode and truncate flag live in a
 * property bag. The barcode constructor takes over the given barcode's bag, so setters here change
 * that barcode's settings. The other constructors use this item's own bag. Each getter falls back
 * to a ChartSettings value when its key is missing.
 */
using System;
using System.Runtime.Serialization;

public class MessageItem : MatrixBarcodeBase
{
	public MessageItem(Barcode barcode) : base(barcode.GetText(), Symbology.Pdf417())
	{
		// This item shares the other barcode's bag but copies only its text at construction time.
		this.properties = barcode.GetPropertyBag();
	}

	public MessageItem() : base("", Symbology.Pdf417())
	{
		this.properties = this.GetPropertyBag();
	}

	/// <summary>
	/// Only this constructor writes explicit values: 0 columns, 0 rows, Auto compaction, no
	/// truncation and Level0 error. The parameterless one writes nothing, so its getters return the
	/// ChartSettings fallbacks.
	/// </summary>
	public MessageItem(string text) : base(text, Symbology.Pdf417())
	{
		this.properties = this.GetPropertyBag();
		this.SetColumns(0);
		this.SetCompactionMode(PDF417CompactionMode.Auto);
		this.SetRows(0);
		this.SetTruncate(false);
		this.SetErrorLevel(PDF417ErrorLevel.Level0);
	}

	/// <summary>
	/// Declared with new rather than override, so a call made through a base-typed reference runs
	/// the base method, not this one.
	/// </summary>
	public new Symbology GetSymbology()
	{
		return Symbology.Pdf417();
	}

	/// <summary>
	/// Ignores its argument and writes Pdf417 into the bag, matching GetSymbology.
	/// </summary>
	public new void SetSymbology(Symbology symbology)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().BarcodeType, Symbology.Pdf417());
	}

	/// <summary>
	/// Returns the stored flag or, when none is stored, ChartSettings.IsSmooth, which is false.
	/// </summary>
	public bool GetTruncate()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().PDF417Truncate))
		{
			return (bool)this.properties.GetValue(BarcodeItemDescriptors.Instance().PDF417Truncate);
		}
		return ChartSettings.Instance().IsSmooth();
	}

	public void SetTruncate(bool truncate)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().PDF417Truncate, truncate);
	}

	/// <summary>
	/// With no entry, ChartSettings.FirstIndex gives 0, and GetRows likewise falls back to
	/// LastIndex, also 0. Bag values are unboxed directly, so an entry of another type throws
	/// InvalidCastException.
	/// </summary>
	public int GetColumns()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().PDF417Columns))
		{
			return (int)this.properties.GetValue(BarcodeItemDescriptors.Instance().PDF417Columns);
		}
		return ChartSettings.Instance().FirstIndex();
	}

	public void SetColumns(int columns)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().PDF417Columns, columns);
	}

	public PDF417ErrorLevel GetErrorLevel()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().PDF417ErrorLevel))
		{
			return (PDF417ErrorLevel)this.properties.GetValue(BarcodeItemDescriptors.Instance().PDF417ErrorLevel);
		}
		return ChartSettings.Instance().Shape();
	}

	public void SetErrorLevel(PDF417ErrorLevel errorLevel)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().PDF417ErrorLevel, errorLevel);
	}

	public int GetRows()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().PDF417Rows))
		{
			return (int)this.properties.GetValue(BarcodeItemDescriptors.Instance().PDF417Rows);
		}
		return ChartSettings.Instance().LastIndex();
	}

	public void SetRows(int rows)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().PDF417Rows, rows);
	}

	public PDF417CompactionMode GetCompactionMode()
	{
		if (this.properties.Contains(BarcodeItemDescriptors.Instance().PDF417CompactionMode))
		{
			return (PDF417CompactionMode)this.properties.GetValue(BarcodeItemDescriptors.Instance().PDF417CompactionMode);
		}
		return ChartSettings.Instance().DefaultStyle();
	}

	public void SetCompactionMode(PDF417CompactionMode compactionMode)
	{
		this.properties.SetValue(BarcodeItemDescriptors.Instance().PDF417CompactionMode, compactionMode);
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	public override void Reset()
	{
	}

	/// <summary>
	/// The bag every PDF417 getter and setter here uses, which may belong to another barcode.
	/// </summary>
	private PropertyBag properties;
}
