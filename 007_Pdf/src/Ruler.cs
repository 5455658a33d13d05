/*
 * Keeps a set of non-overlapping regions and merges each new region with any it overlaps. It also
 * maps a value to the Bottom of the region that covers it.
 */
using System;
using System.Collections;

internal class Ruler
{
	public void AddRegion(Region region)
	{
		if (region == null)
		{
			throw new ArgumentNullException("region");
		}
		// The new region absorbs every region it overlaps; the merged result goes in and the
		// absorbed ones come out, so the set stays disjoint. With no overlaps the region is added
		// as given.
		Region[] overlapping = FindOverlapping(region);
		Region merged = MergeRegions(overlapping, region);
		regions.Add(merged);
		RemoveRegions(overlapping);
	}

	public void Clear()
	{
		regions.Clear();
	}

	public float ResolveExtent(float value)
	{
		float result = value;
		// Probes a span of 1 starting at value. With no hit the value comes back unchanged, and
		// with several hits the earliest one is used, unless two of them overlap each other,
		// which means the set was not kept disjoint.
		Region probe = new Region(value, 1f);
		Region[] found = FindOverlapping(probe);
		// FindOverlapping returns an empty array when nothing matches, so both branches are
		// skipped and value comes back.
		if (found != null && found.Length == 1)
		{
			Region match = found[0];
			return match.Bottom();
		}
		if (found != null && found.Length > 1)
		{
			Region earliest = found[0];
			for (int i = 0; i < found.Length; i++)
			{
				for (int j = i + 1; j < found.Length; j++)
				{
					if (found[i].Overlaps(found[j]))
					{
						throw new InvalidOperationException("Invalie regions set");
					}
				}
				// The earliest match is the one whose Bottom is smallest.
				if (found[i].Bottom() < earliest.Bottom())
				{
					earliest = found[i];
				}
			}
			return earliest.Bottom();
		}
		return result;
	}

	private Region[] FindOverlapping(Region region)
	{
		if (region == null)
		{
			throw new ArgumentNullException("region");
		}
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < regions.Count; i++)
		{
			Region candidate = (Region)regions[i];
			if (region.Overlaps(candidate))
			{
				arrayList.Add(candidate);
			}
		}
		// Never null: the result is an empty array when no region overlaps.
		return (Region[])arrayList.ToArray(typeof(Region));
	}

	private void RemoveRegions(Region[] regionsToRemove)
	{
		if (regionsToRemove == null)
		{
			throw new ArgumentNullException("regions");
		}
		for (int i = 0; i < regionsToRemove.Length; i++)
		{
			Region item = regionsToRemove[i];
			// ArrayList.Remove drops the first element equal to item, and does nothing when there
			// is none.
			regions.Remove(item);
		}
	}

	private Region MergeRegions(Region[] overlapping, Region region)
	{
		if (overlapping == null)
		{
			throw new ArgumentNullException("regions");
		}
		if (region == null)
		{
			throw new ArgumentNullException("region");
		}
		for (int i = 0; i < overlapping.Length; i++)
		{
			Region item = overlapping[i];
			// Overlap is tested against the union built so far, so the items are merged in array
			// order.
			if (region.Overlaps(item))
			{
				region = Region.Union(region, item);
			}
		}
		return region;
	}

	/// <summary>
	/// Holds only Region objects, and they are disjoint after each AddRegion.
	/// </summary>
	private ArrayList regions = new ArrayList();
}
