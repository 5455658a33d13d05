using System;
using System.Collections;
using System.Drawing;

internal partial class Pdf417Decoder: SymbolDecoder {
#if VALROZO_DUPLICATE
	private int[] ScaleTable;
	private int[] Mask;
	private static Hashtable CodeTable;
	private int[] LevelTable;
#endif
	private Point[] TraceSegment(ScanSource context, int x, int y, int dx, int dy, int startThreshold, int endThreshold, bool horizontal, int[] buffer) {
		int absX = Math.Abs(dx);
		int absY = Math.Abs(dy);
		int major;
		int minor;
		int error;
		int steps;
		int shift;
		int walkX;
		int walkY;
		int startX;
		int startY;
		int endX;
		int endY;
		int result;
		bool found;

////		choose the axis that advances on every step
		if(horizontal) {
			major = absX;
			minor = absY;
		}
		else {
			major = absY;
			minor = absX;
		}
		// Bresenham-style stepping: error starts at half the major length, and each step on the
		// major axis moves the minor axis by as many pixels as error underflows.
		error = major / 2;
		startX = x;
		startY = y;
		endX = x + dx;
		endY = y + dy;

////		adjust the start point
		if(context.GetPixelValue(startX, startY) < startThreshold) {
			found = false;
			walkX = startX;
			walkY = startY;
			for(steps = 1; steps <= major; steps++) {
				error -= minor;
				shift = 0;
				while(error < 0) {
					shift++;
					error += major;
				}
				if(horizontal) {
					walkX += dx > 0 ? -1 : 1;
					walkY += dy > 0 ? -shift : shift;
				}
				else {
					walkY += dy > 0 ? -1 : 1;
					walkX += dx > 0 ? -shift : shift;
				}
				if(context.GetPixelValue(walkX, walkY) >= startThreshold) {
					found = true;
					break;
				}
				startX = walkX;
				startY = walkY;
			}
			if(!found) return null;
		}
		else {
			steps = 0;
			while(context.GetPixelValue(startX, startY) >= startThreshold) {
				if(++steps > major) return null;
				error -= minor;
				shift = 0;
				while(error < 0) {
					shift++;
					error += major;
				}
				if(horizontal) {
					startX += dx > 0 ? 1 : -1;
					startY += dy > 0 ? shift : -shift;
				}
				else {
					startY += dy > 0 ? 1 : -1;
					startX += dx > 0 ? shift : -shift;
				}
			}
		}

////		adjust the end point
		error = major / 2;
		if(context.GetPixelValue(endX, endY) < endThreshold) {
			result = ContourTracer.TraceContourCore(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), startX, startY, endX, endY, buffer, startThreshold, endThreshold, false);
			// A result of 7 from the contour trace means the end lies past a light gap; the walk
			// then goes outward and keeps the last point before light returns after dark.
			if(result == 7) {
				found = false;
				walkX = endX;
				walkY = endY;
				for(steps = 1; steps <= major; steps++) {
					error -= minor;
					shift = 0;
					while(error < 0) {
						shift++;
						error += major;
					}
					if(horizontal) {
						walkX += dx > 0 ? 1 : -1;
						walkY += dy > 0 ? shift : -shift;
					}
					else {
						walkY += dy > 0 ? 1 : -1;
						walkX += dx > 0 ? shift : -shift;
					}
					if(context.GetPixelValue(walkX, walkY) >= endThreshold) found = true;
					else if(found) {
						return new Point[2] {
							new Point(startX, startY),
							new Point(endX, endY)
						};
					}
					endX = walkX;
					endY = walkY;
				}
				return null;
			}
			steps = 0;
			while(context.GetPixelValue(endX, endY) < endThreshold) {
				if(++steps > major) return null;
				error -= minor;
				shift = 0;
				while(error < 0) {
					shift++;
					error += major;
				}
				if(horizontal) {
					endX += dx > 0 ? -1 : 1;
					endY += dy > 0 ? -shift : shift;
				}
				else {
					endY += dy > 0 ? -1 : 1;
					endX += dx > 0 ? -shift : shift;
				}
			}
		}
		else {
			walkX = endX;
			walkY = endY;
			for(steps = 1; ; steps++) {
				if(steps > major) return null;
				error -= minor;
				shift = 0;
				while(error < 0) {
					shift++;
					error += major;
				}
				if(horizontal) {
					walkX += dx > 0 ? 1 : -1;
					walkY += dy > 0 ? shift : -shift;
				}
				else {
					walkY += dy > 0 ? 1 : -1;
					walkX += dx > 0 ? shift : -shift;
				}
				if(context.GetPixelValue(walkX, walkY) < endThreshold) break;
				endX = walkX;
				endY = walkY;
			}
		}
		return new Point[2] {
			new Point(startX, startY),
			new Point(endX, endY)
		};
	}
	private int ScoreRow(ScanSource context, int x, int y, int dx, int dy, int[] pattern, int threshold, bool reverse, int minimum, int maximum) {
		// Spans over 136 pixels in either axis average a 13-pixel diamond instead of a 5-pixel
		// cross, giving wider modules a steadier value.
		bool wide = Math.Abs(dx) > 136 || Math.Abs(dy) > 136;
		int index;
		int position;
		int sampleX;
		int sampleY;
		int code;
		object value;

////		sample 17 modules along the row, averaging each with its neighbours
		for(index = 0; index < 17; index++) {
			// Each module centre is at (2*index+1)/34 of dx and dy, so the row spans 17 modules;
			// the scale of 34 keeps integer math, and a remainder above 17 rounds the sample to
			// the nearer pixel.
			position = 34 * x + (2 * index + 1) * dx;
			sampleX = position / 34;
			if(position % 34 > 17) sampleX++;
			position = 34 * y + (2 * index + 1) * dy;
			sampleY = position / 34;
			if(position % 34 > 17) sampleY++;
			ScaleTable[index] = context.GetPixelValue(sampleX, sampleY);
			ScaleTable[index] += context.GetPixelValue(sampleX - 1, sampleY);
			ScaleTable[index] += context.GetPixelValue(sampleX + 1, sampleY);
			ScaleTable[index] += context.GetPixelValue(sampleX, sampleY - 1);
			ScaleTable[index] += context.GetPixelValue(sampleX, sampleY + 1);
			LevelTable[index] = 5;
			if(wide) {
				ScaleTable[index] += context.GetPixelValue(sampleX - 2, sampleY);
				ScaleTable[index] += context.GetPixelValue(sampleX - 1, sampleY - 1);
				ScaleTable[index] += context.GetPixelValue(sampleX, sampleY - 2);
				ScaleTable[index] += context.GetPixelValue(sampleX + 1, sampleY - 1);
				ScaleTable[index] += context.GetPixelValue(sampleX + 2, sampleY);
				ScaleTable[index] += context.GetPixelValue(sampleX + 1, sampleY + 1);
				ScaleTable[index] += context.GetPixelValue(sampleX, sampleY + 2);
				ScaleTable[index] += context.GetPixelValue(sampleX - 1, sampleY + 1);
				LevelTable[index] = 13;
			}
			ScaleTable[index] /= LevelTable[index];
		}

////		binarize the samples
		for(index = 0; index < 17; index++) {
			Mask[index] = ScaleTable[index] >= threshold ? 255 : 0;
		}
		// The first module is forced dark and the last light, so every row starts and ends with a
		// known colour whatever the samples show.
		Mask[0] = 0;
		Mask[16] = 255;

////		encode run lengths and look up the value
		code = 1;
		for(index = 1; index < 17; index++) {
			// Each colour change multiplies by ten and every module adds one, so the code lists
			// the run lengths as decimal digits. Example: runs of 3, 5 and 9 modules give 359,
			// which is why no run may exceed 9.
			if(Mask[index] != Mask[index - 1]) code *= 10;
			code++;
		}
		// An unknown run pattern, or a mapped value outside minimum..maximum, yields -1.
		value = CodeTable[code];
		if(value == null) return -1;
		code = (int)value;
		if(code < minimum) return -1;
		if(code > maximum) return -1;
		return code;
	}
	internal override double Weight() {
		return 0d;
	}
}
