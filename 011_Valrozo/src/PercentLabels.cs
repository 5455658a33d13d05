/*
 * Holds a set of percentage labels whose count depends on the current Tone mode, together with
 * three independent flags. Setting a different mode calls RebuildLabels. RebuildLabels picks 3, 4
 * or 5 entries from the mode's name and fills them with evenly spaced, rounded percentages. The
 * interface properties map onto differently named methods, so each flag is reached under another
 * name. DeepCopy clones each label so copies do not share entries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

internal class PercentLabels
	: IListEntries, ICloneable
{
	private IDisplayTarget[] labels;
	private bool pinned;
	private bool highlighted;
	private bool visible;
	private Tone mode;

	public PercentLabels DeepCopy()
	{
		PercentLabels copy = (PercentLabels)this.MemberwiseClone();
		// Each entry is cast to OwnerKey. This holds for arrays built by RebuildLabels.
		if (this.labels != null)
		{
			int num = this.labels.Length;
			copy.labels = new OwnerKey[num];
			for (int i = 0; i < num; i++)
			{
				copy.labels[i] = (this.labels[i] as OwnerKey).Clone();
			}
		}
		return copy;
	}

	object ICloneable.Clone()
	{
		return this.DeepCopy();
	}

	private void RebuildLabels()
	{
		// The mode's enum name picks the count; any name that matches none of the prefixes throws.
		string text = this.mode.ToString();
		int count = 0;
		if (text.StartsWith(Module.Decode("ʣʋ表徶⠸堺挼懾敀ⴂ昄⨆堈朊欌娎渐氒稔汖⁘挚昜ぞ搢⛤媦爨Ā", 15)))
		{
			count = 3;
		}
		else if (text.StartsWith(Module.Decode("", 15)))
		{
			count = 4;
		}
		else if (text.StartsWith(Module.Decode("", 15)))
		{
			count = 5;
		}
		else
		{
			throw new CryptoException();
		}
		this.labels = new OwnerKey[count];
		for (int i = 0; i < count; i++)
		{
			// Each value is i*100/count rounded. Three labels give 0, 33, 67; four give 0, 25, 50,
			// 75; five give 0, 20, 40, 60, 80.
			int percent = (int)Math.Round((double)(i * 100) / (double)count);
			this.labels[i] = new OwnerKey(SortOrder2.Custom, percent.ToString());
		}
	}

	public IList<IDisplayTarget> Labels()
	{
		// Returns the array itself, which is null until a mode change has triggered a rebuild.
		return this.labels;
	}

	IList<IDisplayTarget> IListEntries.Entries
	{
		get { return this.Labels(); }
	}

	public Tone Source()
	{
		return this.mode;
	}

	Tone IListEntries.Mode
	{
		set { this.Mode(value); }
	}

	public void Mode(Tone value)
	{
		// Setting the same mode again skips the rebuild, including setting the default value on a
		// new instance.
		if (this.mode != value)
		{
			this.mode = value;
			this.RebuildLabels();
		}
	}

	public bool Visible2()
	{
		return this.pinned;
	}

	bool IListEntries.Pinned
	{
		set { this.Pinned(value); }
	}

	public void Pinned(bool value)
	{
		this.pinned = value;
	}

	public bool Highlighted()
	{
		return this.highlighted;
	}

	bool IListEntries.Visible
	{
		// Visible reads and writes the highlighted field, while Enabled reads and writes the
		// visible field.
		get { return this.Highlighted(); }
		set { this.Visible(value); }
	}

	bool IListEntries.Enabled
	{
		get { return this.Visible(); }
		set { this.Enabled(value); }
	}

	public void Visible(bool value)
	{
		this.highlighted = value;
	}

	public bool Visible()
	{
		return this.visible;
	}

	public void Enabled(bool value)
	{
		this.visible = value;
	}

	public PercentLabels()
	{
	}
}
