/*
 * Accumulates the points of one image region into projections. It keeps per-column and per-row
 * counts, the lowest and highest y for each column, and the lowest and highest x for each row.
 * Rows are stored relative to rowOffset, columns by absolute x, and minX through maxY track the
 * overall extent. Record adds a point, MergeFrom folds in another histogram, and Reset clears only
 * the touched range. TryExtract judges the region's size and fill and, when it passes, hands its
 * trimmed contour points to a FinderInfo.
 */
using System;

internal class ProjectionHistogram {
    private int maxX;
    private int[] columnMax;
    private int[] rowMax;
    private int rowOffset;
    private int[] rowCounts;
    private int minX;
    private int[] columnCounts = null;
    private int[] columnMin = null;
    private int maxY;
    private int minY;
    private int total;
    private int[] rowMin;

    /// <summary>
    /// Setting the extent to the whole area before Reset makes the first Reset clear every slot and
    /// put int.MaxValue/int.MinValue sentinels into the min/max arrays and the extent. Without this
    /// the min arrays would start at 0 and never drop.
    /// </summary>
    internal ProjectionHistogram(int offset, int width, int height) {
        this.rowOffset = offset;
        this.columnCounts = new int[width];
        this.rowCounts = new int[height];
        this.rowMax = new int[height];
        this.rowMin = new int[height];
        this.columnMin = new int[width];
        this.columnMax = new int[width];
        this.minX = 0;
        this.maxX = width - 1;
        this.minY = offset;
        this.maxY = (offset + height) - 1;
        this.Reset();
    }

    internal bool TryExtract(long kind, FinderInfo info) {
        int minCount;
        int minSpan;
        int minDensity;
        int maxDensity;
        double maxAspect;
        // Kind 64 uses the larger limits, and kind 131072 adds an upper bound on point count and
        // span. Every other kind uses the small limits.
        if (kind == 64L) {
            minCount = 80;
            minSpan = 19;
            minDensity = 30;
            maxDensity = 100;
            maxAspect = 5;
        }
        else {
            minCount = 36;
            minSpan = 10;
            minDensity = 20;
            maxDensity = 60;
            maxAspect = 1.5;
        }
        int x;
        int y;
        bool valid = true;
        if (this.total < minCount) {
            valid = false;
        }
        else if (((this.maxX - this.minX) < minSpan) || ((this.maxY - this.minY) < minSpan)) {
            valid = false;
        }
        else if (kind == 131072L) {
            if (((this.total > 60000) || ((this.maxX - this.minX) > 350)) || ((this.maxY - this.minY) > 350)) {
                valid = false;
            }
        }
        // Fill density is points per covered cell, in percent: a column with y from 10 to 19
        // holding 5 points gives area 10 and density 50. Empty sums default to 50. The region is
        // rejected only when row and column densities are both below minDensity or both above
        // maxDensity.
        if (valid) {
            int area = 0;
            int filled = 0;
            for (x = this.minX; x <= this.maxX; x++) {
                if (((this.columnMin[x] != int.MaxValue) && (this.columnMax[x] != int.MinValue))) {
                    area += (this.columnMax[x] - this.columnMin[x]) + 1;
                    filled += this.columnCounts[x];
                }
            }
            int columnDensity = (area > 0) ? ((filled * 100) / area) : 50;
            area = 0;
            filled = 0;
            for (y = this.minY; y <= this.maxY; y++) {
                if (((this.rowMin[y - this.rowOffset] != int.MaxValue) && (this.rowMax[y - this.rowOffset] != int.MinValue))) {
                    area += (this.rowMax[y - this.rowOffset] - this.rowMin[y - this.rowOffset]) + 1;
                    filled += this.rowCounts[y - this.rowOffset];
                }
            }
            int rowDensity = (area > 0) ? ((filled * 100) / area) : 50;
            if (((rowDensity < minDensity) && (columnDensity < minDensity))) {
                valid = false;
            }
            else if (((rowDensity > maxDensity) && (columnDensity > maxDensity))) {
                valid = false;
            }
        }
        int left = -1;
        int right = -1;
        int bottom = -1;
        int top = -1;
        if (valid) {
            int level;
            int index;
            int peak = 0;
            for (index = this.minX; index <= this.maxX; index++) {
                if ((level = this.columnCounts[index]) > peak) {
                    peak = level;
                }
            }
            // Edges are found by extrapolating the count profile to zero. outer is the first
            // column reaching low (1 + peak/24), inner is the first reaching peak/2, and the line
            // through (outer, low) and (inner, level) is followed back to count 0. Example: peak
            // 48 gives low 3 and level 24; with outer 10 and inner 13 this gives (240 - 39)/21 =
            // 9.
            int low = 1 + (peak / 24);
            int outer = this.minX;
            while (this.columnCounts[outer] < low) {
                outer++;
            }
            int inner = outer;
            level = peak / 2;
            while (this.columnCounts[inner] < level) {
                inner++;
            }
            // Small peaks can make level equal low (peak 2 gives both as 1), so outer is used
            // directly to avoid dividing by zero.
            if (level == low) {
                left = outer;
            }
            else {
                left = ((outer * level) - (inner * low)) / (level - low);
            }
            if (left < 0) {
                left = 0;
            }
            // The extrapolated edge may land on empty columns, so it is moved inward to the first
            // column holding points.
            while (this.columnCounts[left] == 0) {
                left++;
            }
            outer = this.maxX;
            while (this.columnCounts[outer] < low) {
                outer--;
            }
            inner = outer;
            while (this.columnCounts[inner] < level) {
                inner--;
            }
            if (level == low) {
                right = outer;
            }
            else {
                right = ((outer * level) - (inner * low)) / (level - low);
            }
            if (right >= this.columnCounts.Length) {
                right = this.columnCounts.Length - 1;
            }
            while ((right > 0) && (this.columnCounts[right] == 0)) {
                right--;
            }
            peak = 0;
            for (index = this.minY; index <= this.maxY; index++) {
                if ((level = this.rowCounts[index - this.rowOffset]) > peak) {
                    peak = level;
                }
            }
            // Rows repeat the column search, with every index shifted by rowOffset and with top
            // and bottom clamped to the stored rows.
            low = 1 + (peak / 24);
            outer = this.minY;
            while (this.rowCounts[outer - this.rowOffset] < low) {
                outer++;
            }
            inner = outer;
            level = peak / 2;
            while (this.rowCounts[inner - this.rowOffset] < level) {
                inner++;
            }
            if (level == low) {
                top = outer;
            }
            else {
                top = ((outer * level) - (inner * low)) / (level - low);
            }
            if (top < this.rowOffset) {
                top = this.rowOffset;
            }
            while (((top - this.rowOffset) < (this.rowCounts.Length - 1)) && (this.rowCounts[top - this.rowOffset] == 0)) {
                top++;
            }
            outer = this.maxY;
            while (this.rowCounts[outer - this.rowOffset] < low) {
                outer--;
            }
            inner = outer;
            while (this.rowCounts[inner - this.rowOffset] < level) {
                inner--;
            }
            if (level == low) {
                bottom = outer;
            }
            else {
                bottom = ((outer * level) - (inner * low)) / (level - low);
            }
            if ((bottom - this.rowOffset) >= this.rowCounts.Length) {
                bottom = (this.rowCounts.Length - 1) + this.rowOffset;
            }
            while (((bottom - this.rowOffset) > 0) && (this.rowCounts[bottom - this.rowOffset] == 0)) {
                bottom--;
            }
            // Rejects elongated regions: 30 by 10 gives aspect 3.0, which is over 1.5 for most
            // kinds but within 5 for kind 64.
            int width = (right - left) + 1;
            int height = (bottom - top) + 1;
            double aspect = ((double)Math.Max(width, height)) / Math.Min(width, height);
            if (aspect > maxAspect) {
                valid = false;
            }
        }
        // Emits contour points inside the trimmed box, column extremes first and then row
        // extremes, each with a running order number. A point that is both a column extreme and a
        // row extreme is passed twice.
        if (valid) {
            int order = 0;
            for (x = left; x <= right; x++) {
                if ((this.columnMin[x] != int.MaxValue) && ((this.columnMin[x] >= top) && (this.columnMin[x] <= bottom))) {
                    info.a(x, this.columnMin[x], order++);
                }
                if ((this.columnMax[x] != int.MinValue) && ((this.columnMax[x] >= top) && (this.columnMax[x] <= bottom))) {
                    info.a(x, this.columnMax[x], order++);
                }
            }
            for (y = top; y <= bottom; y++) {
                if ((((y - this.rowOffset) >= 0) && ((y - this.rowOffset) < this.rowMin.Length))) {
                    if ((this.rowMin[y - this.rowOffset] != int.MaxValue) && ((this.rowMin[y - this.rowOffset] >= left) && (this.rowMin[y - this.rowOffset] <= right))) {
                        info.a(this.rowMin[y - this.rowOffset], y, order++);
                    }
                    if ((this.rowMax[y - this.rowOffset] != int.MinValue) && ((this.rowMax[y - this.rowOffset] >= left) && (this.rowMax[y - this.rowOffset] <= right))) {
                        info.a(this.rowMax[y - this.rowOffset], y, order++);
                    }
                }
            }
        }
        // info is only touched when every test has passed.
        return valid;
    }

    /// <summary>
    /// x must lie in 0..width-1 and y in rowOffset..rowOffset+height-1. For example, with offset
    /// 100, (5,103) increments columnCounts[5] and rowCounts[3].
    /// </summary>
    internal void Record(int x, int y) {
        this.columnCounts[x]++;
        this.rowCounts[y - this.rowOffset]++;
        if (x < this.minX) {
            this.minX = x;
        }
        if (y < this.minY) {
            this.minY = y;
        }
        if (x > this.maxX) {
            this.maxX = x;
        }
        if (y > this.maxY) {
            this.maxY = y;
        }
        if (x > this.rowMax[y - this.rowOffset]) {
            this.rowMax[y - this.rowOffset] = x;
        }
        if (x < this.rowMin[y - this.rowOffset]) {
            this.rowMin[y - this.rowOffset] = x;
        }
        if (y > this.columnMax[x]) {
            this.columnMax[x] = y;
        }
        if (y < this.columnMin[x]) {
            this.columnMin[x] = y;
        }
        this.total++;
    }

    /// <summary>
    /// Returns the live per-column array of highest y, not a copy; unused columns hold
    /// int.MinValue.
    /// </summary>
    internal int[] GetMaxValues() {
        return this.columnMax;
    }

    /// <summary>
    /// Clears only the span given by the current extent, then sets the extent to sentinels. A
    /// second Reset with nothing recorded in between is skipped by the guard.
    /// </summary>
    internal void Reset() {
        this.total = 0;
        if (((((this.minX != int.MaxValue) && (this.minY != int.MaxValue)) && (this.maxX != int.MinValue)) && (this.maxY != int.MinValue))) {
            Array.Clear(this.columnCounts, this.minX, (this.maxX + 1) - this.minX);
            Array.Clear(this.rowCounts, this.minY - this.rowOffset, (this.maxY + 1) - this.minY);
            for (int row = this.minY - this.rowOffset; row < ((this.maxY + 1) - this.rowOffset); row++) {
                this.rowMax[row] = int.MinValue;
                this.rowMin[row] = int.MaxValue;
            }
            for (int column = this.minX; column < (this.maxX + 1); column++) {
                this.columnMin[column] = int.MaxValue;
                this.columnMax[column] = int.MinValue;
            }
            this.minX = this.minY = int.MaxValue;
            this.maxX = this.maxY = int.MinValue;
        }
    }

    /// <summary>
    /// Both histograms must share column indexing. Rows are read with the other's offset and
    /// written with this one's, so the offsets may differ as long as the rows fit. An empty other,
    /// whose extent holds the sentinels, adds nothing because both loops are skipped.
    /// </summary>
    internal void MergeFrom(ProjectionHistogram other) {
        this.total += other.total;
        if (other.minX < this.minX) {
            this.minX = other.minX;
        }
        if (other.minY < this.minY) {
            this.minY = other.minY;
        }
        if (other.maxX > this.maxX) {
            this.maxX = other.maxX;
        }
        if (other.maxY > this.maxY) {
            this.maxY = other.maxY;
        }
        int row;
        int column = other.minX;
        while (column <= other.maxX) {
            this.columnCounts[column] += other.columnCounts[column];
            row = other.columnMin[column];
            if (((row < int.MaxValue) && (row < this.columnMin[column]))) {
                this.columnMin[column] = row;
            }
            row = other.columnMax[column];
            if (((row > int.MinValue) && (row > this.columnMax[column]))) {
                this.columnMax[column] = row;
            }
            column++;
        }
        row = other.minY;
        while (row <= other.maxY) {
            this.rowCounts[row - this.rowOffset] += other.rowCounts[row - other.rowOffset];
            column = other.rowMin[row - other.rowOffset];
            if (((column < int.MaxValue) && (column < this.rowMin[row - this.rowOffset]))) {
                this.rowMin[row - this.rowOffset] = column;
            }
            column = other.rowMax[row - other.rowOffset];
            if (((column > int.MinValue) && (column > this.rowMax[row - this.rowOffset]))) {
                this.rowMax[row - this.rowOffset] = column;
            }
            row++;
        }
    }

    /// <summary>
    /// Live per-column array of lowest y; unused columns hold int.MaxValue.
    /// </summary>
    internal int[] GetMinValues() {
        return this.columnMin;
    }
}
