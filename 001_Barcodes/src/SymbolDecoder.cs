/*
 * An abstract base for decoders that gathers scanned runs into segments, links primary segments to
 * secondary ones, and turns linked pairs into word placements. CreateRun either extends a similar
 * segment found in Rows or Columns, or stores a new one in Cells or Bands and in the matching
 * candidate list. RenderFrame drives one pass: it filters segments, calls Paint, links them, and
 * calls Render on each linked pair that is not ignored. It then completes the segments, resolves
 * and compacts the placements, and appends the survivors to the caller's results. Placements come
 * from BuildSegment and live in a private list that ClearSegments empties at the start of each
 * frame.
 */
using Valrozo.Barcodes;
using System.Drawing;
using System.Text;

internal abstract class SymbolDecoder
{
	/// <summary>
	/// CreateRun searches this list for a secondary run to extend; new secondary segments are added
	/// here and to Bands.
	/// </summary>
	internal SegmentList Columns;

	/// <summary>
	/// CreateRun searches this list for a primary run to extend; new primary segments are added
	/// here and to Cells.
	/// </summary>
	internal SegmentList Rows;

	internal SegmentList Bands;

	internal SegmentList Cells;

	/// <summary>
	/// Placements built by BuildSegment during a frame; RebuildSegments replaces this with a
	/// filtered list.
	/// </summary>
	private PlacementList segments;

	internal abstract void Prepare(ScanSource context);

	internal abstract long GetFlags();

	internal abstract double Measure();

	internal abstract string TranslateName(string name);

	internal abstract int Transform(int value);

	internal abstract bool TryFit(int index, int[] widths, Segment first, Segment second);

	internal abstract int ComputeSpan(int x, int y, int angle, int[] widths, int start, int count);

	internal abstract double Weight();

	internal abstract bool IsDirectional();

	internal SymbolDecoder()
	{
		Cells = new SegmentList();
		Bands = new SegmentList();
		segments = new PlacementList();
		Rows = new SegmentList();
		Columns = new SegmentList();
	}

	internal virtual void PrepareScan(ScanSource context, int[] widths, RegionSet regions, ScanOptions canvas)
	{
	}

	/// <summary>
	/// The hash depends only on the flags, so decoders that report the same flags hash alike.
	/// </summary>
	internal virtual int ComputeHash()
	{
		long flags = GetFlags();
		string text = flags.ToString();
		return text.GetHashCode();
	}

	/// <summary>
	/// Each digit value becomes one character of the text. The newest placement with the same span
	/// pair and similar text absorbs the word; if none matches, a new placement is appended with
	/// the current flags.
	/// </summary>
	internal WordPlacement BuildSegment(DigitList digits, int usage, Segment first, Segment second)
	{
		string text = null;
		WordPlacement placement = null;
		bool isNew = true;
		StringBuilder stringBuilder = new StringBuilder(digits.Count);
		for (int i = 0; i < digits.Count; i++)
		{
			stringBuilder.Append((char)digits.DigitAt(i));
		}
		text = stringBuilder.ToString();
		int index = segments.Count - 1;
		while (index >= 0)
		{
			placement = segments.ItemAt(index);
			if (placement.FirstSpan() == first && placement.SecondSpan() == second && placement.IsSimilarTo(text))
			{
				placement.AddWord(text);
				isNew = false;
				break;
			}
			index--;
		}
		if (isNew)
		{
			placement = new WordPlacement(text, usage, first, second, GetFlags());
			segments.Append(placement);
		}
		return placement;
	}

	internal SegmentList PrimaryCells()
	{
		return Cells;
	}

	internal void ClearSegments()
	{
		segments.Clear();
	}

	internal SegmentList SecondaryCells()
	{
		return Bands;
	}

	/// <summary>
	/// Placements that cannot select a word get usage zero. Among placements sharing both spans,
	/// only the one with higher usage keeps a nonzero usage. Zero-usage placements are then
	/// dropped.
	/// </summary>
	internal virtual void RebuildSegments()
	{
		foreach (WordPlacement placement in segments)
		{
			if (!placement.TrySelectWord(this))
			{
				placement.SetUsage(0);
			}
		}
		foreach (WordPlacement placement in segments)
		{
			if (placement.Usage() == 0)
			{
				continue;
			}
			Segment first = placement.FirstSpan();
			Segment second = placement.SecondSpan();
			int usage = placement.Usage();
			foreach (WordPlacement other in segments)
			{
				if (other.Usage() == 0 || other == placement)
				{
					continue;
				}
				Segment otherFirst = other.FirstSpan();
				Segment otherSecond = other.SecondSpan();
				int otherUsage = other.Usage();
				if (otherFirst != first || otherSecond != second)
				{
					continue;
				}
				// On equal usage the outer placement wins and the other is zeroed.
				if (usage >= otherUsage)
				{
					other.SetUsage(0);
				}
				else
				{
					placement.SetUsage(0);
				}
			}
		}
		PlacementList kept = new PlacementList();
		foreach (WordPlacement placement in segments)
		{
			if (placement.Usage() != 0)
			{
				kept.Append(placement);
			}
		}
		segments = kept;
	}

	internal virtual bool CanMerge()
	{
		return false;
	}

	/// <summary>
	/// Only Cells and Bands are filtered here; Rows and Columns keep segments that do not match the
	/// flags.
	/// </summary>
	internal void RebuildLayers(long flags)
	{
		SegmentList cellList = new SegmentList();
		foreach (Segment cell in Cells)
		{
			if (cell.Matches(flags))
			{
				cellList.Append(cell);
			}
		}
		Cells = cellList;
		cellList = new SegmentList();
		foreach (Segment band in Bands)
		{
			if (band.Matches(flags))
			{
				cellList.Append(band);
			}
		}
		Bands = cellList;
	}

	/// <summary>
	/// For each pair whose bounds intersect and that PlacementConverter.Overlaps confirms, the
	/// lower-usage placement is queued, or the earlier one on a tie. Deletion waits until scanning
	/// ends so indices stay stable.
	/// </summary>
	internal virtual void Compact()
	{
		PlacementList removed = new PlacementList();
		for (int i = 0; i < segments.Count; i++)
		{
			WordPlacement first = segments.ItemAt(i);
			if (first == null)
			{
				continue;
			}
			for (int j = i + 1; j < segments.Count; j++)
			{
				WordPlacement second = segments.ItemAt(j);
				if (second == null)
				{
					continue;
				}
				Rectangle bounds = first.Bounds();
				if (!bounds.IntersectsWith(second.Bounds()))
				{
					continue;
				}
				if (!PlacementConverter.Overlaps(first, second))
				{
					continue;
				}
				if (first.Usage() <= second.Usage())
				{
					removed.Append(segments.ItemAt(i));
				}
				else
				{
					removed.Append(segments.ItemAt(j));
				}
			}
		}
		foreach (WordPlacement placement in removed)
		{
			segments.Delete(placement);
		}
		removed.Clear();
	}

	internal PlacementList Segments()
	{
		return segments;
	}

	/// <summary>
	/// The length is the sum of widths[start..start+count). The offset is the sum of the widths
	/// before start, except for flags 32768 or 65536, where it stays 0. Example: widths {2,3,4},
	/// start 1, count 2 gives length 7 and offset 2. At angle 90 the rectangle is (x+2, y, 7, 1).
	/// At angle 360 it runs upward from y-8 to y-2.
	/// </summary>
	internal Segment CreateRun(int x, int y, int[] widths, int start, int count, int angle, int kind, bool primary, int group)
	{
		Rectangle rectangle;
		int length = 0;
		for (int i = 0; i < count; i++)
		{
			length += widths[start + i];
		}
		int offset = 0;
		if (GetFlags() != 32768 && GetFlags() != 65536)
		{
			for (int i = 0; i < start; i++)
			{
				offset += widths[i];
			}
		}
		if (angle == 360)
		{
			rectangle = new Rectangle(x, y - offset - length + 1, 1, length);
		}
		else if (angle == 90)
		{
			rectangle = new Rectangle(x + offset, y, length, 1);
		}
		else if (angle == 180)
		{
			rectangle = new Rectangle(x, y + offset, 1, length);
		}
		else
		{
			rectangle = new Rectangle(x - offset - length + 1, y, length, 1);
		}
		// Primary runs are stored in Cells and matched against Rows; secondary runs are stored in
		// Bands and matched against Columns.
		SegmentList targets = primary ? Cells : Bands;
		SegmentList candidates = primary ? Rows : Columns;
		Segment segment = null;
		bool found = false;
		for (int index = candidates.Count - 1; index >= 0; index--)
		{
			segment = candidates.ItemAt(index);
			if (segment.Angle() != angle || segment.Kind() != kind || segment.Group() != group)
			{
				continue;
			}
			// The candidate's length must lie strictly between two thirds and three halves of the
			// new length, using integer division. For length 7 that is 5 through 9.
			if (segment.Length() <= length * 2 / 3 || segment.Length() >= length * 3 / 2)
			{
				continue;
			}
			// With flags 32768 or 65536, any candidate with matching angle, kind, group and length
			// is extended without a position check. The other listed flags change how Overlaps
			// tests the rectangle.
			if (GetFlags() == 32768 || GetFlags() == 65536 || segment.Overlaps(rectangle, GetFlags() == 131072 || GetFlags() == 8192 || GetFlags() == 16384 || GetFlags() == 262144))
			{
				segment.Extend(rectangle);
				found = true;
				break;
			}
		}
		if (found)
		{
			return segment;
		}
		// Primary segments take their weight from Weight, secondary ones from Measure.
		segment = new Segment(angle, kind, rectangle, primary, primary ? Weight() : Measure(), count, group);
		targets.Append(segment);
		candidates.Append(segment);
		return segment;
	}

	/// <summary>
	/// Reset and relink modes clear existing links first; other modes add to them. Each cell–band
	/// pair that passes CanLink is linked in both directions.
	/// </summary>
	internal void ApplyToCells(int mode)
	{
		if (mode == Segment.ModeReset || mode == Segment.ModeRelink)
		{
			foreach (Segment cell in Cells)
			{
				cell.ResetLinks();
			}
			foreach (Segment band in Bands)
			{
				band.ResetLinks();
			}
		}
		foreach (Segment cell in Cells)
		{
			foreach (Segment band in Bands)
			{
				if (cell.CanLink(band, GetFlags(), mode))
				{
					cell.AddLink(band);
					band.AddLink(cell);
				}
			}
		}
		// Only with flags 4096, a cell without links links to itself, so RenderFrame still renders
		// it.
		if (GetFlags() != 4096)
		{
			return;
		}
		foreach (Segment cell in Cells)
		{
			if (cell.Links() == null)
			{
				cell.AddLink(cell);
			}
		}
	}

	internal void PruneCells(int threshold, bool useRows)
	{
		SegmentList cellList = (useRows ? Rows : Columns);
		int num = 0;
		while (num < cellList.Count)
		{
			Segment segment = cellList.ItemAt(num);
			if (segment != null && !segment.IsValid(threshold))
			{
				// The index is stepped back so the element that shifts into this slot is checked
				// next.
				cellList.RemoveAt(num--);
			}
			num++;
		}
	}

	internal virtual void Paint(ScanSource context, int[] widths)
	{
	}

	/// <summary>
	/// The default always returns true after tracing the pair's region.
	/// </summary>
	internal virtual bool Render(Bitmap image, PixelReader reader, Rectangle area, int originX, int originY, SymbolDecoder renderer, Segment first, Segment second, int[] widths)
	{
		ContourTracer.TraceRegionPath(image, reader, area, originX, originY, renderer, first, second, widths);
		return true;
	}

	internal virtual void ProcessSegment(ScanSource context, WordPlacement placement, int[] widths)
	{
		placement.Refresh();
	}

	internal virtual void RenderFrame(ScanSource context, Orientation2 orientation, int[] widths, PlacementList results)
	{
		ClearSegments();
		// Exclusions are removed only when both orientations are processed.
		if (orientation == Orientation2.Both)
		{
			SegmentList cellList = new SegmentList();
			foreach (Segment cell in PrimaryCells())
			{
				if (context.Exclusions() == null || !context.Exclusions().Contains(cell))
				{
					cellList.Append(cell);
				}
			}
			Cells = cellList;
			cellList = new SegmentList();
			foreach (Segment band in SecondaryCells())
			{
				if (context.Exclusions() == null || !context.Exclusions().Contains(band))
				{
					cellList.Append(band);
				}
			}
			Bands = cellList;
		}
		RebuildLayers(GetFlags());
		Paint(context, widths);
		// The orientation value doubles as the link mode, so it decides whether earlier links are
		// reset.
		ApplyToCells((int)orientation);
		foreach (Segment cell in PrimaryCells())
		{
			if (cell.Ignored)
			{
				continue;
			}
			SegmentList links = cell.Links();
			if (links == null)
			{
				continue;
			}
			foreach (Segment link in links)
			{
				if (!link.Ignored)
				{
					Render(context.Image(), context.Reader(), context.Area(), context.OriginX(), context.OriginY(), this, cell, link, widths);
				}
			}
		}
		foreach (Segment cell in PrimaryCells())
		{
			cell.Complete();
		}
		foreach (Segment band in SecondaryCells())
		{
			band.Complete();
		}
		RebuildSegments();
		foreach (WordPlacement placement in Segments())
		{
			ProcessSegment(context, placement, widths);
		}
		// Overlapping placements are removed before any reach the results.
		Compact();
		for (int i = 0; i < Segments().Count; i++)
		{
			WordPlacement placement = Segments().ItemAt(i);
			if (placement != null)
			{
				OnSegmentAdded(placement);
				results.Append(placement);
			}
		}
	}

	/// <summary>
	/// Called for each surviving placement just before it is appended to the results.
	/// </summary>
	protected internal virtual void OnSegmentAdded(WordPlacement placement)
	{
	}
}
