using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Bands of rows that must stay on one page; a page break inside one moves to its end.
/// </summary>
internal class ItemGroup
{
	private Ruler bands = new Ruler();

	public void Add(float top, float height)
	{
		bands.AddRegion(new Region(top, height));
	}

	public float Align(float value)
	{
		return bands.ResolveExtent(value);
	}
}

/// <summary>
/// A link area of a metafile page: its bounds and target address.
/// </summary>
internal class PageItem
{
	public RectangleF Bounds { get; set; }

	public string Target { get; set; }
}

/// <summary>
/// A metafile on pages. Playback is not available, so the metafile is drawn as the bitmap
/// System.Drawing gives for it, at the metafile's size.
/// </summary>
internal class MetafileLayout : PdfImageObject
{
	private ArrayList items = new ArrayList();
	private ItemGroup group;
	private Ruler ruler;

	public MetafileLayout(Metafile metafile) : base(metafile)
	{
	}

	public float Resolution
	{
		get { return GetHorizontalResolution(); }
	}

	public ArrayList Items
	{
		get { return items; }
	}

	public ItemGroup Group
	{
		get { return group; }
	}

	public Ruler Ruler
	{
		get { return ruler; }
	}

	/// <summary>
	/// Takes the link areas of the metafile.
	/// </summary>
	public void SetItems(ArrayList annotations)
	{
		items = annotations ?? new ArrayList();
	}

	/// <summary>
	/// Lays the metafile out on a page in bounds, with page breaks at the given heights.
	/// </summary>
	public LayoutResult Layout(Page page, RectangleF bounds, float[] breaks, IHeightRules rules)
	{
		if (breaks != null && breaks.Length > 0)
		{
			ruler = new Ruler();
			float top = 0f;
			foreach (float height in breaks)
			{
				ruler.AddRegion(new Region(top, height));
				top += height;
			}
		}
		HostContext host = page as HostContext;
		if (host == null)
		{
			return LayoutAt(page, bounds.Location, rules);
		}
		ElementBase element = new ElementBase();
		element.Bounds = bounds;
		element.Source = host;
		element.Style = rules ?? new IHeightRules();
		return new MetafilePageLayout(this).Run(element);
	}
}

