/*
 * Collects a 2D set of points and decides whether they outline a plausibly shaped region, then
 * hands that region's outline points to a candidate. Record adds one point at a time, updating
 * per-column and per-row counts, the smallest and largest coordinate in each column and row, a
 * bounding box and a total. MergeFrom folds another index's statistics into this one.
 * ScanForSplits filters the accumulated shape by size, fill density and aspect ratio and, if it
 * passes, emits boundary points. Reset clears only the area touched since the previous reset, so
 * the same instance can be reused cheaply.
 */
using System;

internal class RangeIndex {
    private int maxX;
    /// <summary>
    /// Largest y seen in each column, or int.MinValue for a column with no points; columnFirstY
    /// holds the smallest, or int.MaxValue.
    /// </summary>
    private int[] columnLastY;

    private int[] rowLastX;
    /// <summary>
    /// The y value stored at row index 0; every row array is indexed by y - rowOrigin.
    /// </summary>
    private int rowOrigin;
    private int[] rowCounts;
    private int minX;

    private int[] columnCounts;
    private int[] columnFirstY;

    private int maxY;
    private int minY;
    private int count;

    private int[] rowFirstX;

    /// <summary>
    /// Bounds are first set to the full array extent so that Reset fills every first/last slot with
    /// its sentinel; Reset then leaves the bounds as sentinels until the first Record.
    /// </summary>
    internal RangeIndex(int origin, int columns, int rows) {
        this.rowOrigin = origin;
        this.columnCounts = new int[columns];
        this.rowCounts = new int[rows];
        rowLastX = new int[rows];
        this.rowFirstX = new int[rows];
        this.columnFirstY = new int[columns];
        columnLastY = new int[columns];
        this.minX = 0;
        maxX = columns - 1;
        this.minY = origin;
        this.maxY = origin + rows - 1;
        this.Reset();
    }

    /// <summary>
    /// Returns false without touching candidate on any rejection; only a true result adds points.
    /// </summary>
    internal bool ScanForSplits(long mode, Candidate candidate) {
        int minCount;
        int minSpan;
        int lowDensity;
        int highDensity;
        double maxAspect;
        if (mode == 64L) {
            minCount = 80;
            minSpan = 19;
            lowDensity = 30;
            highDensity = 100;
            maxAspect = 5d;
        }
        else {
            minCount = 36;
            minSpan = 10;
            lowDensity = 20;
            highDensity = 60;
            maxAspect = 1.5;
        }

        if (this.count < minCount) {
            return false;
        }
        if (this.maxX - this.minX < minSpan || this.maxY - this.minY < minSpan) {
            return false;
        }
        // Mode 131072 also rejects shapes larger than 60000 points or 350 units on either axis.
        if (mode == 131072L && (this.count > 60000 || this.maxX - this.minX > 350 || this.maxY - this.minY > 350)) {
            return false;
        }

        // Density is points per cell of each column's first-to-last extent, as a percentage, e.g.
        // 12 points spread from y=5 to y=24 (20 cells) gives 60.
        int span = 0;
        int filled = 0;
        for (int x = this.minX; x <= this.maxX; x++) {
            if (this.columnFirstY[x] != int.MaxValue && columnLastY[x] != int.MinValue) {
                span += columnLastY[x] - this.columnFirstY[x] + 1;
                filled += this.columnCounts[x];
            }
        }
        int columnDensity = span > 0 ? filled * 100 / span : 50;

        span = 0;
        filled = 0;
        for (int y = this.minY; y <= this.maxY; y++) {
            int row = y - this.rowOrigin;
            if (this.rowFirstX[row] != int.MaxValue && rowLastX[row] != int.MinValue) {
                span += rowLastX[row] - this.rowFirstX[row] + 1;
                filled += this.rowCounts[row];
            }
        }
        int rowDensity = span > 0 ? filled * 100 / span : 50;

        // A shape is rejected only when both axes are too sparse, or both too dense.
        if (rowDensity < lowDensity && columnDensity < lowDensity) {
            return false;
        }
        if (rowDensity > highDensity && columnDensity > highDensity) {
            return false;
        }

        int peak = 0;
        for (int x = this.minX; x <= this.maxX; x++) {
            if (this.columnCounts[x] > peak) {
                peak = this.columnCounts[x];
            }
        }
        // For a peak of 48, threshold is 3 and half is 24.
        int threshold = 1 + peak / 24;
        int half = peak / 2;

        // Both scans stop inside the bounds because the peak column has at least threshold and at
        // least half points.
        int edge = this.minX;
        while (this.columnCounts[edge] < threshold) {
            edge++;
        }
        int inner = edge;
        while (this.columnCounts[inner] < half) {
            inner++;
        }
        // Extends the straight line through (edge, threshold) and (inner, half) down to a count of
        // zero. Example: edge 10, inner 13, threshold 3, half 24 gives (240 - 39) / 21 = 9. The
        // result is never greater than edge.
        int left = half != threshold ? (edge * half - inner * threshold) / (half - threshold) : edge;
        if (left < 0) {
            left = 0;
        }
        // Ends at or before edge, which holds at least threshold points.
        while (this.columnCounts[left] == 0) {
            left++;
        }

        edge = this.maxX;
        while (this.columnCounts[edge] < threshold) {
            edge--;
        }
        inner = edge;
        while (this.columnCounts[inner] < half) {
            inner--;
        }
        // Mirrors the left case, so the result is never less than edge.
        int right = half != threshold ? (edge * half - inner * threshold) / (half - threshold) : edge;
        if (right >= this.columnCounts.Length) {
            right = this.columnCounts.Length - 1;
        }
        while (right > 0 && this.columnCounts[right] == 0) {
            right--;
        }

        peak = 0;
        for (int y = this.minY; y <= this.maxY; y++) {
            if (this.rowCounts[y - this.rowOrigin] > peak) {
                peak = this.rowCounts[y - this.rowOrigin];
            }
        }
        // Rows use the same rule; edge, inner, top and bottom are y values, shifted by rowOrigin
        // only when indexing.
        threshold = 1 + peak / 24;
        half = peak / 2;

        edge = this.minY;
        while (this.rowCounts[edge - this.rowOrigin] < threshold) {
            edge++;
        }
        inner = edge;
        while (this.rowCounts[inner - this.rowOrigin] < half) {
            inner++;
        }
        int top = half != threshold ? (edge * half - inner * threshold) / (half - threshold) : edge;
        if (top < this.rowOrigin) {
            top = this.rowOrigin;
        }
        // Moves inward to the first non-empty row, stopping at the last array row.
        while (top - this.rowOrigin < this.rowCounts.Length - 1 && this.rowCounts[top - this.rowOrigin] == 0) {
            top++;
        }

        edge = this.maxY;
        while (this.rowCounts[edge - this.rowOrigin] < threshold) {
            edge--;
        }
        inner = edge;
        while (this.rowCounts[inner - this.rowOrigin] < half) {
            inner--;
        }
        int bottom = half != threshold ? (edge * half - inner * threshold) / (half - threshold) : edge;
        // Clamps to the last stored row, expressed back in y coordinates.
        if (bottom - this.rowOrigin >= this.rowCounts.Length) {
            bottom = this.rowCounts.Length - 1 + this.rowOrigin;
        }
        while (bottom - this.rowOrigin > 0 && this.rowCounts[bottom - this.rowOrigin] == 0) {
            bottom--;
        }

        int width = right - left + 1;
        int height = bottom - top + 1;
        // Example: a 40 by 20 box gives 2.0, rejected by the 1.5 limit but accepted by the 5 limit
        // of mode 64.
        double aspect = (double)Math.Max(width, height) / (double)Math.Min(width, height);
        if (aspect > maxAspect) {
            return false;
        }

        // Points are numbered in emission order: all column ends left to right, then all row ends
        // top to bottom. A column or row with a single point emits that point twice.
        int order = 0;
        for (int x = left; x <= right; x++) {
            int first = this.columnFirstY[x];
            if (first != int.MaxValue && first >= top && first <= bottom) {
                candidate.AddBoundaryPoint(x, first, order++);
            }
            int last = columnLastY[x];
            if (last != int.MinValue && last >= top && last <= bottom) {
                candidate.AddBoundaryPoint(x, last, order++);
            }
        }
        for (int y = top; y <= bottom; y++) {
            int row = y - this.rowOrigin;
            if (row < 0 || row >= this.rowFirstX.Length) {
                continue;
            }
            int first = this.rowFirstX[row];
            if (first != int.MaxValue && first >= left && first <= right) {
                candidate.AddBoundaryPoint(first, y, order++);
            }
            int last = rowLastX[row];
            if (last != int.MinValue && last >= left && last <= right) {
                candidate.AddBoundaryPoint(last, y, order++);
            }
        }
        return true;
    }

    /// <summary>
    /// x must lie in [0, columns) and y in [rowOrigin, rowOrigin + rows); there is no range check.
    /// </summary>
    internal void Record(int x, int y) {
        this.columnCounts[x]++;
        this.rowCounts[y - this.rowOrigin]++;
        if (x < this.minX) {
            this.minX = x;
        }
        if (y < this.minY) {
            this.minY = y;
        }
        if (x > maxX) {
            maxX = x;
        }
        if (y > this.maxY) {
            this.maxY = y;
        }
        if (x > rowLastX[y - this.rowOrigin]) {
            rowLastX[y - this.rowOrigin] = x;
        }
        if (x < this.rowFirstX[y - this.rowOrigin]) {
            this.rowFirstX[y - this.rowOrigin] = x;
        }
        if (y > columnLastY[x]) {
            columnLastY[x] = y;
        }
        if (y < this.columnFirstY[x]) {
            this.columnFirstY[x] = y;
        }
        this.count++;
    }

    /// <summary>
    /// Returns the live array, not a copy, so changes by the caller alter this index; empty columns
    /// hold int.MaxValue.
    /// </summary>
    internal int[] GetFirstPositions() {
        return this.columnFirstY;
    }

    internal int[] GetLastPositions() {
        return columnLastY;
    }

    /// <summary>
    /// Requires the same column count, and this index must cover every row of other. Each side uses
    /// its own rowOrigin, so the two origins may differ. Merging an empty index adds nothing,
    /// because its sentinel bounds make both loops empty.
    /// </summary>
    internal void MergeFrom(RangeIndex other) {
        this.count += other.count;
        if (other.minX < this.minX) {
            this.minX = other.minX;
        }
        if (other.minY < this.minY) {
            this.minY = other.minY;
        }
        if (other.maxX > maxX) {
            maxX = other.maxX;
        }
        if (other.maxY > this.maxY) {
            this.maxY = other.maxY;
        }
        for (int x = other.minX; x <= other.maxX; x++) {
            this.columnCounts[x] += other.columnCounts[x];
            int y = other.columnFirstY[x];
            // The sentinel checks skip columns in other's bounds that never received a point.
            if (y < int.MaxValue && y < this.columnFirstY[x]) {
                this.columnFirstY[x] = y;
            }
            y = other.columnLastY[x];
            if (y > int.MinValue && y > columnLastY[x]) {
                columnLastY[x] = y;
            }
        }
        for (int y = other.minY; y <= other.maxY; y++) {
            this.rowCounts[y - this.rowOrigin] += other.rowCounts[y - other.rowOrigin];
            int x = other.rowFirstX[y - other.rowOrigin];
            if (x < int.MaxValue && x < this.rowFirstX[y - this.rowOrigin]) {
                this.rowFirstX[y - this.rowOrigin] = x;
            }
            x = other.rowLastX[y - other.rowOrigin];
            if (x > int.MinValue && x > rowLastX[y - this.rowOrigin]) {
                rowLastX[y - this.rowOrigin] = x;
            }
        }
    }

    /// <summary>
    /// Clears only the rectangle between the bounds, so cost scales with what was recorded rather
    /// than with the array sizes.
    /// </summary>
    internal void Reset() {
        this.count = 0;
        // Bounds still at their sentinels mean nothing was recorded since the last reset, so there
        // is nothing to clear; count is zeroed beforehand regardless.
        if (this.minX == int.MaxValue || this.minY == int.MaxValue || maxX == int.MinValue || this.maxY == int.MinValue) {
            return;
        }
        Array.Clear(this.columnCounts, this.minX, maxX + 1 - this.minX);
        Array.Clear(this.rowCounts, this.minY - this.rowOrigin, this.maxY + 1 - this.minY);
        for (int row = this.minY - this.rowOrigin; row < this.maxY + 1 - this.rowOrigin; row++) {
            rowLastX[row] = int.MinValue;
            this.rowFirstX[row] = int.MaxValue;
        }
        for (int x = this.minX; x < maxX + 1; x++) {
            this.columnFirstY[x] = int.MaxValue;
            columnLastY[x] = int.MinValue;
        }
        // Sentinel bounds let the first Record set each bound directly through its min and max
        // comparisons.
        this.minY = this.minX = int.MaxValue;
        this.maxY = maxX = int.MinValue;
    }
}
