/*
 * Turns WordPlacement objects into the match types and holds the geometry and voting helpers that
 * WordPlacement relies on. ToChainArray maps each list item through ToChain. ToChain copies the
 * placement's fields into a MatchChain, adds a grid position for one tag value and links a scored
 * copy of any attached match. Overlaps decides whether two placements describe the same region,
 * and BuildFrame derives bounds and a four-corner frame from the two spans. FillBoard builds one
 * string from weighted candidate words by voting at each position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

internal class PlacementConverter
{
    internal static MatchChain[] ToChainArray(PlacementList list)
    {
        MatchChain[] array = new MatchChain[list.Count];
        int i = 0;
        while (i < list.Count)
        {
            array[i] = PlacementConverter.ToChain(list.ItemAt(i));
            i++;
        }
        return array;
    }

    internal static MatchChain ToChain(WordPlacement placement)
    {
        MatchChain chain = new MatchChain(placement.Tag(), placement.Bounds(), placement.Index(), placement.Word(), placement.Rotation(), placement.FirstCorners(), placement.SecondCorners());
        // Only a tag of exactly 36864 gets a position: LocationX becomes the row and LocationY the
        // column. For any other tag both stay -1.
        if (placement.Tag() == 36864)
        {
            chain.Place(placement.LocationX(), placement.LocationY(), placement.IsMarked());
        }
        if (placement.Match() != null)
        {
            chain.Link(placement.Match());
        }
        return chain;
    }

    internal static ScoredMatch ToScored(WordPlacement placement)
    {
        ScoredMatch scored = new ScoredMatch(placement.Tag(), placement.Bounds(), placement.Index(), placement.Word(), placement.Rotation(), placement.FirstCorners(), placement.SecondCorners());
        scored.SetScore(placement.Usage());
        return scored;
    }

    internal static bool Overlaps(WordPlacement first, WordPlacement second)
    {
        // Sharing the same Segment object on either side counts as overlap before any geometry is
        // checked.
        if (object.ReferenceEquals(first.FirstSpan(), second.FirstSpan()))
        {
            return true;
        }
        if (object.ReferenceEquals(first.SecondSpan(), second.SecondSpan()))
        {
            return true;
        }
        // Only the first placement's tag is tested, so with a tag of 2048 the result can change
        // when the arguments swap. For example, first bounds (10,20,30,40) give the centre
        // (25,40), which must fall inside the second placement's bounds.
        if (first.Tag() == 2048)
        {
            Rectangle rectangle = first.Bounds();
            Rectangle rectangle2 = second.Bounds();
            Point point = new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
            if (rectangle2.Contains(point.X, point.Y))
            {
                return true;
            }
        }
        // Spans are compared both in their own pairing and crossed over, so two placements whose
        // sides are swapped still overlap.
        if (first.FirstSpan().IsOnSameEdge(second.FirstSpan()) && first.SecondSpan().IsOnSameEdge(second.SecondSpan()))
        {
            return true;
        }
        if (first.FirstSpan().IsOnSameEdge(second.SecondSpan()) && first.SecondSpan().IsOnSameEdge(second.FirstSpan()))
        {
            return true;
        }
        return false;
    }

    internal static void BuildFrame(WordPlacement placement)
    {
        placement.SetBounds(Rectangle.Union(placement.FirstSpan().GetBounds(), placement.SecondSpan().GetBounds()));
        // Corners run first start, second start, second end, first end, and each coordinate is
        // cast to int.
        int[] x = new int[]
        {
            (int)placement.FirstSpan().GetStart().X(),
            (int)placement.SecondSpan().GetStart().X(),
            (int)placement.SecondSpan().GetEnd().X(),
            (int)placement.FirstSpan().GetEnd().X()
        };
        int[] y = new int[]
        {
            (int)placement.FirstSpan().GetStart().Y(),
            (int)placement.SecondSpan().GetStart().Y(),
            (int)placement.SecondSpan().GetEnd().Y(),
            (int)placement.FirstSpan().GetEnd().Y()
        };
        placement.SetFrame(new BoardFrame(x, y, 4));
    }

    internal static bool FillBoard(StringBuilder builder, int length, Hashtable words)
    {
        bool result = true;
        Accumulator[] array = new Accumulator[length];
        int i = 0;
        while (i < length)
        {
            array[i] = new Accumulator();
            i++;
        }
        IEnumerator enumerator = words.Keys.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                string text = (string)enumerator.Current;
                int count = (int)words[text];
                int position = 0;
                while (position < length)
                {
                    char c = text[position];
                    if (c != '\uFFFF')
                    {
                        int vote = 0;
                        while (vote < count)
                        {
                            array[position].Add((int)c);
                            vote++;
                        }
                    }
                    position++;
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
        for (int j = 0; j < length; j++)
        {
            try
            {
                builder.Append((char)array[j].Result());
            }
            catch (Exception)
            {
                result = false;
            }
        }
        return result;
    }
}
