/*
 * Keeps Region2 objects both in the observable list and in a dictionary keyed by their format, so
 * each format maps to one region. Adding goes through GetOrAddRegion, which folds a region with an
 * existing key into the stored one. Convert copies the dictionary along with the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Xls
{
	internal class RegionCollection : ObservableList
	{
		private Dictionary<CellFormat3, Region2> regions;

		public RegionCollection(OwnerContext owner, object tag)
			: base(owner, tag)
		{
			regions = new Dictionary<CellFormat3, Region2>();
		}

		public Region2 GetOrAddRegion(Region2 region)
		{
			Region2 existing;
			CellFormat3 key;
			if (region == null)
				throw new ArgumentNullException(Module.Decode("X", 0));
			key = region.Key;
			// Before the key lookup, the new region's rectangles are passed to every region
			// already indexed, including one with the same key.
			this.ApplyToRegions(region.GetRectangles().ToArray(typeof(Rectangle)) as Rectangle[]);
			if (regions.TryGetValue(region.Key, out existing))
			{
				// For a duplicate key, the passed region is merged into the stored one and is not
				// added to the list.
				existing.Merge(region);
				return existing;
			}
			List.Add(region);
			regions.Add(key, region);
			return region;
		}

		public override object Convert(object value)
		{
			KeyValuePair<CellFormat3, Region2> entry;
			RegionCollection copy = base.Convert(value) as RegionCollection;
			// The copy gets its own dictionary, but it holds the same Region2 instances.
			Dictionary<CellFormat3, Region2> copiedRegions = new Dictionary<CellFormat3, Region2>();
			using (Dictionary<CellFormat3, Region2>.Enumerator enumerator = regions.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					entry = enumerator.Current;
					copiedRegions.Add(entry.Key, entry.Value);
				}
			}
			copy.regions = copiedRegions;
			return copy;
		}

		public Region2 FindRegion(Rectangle[] rectangles)
		{
			if (rectangles != null && rectangles.Length > 0)
			{
				// Regions are checked in list order, and the first match wins; a null or empty
				// array returns null.
				for (int i = 0; i < Count; ++i)
				{
					Region2 region = this[i];
					if (region.IntersectsAllFrom(rectangles, 0))
						return region;
				}
			}
			return null;
		}

		public void ApplyToRegions(Rectangle[] rectangles)
		{
			using (Dictionary<CellFormat3, Region2>.Enumerator enumerator = regions.GetEnumerator())
			{
				while (enumerator.MoveNext())
					enumerator.Current.Value.AddRectangleArray(rectangles);
			}
		}

		public Region2 this[int index]
		{
			get
			{
				return (Region2)List[index];
			}
		}
	}
}
