/*
 * Reads a symbol of 65 four-state bars lying between two segments and turns it into a decoded
 * tracking string. TryFit walks scan lines across the bars through the shared ScanSource and
 * measures each dark run. It then averages consecutive lines into one value per bar, merges
 * surplus runs and classifies each bar as F, A, D or T. The bar string is decoded as read and
 * reversed, and an accepted result is added to Segments(), which Compact thins by removing
 * overlaps. ComputeSpan separately slides an eight-width window over a row of widths to start
 * candidate runs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

class IntelligentMailDecoder : SymbolDecoder {
  /// <summary>
  /// Flags value returned by GetFlags and stamped on every placement this decoder adds.
  /// </summary>
  private long N;
  /// <summary>
  /// Always 1 here; ComputeSpan divides window sums by twice this value when testing the widths
  /// around a window.
  /// </summary>
  private int maxNs;
  /// <summary>
  /// Pixel source for GetLevel and for the image height and width that bound each scan; Prepare or
  /// the internal constructor must set it before TryFit runs.
  /// </summary>
  private ScanSource decoder;

  // ctors
  public IntelligentMailDecoder() {}
  internal IntelligentMailDecoder(long value, ScanSource decoder) {
    this.N=value;
    this.maxNs=1;
    this.decoder=decoder;
  }
  /// <summary>
  /// Reuses this instance for a new source, taking the flags from the source itself rather than the
  /// constant CreateSingle passes.
  /// </summary>
  internal override void Prepare(ScanSource decoder) {
    this.N=decoder.GetFlags();
    this.maxNs=1;
    this.decoder=decoder;
  }
  /// <summary>
  /// Builds the single decoder this type contributes, with a fixed flags constant and the given
  /// source.
  /// </summary>
  internal static SymbolDecoder[] CreateSingle(ScanSource decoder) {
    SymbolDecoder[] result=new SymbolDecoder[1];
    result[0]=new IntelligentMailDecoder(8589934592L, decoder);
    return result;
  }
  internal override long GetFlags() {return N;}
  internal override double Measure() {return 0;}
  internal override string TranslateName(string StaticData) {
    return StaticData;
  }

  /// <summary>
  /// Only code 129 has a mapping; every other code yields -1.
  /// </summary>
  internal override int Transform(int Code) {
    if(Code==129) return 65;
    return -1;
  }

  /// <summary>
  /// Coordinates are cast to int, so fractional positions are truncated toward zero.
  /// </summary>
  internal Point[] GetEndpoints(Segment segment) {
    Point[] points=new Point[2];
    Edge edge=segment.GetEdge();
    Point2D point=edge.GetStart();
    points[0]=new Point((int)point.GetX(),(int)point.GetY());
    point=edge.GetEnd();
    points[1]=new Point((int)point.GetX(),(int)point.GetY());
    return points;
  }

  // Darkness at a position along a scan line across the symbol
  private int GetLevel(Rectangle bounds, bool columns, int line, int position) {
    // In column mode line is an x offset from bounds.X and position an absolute y; in row mode
    // they swap roles. Callers treat a value below the threshold as dark.
    if(columns) return decoder.GetPixel(bounds.X+line, position);
    return decoder.GetPixel(position, bounds.Y+line);
  }

  internal override bool TryFit(int index, int[] widths, Segment first, Segment second) {
    // The union of the two segments is the area the scan lines cross.
    Rectangle bounds=Rectangle.Union(first.GetBounds(), second.GetBounds());
    // The area must be at least ten times longer along the bar row than across it. In column mode
    // a 200-wide area passes at height 20 (200 is not above 200) and fails at height 21.
    int aspect=10;
    int thresholdFirst=first.GetThreshold();
    int thresholdSecond=second.GetThreshold();
    int threshold=thresholdFirst;
    bool uniform=thresholdFirst==thresholdSecond;
    // For vertical angles each scan line is a pixel column running along the bars.
    bool columns=first.GetAngle()==90 || first.GetAngle()==270;
    if(columns) {
      if(bounds.Height*aspect>bounds.Width) return false;
    }
    else if(bounds.Width*aspect>bounds.Height) return false;

    // One line per pixel across the area plus two; each array's extra slot stays zero.
    int length=(columns ? bounds.Width : bounds.Height)+2;
    int[] upper=new int[length+1];
    int[] lower=new int[length+1];
    int[] total=new int[length+1];
    int[] starts=new int[length+1];
    int[] ends=new int[length+1];
    // Runs are measured from the area's leading edge on the scan axis; minPos and maxPos collect
    // the outermost dark pixels over all lines and later become the placement's extent.
    int origin=columns ? bounds.Y : bounds.X;
    int minPos=origin;
    int maxPos=origin;

    // Measure the dark run on each line, going both ways from the origin
    for(int line=0; line<length; line++) {
      if(!uniform) threshold=thresholdSecond+(thresholdFirst-thresholdSecond)*(length-line)/length;
      // Walks back from the origin while dark, so starts ends as the outermost dark position; a
      // light origin leaves upper, lower, starts and ends at zero for that line.
      for(int p=origin; p>0 && GetLevel(bounds, columns, line, p)<threshold; p--) {
        upper[line]++;
        minPos=Math.Min(minPos, p);
        starts[line]=p;
      }
      int limit=columns ? decoder.GetHeight() : decoder.GetWidth();
      // Walks forward up to the image edge; a dark origin pixel is counted in both upper and
      // lower.
      for(int p=origin; p<limit && GetLevel(bounds, columns, line, p)<threshold; p++) {
        lower[line]++;
        maxPos=Math.Max(maxPos, p);
        ends[line]=p;
      }
      total[line]=upper[line]+lower[line];
    }

    // Lines without a run are measured again from the middle of the symbol
    for(int line=0; line<length; line++) {
      // Recomputed each line because the one-step adjustment below changes middle; minPos and
      // maxPos stay fixed in this pass.
      int middle=minPos+(maxPos-minPos)/2;
      if(total[line]!=0) continue;
      // If the middle pixel is light, a dark neighbour one step either way is used instead;
      // otherwise the line stays empty.
      if(GetLevel(bounds, columns, line, middle)>threshold) {
        if(GetLevel(bounds, columns, line, middle-1)<=threshold) middle--;
        else if(GetLevel(bounds, columns, line, middle+1)<=threshold) middle++;
        else middle=-1;
      }
      if(middle<=0) continue;
      if(!uniform) threshold=thresholdSecond+(thresholdFirst-thresholdSecond)*(length-line)/length;
      for(int p=middle; p>0 && GetLevel(bounds, columns, line, p)<threshold; p--) {
        upper[line]++;
        starts[line]=p;
      }
      int limit=columns ? decoder.GetHeight() : decoder.GetWidth();
      for(int p=middle; p<limit && GetLevel(bounds, columns, line, p)<threshold; p++) {
        lower[line]++;
        ends[line]=p;
      }
      total[line]=upper[line]+lower[line];
    }

    // Consecutive non-empty lines form one bar, and each list holds one trimmed-mean value per
    // bar, so index i refers to the same bar in all five lists when their run counts agree.
    DigitList totals=AverageRuns(total);
    DigitList uppers=AverageRuns(upper);
    DigitList lowers=AverageRuns(lower);
    DigitList startList=AverageRuns(starts);
    DigitList endList=AverageRuns(ends);
    // More than 65 runs are merged down from the raw per-line totals, and the other four lists are
    // merged in place alongside.
    if(totals.Count>65) totals=MergeRuns(total, uppers, lowers, startList, endList, 65);
    // Exactly 65 bars are required; fewer cannot be repaired.
    if(totals.Count!=65) return false;
    string bars=ClassifyBars(totals, uppers, lowers, startList, endList);
    if(bars==null) return false;
    if(bars.Length<65) return false;

    bool found=false;
    // Copies keep the callers' segments unchanged; their edges are stretched to the dark extent
    // found across all lines.
    Segment firstCopy=new Segment(first);
    Segment secondCopy=new Segment(second);
    if(columns) {
      firstCopy.GetEdge().SetTop(minPos);
      firstCopy.GetEdge().SetBottom(maxPos);
      secondCopy.GetEdge().SetTop(minPos);
      secondCopy.GetEdge().SetBottom(maxPos);
    }
    else {
      firstCopy.GetEdge().SetLeft(minPos);
      firstCopy.GetEdge().SetRight(maxPos);
      secondCopy.GetEdge().SetLeft(minPos);
      secondCopy.GetEdge().SetRight(maxPos);
    }
    bars=bars.Substring(0, 65);
    // Four readings are tried in order: as read, reversed with A and D swapped, plainly reversed,
    // and in the original order with A and D swapped. A reading that needs the swap also swaps the
    // segment angles between 90 and 270 and passes the segments in the opposite order.
    string code=Decode(bars, false);
    if(IsValidTrackingCode(code)) {
      this.Segments().Add(new WordPlacement(code, -1, firstCopy, secondCopy, this.GetFlags()));
      found=true;
    }
    else {
      code=Decode(bars, true);
      if(IsValidTrackingCode(code)) {
        NormalizeOrientation(secondCopy);
        NormalizeOrientation(firstCopy);
        this.Segments().Add(new WordPlacement(code, -1, secondCopy, firstCopy, this.GetFlags()));
        found=true;
      }
    }
    // Stops after the first accepted reading, so one call adds at most one placement.
    if(found) return found;

    StringBuilder reversed=new StringBuilder();
    for(int i=bars.Length-1; i>=0; i--) reversed.Append(bars[i]);
    code=Decode(reversed.ToString(), false);
    if(IsValidTrackingCode(code)) {
      this.Segments().Add(new WordPlacement(code, -1, firstCopy, secondCopy, this.GetFlags()));
      found=true;
    }
    else {
      code=Decode(reversed.ToString(), true);
      if(IsValidTrackingCode(code)) {
        NormalizeOrientation(secondCopy);
        NormalizeOrientation(firstCopy);
        this.Segments().Add(new WordPlacement(code, -1, secondCopy, firstCopy, this.GetFlags()));
        found=true;
      }
    }
    return found;
  }

  // Groups the bar lengths into three levels: tracker, ascender/descender and full
  private static int[] FindLevels(DigitList values) {
    // The Hashtable keys give the distinct lengths. spread is the average, over all bars, of each
    // bar's mean absolute difference from every bar; it scales how close lengths must be to share
    // a level.
    Hashtable counts=new Hashtable();
    int spread=0;
    for(int i=0; i<values.Count; i++) {
      int deviation=0;
      object key=values.GetValue(i);
      if(counts[key]!=null) {
        int count=(int)counts[key];
        count++;
        counts.Remove(key);
        counts.Add(key, count);
      }
      else counts.Add(key, 1);
      for(int j=0; j<values.Count; j++) deviation+=Math.Abs(values.GetValue(i)-values.GetValue(j));
      deviation=(int)(deviation*1d/values.Count);
      spread+=deviation;
    }
    spread=(int)(spread*1d/values.Count);
    int[] distinct=new int[counts.Count];
    counts.Keys.CopyTo(distinct, 0);
    Array.Sort<int>(distinct);

    DigitList levels=new DigitList();
    int index=0;
    // Sorted distinct lengths join a group while each is less than spread/3 above the previous
    // one; each group's rounded mean is a level. With 10, 11, 30, 31, 50 and spread 15, the groups
    // {10,11}, {30,31}, {50} give 11, 31, 50. With zero spread every distinct length is its own
    // level.
    while(index<distinct.Length) {
      int sum=distinct[index];
      int n=1;
      index++;
      while(index<distinct.Length && distinct[index-1]+spread/3>distinct[index]) {
        sum+=distinct[index];
        n++;
        index++;
      }
      levels.Add((int)(sum*1d/n+0.5));
    }

    DigitList pairs=new DigitList();
    // With more than three levels, the endpoints of the two widest gaps between sorted neighbours
    // are kept; two adjacent widest gaps share an endpoint and leave three levels.
    if(levels.Count>3) {
      int[] sorted=new int[levels.Count];
      int[] gaps=new int[levels.Count];
      int[] sortedGaps=new int[levels.Count];
      levels.CopyTo(sorted, 0);
      Array.Sort<int>(sorted);
      for(int i=0; i<sorted.Length-1; i++) {
        gaps[i]=Math.Abs(sorted[i]-sorted[i+1]);
        sortedGaps[i]=gaps[i];
      }
      Array.Sort<int>(sortedGaps);
      for(int i=0; i<gaps.Length-1; i++) {
        if(gaps[i]==sortedGaps[sortedGaps.Length-1] || gaps[i]==sortedGaps[sortedGaps.Length-2]) {
          pairs.Add(sorted[i]);
          pairs.Add(sorted[i+1]);
        }
        if(pairs.Count>=3) break;
      }
      levels.Clear();
      for(int i=0; i<pairs.Count; i++) {
        int value=pairs.GetValue(i);
        if(!levels.Contains(value)) levels.Add(value);
      }
      // With four survivors the closest pair is replaced by its rounded mean. From 8, 20, 23, 40
      // the differences are 12, 3, 17, so 20 and 23 become 22 and the result is 8, 22, 40.
      if(levels.Count!=3) {
        int[] four=new int[4];
        levels.CopyTo(four);
        Array.Sort<int>(four);
        int[] diffs=new int[3];
        diffs[0]=Math.Abs(four[0]-four[1]);
        diffs[1]=Math.Abs(four[1]-four[2]);
        diffs[2]=Math.Abs(four[2]-four[3]);
        Array.Sort<int>(diffs);
        levels.Clear();
        if(diffs[0]==Math.Abs(four[0]-four[1])) {
          levels.Add(four[2]);
          levels.Add(four[3]);
          levels.Add((int)(1d*(four[1]+four[0])/2d+0.5));
        }
        else if(diffs[0]==Math.Abs(four[1]-four[2])) {
          levels.Add(four[0]);
          levels.Add(four[3]);
          levels.Add((int)(1d*(four[1]+four[2])/2d+0.5));
        }
        else if(diffs[0]==Math.Abs(four[2]-four[3])) {
          levels.Add(four[0]);
          levels.Add(four[1]);
          levels.Add((int)(1d*(four[2]+four[3])/2d+0.5));
        }
      }
    }
    // Fewer than three levels makes classification fail. The result is ascending: index 0 is the
    // shortest level, index 2 the longest.
    if(levels.Count<3) return null;
    int[] result=new int[3];
    levels.CopyTo(result);
    Array.Sort<int>(result);
    return result;
  }

  // Turns the bar lengths into a string of F, A, D and T
  internal static string ClassifyBars(DigitList totals, DigitList uppers, DigitList lowers, DigitList starts, DigitList ends) {
    // A bar within half the shortest level of the longest level is F, within that of the shortest
    // is T, and anything else is X until its ends are examined. With levels 8, 22, 40 the
    // tolerance is 4: a length of 38 gives F, 10 gives T and 22 gives X.
    int[] levels=FindLevels(totals);
    if(levels==null) return null;
    StringBuilder builder=new StringBuilder();
    int tolerance=levels[0]/2;
    for(int i=0; i<totals.Count; i++) {
      if(Math.Abs(levels[2]-totals.GetValue(i))<tolerance) builder.Append("F");
      else if(Math.Abs(levels[0]-totals.GetValue(i))<tolerance) builder.Append("T");
      else builder.Append("X");
    }
    string rough=builder.ToString();
    builder=new StringBuilder();
    for(int i=0; i<rough.Length; i++) {
      if(rough[i]!='X') {
        builder.Append(rough[i]);
        continue;
      }
      // An X bar is compared with the nearest full bars on both sides; when one side has none, the
      // next full bar beyond the found one is used, or the same bar twice.
      int previous=FindFullBar(rough, i, true);
      int next=FindFullBar(rough, i, false);
      // With no full bar at all, the bar is D when its part before the origin is no longer than
      // the part after it, else A.
      if(previous==-1 && next==-1) {
        if(uppers.GetValue(i)<=lowers.GetValue(i)) builder.Append("D");
        else builder.Append("A");
        continue;
      }
      if(previous==-1) previous=FindFullBar(rough, next, false);
      if(previous==-1) previous=next;
      if(next==-1) next=FindFullBar(rough, previous, true);
      if(next==-1) next=previous;
      // Doubling the bar's edge avoids dividing the two full bars' sum. If the full bars start at
      // 10 and 12 and end at 90 and 92, a bar from 11 to 60 has top offset 0 and bottom offset 62,
      // so it is A because it shares the full bars' starting edge. Ties go to A.
      int topOffset=Math.Abs(starts.GetValue(i)*2-starts.GetValue(previous)-starts.GetValue(next));
      int bottomOffset=Math.Abs(ends.GetValue(i)*2-ends.GetValue(previous)-ends.GetValue(next));
      if(topOffset<=bottomOffset) builder.Append('A');
      else builder.Append('D');
    }
    return builder.ToString();
  }

  /// <summary>
  /// Index of the nearest F strictly before or after index, or -1.
  /// </summary>
  private static int FindFullBar(string bars, int index, bool backward) {
    if(backward) {
      for(int i=index-1; i>=0; i--) {
        if(bars[i]=='F') return i;
      }
    }
    else {
      for(int i=index+1; i<bars.Length; i++) {
        if(bars[i]=='F') return i;
      }
    }
    return -1;
  }

  /// <summary>
  /// Lists whose run count differs from the merged count are left as they are, so only lists
  /// aligned with the totals are merged. The kept entry becomes the rounded mean of both.
  /// </summary>
  private static void MergeInto(DigitList list, int index, int other, int count) {
    if(list.Count!=count) return;
    list.SetValue(index, (int)((list.GetValue(index)+list.GetValue(other))/2d+0.5));
    list.RemoveAt(other);
  }

  // Joins narrow runs with their neighbours until no more than limit bars remain
  internal static DigitList MergeRuns(int[] values, DigitList uppers, DigitList lowers, DigitList starts, DigitList ends, int limit) {
    // Runs are rebuilt from the raw per-line values, also recording each run's width in lines and
    // its first and last line.
    DigitList run=new DigitList();
    DigitList merged=new DigitList();
    DigitList widths=new DigitList();
    DigitList firsts=new DigitList();
    DigitList lasts=new DigitList();
    int first=-1;
    int last=-1;
    int width=0;
    int totalWidth=0;
    for(int i=0; i<values.Length; i++) {
      while(i<values.Length && values[i]>0) {
        if(first==-1) first=i;
        last=i;
        run.Add(values[i]);
        width++;
        i++;
      }
      if(run.Count>0) {
        firsts.Add(first);
        first=-1;
        lasts.Add(last);
        widths.Add(width);
        totalWidth+=width;
        width=0;
        int[] items=new int[run.Count];
        for(int j=0; j<items.Length; j++) items[j]=run.GetValue(j);
        merged.Add(TrimmedMean(items));
        run.Clear();
      }
    }
    // Mean run width in lines; only runs narrower than this are merged.
    int averageWidth=(int)(totalWidth*1d/merged.Count);
    if(merged.Count<=limit) return merged;
    for(int i=0; i<merged.Count; i++) {
      if(merged.Count<=limit) break;
      if(averageWidth<=widths.GetValue(i)) continue;
      // The merged run lands at i-1; i-- then continue brings the loop to the run after it, so a
      // merged run is not checked again.
      if(i>1 && firsts.GetValue(i)-averageWidth<firsts.GetValue(i-1)) {
        MergeInto(uppers, i, i-1, merged.Count);
        MergeInto(lowers, i, i-1, merged.Count);
        MergeInto(starts, i, i-1, merged.Count);
        MergeInto(ends, i, i-1, merged.Count);
        merged.SetValue(i, (int)((merged.GetValue(i)+merged.GetValue(i-1))/2d+0.5));
        merged.RemoveAt(i-1);
        widths.SetValue(i, lasts.GetValue(i)-firsts.GetValue(i-1)+1);
        widths.RemoveAt(i-1);
        firsts.SetValue(i, firsts.GetValue(i-1));
        firsts.RemoveAt(i-1);
        lasts.RemoveAt(i-1);
        i--;
        continue;
      }
      if(i<merged.Count-1 && firsts.GetValue(i)+averageWidth>firsts.GetValue(i+1)) {
        MergeInto(uppers, i, i+1, merged.Count);
        MergeInto(lowers, i, i+1, merged.Count);
        MergeInto(starts, i, i+1, merged.Count);
        MergeInto(ends, i, i+1, merged.Count);
        merged.SetValue(i, (int)((merged.GetValue(i)+merged.GetValue(i+1))/2d+0.5));
        merged.RemoveAt(i+1);
        widths.SetValue(i, lasts.GetValue(i+1)-firsts.GetValue(i)+1);
        widths.RemoveAt(i+1);
        lasts.SetValue(i, lasts.GetValue(i+1));
        firsts.RemoveAt(i+1);
        lasts.RemoveAt(i+1);
      }
    }
    return merged;
  }

  // One averaged value per run of non-zero entries
  internal static DigitList AverageRuns(int[] values) {
    DigitList run=new DigitList();
    DigitList result=new DigitList();
    for(int i=0; i<values.Length; i++) {
      while(i<values.Length && values[i]>0) {
        run.Add(values[i]);
        i++;
      }
      if(run.Count>0) {
        result.Add(TrimmedMean(run));
        run.Clear();
      }
    }
    return result;
  }

  // Mean of the 60% of values closest to the others
  private static int TrimmedMean(DigitList values) {
    // A value's deviation is its summed absolute difference from all values, and the values are
    // reordered in place by ascending deviation, so the caller's list changes. The first n times
    // 0.6, rounded down, are averaged, but at least one: five values keep three, and three keep
    // one. The list must not be empty, since the sum starts from the first value.
    int[] deviations=new int[values.Count];
    for(int i=0; i<values.Count; i++) {
      for(int j=0; j<values.Count; j++) deviations[i]+=Math.Abs(values.GetValue(i)-values.GetValue(j));
    }
    for(int i=0; i<values.Count; i++) {
      for(int j=i; j<values.Count; j++) {
        if(deviations[i]>deviations[j]) {
          int swap=deviations[i];
          deviations[i]=deviations[j];
          deviations[j]=swap;
          swap=values.GetValue(i);
          values.SetValue(i, values.GetValue(j));
          values.SetValue(j, swap);
        }
      }
    }
    int count=(int)(values.Count*0.6);
    int sum=values.GetValue(0);
    int n=1;
    for(int i=1; i<count; i++) {
      sum+=values.GetValue(i);
      n++;
    }
    sum=(int)(sum*1d/n+0.5);
    return sum;
  }

  /// <summary>
  /// Same as the list overload, reordering the array in place; MergeRuns passes a fresh copy.
  /// </summary>
  private static int TrimmedMean(int[] values) {
    int[] deviations=new int[values.Length];
    for(int i=0; i<values.Length; i++) {
      for(int j=0; j<values.Length; j++) deviations[i]+=Math.Abs(values[i]-values[j]);
    }
    for(int i=0; i<values.Length; i++) {
      for(int j=i; j<values.Length; j++) {
        if(deviations[i]>deviations[j]) {
          int swap=deviations[i];
          deviations[i]=deviations[j];
          deviations[j]=swap;
          swap=values[i];
          values[i]=values[j];
          values[j]=swap;
        }
      }
    }
    int count=(int)(values.Length*0.6);
    int sum=values[0];
    int n=1;
    for(int i=1; i<count; i++) {
      sum+=values[i];
      n++;
    }
    sum=(int)(sum*1d/n+0.5);
    return sum;
  }

  /// <summary>
  /// Of every pair of placements whose bounds intersect, the one with lower or equal usage is
  /// queued. Queued placements are removed after the scan so indexes stay valid during the loops.
  /// </summary>
  internal override void Compact() {
    base.Compact();
    PlacementList list=this.Segments();
    PlacementList removed=new PlacementList();
    for(int i=0; i<list.Count; i++) {
      WordPlacement current=list.GetItem(i);
      if(current==null) continue;
      for(int j=i+1; j<list.Count; j++) {
        WordPlacement other=list.GetItem(j);
        if(other==null) continue;
        Rectangle bounds=current.Bounds();
        if(!bounds.IntersectsWith(other.Bounds())) continue;
        if(current.Usage()<=other.Usage()) removed.Add(list.GetItem(i));
        else removed.Add(list.GetItem(j));
      }
    }
    foreach(WordPlacement placement in removed) list.Remove(placement);
    removed.Clear();
  }

  /// <summary>
  /// Swaps 90 and 270; any other angle is left unchanged.
  /// </summary>
  internal static void NormalizeOrientation(Segment segment) {
    if(segment.GetAngle()==90) {
      segment.SetAngle(270);
      return;
    }
    if(segment.GetAngle()==270) segment.SetAngle(90);
  }

  /// <summary>
  /// A failed decode returns the 65-character bar string, which no accepted length matches.
  /// </summary>
  private static bool IsValidTrackingCode(string code) {
    if(code==null) return false;
    return code.Length==20 || code.Length==25 || code.Length==29 || code.Length==31;
  }

  /// <summary>
  /// With reverse set, the bars are read back to front and A and D trade places, which is how the
  /// symbol reads when turned upside down. If decoding throws, the bar string itself is returned.
  /// </summary>
  private static string Decode(string bars, bool reverse) {
    string text=bars;
    if(reverse) {
      StringBuilder builder=new StringBuilder(text.Length);
      for(int i=text.Length-1; i>=0; i--) {
        if(text[i]=='D') builder.Append('A');
        else if(text[i]=='A') builder.Append('D');
        else builder.Append(text[i]);
      }
      text=builder.ToString();
    }
    try {
      text=BarcodeDecoder.DecodeBarcode(text);
    }
    catch(Exception) {
    }
    return text;
  }

  // Each pair of neighbouring widths must lie between 7/32 and 11/32 of the total
  private int IsBalancedPattern(int[] widths, int start, int count, int unused) {
    // Only widths[start] through widths[start+7] are examined, and no single width may exceed a
    // fifth of their sum. With eight widths of 4 the sum is 32, low is 7 and high is 11, every
    // pair is 8, and the result is 1; any failed test gives 0.
    int first=widths[start]+widths[start+1];
    int second=widths[start+2]+widths[start+3];
    int third=widths[start+4]+widths[start+5];
    int fourth=widths[start+6]+widths[start+7];
    int sum=first+second+third+fourth;
    for(int i=start; i<start+8; i++) {
      if(widths[i]>sum/5) return 0;
    }
    int inner1=widths[start+1]+widths[start+2];
    int inner2=widths[start+3]+widths[start+4];
    int inner3=widths[start+5]+widths[start+6];
    int low=sum*7/32;
    int high=sum*11/32;
    if(first>=high || first<=low) return 0;
    if(second>=high || second<=low) return 0;
    if(third>=high || third<=low) return 0;
    if(fourth>=high || fourth<=low) return 0;
    if(inner1>=high || inner1<=low) return 0;
    if(inner2>=high || inner2<=low) return 0;
    if(inner3>=high || inner3<=low) return 0;
    return 1;
  }

  internal override int ComputeSpan(int row, int column, int count, int[] widths, int scale, int mode) {
    // The window starts at index 1, or at 3 when the first width is zero, and moves two widths at
    // a time, so it always begins on the same kind of element. sum is updated by dropping the two
    // widths that leave and adding the two that enter.
    int start=widths[0]!=0 ? 1 : 3;
    int size=8;
    int sum=widths[start];
    for(int i=1; i<size; i++) sum+=widths[start+i];
    int best=int.MaxValue;
    int divisor=2*maxNs;
    while(start+size<=count) {
      // An eight-width window needs a wide element before it (over half the window's sum while
      // maxNs is 1) unless it begins at index 1. It also needs a narrow element after it (under a
      // quarter of the sum).
      if((start==1 || widths[start-1]>sum/divisor) && widths[start+size]<sum/4) {
        int score=this.IsBalancedPattern(widths, start, size, 0);
        if(score>0) {
          this.CreateRun(row, column, widths, start, size, scale, score, true, mode);
          if(sum<best) best=sum/8;
        }
      }
      // The nine-width candidate reverses this: a narrow element before it, and after it either a
      // wide element or the last width.
      if(widths[start-1]<sum/4 && (start+size+1==count-1 || widths[start+size+1]>(sum+widths[start+size])/divisor)) {
        int score=this.IsBalancedPattern(widths, start, size+1, 0);
        if(score>0) {
          this.CreateRun(row, column, widths, start, size+1, scale, score, false, mode);
          if(sum<best) best=sum/8;
        }
      }
      sum-=widths[start]+widths[start+1];
      start+=2;
      sum+=widths[start+size-2]+widths[start+size-1];
    }
    // Stays int.MaxValue when no window passes.
    return best;
  }

  internal override double Weight() {return 0;}

  internal override bool IsDirectional() {return true;}

  /// <summary>
  /// TryFit adds any placement as a side effect, and true is returned either way. Passing null
  /// widths works because TryFit does not read them.
  /// </summary>
  internal override bool Render(Bitmap bitmap, PixelReader reader, Rectangle area, int x, int y, SymbolDecoder owner, Segment first, Segment second, int[] widths) {
    this.TryFit(0, null, first, second);
    return true;
  }
}
