using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// The borders of a cell format or style: one side (<see cref="CellFormat4"/>) for each <see cref="Style"/>, over the
/// format's border slots (<see cref="ISheetFormat"/>). The settings for all borders apply to the four edges.
/// </summary>
internal class ItemNode : ProxyWrapper, BorderSetCore
{
	/// <summary>The sides in the order they are listed.</summary>
	internal static readonly Style[] Sides = new Style[] { Style.Left2, Style.Top2, Style.Bottom2, Style.Right2, Style.DiagonalDown, Style.DiagonalUp };

	private static readonly Style[] Edges = new Style[] { Style.Left2, Style.Top2, Style.Bottom2, Style.Right2 };

	private ISheetFormat format;

	private ICommentSettings[] items = new ICommentSettings[ItemNode.Sides.Length];

	public ItemNode(OwnerContext owner, object target, ISheetFormat format)
		: base(owner, target)
	{
		this.format = format;
	}

	public int Count
	{
		get { return ItemNode.Sides.Length; }
	}

	public ICommentSettings GetItem(Style style)
	{
		int position = Array.IndexOf(ItemNode.Sides, style);
		if (position < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		if (this.items[position] == null)
		{
			this.items[position] = new CellFormat4(this.Owner(), this, this.format, style);
		}
		return this.items[position];
	}

	internal ICommentSettings GetDecoration(Style style)
	{
		return this.GetItem(style);
	}

	public ICommentSettings a(Style style)
	{
		return this.GetItem(style);
	}

	public IEnumerator GetEnumerator()
	{
		foreach (Style side in ItemNode.Sides)
		{
			yield return this.GetItem(side);
		}
	}

	/// <summary>The colour index of the four edges, or automatic when they differ.</summary>
	public Alignment2 ColorIndex()
	{
		Alignment2 value = this.GetItem(Style.Left2).GetMode();
		foreach (Style side in ItemNode.Edges)
		{
			if (this.GetItem(side).GetMode() != value)
			{
				return Alignment2.Automatic;
			}
		}
		return value;
	}

	public void ColorIndex(Alignment2 value)
	{
		foreach (Style side in ItemNode.Edges)
		{
			this.GetItem(side).SetValue(value);
		}
	}

	/// <summary>The colour of the four edges, or empty when they differ.</summary>
	public Color LineColor()
	{
		Color value = this.GetItem(Style.Left2).GetTint();
		foreach (Style side in ItemNode.Edges)
		{
			if (this.GetItem(side).GetTint() != value)
			{
				return Color.Empty;
			}
		}
		return value;
	}

	public void LineColor(Color value)
	{
		foreach (Style side in ItemNode.Edges)
		{
			this.GetItem(side).SetTint(value);
		}
	}

	/// <summary>The line style of the four edges, or none when they differ.</summary>
	public BorderStyle LineStyle()
	{
		BorderStyle value = this.GetItem(Style.Left2).GetOwner();
		foreach (Style side in ItemNode.Edges)
		{
			if (this.GetItem(side).GetOwner() != value)
			{
				return global::BorderStyle.None;
			}
		}
		return value;
	}

	public void LineStyle(BorderStyle value)
	{
		foreach (Style side in ItemNode.Edges)
		{
			this.GetItem(side).SetOwner(value);
		}
	}

	public BorderStyle DiagonalStyle()
	{
		return this.GetItem(Style.DiagonalDown).GetOwner();
	}

	public void DiagonalStyle(BorderStyle value)
	{
		this.GetItem(Style.DiagonalDown).SetOwner(value);
		this.GetItem(Style.DiagonalUp).SetOwner(value);
	}
}
