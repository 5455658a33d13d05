/*
 * Tracks one word being placed on a board: the two Segment spans that bound it, the candidate
 * strings read for it with their counts, and the chosen word once it is decided. The
 * candidate-based constructors start with one candidate, and AddWord and IsSimilarTo grow and test
 * that set. TrySelectWord then picks a word by position-wise voting through
 * PlacementConverter.FillBoard or, for directional decoders, by frequency, and then discards the
 * candidate set. The frame-based constructors instead take a finished word and derive both spans
 * from opposite sides of a BoardFrame. Attach links another placement and keeps a scored snapshot
 * of it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using Valrozo.Barcodes;

internal sealed class WordPlacement
{
    /// <summary>
    /// Marks a position in a candidate string as unread; voting and similarity checks both skip it.
    /// </summary>
    internal const char NullChar = '\uFFFF';

    private int length;

    private int offset;

    private int angle;

    private long tag;

    private Shade tint;

    private ScoredMatch match;

    private WordPlacement parent;

    /// <summary>
    /// Maps each candidate string to the number of times it was added. It is null for frame-based
    /// placements and after TrySelectWord.
    /// </summary>
    private Hashtable words;

    /// <summary>
    /// Counts every addition, including duplicates, so it matches the sum of the counts in words
    /// unless SetUsage overrides it.
    /// </summary>
    private int usage;

    private BoardFrame frame;

    private Segment firstSpan;

    private Rectangle bounds;

    private string word;

    private string text;

    private int index;

    private Segment secondSpan;

    private bool marked;

    private string label;

    private int locationX = -1;

    private int locationY = -1;

    /// <summary>
    /// Starts with the candidate counted once. Its length fixes the length every later candidate
    /// must match, and the angle comes from the first span.
    /// </summary>
    internal WordPlacement(string candidate, int index, Segment first, Segment second, long flags)
    {
        this.index = index;
        firstSpan = first;
        secondSpan = second;
        tag = flags;
        usage = 1;
        match = null;
        angle = first.Angle();
        words = new Hashtable();
        words[candidate] = 1;
        length = candidate.Length;
    }

    internal WordPlacement(string candidate, int index, int offset, Segment first, Segment second, long flags)
    {
        this.index = index;
        this.offset = offset;
        firstSpan = first;
        secondSpan = second;
        tag = flags;
        usage = 1;
        match = null;
        angle = first.Angle();
        words = new Hashtable();
        words[candidate] = 1;
        length = candidate.Length;
    }

    /// <summary>
    /// Spans come from opposite sides of the frame: corner c to c+1, and c+2 to c+3, wrapping mod
    /// 4. For example, corner 3 gives sides 3→0 and 1→2. A non-null shade needs at least three
    /// entries. words stays null and length stays 0, so the candidate methods do not apply to this
    /// placement.
    /// </summary>
    internal WordPlacement(string value, int offset, BoardFrame boardFrame, int corner, long flags, int size, int[] shade)
    {
        word = value;
        this.offset = offset;
        bounds = boardFrame.GetBounds();
        tag = flags;
        frame = boardFrame;
        index = -1;
        angle = -1;
        firstSpan = new Segment(new Edge(boardFrame.CornersX[corner], boardFrame.CornersY[corner], boardFrame.CornersX[(corner + 1) % 4], boardFrame.CornersY[(corner + 1) % 4]), size);
        secondSpan = new Segment(new Edge(boardFrame.CornersX[(corner + 2) % 4], boardFrame.CornersY[(corner + 2) % 4], boardFrame.CornersX[(corner + 3) % 4], boardFrame.CornersY[(corner + 3) % 4]), size);
        if (shade != null) tint = new Shade(shade[0], shade[1], shade[2]);
    }

    internal WordPlacement(string value, BoardFrame boardFrame, int corner, long flags, int size, int[] shade)
    {
        word = value;
        bounds = boardFrame.GetBounds();
        tag = flags;
        frame = boardFrame;
        index = -1;
        angle = -1;
        firstSpan = new Segment(new Edge(boardFrame.CornersX[corner], boardFrame.CornersY[corner], boardFrame.CornersX[(corner + 1) % 4], boardFrame.CornersY[(corner + 1) % 4]), size);
        secondSpan = new Segment(new Edge(boardFrame.CornersX[(corner + 2) % 4], boardFrame.CornersY[(corner + 2) % 4], boardFrame.CornersX[(corner + 3) % 4], boardFrame.CornersY[(corner + 3) % 4]), size);
        if (shade != null) tint = new Shade(shade[0], shade[1], shade[2]);
    }

    internal void SetUsage(int count)
    {
        usage = count;
    }

    /// <summary>
    /// The score is the other placement's usage at this moment; later AddWord calls on that
    /// placement do not change the snapshot.
    /// </summary>
    internal void Attach(WordPlacement other)
    {
        match = PlacementConverter.ToScored(other);
        parent = other;
    }

    internal void Refresh()
    {
        PlacementConverter.BuildFrame(this);
    }

    internal void ReplaceWord(string value)
    {
        word = value;
    }

    /// <summary>
    /// The edge's start and end coordinates are cast to int.
    /// </summary>
    internal Point[] SecondCorners()
    {
        Point[] corners = new Point[2];
        Edge edge = secondSpan.GetEdge();
        Point2D point = edge.GetStart();
        corners[0] = new Point((int)point.X(), (int)point.Y());
        point = edge.GetEnd();
        corners[1] = new Point((int)point.X(), (int)point.Y());
        return corners;
    }

    [SpecialName]
    internal BoardFrame Frame()
    {
        return frame;
    }

    [SpecialName]
    internal void SetFrame(BoardFrame value)
    {
        frame = value;
    }

    internal Point[] FirstCorners()
    {
        Point[] corners = new Point[2];
        Edge edge = firstSpan.GetEdge();
        Point2D point = edge.GetStart();
        corners[0] = new Point((int)point.X(), (int)point.Y());
        point = edge.GetEnd();
        corners[1] = new Point((int)point.X(), (int)point.Y());
        return corners;
    }

    /// <summary>
    /// Bumps both the total and this candidate's count. For example, adding "AB" twice to a
    /// placement that began with "AC" gives usage 3 and counts AC=1, AB=2.
    /// </summary>
    internal void AddWord(string candidate)
    {
        usage++;
        object count = words[candidate];
        if (count == null)
        {
            words[candidate] = 1;
        }
        else
        {
            words[candidate] = (int)count + 1;
        }
    }

    internal int Usage()
    {
        return usage;
    }

    /// <summary>
    /// First builds a voted string of length characters and asks the decoder to translate it;
    /// success means a non-null word. Either way the candidate table is dropped afterwards, so this
    /// must be the last candidate-related call. tag is also replaced by the decoder's flags.
    /// </summary>
    internal bool TrySelectWord(SymbolDecoder renderer)
    {
        bool result = false;
        bool filled = true;
        StringBuilder stringBuilder = new StringBuilder(length);
        filled = PlacementConverter.FillBoard(stringBuilder, length, words);
        if (filled)
        {
            word = renderer.TranslateName(stringBuilder.ToString());
            text = stringBuilder.ToString();
            if (word != null)
            {
                result = true;
            }
        }
        // Directional decoders get a fallback: candidates that contain NullChar or do not
        // translate are removed, then the most frequent survivor is taken if it was seen more than
        // 10 times.
        if (!result && renderer.IsDirectional())
        {
            ArrayList rejected = new ArrayList();
            IEnumerator enumerator = words.Keys.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string candidate = (string)enumerator.Current;
                if (candidate.IndexOf(NullChar) != -1 || renderer.TranslateName(candidate) == null)
                {
                    rejected.Add(candidate);
                }
            }
            // Removal happens after the first pass because a Hashtable cannot be changed while its
            // keys are being enumerated.
            enumerator = rejected.GetEnumerator();
            while (enumerator.MoveNext())
            {
                words.Remove(enumerator.Current);
            }
            if (words.Count != 0)
            {
                int best = 0;
                IEnumerator keys = words.Keys.GetEnumerator();
                try
                {
                    while (keys.MoveNext())
                    {
                        string candidate = (string)keys.Current;
                        int count = (int)words[candidate];
                        // Ties keep the first key met, and Hashtable order is not defined. A
                        // candidate counted exactly 10 times is never picked.
                        if (count > 10 && count > best)
                        {
                            best = count;
                            word = renderer.TranslateName(candidate);
                            text = candidate;
                            result = true;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = keys as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }
        words.Clear();
        words = null;
        tag = renderer.GetFlags();
        if (tag == 36864L)
        {
            // If the decoder is not a MacroPdf417Decoder, the locations stay -1 and marked stays
            // false.
            MacroPdf417Decoder slotFrame = renderer as MacroPdf417Decoder;
            if (slotFrame != null)
            {
                locationX = slotFrame.Code;
                locationY = slotFrame.Slot;
                marked = slotFrame.IsFlagged;
            }
        }
        return result;
    }

    /// <summary>
    /// An exact repeat passes at once. Otherwise character matches are summed over every known
    /// candidate, skipping NullChar, and compared with length/2 rounded down. With length 5 and
    /// known {"ABCDE"}, "ABXYZ" scores 2 and passes; with length 1, any candidate passes.
    /// </summary>
    internal bool IsSimilarTo(string candidate)
    {
        if (candidate.Length != length)
        {
            return false;
        }
        if (words.ContainsKey(candidate))
        {
            return true;
        }
        int matches = 0;
        IEnumerator enumerator = words.Keys.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                string known = (string)enumerator.Current;
                for (int i = 0; i < length; i++)
                {
                    if (candidate[i] != NullChar && known[i] != NullChar && candidate[i] == known[i])
                    {
                        matches++;
                    }
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        return matches >= length / 2;
    }

    [SpecialName]
    internal int Length()
    {
        return length;
    }

    [SpecialName]
    internal Segment SecondSpan()
    {
        return secondSpan;
    }

    [SpecialName]
    internal Segment FirstSpan()
    {
        return firstSpan;
    }

    [SpecialName]
    internal long Tag()
    {
        return tag;
    }

    [SpecialName]
    internal string Word()
    {
        return word;
    }

    [SpecialName]
    internal void SetWord(string value)
    {
        word = value;
    }

    [SpecialName]
    internal string Text()
    {
        return text;
    }

    [SpecialName]
    internal Rectangle Bounds()
    {
        return bounds;
    }

    [SpecialName]
    internal void SetBounds(Rectangle value)
    {
        bounds = value;
    }

    /// <summary>
    /// Any other angle, including the -1 set by the frame-based constructors, falls back to
    /// Quarter.
    /// </summary>
    [SpecialName]
    internal Orientation Rotation()
    {
        switch (angle)
        {
            case 90:
                return Orientation.Quarter;
            case 180:
                return Orientation.Half;
            case 270:
                return Orientation.ThreeQuarter;
            case 360:
                return Orientation.Full2;
        }
        return Orientation.Quarter;
    }

    [SpecialName]
    internal ScoredMatch Match()
    {
        return match;
    }

    [SpecialName]
    internal WordPlacement Parent()
    {
        return parent;
    }

    [SpecialName]
    internal Shade Tint()
    {
        return tint;
    }

    [SpecialName]
    internal int Offset()
    {
        return offset;
    }

    [SpecialName]
    internal int Index()
    {
        return index;
    }

    [SpecialName]
    internal void SetIndex(int value)
    {
        index = value;
    }

    [SpecialName]
    internal int LocationX()
    {
        return locationX;
    }

    [SpecialName]
    internal int LocationY()
    {
        return locationY;
    }

    [SpecialName]
    internal bool IsMarked()
    {
        return marked;
    }

    [SpecialName]
    internal string Label()
    {
        return label;
    }

    [SpecialName]
    internal void SetLabel(string value)
    {
        label = value;
    }
}
