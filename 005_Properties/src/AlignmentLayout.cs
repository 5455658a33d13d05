/*
 * Builds a grid of alignment cells that links module coordinates to located image points, then
 * maps any module coordinate to an image pixel. The constructor seeds three corner cells with the
 * finder centers. It fills the other cells in a fixed order, and LocateCell finds each one from
 * three neighbours that are already located, so every reference cell must have a refined point
 * before it is used. LocateCell fits an affine map from those neighbours, predicts the target, and
 * searches around the prediction for the best dark/light match. MapPoint then interpolates between
 * four surrounding cells, or, for version 1, where no grid is built, projects from the three
 * finder centers alone.
 */
using System;
using System.Drawing;

internal class AlignmentLayout
{
	/// <summary>
	/// Values from image.a below this count as dark in LocateCell.
	/// </summary>
	private int threshold;

	private int version;

	/// <summary>
	/// Indexed [row, col]; left null for version 1, which MapPoint sends to MapByFinders instead.
	/// </summary>
	private AlignmentCell[,] cells;

	private FinderPattern bottomLeft;

	private GrayImage image;

	private FinderPattern topRight;

	private FinderPattern topLeft;

	internal AlignmentLayout(int version, GrayImage image, int threshold, FinderPattern topLeft, FinderPattern topRight, FinderPattern bottomLeft)
	{
		this.version = version;
		this.image = image;
		this.threshold = threshold;
		this.topLeft = topLeft;
		this.topRight = topRight;
		this.bottomLeft = bottomLeft;
		if (version == 1)
		{
			// Version 1 builds no grid; mapping uses the finder centers directly.
			return;
		}
		// count cells per side; last indexes the far row and column.
		int count = QrTables.b(version);
		int last = count - 1;
		this.cells = new AlignmentCell[count, count];
		for (int row = 0; row < count; row++)
		{
			for (int col = 0; col < count; col++)
			{
				this.cells[row, col] = new AlignmentCell(QrTables.a(version, col, row));
			}
		}
		this.cells[0, 0] = new AlignmentCell(QrTables.a(version, 0, 0));
		this.cells[0, last] = new AlignmentCell(QrTables.a(version, last, 0));
		this.cells[last, 0] = new AlignmentCell(QrTables.a(version, 0, last));
		// The three corners get finder centers as refined points, so later LocateCell calls have
		// fixed anchors.
		this.cells[0, 0].SetRefinedPoint(topLeft.GetCenter());
		this.cells[0, last].SetRefinedPoint(topRight.GetCenter());
		this.cells[last, 0].SetRefinedPoint(bottomLeft.GetCenter());
		if (version < 7)
		{
			// This branch reads cells[0,1] and cells[1,0] as the seeded corners, so it expects
			// last to be 1; otherwise their refined points would not be set yet.
			this.LocateCell(this.cells[1, 1], this.cells[0, 0], this.cells[0, 1], this.cells[1, 0], true);
		}
		else
		{
			// The first row and column neighbours of the origin are fitted from the three seeded
			// corners, which span the whole grid.
			this.LocateCell(this.cells[0, 1], this.cells[0, 0], this.cells[0, last], this.cells[last, 0], true);
			this.LocateCell(this.cells[1, 0], this.cells[0, 0], this.cells[0, last], this.cells[last, 0], true);
			this.LocateCell(this.cells[1, 1], this.cells[0, 0], this.cells[0, 1], this.cells[1, 0], true);
			// Each pass i extends the located block to indices 0..i: first the edge cells of row 0
			// and column 0, then column i and row i, each from its diagonal, upper and left
			// neighbours, and last the diagonal cell.
			for (int i = 2; i < count; i++)
			{
				// The cell before last can use the seeded far corner at i+1. Earlier edge cells
				// use two cells from the next row or column instead, because i+1 is not located
				// yet. At i == last neither branch runs, since those corners are seeded.
				if (i == count - 2)
				{
					this.LocateCell(this.cells[0, i], this.cells[0, i - 1], this.cells[0, i + 1], this.cells[1, i - 1], true);
					this.LocateCell(this.cells[i, 0], this.cells[i - 1, 0], this.cells[i + 1, 0], this.cells[i - 1, 1], true);
				}
				else if (i < count - 2)
				{
					this.LocateCell(this.cells[0, i], this.cells[0, i - 1], this.cells[1, i - 2], this.cells[1, i - 1], true);
					this.LocateCell(this.cells[i, 0], this.cells[i - 1, 0], this.cells[i - 2, 1], this.cells[i - 1, 1], true);
				}
				for (int j = 1; j < i; j++)
				{
					this.LocateCell(this.cells[j, i], this.cells[j - 1, i - 1], this.cells[j - 1, i], this.cells[j, i - 1], true);
					this.LocateCell(this.cells[i, j], this.cells[i - 1, j - 1], this.cells[i - 1, j], this.cells[i, j - 1], true);
				}
				this.LocateCell(this.cells[i, i], this.cells[i - 1, i - 1], this.cells[i - 1, i], this.cells[i, i - 1], true);
			}
		}
		// Cells are replaced by ones whose module center is moved three modules. Their refined
		// point is extrapolated from the current fit with search off.
		AlignmentCell adjusted;
		if (version < 7)
		{
			Point inner = this.cells[1, 1].GetCenter();
			adjusted = new AlignmentCell(new Point(inner.X + 3, inner.Y + 3));
			this.LocateCell(adjusted, this.cells[1, 1], this.cells[0, 1], this.cells[1, 0], false);
			this.cells[1, 1] = adjusted;
			return;
		}
		// For version 7 and up, the three finder-seeded corners are replaced this way. Each is
		// moved three modules toward the interior and fitted from two of its located neighbours.
		Point corner = this.cells[0, 0].GetCenter();
		adjusted = new AlignmentCell(new Point(corner.X + 3, corner.Y + 3));
		this.LocateCell(adjusted, this.cells[0, 0], this.cells[0, 1], this.cells[1, 0], false);
		this.cells[0, 0] = adjusted;
		corner = this.cells[0, last].GetCenter();
		adjusted = new AlignmentCell(new Point(corner.X - 3, corner.Y + 3));
		this.LocateCell(adjusted, this.cells[0, last], this.cells[0, last - 1], this.cells[1, last], false);
		this.cells[0, last] = adjusted;
		corner = this.cells[last, 0].GetCenter();
		adjusted = new AlignmentCell(new Point(corner.X + 3, corner.Y - 3));
		this.LocateCell(adjusted, this.cells[last, 0], this.cells[last - 1, 0], this.cells[last, 1], false);
		this.cells[last, 0] = adjusted;
	}

	/// <summary>
	/// Fits an affine map from module offsets to image offsets, using origin, right and below
	/// (module centers against refined points), and predicts target with it. When search is true,
	/// it refines the prediction with a spiral pattern search and, for large modules, a dark-pixel
	/// centroid.
	/// </summary>
	private void LocateCell(AlignmentCell target, AlignmentCell origin, AlignmentCell right, AlignmentCell below, bool search)
	{
		int originX = origin.GetCenter().X;
		int originY = origin.GetCenter().Y;
		double belowDx = below.GetCenter().X - originX;
		double rightDx = right.GetCenter().X - originX;
		double belowDy = below.GetCenter().Y - originY;
		double rightDy = right.GetCenter().Y - originY;
		// Determinant of the module-offset matrix; it is zero when the three reference centers are
		// collinear.
		double determinant = belowDx * rightDy - belowDy * rightDx;
		double baseX = origin.GetRefinedPoint().a();
		double baseY = origin.GetRefinedPoint().b();
		double belowImageDx = below.GetRefinedPoint().a() - baseX;
		double belowImageDy = below.GetRefinedPoint().b() - baseY;
		double rightImageDx = right.GetRefinedPoint().a() - baseX;
		double rightImageDy = right.GetRefinedPoint().b() - baseY;
		// These four are the inverse-matrix products: xByX is the change in a() per module step in
		// X, xByY per step in Y, and likewise for b(). Example: right 10 modules across and below
		// 10 down, with image offsets (50,0) and (0,50), give determinant -100, xByX = yByY = 5
		// and cross terms 0.
		double xByX = (belowImageDx * rightDy - rightImageDx * belowDy) / determinant;
		double xByY = (rightImageDx * belowDx - belowImageDx * rightDx) / determinant;
		double yByX = (belowImageDy * rightDy - rightImageDy * belowDy) / determinant;
		double yByY = (rightImageDy * belowDx - belowImageDy * rightDx) / determinant;
		int offsetX = target.GetCenter().X - originX;
		int offsetY = target.GetCenter().Y - originY;
		// Continuing the example, a target 4 modules right and 2 down lands at base plus (20, 10).
		double estimateX = baseX + xByX * offsetX + xByY * offsetY;
		double estimateY = baseY + yByX * offsetX + yByY * offsetY;
		target.SetRefinedPoint(new Point2(estimateX, estimateY));
		if (!search)
		{
			return;
		}
		// Samples a 5×5 module grid centred on the estimate, one point per module.
		Point2[,] grid = new Point2[5, 5];
		for (int dy = -2; dy <= 2; dy++)
		{
			for (int dx = -2; dx <= 2; dx++)
			{
				grid[2 + dy, 2 + dx] = new Point2(baseX + xByX * (offsetX + dx) + xByY * (offsetY + dy), baseY + yByX * (offsetX + dx) + yByY * (offsetY + dy));
			}
		}
		int stepLimit = 1;
		int step = 0;
		int direction = 0;
		double shiftX = 0;
		double shiftY = 0;
		Point2 best = null;
		// Any score (at least -25) beats this, so best is set on the first pass.
		int bestScore = -2147483647;
		do
		{
			int score = 0;
			for (int dy = -2; dy <= 2; dy++)
			{
				for (int dx = -2; dx <= 2; dx++)
				{
					Point2 sample = grid[2 + dy, 2 + dx];
					// Sample positions are truncated to whole pixels after the current shift is
					// added.
					bool dark = this.image.a((int)(sample.a() + shiftX), (int)(sample.b() + shiftY)) < this.threshold;
					// The expected pattern is a dark outer ring and dark centre around a light
					// inner ring. Each match adds one and each mismatch subtracts one, so 25 is a
					// perfect match and ends the search.
					if (dark && (dy == -2 || dy == 2 || dx == -2 || dx == 2 || (dx == 0 && dy == 0)))
					{
						score++;
						continue;
					}
					if (!dark && dy >= -1 && dy <= 1 && dx >= -1 && dx <= 1 && (dx != 0 || dy != 0))
					{
						score++;
						continue;
					}
					score--;
				}
			}
			if (score > bestScore)
			{
				bestScore = score;
				// best records the shifted estimate, not a sample point.
				best = new Point2(estimateX + shiftX, estimateY + shiftY);
			}
			if (score == 25)
			{
				break;
			}
			// Spiral walk: legs of 1,1,2,2,3,3,... steps, turning after each leg, each step half a
			// module along the fitted axes; the loop ends once stepLimit reaches 7.
			step++;
			if (step > stepLimit)
			{
				step = 1;
				direction++;
				if (direction == 4)
				{
					direction = 0;
				}
				if (direction % 2 == 0)
				{
					stepLimit++;
				}
			}
			// Directions 0 to 3 move +X, -Y, -X, +Y in module axes.
			switch (direction)
			{
				case 0:
					shiftX += xByX / 2;
					shiftY += yByX / 2;
					break;
				case 1:
					shiftX -= xByY / 2;
					shiftY -= yByY / 2;
					break;
				case 2:
					shiftX -= xByX / 2;
					shiftY -= yByX / 2;
					break;
				case 3:
					shiftX += xByY / 2;
					shiftY += yByY / 2;
					break;
			}
		}
		while (stepLimit < 7);
		// The largest map coefficient serves as the module size in pixels.
		double moduleSize = Math.Max(Math.Max(Math.Max(Math.Abs(xByX), Math.Abs(xByY)), Math.Abs(yByX)), Math.Abs(yByY));
		// Above 3 pixels per module, the centroid of dark pixels within one module size of best is
		// written into it through a(...) and b(...). With no dark pixels, best stays as found.
		if (moduleSize > 3)
		{
			int top = (int)(best.b() - moduleSize);
			int bottom = (int)(best.b() + moduleSize);
			int left = (int)(best.a() - moduleSize);
			int rightEdge = (int)(best.a() + moduleSize);
			int darkCount = 0;
			int sumX = 0;
			int sumY = 0;
			for (int y = top; y <= bottom; y++)
			{
				for (int x = left; x <= rightEdge; x++)
				{
					if (this.image.a(x, y) < this.threshold)
					{
						sumX += x;
						sumY += y;
						darkCount++;
					}
				}
			}
			if (darkCount > 0)
			{
				best.a((double)sumX / darkCount);
				best.b((double)sumY / darkCount);
			}
		}
		target.SetRefinedPoint(best);
	}

	/// <summary>
	/// Turns a module coordinate into image coordinates, written into result. A result equal to c.a
	/// is reset to default first. correction is read only on the version 1 path.
	/// </summary>
	internal Point MapPoint(Point modulePoint, Point result, Point correction)
	{
		if (result == global::c.a)
		{
			result = default(Point);
		}
		if (this.version == 1)
		{
			return this.MapByFinders(modulePoint, result, correction);
		}
		return this.MapByGrid(modulePoint, result);
	}

	/// <summary>
	/// For version 7 and up, picks the cell whose table position the coordinate exceeds, scanning
	/// down from the second-to-last entry; below every entry it stays 0. Below version 7, cell
	/// (0,0) is used.
	/// </summary>
	private Point MapByGrid(Point modulePoint, Point result)
	{
		int col = 0;
		int row = 0;
		if (this.version >= 7)
		{
			int[] positions = QrTables.a(this.version);
			for (int i = positions.Length - 2; i >= 0; i--)
			{
				if (modulePoint.X > positions[i])
				{
					col = i;
					break;
				}
			}
			for (int i = positions.Length - 2; i >= 0; i--)
			{
				if (modulePoint.Y > positions[i])
				{
					row = i;
					break;
				}
			}
		}
		AlignmentCell topLeftCell = this.cells[row, col];
		AlignmentCell topRightCell = this.cells[row, col + 1];
		AlignmentCell bottomLeftCell = this.cells[row + 1, col];
		AlignmentCell bottomRightCell = this.cells[row + 1, col + 1];
		double x = modulePoint.X;
		double y = modulePoint.Y;
		double left = topLeftCell.GetCenter().X;
		double right = topRightCell.GetCenter().X;
		double top = topLeftCell.GetCenter().Y;
		double bottom = bottomLeftCell.GetCenter().Y;
		// Bilinear interpolation: the fractions place the point between the cell centers, e.g.
		// left 10, right 30, x 15 gives fractionX 0.25, which blends refined points 75%/25%.
		// Fractions outside 0..1 extrapolate.
		double fractionX = (x - left) / (right - left);
		double restX = 1 - fractionX;
		double fractionY = (y - top) / (bottom - top);
		double restY = 1 - fractionY;
		double mappedX = (topLeftCell.GetRefinedPoint().a() * restX + topRightCell.GetRefinedPoint().a() * fractionX) * restY + (bottomLeftCell.GetRefinedPoint().a() * restX + bottomRightCell.GetRefinedPoint().a() * fractionX) * fractionY;
		double mappedY = (topLeftCell.GetRefinedPoint().b() * restY + bottomLeftCell.GetRefinedPoint().b() * fractionY) * restX + (topRightCell.GetRefinedPoint().b() * restY + bottomRightCell.GetRefinedPoint().b() * fractionY) * fractionX;
		// Truncated toward zero to whole pixels.
		result.X = (int)mappedX;
		result.Y = (int)mappedY;
		return result;
	}

	/// <summary>
	/// Projects from the finder centers: module (3,3) lands on the top-left center, and span
	/// modules along an axis reach the top-right or bottom-left center. For version 1, span is 14,
	/// so module (17,3) maps to the top-right center.
	/// </summary>
	private Point MapByFinders(Point modulePoint, Point result, Point correction)
	{
		double x;
		double y;
		double axisAX;
		double axisAY;
		double axisBX;
		double axisBY;
		double dx = this.topRight.GetCenter().a() - this.topLeft.GetCenter().a();
		double dy = this.topRight.GetCenter().b() - this.topLeft.GetCenter().b();
		// Both branches give the same base position; horizontal only decides which axes feed
		// axisAX and axisBY in the correction.
		bool horizontal = Math.Abs(dx) > Math.Abs(dy);
		int span = 10 + this.version * 4;
		if (horizontal)
		{
			axisAX = this.topRight.GetCenter().a() - this.topLeft.GetCenter().a();
			axisAY = this.topRight.GetCenter().b() - this.topLeft.GetCenter().b();
			axisBX = this.bottomLeft.GetCenter().a() - this.topLeft.GetCenter().a();
			axisBY = this.bottomLeft.GetCenter().b() - this.topLeft.GetCenter().b();
			x = this.topLeft.GetCenter().a() + axisAX * (modulePoint.X - 3) / span + (-3 + modulePoint.Y) * axisBX / span;
			y = this.topLeft.GetCenter().b() + (-3 + modulePoint.Y) * axisBY / span + axisAY * (modulePoint.X - 3) / span;
		}
		else
		{
			axisAX = this.bottomLeft.GetCenter().a() - this.topLeft.GetCenter().a();
			axisAY = this.bottomLeft.GetCenter().b() - this.topLeft.GetCenter().b();
			axisBX = this.topRight.GetCenter().a() - this.topLeft.GetCenter().a();
			axisBY = this.topRight.GetCenter().b() - this.topLeft.GetCenter().b();
			x = this.topLeft.GetCenter().a() + (-3 + modulePoint.Y) * axisAX / span + axisBX * (modulePoint.X - 3) / span;
			y = this.topLeft.GetCenter().b() + axisBY * (modulePoint.X - 3) / span + (-3 + modulePoint.Y) * axisAY / span;
		}
		if (correction != global::c.a)
		{
			// The correction grows linearly with distance from module 3; for version 1 the divisor
			// is 2 × 14 × 21 = 588.
			x += correction.X * axisAX * (modulePoint.X - 3) / (2 * (10 + 4 * this.version) * (17 + 4 * this.version));
			y += correction.Y * axisBY * (modulePoint.Y - 3) / (2 * (10 + 4 * this.version) * (17 + 4 * this.version));
		}
		result.X = (int)x;
		result.Y = (int)y;
		return result;
	}
}
