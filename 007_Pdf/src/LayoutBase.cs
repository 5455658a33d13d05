/*
 * Places a host component's content on one or more pages by drawing a clipped slice of it on each
 * page. ComputeLayout repeats a cycle: raise the page-starting event, lay the next slice out with
 * LayoutOnPage, raise the step-completed event, then take the next bounds, shrink the remaining
 * area by the height just used and pick the next page. The area rectangle tracks progress: its Y
 * is how far into the content layout has got, and its height is what is left. ComputeColumnLayout
 * runs the same cycle once for each entry in a list of column heights.
 */
using System;
using System.Drawing;

internal class LayoutBase : FlowBase
{

	public LayoutBase(ComponentBase host) : base(host)
	{
	}

	/// <summary>
	/// A width or height of zero or less means "up to the page edge": a page 612 wide with bounds X
	/// 36 and width 0 gives a width of 576.
	/// </summary>
	protected virtual RectangleF AdjustPageBounds(HostContext currentPage, RectangleF bounds, RectangleF area, ElementBase param)
	{
		if (currentPage == null)
		{
			throw new ArgumentNullException("currentPage");
		}
		SizeF size = currentPage.GetGraphics().GetSize();
		bounds.Width = ((bounds.Width > 0f) ? bounds.Width : (size.Width - bounds.X));
		bounds.Height = ((bounds.Height > 0f) ? bounds.Height : (size.Height - bounds.Y));
		return bounds;
	}

	private void RenderContent(PageContext2 g, RectangleF clip, RectangleF area)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		SavedGraphicsState state = g.Save();
		try
		{
			// The value from g.Save() goes back to g.Restore in finally, so it is restored even when Host.DrawAt
			// throws.
			g.SetClip(clip);
			// area.Location comes from OffsetBounds, so content already placed on earlier pages
			// lies above the clip and is cut off.
			this.Host.DrawAt(g, area.Location);
		}
		finally
		{
			g.Restore(state);
		}
	}

	private bool Fits(RectangleF bounds, RectangleF area)
	{
		// Only heights are compared, so width never decides whether the rest fits.
		return area.Height <= bounds.Height;
	}

	private RectangleF OffsetBounds(RectangleF bounds, RectangleF area)
	{
		// Moves the drawing origin up by the part already laid out: bounds Y 50 and height 700
		// with area.Y 300 give Y -250 and height 1000, so content at offset 300 lands at Y 50.
		RectangleF result = bounds;
		result.Y -= area.Y;
		result.Height += area.Y;
		return result;
	}

	private LayoutResult CreateResult(LayoutBreak layoutBreak)
	{
		return new LayoutResult(layoutBreak.Page, layoutBreak.Bounds);
	}

	private RectangleF ReduceArea(RectangleF area, LayoutBreak layoutBreak)
	{
		// Moves past the height used on this page: area Y 0 and height 1000 with a used height of
		// 700 give Y 700 and height 300. A skipped page with empty bounds leaves the area
		// unchanged.
		RectangleF used = layoutBreak.Bounds;
		area.Y += used.Height;
		area.Height -= used.Height;
		return area;
	}

	private RectangleF ClipHeight(RectangleF bounds, RectangleF area)
	{
		RectangleF result = bounds;
		// The recorded height never exceeds what is left of the content.
		result.Height = Math.Min(result.Height, area.Height);
		return result;
	}

	protected override LayoutResult ComputeLayout(ElementBase param)
	{
		if (param == null)
		{
			throw new ArgumentNullException("param");
		}
		HostContext page = param.Source;
		RectangleF bounds = param.Bounds;
		RectangleF area = this.Host.GetElementBounds();
		// Zeroing the location makes area.Y start at the top of the content, and ReduceArea then
		// moves it down page by page.
		area.Location = PointF.Empty;
		LayoutBreak layoutBreak = default(LayoutBreak);
		layoutBreak.Page = page;
		for (;;)
		{
			// If a handler marks the region active, it takes over the page: LayoutOnPage is
			// skipped and the loop stops with the previous break.
			bool handled = this.RaisePageStarting(page, ref bounds);
			LayoutStep step = null;
			if (!handled)
			{
				layoutBreak = this.LayoutOnPage(page, bounds, area, param);
				step = this.RaiseStepCompleted(layoutBreak);
				handled = (step != null && step.IsActive);
			}
			if (layoutBreak.IsComplete || handled)
			{
				break;
			}
			bounds = this.GetNextPageBounds(param);
			area = this.ReduceArea(area, layoutBreak);
			// A NextPage set by a step-completed handler replaces the page that AddPage would
			// otherwise create.
			page = ((step == null || step.NextPage == null) ? this.AddPage(page) : step.NextPage);
		}
		LayoutResult result = this.CreateResult(layoutBreak);
		return result;
	}

	protected override LayoutResult ComputeColumnLayout(ColumnElement param)
	{
		if (param == null)
		{
			throw new ArgumentNullException("param");
		}
		ElementBase element = new ElementBase();
		element.Bounds = param.Bounds;
		element.Style = param.Style;
		element.Source = param.Source;
		// A single column has nothing to chain, so it goes through the plain page loop. With an
		// empty list the loop below never runs and null is returned.
		if (param.Columns.Length == 1)
		{
			return this.ComputeLayout(element);
		}
		HostContext page = param.Source;
		RectangleF bounds = param.Bounds;
		RectangleF area = this.Host.GetElementBounds();
		area.Location = PointF.Empty;
		LayoutBreak layoutBreak = default(LayoutBreak);
		layoutBreak.Page = page;
		int index = 0;
		int count = param.Columns.Length;
		foreach (float height in param.Columns)
		{
			// Each column starts from a zero-width rectangle of its own height, and
			// AdjustPageBounds then stretches the width to the page edge.
			bounds = new RectangleF(0f, 0f, 0f, height);
			bool handled = this.RaisePageStarting(page, ref bounds);
			LayoutStep step = null;
			if (!handled)
			{
				layoutBreak = this.LayoutOnPage(page, bounds, area, element);
				step = this.RaiseStepCompleted(layoutBreak);
				handled = (step != null && step.IsActive);
			}
			// The last column ends the layout even when content is still left.
			if (layoutBreak.IsComplete || handled || index >= count - 1)
			{
				return this.CreateResult(layoutBreak);
			}
			bounds = this.GetNextPageBounds(element);
			area = this.ReduceArea(area, layoutBreak);
			page = ((step == null || step.NextPage == null) ? this.AddPage(page) : step.NextPage);
			index++;
		}
		return null;
	}

	private LayoutBreak LayoutOnPage(HostContext currentPage, RectangleF bounds, RectangleF area, ElementBase param)
	{
		if (currentPage == null)
		{
			throw new ArgumentNullException("currentPage");
		}
		if (param == null)
		{
			throw new ArgumentNullException("param");
		}
		LayoutBreak result;
		result = default(LayoutBreak);
		bounds = this.AdjustPageBounds(currentPage, bounds, area, param);
		bool fits = this.Fits(bounds, area);
		// Drawing is held back only for KeepTogether content that does not fit on the starting
		// page. The result then keeps empty bounds and stays incomplete, so the caller moves to a
		// new page without using up any of the area.
		bool render = param.Style.Mode != OpenMode.KeepTogether || fits || currentPage != param.Source;
		bool complete = false;
		if (render)
		{
			RectangleF rect = this.OffsetBounds(bounds, area);
			this.RenderContent(currentPage.GetGraphics(), bounds, rect);
			result.Bounds = this.ClipHeight(bounds, area);
			// The step is complete when this page's height covers all the remaining content. The
			// OnePage flag below ends the layout after one page either way.
			complete = (bounds.Height >= area.Height);
		}
		result.IsComplete = (complete || param.Style.Flags == LayoutRenderFlags.OnePage);
		result.Page = currentPage;
		return result;
	}

	private bool RaisePageStarting(HostContext page, ref RectangleF bounds)
	{
		bool result = false;
		// Without a handler the bounds pass through unchanged and the page is never treated as
		// handled.
		if (this.Host.HasPageStarting())
		{
			RegionBase region = new RegionBase(bounds, page);
			this.Host.OnPageStarting(region);
			result = region.IsActive;
			bounds = region.Bounds;
		}
		return result;
	}

	private LayoutStep RaiseStepCompleted(LayoutBreak layoutBreak)
	{
		LayoutStep step = null;
		// Returns null when nothing is listening, which callers read as "not handled, no page
		// chosen".
		if (this.Host.HasStepCompleted())
		{
			step = new LayoutStep(this.CreateResult(layoutBreak));
			this.Host.OnStepCompleted(step);
		}
		return step;
	}

	public new ComponentBase Host
	{
		get
		{
			return base.Host as ComponentBase;
		}
	}

	/// <summary>
	/// Carries one page's outcome from one loop pass to the next: the page used, the bounds
	/// actually filled, and whether all content is placed.
	/// </summary>
	private struct LayoutBreak
	{
		public HostContext Page;

		public RectangleF Bounds;

		public bool IsComplete;
	}
}
