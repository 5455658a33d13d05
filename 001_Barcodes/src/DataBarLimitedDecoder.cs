/*
 * Finds and decodes a symbol whose characters are 14 alternating runs, read as a left half and a
 * right half. ComputeSpan slides a 14-run window along a scan line, matches each window against
 * the static pattern table through DecodeCharacter, and records a forward and a backward Segment
 * as partners. BuildGrid, called from Paint, scans beside each segment with Locate, Scan and
 * Probe, then turns the measured runs into a code with DecodePair, Expand, GetValue and
 * Combinations; each code holds a value above its last two digits and a mod-89 checksum in them.
 * TryFit joins a left and right code into one number, TranslateName appends a mod-10 check digit,
 * and RebuildSegments links and shifts each matched pair.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

internal class DataBarLimitedDecoder : SymbolDecoder
{
	#region Public part
	/// <summary>
	/// Returns one new decoder in a one-element array; the context argument is not read.
	/// </summary>
	internal static SymbolDecoder[] CreateCodecs( ScanSource context )
	{
		SymbolDecoder[] codecs = new SymbolDecoder[1];

		codecs[0] = new DataBarLimitedDecoder();

		return codecs;
	}


	internal override void Prepare( ScanSource context )
	{
	}

	#endregion

	#region Non-Public part
	#region Constructors

	/// <summary>
	/// Allocates per-instance scratch buffers: 14 slots hold one run per element of a character, 12
	/// hold the sums of adjacent element pairs. Every decode overwrites them.
	/// </summary>
	public DataBarLimitedDecoder() : base()
	{
		rawWidths = new int[ 14 ];
		moduleWidths = new int[ 14 ];
		this.pairSums = new int[ 12 ];
		this.pairModules = new int[ 12 ];
		this.scaledWidths = new int[ 14 ];
		quantized = new int[ 14 ];
	}


	#endregion	// end of Constructors


	/// <summary>
	/// Accepts only 27, returning it unchanged; any other value maps to -1.
	/// </summary>
	internal override int Transform( int value )
	{
		if( 27 == value )
			return 27;

		return -1;
	}

	/// <summary>
	/// Ranks a width pattern among all patterns with the same element count and total: for each
	/// element except the last, it adds the number of valid completions for every smaller width
	/// that element could have had. Completions with an element wider than maxWidth are subtracted,
	/// and when noNarrow is 0, so are completions with no width-1 element.
	/// </summary>
	private int GetValue( int[] widths, int count, int maxWidth, int noNarrow )
	{
		int value = 0;
		int narrowMask = 0;
		int total = 0;
		for( int index = 0; index < count; index++ )
			total += widths[ index ];

		for( int bar = 0; bar < count - 1; bar++ )
		{
			int width = 1;
			// Bit bar stays set only while the width being counted is 1, so after the loop it is
			// set only for elements that really are narrow; narrowMask == 0 therefore means no
			// narrow element so far.
			for( narrowMask |= 1 << bar; width < widths[ bar ]; width++, narrowMask &= ~( 1 << bar ) )
			{
				int subValue = this.Combinations( total - width - 1, count - bar - 2 );
				// With no narrow element yet, completions that also have none are invalid here and
				// are removed.
				if( noNarrow == 0 && narrowMask == 0 && total - width - ( count - bar - 1 ) >= count - bar - 1 )
					subValue -= this.Combinations( total - width - ( count - bar ), count - bar - 2 );

				if( count - bar - 1 > 1 )
				{
					int lessValue = 0;
					// Counts completions in which some remaining element exceeds maxWidth; the
					// count is multiplied by the number of positions that element could take.
					for( int widest = total - width - ( count - bar - 2 ); widest > maxWidth; widest-- )
						lessValue += this.Combinations( total - width - widest - 1, count - bar - 3 );

					subValue -= lessValue * ( count - 1 - bar );
				}
				else if( total - width > maxWidth )
				{
					subValue--;
				}

				value += subValue;
			}

			// The remaining elements must share what is left of the total.
			total -= width;
		}

		return value;
	}

	/// <summary>
	/// Computes the binomial coefficient C(total, chosen). For example, C(5,2): the larger
	/// denominator is 3, so factors 5 and 4 are multiplied, 5/1 = 5, then 20/2 = 10, giving 10.
	/// </summary>
	private int Combinations( int total, int chosen )
	{
		int minDenominator;
		int maxDenominator;
		if( total - chosen <= chosen )
		{
			minDenominator = total - chosen;
			maxDenominator = chosen;
		}
		else
		{
			minDenominator = chosen;
			maxDenominator = total - chosen;
		}

		int value = 1;
		int divisor = 1;
		// Dividing as it multiplies keeps the intermediate small; each division is exact because a
		// product of k consecutive integers is divisible by k!.
		for( int factor = total; factor > maxDenominator; factor-- )
		{
			value *= factor;
			if( divisor <= minDenominator )
			{
				value /= divisor;
				divisor++;
			}
		}

		for( ; divisor <= minDenominator; divisor++ )
			value /= divisor;

		return value;
	}

	/// <summary>
	/// Links the two segments' edges to each other, then shifts the first with Align in the forward
	/// direction and the second backward.
	/// </summary>
	private void Pair( Segment first, Segment second )
	{
		Edge firstEdge = first.GetEdge();
		Edge secondEdge = second.GetEdge();
		firstEdge.Link( secondEdge );
		secondEdge.Link( firstEdge );
		this.Align( first, true );
		this.Align( second, false );
	}

	/// <summary>
	/// Rounds 14 pixel widths to whole modules totalling about modules, carrying each rounding
	/// error into the next element and never producing 0. The widths array is scaled in place, so
	/// its old contents are lost.
	/// </summary>
	private void Normalize( int modules, int[] result, int[] widths )
	{
		int total = 0;
		for( int index = 0; index < 14; index++ )
		{
			total += widths[ index ];
			widths[ index ] *= modules;
		}

		for( int index = 0; index < 14; index++ )
		{
			int quotient = widths[ index ] / total;
			int remainder = widths[ index ] % total;
			// A remainder above half the total rounds up; the carried remainder then turns
			// negative, so the next element is rounded down.
			if( quotient == 0 || remainder > total / 2 )
			{
				quotient++;
				remainder -= total;
			}

			if( index < 13 )
				widths[ index + 1 ] += remainder;

			result[ index ] = quotient;
		}
	}

	/// <summary>
	/// Accepts a left/right pair only when the sum of their last two code digits, mod 89, equals
	/// the Kind of both segments; level and runs are not read.
	/// </summary>
	internal override bool TryFit(
		int level,
		int[] runs,
		Segment left,
		Segment right
		)
	{
		int checksum = left.Code % 100 + right.Code % 100;
		checksum %= 89;
		if( checksum != left.Kind() )
			return false;

		if( checksum != right.Kind() )
			return false;

		long leftValue = left.Code / 100;
		long rightValue = right.Code / 100;
		// The upper parts of the two codes combine as left × 2013571 + right, reduced once by
		// 2015133531096 if it reaches that bound.
		long number = 2013571L * leftValue + rightValue;
		if( number >= 2015133531096L )
			number -= 2015133531096L;

		this.Segments().Append( new WordPlacement( number.ToString(), 13, -1, left, right, this.GetFlags() ) );
		return true;
	}

	/// <summary>
	/// Slides a 14-run window two runs at a time, so each window starts on a run of the same
	/// colour, and returns the smallest window width that decoded, or int.MaxValue if none did.
	/// </summary>
	internal override int ComputeSpan( int x, int y, int count, int[] runs, int orientation, int flags )
	{
		int start = 0;
		// A zero first run is skipped together with the run after it.
		if( runs[ 0 ] == 0 )
			start = 2;

		int total = runs[ start ];
		for( int index = 1; index < 14; index++ )
			total += runs[ start + index ];

		int best = int.MaxValue;
		while( start + 14 <= count )
		{
			// The last two runs must each lie between total/24 and total/12; with a total of 180
			// pixels that is 7 to 15 pixels.
			if( runs[ start + 12 ] <= total / 12 && runs[ start + 12 ] >= total / 24
				&& runs[ start + 13 ] <= total / 12 && runs[ start + 13 ] >= total / 24 )
			{
				int character = this.DecodeCharacter( runs, start );
				if( character >= 0 )
				{
					Segment forward = this.CreateRun( x, y, runs, start, 14, orientation, character, true, flags );
					Segment backward = this.CreateRun( x, y, runs, start, 14, orientation, character, false, flags );
					// The two directions are partnered unless each already points at the other.
					if( forward.GetPartner() == null || !forward.GetPartner().IsSameAs( backward ) )
						forward.SetPartner( backward );

					if( backward.GetPartner() == null || !backward.GetPartner().IsSameAs( forward ) )
						backward.SetPartner( forward );

					if( total < best )
						best = total;
				}
			}

			// Drops the first two runs of the window and adds the next two, keeping total equal to
			// the window's sum.
			total -= runs[ start ];
			total -= runs[ start + 1 ];
			start += 2;
			total += runs[ start + 12 ];
			total += runs[ start + 13 ];
		}

		return best;
	}

	/// <summary>
	/// Scales the 14 runs to 18 modules, rounds each with error carry, builds a 14-digit decimal
	/// key and looks it up in patternIndex; returns the pattern's position, or -1.
	/// </summary>
	private int DecodeCharacter( int[] runs, int offset )
	{
		int count = 14;
		int scale = 18;
		int total = 0;
		for( int index = 0; index < count; index++ )
		{
			this.scaledWidths[ index ] = runs[ offset + index ] * scale;
			total += runs[ offset + index ];
		}

		for( int index = 0; index < 14; index++ )
		{
			int run = runs[ offset + index ];
			// Any run under total/24 or over total/4 rejects the window before rounding.
			if( run < total / 24 || run > total / 4 )
				return -1;
		}

		for( int index = 0; index < count; index++ )
			quantized[ index ] = this.scaledWidths[ index ];

		for( int index = 0; index < count; index++ )
		{
			// A 30-pixel run in a 180-pixel window gives 540/180 = 3 modules.
			int quotient = quantized[ index ] / total;
			int remainder = quantized[ index ] % total;
			if( quotient == 0 || remainder > total / 2 )
			{
				quotient++;
				remainder -= total;
			}

			if( quotient >= 5 )
				return -1;

			// A width of 4 is cut to 3 and the lost module is carried to the next element; 5 or
			// more rejects the window.
			if( quotient == 4 )
			{
				quotient = 3;
				remainder += total;
			}

			if( index < count - 1 )
				quantized[ index + 1 ] += remainder;

			quantized[ index ] = quotient;
		}

		long key = 0L;
		for( int index = 0; index < count; index++ )
			key = key * 10L + quantized[ index ];

		object found = patternIndex[ key ];
		if( found == null )
			return -1;

		return ( int )found;
	}

	/// <summary>
	/// Rebuilds the 14 element widths from the 12 adjacent-pair sums, first assuming element 0 is
	/// one module; element 13 takes whatever remains of modules, so the widths add to exactly
	/// modules.
	/// </summary>
	private void Expand( int modules, int[] pairs, int[] widths )
	{
		int minimum = 10;
		int sum = widths[ 0 ] = 1;
		for( int index = 1; index < 12; index += 2 )
		{
			widths[ index ] = pairs[ index - 1 ] - widths[ index - 1 ];
			widths[ index + 1 ] = pairs[ index ] - widths[ index ];
			sum += widths[ index ] + widths[ index + 1 ];
			if( widths[ index ] < minimum )
				minimum = widths[ index ];
		}

		widths[ 13 ] = modules - sum;
		if( widths[ 13 ] < minimum )
			minimum = widths[ 13 ];

		// Moves minimum-1 modules from each odd-index element to the element before it, which
		// keeps every pair sum and leaves the narrowest odd-index element at one module. If that
		// element comes out 3, two modules move.
		int adjust = minimum - 1;
		if( adjust == 0 )
			return;

		for( int index = 0; index < 14; index += 2 )
		{
			widths[ index ] += adjust;
			widths[ index + 1 ] -= adjust;
		}
	}

	/// <summary>
	/// Steps one pixel at a time along the line from start to end and probes across it at each
	/// step; every decoded code is added to an Accumulator and its Result is returned, with -1 if
	/// Result throws.
	/// </summary>
	private int Scan( Point2D start, Point2D end, bool forward, Segment segment, ScanSource context )
	{
		int angle = segment.Angle();
		Accumulator votes = new Accumulator();
		double startX = start.X();
		double startY = start.Y();
		double endX = end.X();
		double endY = end.Y();

		// At 90 and 270 the line is walked by y and probes step in x; at other angles it is walked
		// by x and probes step in y.
		if( angle == 90 || angle == 270 )
		{
			double slope = ( endX - startX ) / ( endY - startY );
			double intercept = startX - startY * slope;
			int stepX = forward ? -1 : 1;
			stepX *= angle == 90 ? 1 : -1;
			int stepY = 0;
			int direction = ( int )endY >= ( int )startY ? 1 : -1;
			for( int y = ( int )startY; y <= ( int )endY; y += direction )
			{
				int x = ( int )( intercept + y * slope + 0.5 );
				int value = this.Probe( x, stepX, y, stepY, forward, context, segment );
				if( value != -1 )
					votes.Add( value );
			}
		}
		else
		{
			double slope = ( endY - startY ) / ( endX - startX );
			double intercept = startY - startX * slope;
			int stepY = forward ? -1 : 1;
			stepY *= angle == 180 ? 1 : -1;
			int stepX = 0;
			int direction = ( int )endX >= ( int )startX ? 1 : -1;
			for( int x = ( int )startX; x <= ( int )endX; x += direction )
			{
				int y = ( int )( intercept + x * slope + 0.5 );
				int value = this.Probe( x, stepX, y, stepY, forward, context, segment );
				if( value != -1 )
					votes.Add( value );
			}
		}

		int result;
		try
		{
			result = votes.Result();
		}
		catch( System.Exception )
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Binarizes pixels against the segment's threshold and records 14 runs starting with the
	/// expected colour, dark when forward, light otherwise.
	/// </summary>
	private int Probe( int x, int stepX, int y, int stepY, bool forward, ScanSource context, Segment segment )
	{
		int threshold = segment.Threshold();
		int length = segment.Length();
		int expected = forward ? 0 : 255;
		int steps = 0;
		int color = context.GetPixelValue( x, y ) < threshold ? 0 : 255;

		// On the expected colour it backs up to that run's start; otherwise it advances to the
		// next such run. Either walk gives up after length/8 pixels.
		if( color == expected )
		{
			// Walk back to the first pixel of the current run.
			while( true )
			{
				color = context.GetPixelValue( x - stepX, y - stepY ) < threshold ? 0 : 255;
				if( color != expected )
					break;

				x -= stepX;
				y -= stepY;
				if( ++steps > length / 8 )
					return -1;
			}
		}
		else
		{
			while( true )
			{
				x += stepX;
				y += stepY;
				color = context.GetPixelValue( x, y ) < threshold ? 0 : 255;
				if( color == expected )
					break;

				if( ++steps > length / 8 )
					return -1;
			}
		}

		steps = 0;
		// Forward probes fill rawWidths from index 13 down, so the widths end up in reverse order.
		int index = forward ? 13 : 0;
		rawWidths[ index ] = 0;
		int current = expected;
		while( true )
		{
			color = context.GetPixelValue( x, y ) < threshold ? 0 : 255;
			if( color == current )
			{
				rawWidths[ index ]++;
			}
			else
			{
				if( forward )
					index--;
				else
					index++;

				// The start of a fifteenth run closes the fourteenth, so the completed widths go
				// to DecodePair with 26 modules.
				if( index < 0 || index > 13 )
					return this.DecodePair( 26, forward );

				rawWidths[ index ] = 1;
				current = color;
			}

			// Gives up after twice the segment length in pixels.
			if( ++steps > 2 * length )
				return -1;

			x += stepX;
			y += stepY;
		}
	}

	/// <summary>
	/// Shifts a segment by its length scaled by 28/18, projected along its slope and rotated for
	/// its angle; forward moves the opposite way. With slope 0 and length 90, dx is 140 and dy is
	/// 0, and forward makes dx -140.
	/// </summary>
	private void Align( Segment segment, bool forward )
	{
		double slope = segment.Slope();
		int length = segment.Length() * 28 / 18;
		int angle = segment.Angle();
		double norm = System.Math.Sqrt( slope * slope + 1.0 );
		double sine = slope / norm;
		double cosine = 1.0 / norm;
		int dx = ( int )( length * cosine * cosine );
		int dy = ( int )( length * cosine * sine );

		switch( angle )
		{
			case 90:
				dy = -dy;
				break;

			case 180:
			{
				int swap = dx;
				dx = -dy;
				dy = swap;
				break;
			}

			case 270:
				dx = -dx;
				break;

			case 360:
			{
				int swap = dx;
				dx = dy;
				dy = -swap;
				break;
			}
		}

		if( forward )
		{
			dx = -dx;
			dy = -dy;
		}

		segment.Offset( dx, dy );
	}

	/// <summary>
	/// Rounds each adjacent-pair sum to modules, expands the pairs to element widths, ranks the
	/// even-index and odd-index element groups with GetValue, and returns value × 100 plus a mod-89
	/// weighted checksum.
	/// </summary>
	private int DecodePair( int modules, bool forward )
	{
		for( int index = 0; index < 14; index++ )
			moduleWidths[ index ] = rawWidths[ index ];

		int total = moduleWidths[ 0 ];
		for( int index = 1; index < 14; index++ )
			total += moduleWidths[ index ];

		for( int index = 0; index < 12; index++ )
		{
			this.pairSums[ index ] = moduleWidths[ index ] + moduleWidths[ index + 1 ];
			// A 20-pixel pair in a 130-pixel character gives 20 × 26 / 130 = 4 modules; pairs
			// outside 2 to 9 reject the read.
			this.pairModules[ index ] = this.pairSums[ index ] * modules / total;
			if( this.pairSums[ index ] * modules % total > total / 2 )
				this.pairModules[ index ]++;

			if( this.pairModules[ index ] < 2 || this.pairModules[ index ] > 9 )
				return -1;
		}

		this.Expand( modules, this.pairModules, moduleWidths );

		// odd holds elements 0, 2, …, 12 and even holds 1, 3, …, 13.
		int[] odd = new int[ 7 ];
		int[] even = new int[ 7 ];
		int oddSum = 0;
		int evenSum = 0;
		for( int index = 0; index < 7; index++ )
		{
			odd[ index ] = moduleWidths[ index * 2 ];
			even[ index ] = moduleWidths[ index * 2 + 1 ];
			oddSum += odd[ index ];
			evenSum += even[ index ];
		}

		// Both group sums must be odd; if not, each element is rounded on its own from rawWidths
		// instead and checked again.
		if( oddSum % 2 == 0 || evenSum % 2 == 0 )
		{
			this.Normalize( modules, moduleWidths, rawWidths );
			oddSum = 0;
			evenSum = 0;
			for( int index = 0; index < 7; index++ )
			{
				odd[ index ] = moduleWidths[ index * 2 ];
				even[ index ] = moduleWidths[ index * 2 + 1 ];
				oddSum += odd[ index ];
				evenSum += even[ index ];
			}

			if( oddSum % 2 == 0 || evenSum % 2 == 0 )
				return -1;
		}

		int oddWidest;
		int evenWidest;
		int groupSum;
		int evenCombinations;
		// The odd group's sum selects that group's widest allowed element, the even group's
		// widest, a base offset and the even group's combination count; any other sum rejects the
		// read.
		switch( oddSum )
		{
			case 17:
				oddWidest = 6;
				evenWidest = 3;
				groupSum = 0;
				evenCombinations = 28;
				break;

			case 13:
				oddWidest = 5;
				evenWidest = 4;
				groupSum = 183064;
				evenCombinations = 728;
				break;

			case 9:
				oddWidest = 3;
				evenWidest = 6;
				groupSum = 820064;
				evenCombinations = 6454;
				break;

			case 15:
				oddWidest = 5;
				evenWidest = 4;
				groupSum = 1000776;
				evenCombinations = 203;
				break;

			case 11:
				oddWidest = 4;
				evenWidest = 5;
				groupSum = 1491021;
				evenCombinations = 2408;
				break;

			case 19:
				oddWidest = 8;
				evenWidest = 1;
				groupSum = 1979845;
				evenCombinations = 1;
				break;

			case 7:
				oddWidest = 1;
				evenWidest = 8;
				groupSum = 1996939;
				evenCombinations = 16632;
				break;

			default:
				return -1;
		}

		int oddValue = this.GetValue( odd, 7, oddWidest, 1 );
		int evenValue = this.GetValue( even, 7, evenWidest, 0 );
		// Combines the two ranks mixed-radix: a different odd rank moves the value by a whole
		// evenCombinations step.
		int value = oddValue * evenCombinations + evenValue + groupSum;
		if( value == -1 )
			return value;

		// Row 0 of checksumWeights is used for forward reads and row 1 for backward reads.
		int row = forward ? 0 : 1;
		int checksum = 0;
		for( int index = 0; index < 14; index++ )
			checksum += moduleWidths[ index ] * checksumWeights[ row, index ];

		checksum %= 89;
		return value * 100 + checksum;
	}

	/// <summary>
	/// Shifts the segment's edge one segment length to one side, by x at 90 and 270 and by y at 180
	/// and 360, projects both ends back onto the edge, and scans between them; a code found is
	/// stored in segment.Code.
	/// </summary>
	private bool Locate( Segment segment, bool forward, ScanSource context )
	{
		int offset = segment.Length();
		if( !forward )
			offset = -offset;

		int angle = segment.Angle();
		segment.Threshold();
		Edge edge = segment.GetEdge();
		Point2D start = edge.GetStart();
		Edge edge2 = segment.GetEdge();
		Point2D end = edge2.GetEnd();
		double startX = start.X();
		double startY = start.Y();
		double endX = end.X();
		double endY = end.Y();
		Point2D from = null;
		Point2D to = null;

		switch( angle )
		{
			case 90:
				from = new Point2D( startX + offset, startY );
				to = new Point2D( endX + offset, endY );
				break;

			case 180:
				from = new Point2D( startX, startY + offset );
				to = new Point2D( endX, endY + offset );
				break;

			case 270:
				from = new Point2D( startX - offset, startY );
				to = new Point2D( endX - offset, endY );
				break;

			case 360:
				from = new Point2D( startX, startY - offset );
				to = new Point2D( endX, endY - offset );
				break;
		}

		Edge fromEdge = segment.GetEdge();
		Point2D fromPoint = fromEdge.Project( from );
		Edge toEdge = segment.GetEdge();
		Point2D toPoint = toEdge.Project( to );
		int value = this.Scan( fromPoint, toPoint, forward, segment, context );
		if( value == -1 )
			return false;

		segment.Code = value;
		return true;
	}

	internal override double Measure()
	{
		return 0.0;
	}

	/// <summary>
	/// Keeps only the Cells that locate forward and only the Bands that locate backward, replacing
	/// both lists.
	/// </summary>
	internal void BuildGrid( ScanSource context )
	{
		SegmentList kept = new SegmentList();
		System.Collections.IEnumerator enumerator = this.Cells.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			Segment segment = ( Segment )enumerator.Current;
			if( this.Locate( segment, true, context ) )
				kept.Append( segment );
		}
		this.Cells = kept;

		kept = new SegmentList();
		enumerator = this.Bands.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			Segment segment = ( Segment )enumerator.Current;
			if( this.Locate( segment, false, context ) )
				kept.Append( segment );
		}
		this.Bands = kept;
	}

	internal void OnLevelChanged( int level )
	{
	}

	/// <summary>
	/// Left-pads s with '0' to 13 digits and appends a mod-10 check digit; a longer s is not padded
	/// and only its first 13 characters are weighed. For "1", index 12 is weighted 3, the sum is 3
	/// and the digit 7, giving "00000000000017".
	/// </summary>
	internal override string TranslateName( string s )
	{
		StringBuilder sb = new StringBuilder();
		int padding = 13 - s.Length;
		for( int index = 0; index < padding; index++ )
			sb.Append( '0' );

		sb.Append( s );

		int sum = 0;
		for( int index = 0; index < 13; index++ )
		{
			int digit = sb[ index ] - 48;
			// Even indexes weigh 3 and odd ones weigh 1; the digit is 10 minus the sum mod 10, or
			// 0.
			if( index % 2 == 0 )
				digit *= 3;

			sum += digit;
		}

		sum %= 10;
		if( sum != 0 )
			sum = 10 - sum;

		sb.Append( ( char )( 48 + sum ) );
		return sb.ToString();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool IsDirectional()
	{
		return true;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override double Weight()
	{
		return 0.0;
	}

	internal override long GetFlags()
	{
		// A single bit, 1 << 20.
		return 1048576L;
	}

	internal override void Paint( ScanSource context, int[] runs )
	{
		this.BuildGrid( context );
	}

	internal override bool Render( Bitmap bitmap, PixelReader reader, Rectangle bounds, int column, int row, SymbolDecoder owner, Segment partner, Segment helper, int[] runs )
	{
		// Tries to join partner and helper as a left/right pair and returns true whatever TryFit
		// decides.
		this.TryFit( 0, null, partner, helper );
		return true;
	}

	/// <summary>
	/// After the base rebuild, links and shifts the two spans of each placement.
	/// </summary>
	internal override void RebuildSegments()
	{
		base.RebuildSegments();

		foreach( WordPlacement placement in this.Segments() )
		{
			Segment first = placement.FirstSpan();
			Segment second = placement.SecondSpan();
			this.Pair( first, second );
		}
	}

	#region Private members
	private int[] quantized;
	internal static long[] patterns;
	private int[] rawWidths;
	/// <summary>
	/// Maps each 14-digit key in patterns to its position there.
	/// </summary>
	private static System.Collections.Hashtable patternIndex;
	private int[] moduleWidths;
	/// <summary>
	/// Two rows of 14 weights, chosen by read direction in DecodePair.
	/// </summary>
	internal static int[,] checksumWeights;
	private int[] pairModules;
	private int[] scaledWidths;
	private int[] pairSums;

	/// <summary>
	/// Fills 89 pattern keys, each in the digit form DecodeCharacter builds, so a match returns a
	/// value from 0 to 88.
	/// </summary>
	static DataBarLimitedDecoder()
	{
		DataBarLimitedDecoder.patterns = new long[]
		{
			11111111113311L,
			11111111123211L,
			11111111133111L,
			11111112113211L,
			11111112123111L,
			11111113113111L,
			11111211113211L,
			11111211123111L,
			11111212113111L,
			11111311113111L,
			11121111113211L,
			11121111123111L,
			11121112113111L,
			11121211113111L,
			11131111113111L,
			12111111113211L,
			12111111123111L,
			12111112113111L,
			12111211113111L,
			12121111113111L,
			13111111113111L,
			11111111212311L,
			11111111222211L,
			11111111232111L,
			11111112212211L,
			11111112222111L,
			11111113212111L,
			11111211212211L,
			11111211222111L,
			11111212212111L,
			11111311212111L,
			11121111212211L,
			11121111222111L,
			11121112212111L,
			11121211212111L,
			11131111212111L,
			12111111212211L,
			12111111222111L,
			12111112212111L,
			12111211212111L,
			12121111212111L,
			13111111212111L,
			11111111311311L,
			11111111321211L,
			11111112311211L,
			11121111311211L,
			12111111311211L,
			11111121112311L,
			11111121122211L,
			11111121132111L,
			11111122112211L,
			11121121112211L,
			11121121122111L,
			11121122112111L,
			11121221112111L,
			11131121112111L,
			12111121112211L,
			12111121122111L,
			12121121112111L,
			11112111112311L,
			11112111122211L,
			11112111132111L,
			11112112112211L,
			11112112122111L,
			11112211112211L,
			12112111112211L,
			12112111122111L,
			12112112112111L,
			12112211112111L,
			12122111112111L,
			13112111112111L,
			11211111112311L,
			11211111122211L,
			11211111132111L,
			11211112112211L,
			11211112122111L,
			11211113112111L,
			11211211112211L,
			11211211122111L,
			11221111112211L,
			21111111122211L,
			21111111132111L,
			21111112112211L,
			21111112122111L,
			21111113112111L,
			21111211122111L,
			21111212112111L,
			21121111122111L,
			21111111221211L
		};
		DataBarLimitedDecoder.checksumWeights = new int[ , ]
		{
			{
				1,
				3,
				9,
				27,
				81,
				65,
				17,
				51,
				64,
				14,
				42,
				37,
				22,
				66
			},
			{
				20,
				60,
				2,
				6,
				18,
				54,
				73,
				41,
				34,
				13,
				39,
				28,
				84,
				74
			}
		};

		DataBarLimitedDecoder.patternIndex = new Hashtable();
		for( int num = 0; num < DataBarLimitedDecoder.patterns.Length; num++ )
			DataBarLimitedDecoder.patternIndex[ DataBarLimitedDecoder.patterns[ num ] ] = num;
	}
	#endregion
	#endregion
}
