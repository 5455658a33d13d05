/*
 * Keeps a list of placements free of overlaps. TryAddRegion adds a placement and returns true only
 * when its bounds intersect none of those already listed, holding a lock on this instance during
 * the check and the add.
 */
using System.Drawing;

namespace Valrozo.Barcodes
{
    internal class RegionSet
    {
        PlacementList barCodes;
        internal RegionSet(PlacementList codes)
        {
            this.barCodes = codes;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal bool TryAddRegion(WordPlacement code2add)
        {
            Rectangle r1 = code2add.Bounds();
            // foundIntersection stays true while no overlap is found; rectangles that only share
            // an edge do not count as intersecting.
            bool foundIntersection = true;
            foreach (WordPlacement code in barCodes)
            {
                Rectangle r2 = code.Bounds();
                if (r2.IntersectsWith(r1))
                {
                    foundIntersection = false;
                    break;
                }
            }
            if (foundIntersection == true)
                this.barCodes.AddCode(code2add);
            return foundIntersection;
        }
    }
}
