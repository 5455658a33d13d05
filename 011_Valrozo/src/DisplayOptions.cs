/*
 * Holds six formatting records (color, width, hidden, bold, opacity and italic) and exposes their
 * raw ushort and double values as typed properties. The constructor fills each slot with a fresh
 * record from RecordFactory2. LoadItems can then replace those records with ones taken from a
 * list. CopyTo writes clones back in the same order as DefaultKeys. Convert produces an
 * independent copy bound to a new target.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

internal class DisplayOptions
	: ProxyWrapper, IChartLineFormat, IValueConverter, IFlagSettings
{
	/// <summary>
	/// Lists the six record kinds in the order CopyTo emits them.
	/// </summary>
	internal static readonly RecordKind2[] DefaultKeys = new RecordKind2[]
	{
		RecordKind2.Color2,
		RecordKind2.Width2,
		RecordKind2.Hidden,
		RecordKind2.Bold2,
		RecordKind2.Opacity,
		RecordKind2.Italic2
	};

	private WidthRecord widthRecord;
	private ModeRecord colorRecord;
	private OpacityRecord opacityRecord;
	private ValueRecord boldRecord;
	private HiddenRecord hiddenRecord;
	private CounterRecord2 italicRecord;

	bool IFlagSettings.IsBold()
	{
		return this.IsBold();
	}
	void IFlagSettings.SetBold(bool value)
	{
		this.SetBold(value);
	}
	double IFlagSettings.Opacity()
	{
		return this.Opacity();
	}
	void IFlagSettings.SetOpacity(double value)
	{
		this.SetOpacity(value);
	}
	int IFlagSettings.LineWidth()
	{
		return this.LineWidth();
	}
	void IFlagSettings.SetLineWidth(int value)
	{
		this.SetLineWidth(value);
	}
	bool IFlagSettings.IsHidden()
	{
		return this.IsHidden();
	}
	void IFlagSettings.SetHiddenState(bool value)
	{
		this.SetHidden(value);
	}
	bool IFlagSettings.IsItalic()
	{
		return this.IsItalic();
	}
	/// <summary>
	/// The explicit IFlagSettings.SetHidden forwards to SetItalic, while SetHiddenState forwards to
	/// SetHidden.
	/// </summary>
	void IFlagSettings.SetHidden(bool value)
	{
		this.SetItalic(value);
	}

	public DisplayOptions(OwnerContext context, object target) : base(context, target)
	{
		this.widthRecord = (WidthRecord)RecordFactory2.Create(RecordKind2.Width2);
		this.colorRecord = (ModeRecord)RecordFactory2.Create(RecordKind2.Color2);
		this.opacityRecord = (OpacityRecord)RecordFactory2.Create(RecordKind2.Opacity);
		this.boldRecord = (ValueRecord)RecordFactory2.Create(RecordKind2.Bold2);
		this.hiddenRecord = (HiddenRecord)RecordFactory2.Create(RecordKind2.Hidden);
		this.italicRecord = (CounterRecord2)RecordFactory2.Create(RecordKind2.Italic2);
	}

	public DisplayOptions(OwnerContext context, object target, RecordBase2[] records, int index) : this(context, target)
	{
		this.LoadItems(records, index);
	}

	public object Convert(object target)
	{
		// MemberwiseClone would share the record objects, so each one is cloned separately. This
		// keeps setters on the copy from changing the source.
		DisplayOptions copy = (DisplayOptions)this.MemberwiseClone();
		copy.SetTarget(target);
		copy.colorRecord = (ModeRecord)DeepCopyHelper.CloneOrNull(this.colorRecord);
		copy.widthRecord = (WidthRecord)DeepCopyHelper.CloneOrNull(this.widthRecord);
		copy.hiddenRecord = (HiddenRecord)DeepCopyHelper.CloneOrNull(this.hiddenRecord);
		copy.boldRecord = (ValueRecord)DeepCopyHelper.CloneOrNull(this.boldRecord);
		copy.opacityRecord = (OpacityRecord)DeepCopyHelper.CloneOrNull(this.opacityRecord);
		copy.italicRecord = (CounterRecord2)DeepCopyHelper.CloneOrNull(this.italicRecord);
		return copy;
	}

	public int LoadItems(System.Collections.IList records, int index)
	{
		if (records == null)
		{
			throw new ArgumentNullException(Module.Decode("䐈堊坌堎唐ş嗖丘娚", 11));
		}
		// Throws on a null list or a start index outside 0..Count-1, so an empty list always
		// throws.
		int count = records.Count;
		if (index < 0 || index >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("烙␘呚焜作∜渞樠", 11), index, Module.Decode("洤朦ê烞柜挢吤栦樨繪昬樮牰ء瞲Ⰶ帺瀼⨾", 11));
		}
		// Consumes consecutive records while their kind is one of the six, storing the references
		// themselves rather than copies. A later record of the same kind overwrites an earlier
		// one. The method returns the first unconsumed index; for example, [Width, Color, other]
		// from index 0 returns 2, and a fully matched tail returns Count.
		while (index < count)
		{
			RecordBase2 record = (RecordBase2)records[index];
			switch (record.GetKind())
			{
			case RecordKind2.Width2:
				this.widthRecord = (WidthRecord)record;
				break;
			case RecordKind2.Color2:
				this.colorRecord = (ModeRecord)record;
				break;
			case RecordKind2.Hidden:
				this.hiddenRecord = (HiddenRecord)record;
				break;
			case RecordKind2.Opacity:
				this.opacityRecord = (OpacityRecord)record;
				break;
			case RecordKind2.Bold2:
				this.boldRecord = (ValueRecord)record;
				break;
			case RecordKind2.Italic2:
				this.italicRecord = (CounterRecord2)record;
				break;
			default:
				return index;
			}
			index++;
		}
		return index;
	}

	public void CopyTo(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("䐈堊坌堎唐ş嗖丘娚", 6));
		}
		// Clones are added so the collection never shares records with this object.
		items.Add(this.colorRecord.Clone());
		items.Add(this.widthRecord.Clone());
		items.Add(this.hiddenRecord.Clone());
		items.Add(this.boldRecord.Clone());
		items.Add(this.opacityRecord.Clone());
		items.Add(this.italicRecord.Clone());
	}

	/// <summary>
	/// Alias overloads that forward to LoadItems and CopyTo.
	/// </summary>
	internal int a(System.Collections.IList records, int index) { return this.LoadItems(records, index); }
	internal void a(ItemCollection2 items) { this.CopyTo(items); }

	/// <summary>Whether references read R1C1 (REFMODE).</summary>

	public new Sign2 GetTargetProxy()
	{
		// Reads the mode from the color record; this member hides the base member of the same
		// name.
		return this.colorRecord.GetMode();
	}

	public void SetLineColor(Sign2 value)
	{
		this.colorRecord.SetMode(value);
	}

	public bool IsBold()
	{
		// Only a stored value of exactly 1 reads as true. For example, 2 reads as false.
		return this.boldRecord.GetValue() == 1;
	}

	public void SetBold(bool value)
	{
		this.boldRecord.SetValue((ushort)(value ? 1 : 0));
	}

	public double Opacity()
	{
		return this.opacityRecord.GetValue();
	}

	public void SetOpacity(double value)
	{
		this.opacityRecord.SetValue(value);
	}

	public int LineWidth()
	{
		return this.widthRecord.GetValue();
	}

	public void SetLineWidth(int value)
	{
		// The cast to ushort wraps out-of-range values: 70000 is stored as 4464, and -1 is stored
		// as 65535.
		this.widthRecord.SetValue((ushort)value);
	}

	public bool IsHidden()
	{
		// Inverted encoding: a stored 0 means hidden. Because of this, SetHidden(true) writes 0.
		return this.hiddenRecord.GetValue() == 0;
	}

	public void SetHidden(bool value)
	{
		this.hiddenRecord.SetValue((ushort)(value ? 0 : 1));
	}

	public bool IsItalic()
	{
		return this.italicRecord.Value == 1;
	}

	public void SetItalic(bool value)
	{
		this.italicRecord.Value = (ushort)(value ? 1 : 0);
	}
}
