/*
 * Keeps the fill and line settings of a shape in one ExtendedRecord and exposes them as
 * properties. A ColorValue is built from the record's tag, and its change callback writes the
 * resolved index back into that tag, so record and color stay in step. Setters that change a
 * color, pattern or line style clear IsEnabled, then call du() on the owner's AttributeList2 when
 * one was found. Records are read from and written to lists by position, and Duplicate rebinds a
 * copy to a new parent.
 */
using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// Holds the fill and line settings of a shape.
/// </summary>
internal class StyleDescriptor : ProxyWrapper, d6, IValueConverter
{
	private ColorValue color;
	private ExtendedRecord record = (ExtendedRecord)RecordFactory2.Create(RecordKind2.a4);
	private Document2 document;
	private AttributeList2 attributes;

	public StyleDescriptor(OwnerContext owner, object parent) : base(owner, parent)
	{
		record = (ExtendedRecord)RecordFactory2.Create(RecordKind2.a4);
		InitializeColor();
	}

	public StyleDescriptor(OwnerContext owner, object parent, ExtendedRecord record) : base(owner, parent)
	{
		if (record == null)
			throw new ArgumentNullException("record");

		this.record = record;
		InitializeColor();
	}

	public StyleDescriptor(OwnerContext owner, object parent, IList records, ref int index) : base(owner, parent)
	{
		LoadFromList(records, ref index);
		InitializeColor();
	}

	public StyleDescriptor Duplicate(object parent)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");

		// MemberwiseClone shares every field with the original, so the record is cloned here;
		// InitializeColor then looks up document and attributes for the new parent and points the
		// color's callback at the copy instead of the original.
		StyleDescriptor copy = (StyleDescriptor)MemberwiseClone();
		copy.record = (ExtendedRecord)DeepCopyHelper.CloneOrNull((ICloneable)record);
		copy.color = color.Duplicate();
		copy.SetTarget(parent);
		copy.InitializeColor();
		return copy;
	}

	public void LoadFromList(IList records, ref int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");

		// The index is advanced by one after the record is taken, so a caller parsing the list
		// continues with the next item.
		RecordBase2 item = (RecordBase2)records[index];
		item.b(RecordKind2.a4);
		record = (ExtendedRecord)item;
		index++;
	}

	public void SaveToList(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");

		if (record != null)
		{
			// The color's current index is pushed into the tag first, so the saved clone carries
			// the latest color.
			SyncColorIndex();
			records.Add(record.Clone());
		}
	}

	private void InitializeColor()
	{
		document = (Document2)GetAs(typeof(Document2));
		attributes = (AttributeList2)GetAs(typeof(AttributeList2));
		// The color starts from the index held in the record's tag; SyncColorIndex, run on each
		// color change, writes it back.
		color = new ColorValue((Alignment2)record.GetTag());
		color.changedCallback = new ColorValue.ChangedCallback(SyncColorIndex);
	}

	object IValueConverter.Convert(object value)
	{
		return Duplicate(value);
	}

	private void SyncColorIndex()
	{
		record.SetTag((ushort)color.ResolveIndex(document));
	}

	public bool IsEnabled
	{
		get
		{
			return record.GetEnabled();
		}
		set
		{
			// Setting the same value does nothing, so no attribute notification is sent.
			if (IsEnabled == value)
				return;

			record.SetEnabled(value);

			// Enabling resets pattern and line style to ChartLayerKind.a and
			// ChartLinePatternCode.a and turns shadowing on, which also overwrites the tag.
			if (value)
			{
				record.SetMode(ChartLayerKind.a);
				record.SetKind(ChartLinePatternCode.a);
				IsShadowed = true;
			}
			else if (attributes != null && !attributes.am().e7())
			{
				// When disabling, an index from the attributes replaces the tag unless it is -1.
				int index = attributes.at();

				if (index != -1)
				{
					record.SetTag((ushort)index);
					record.SetHidden(false);
				}
			}

			if (attributes != null && !attributes.am().e7())
				attributes.du();
		}
	}

	public ColorValue Model
	{
		get
		{
			return color;
		}
	}

	public Alignment2 ShapeType
	{
		get
		{
			return color.ResolveIndex(document);
		}
		set
		{
			// Skipped only when the color is of kind 0, already resolves to this index and the
			// descriptor is not enabled; otherwise the value is passed through ChartFrameCore.a,
			// enabling is cleared and shadowing is switched off.
			if (color.Kind == 0 && ShapeType == value && !IsEnabled)
				return;

			value = ChartFrameCore.a(value);
			IsEnabled = false;
			color.SetIndex(value);
			record.SetHidden(false);

			if (attributes != null)
				attributes.du();
		}
	}

	public bool IsOutlined
	{
		get
		{
			return record.GetLocked();
		}
		set
		{
			record.SetLocked(value);
		}
	}

	public bool IsShadowed
	{
		get
		{
			return record.GetHidden();
		}
		set
		{
			record.SetHidden(value);

			if (value)
				record.SetTag((ushort)77);

			if (attributes != null)
				attributes.du();
		}
	}

	public Color FillColor
	{
		get
		{
			return color.ToColor(document);
		}
		set
		{
			// Skipped only when the color is of kind ColorKind.b with the same ARGB value and the
			// descriptor is not enabled.
			if (color.Kind == ColorKind.b && value.ToArgb() == color.Argb && !IsEnabled)
				return;

			IsEnabled = false;
			color.SetColor(value, document);
			record.SetHidden(false);

			if (attributes != null)
				attributes.du();
		}
	}

	public ChartLinePatternCode LineStyle
	{
		get
		{
			return record.GetKind();
		}
		set
		{
			if (value == LineStyle && !IsEnabled)
				return;

			// The kind is stored before IsEnabled is cleared; clearing from enabled runs that
			// setter, which may also replace the tag.
			record.SetKind(value);
			IsEnabled = false;

			if (attributes != null)
				attributes.du();
		}
	}

	public ChartLayerKind FillPattern
	{
		get
		{
			return record.GetMode();
		}
		set
		{
			if (value == FillPattern && !IsEnabled)
				return;

			record.SetMode(value);
			IsEnabled = false;

			if (attributes != null)
				attributes.du();
		}
	}
}
