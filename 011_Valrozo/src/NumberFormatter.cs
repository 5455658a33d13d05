/*
 * Formats a double or a string by running it through one section's list of format tokens held in
 * items. The constructor copies the tokens and calls Initialize, which runs Parse to record where
 * the decimal point, exponent marker, fraction slash, condition and locale tokens sit. It then
 * classifies the section against SectionKinds and derives digit counts and the item ranges for
 * each part of the number. FormatNumberCore splits the value into integer, decimal, exponent or
 * numerator/denominator parts and renders each through FormatRange, which walks a slice of items
 * and lets each token write its own text. The index fields hold -1 until Initialize sets them, and
 * both formatting entry points call Initialize first; it does its work only once.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

internal class NumberFormatter : ProxyWrapper
{
	private const string Minus = "-";

	private const int NotFound = -1;

	private const string Comma = ",";

	/// <summary>
	/// Kinds at which the backward search in ResolveMonthOrMinute gives up without a match.
	/// </summary>
	private static readonly TokenKind2[] BackwardStopKinds;

	/// <summary>
	/// Kinds at which the forward search in ResolveMonthOrMinute gives up without a match.
	/// </summary>
	private static readonly TokenKind2[] ForwardStopKinds;

	/// <summary>
	/// Kinds that MergeMilliseconds folds into a preceding decimal-point token.
	/// </summary>
	private static readonly TokenKind2[] MillisecondDigitKinds;

	/// <summary>
	/// Read in pairs by DetectSection: an even slot holds the allowed kinds and the next slot holds
	/// the Level given when every item's kind is among them. The first matching pair wins, so the
	/// order matters. ContainsKind searches each array by bisection, so each must stay in ascending
	/// enum order.
	/// </summary>
	private static readonly object[] SectionKinds;

	/// <summary>
	/// MergeMilliseconds can shrink this list and ResolveMonthOrMinute replaces entries in place,
	/// so counts taken before those steps go stale.
	/// </summary>
	private ArrayList items;

	private bool initialized;

	private bool hasFraction;

	private bool hasGrouping;

	private bool hasScaling;

	/// <summary>
	/// Set by Parse when a second decimal-point token appears; DetectSection then skips the Level.d
	/// pair.
	/// </summary>
	private bool hasSecondDecimalPoint;

	/// <summary>
	/// When set, FormatNumberCore returns the value as an OLE Automation date's long date string,
	/// and FormatStringCore returns its input unchanged.
	/// </summary>
	private bool useLongDate;

	/// <summary>
	/// At most one per section; Parse throws FormatException on a second condition token.
	/// </summary>
	private ComparisonParser condition;

	/// <summary>
	/// At most one per section; it supplies Culture, and Parse throws FormatException on a second
	/// locale token.
	/// </summary>
	private LocaleToken locale;

	/// <summary>
	/// Level.a means not yet classified; the Section property fills this in lazily.
	/// </summary>
	private Level section;

	private int mantissaEnd;

	private int decimalIndex;

	/// <summary>
	/// Length of the digit run that ends at denominatorEnd; FormatNumberCore passes it with the
	/// fraction to NumberParts.a.
	/// </summary>
	private int denominatorDigits;

	private int denominatorEnd;

	private int slashIndex;

	/// <summary>
	/// Leftmost index of the digit run just before the slash, as returned by a backward
	/// FindDigitRunEnd; integerEnd is set one below it.
	/// </summary>
	private int numeratorEnd;

	private int integerEnd;

	private int lastDigitIndex;

	/// <summary>
	/// Digit count from the decimal point to lastDigitIndex for Level.d sections; FormatNumberCore
	/// rounds the fraction to this many digits.
	/// </summary>
	private int scale;

	private int integerDigitCount;

	private int exponentIndex;

	static NumberFormatter()
	{
		BackwardStopKinds = new TokenKind2[1] { TokenKind2.e };
		ForwardStopKinds = new TokenKind2[5]
		{
			TokenKind2.e,
			TokenKind2.c,
			TokenKind2.k,
			TokenKind2.j,
			TokenKind2.i
		};
		MillisecondDigitKinds = new TokenKind2[1] { TokenKind2.s };
		SectionKinds = new object[10]
		{
			new TokenKind2[5] { default(TokenKind2), TokenKind2.l, TokenKind2.m, TokenKind2.n, TokenKind2.p },
			Level.a,
			new TokenKind2[2] { TokenKind2.x, TokenKind2.ad },
			Level.Blank,
			new TokenKind2[9]
			{
				default(TokenKind2),
				TokenKind2.l,
				TokenKind2.m,
				TokenKind2.n,
				TokenKind2.p,
				TokenKind2.q,
				TokenKind2.r,
				TokenKind2.aa,
				TokenKind2.ad
			},
			Level.c,
			new TokenKind2[16]
			{
				default(TokenKind2),
				TokenKind2.l,
				TokenKind2.m,
				TokenKind2.n,
				TokenKind2.p,
				TokenKind2.q,
				TokenKind2.s,
				TokenKind2.t,
				TokenKind2.u,
				TokenKind2.v,
				TokenKind2.w,
				TokenKind2.y,
				TokenKind2.z,
				TokenKind2.aa,
				TokenKind2.ab,
				TokenKind2.ad
			},
			Level.d,
			new TokenKind2[21]
			{
				default(TokenKind2),
				TokenKind2.c,
				TokenKind2.d,
				TokenKind2.e,
				TokenKind2.f,
				TokenKind2.g,
				TokenKind2.h,
				TokenKind2.i,
				TokenKind2.j,
				TokenKind2.k,
				TokenKind2.l,
				TokenKind2.m,
				TokenKind2.n,
				TokenKind2.o,
				TokenKind2.p,
				TokenKind2.q,
				TokenKind2.s,
				TokenKind2.z,
				TokenKind2.aa,
				TokenKind2.ab,
				TokenKind2.ad
			},
			Level.Empty2
		};
	}

	/// <summary>
	/// Every index field starts at -1, the marker that SetIndexOnce and the "&gt; 0" and "&gt;= 0"
	/// checks read as absent.
	/// </summary>
	private NumberFormatter(OwnerContext owner, object target)
		: base(owner, target)
	{
		mantissaEnd = -1;
		decimalIndex = -1;
		slashIndex = -1;
		integerEnd = -1;
		lastDigitIndex = -1;
		exponentIndex = -1;
	}

	internal NumberFormatter(OwnerContext owner, object target, ArrayList tokens)
		: base(owner, target)
	{
		mantissaEnd = -1;
		decimalIndex = -1;
		slashIndex = -1;
		integerEnd = -1;
		lastDigitIndex = -1;
		exponentIndex = -1;
		if (tokens == null)
		{
			throw new ArgumentNullException(Module.Decode("eΐwΐ½hΦ", 1));
		}
		// The new ArrayList holds the same token objects. Replacing or removing entries leaves the
		// caller's list as is, but setters called on the tokens reach the shared objects.
		items = new ArrayList(tokens);
		Initialize();
	}

	/// <summary>
	/// Prepending is used when a range is walked right to left, so the finished text still reads
	/// left to right.
	/// </summary>
	private void AddText(StringBuilder builder, bool append, string text)
	{
		if (builder == null)
		{
			throw new ArgumentNullException(Module.Decode("θΐsΐ»", 10));
		}
		if (text == null)
		{
			throw new ArgumentNullException(Module.Decode("θΐsΐ»", 10));
		}
		if (append)
		{
			builder.Append(text);
		}
		else
		{
			builder.Insert(0, text);
		}
	}

	/// <summary>
	/// An ordinary digit token writes one piece of text. When digit.e() is true, the loop keeps
	/// calling FormatNumber on the absolute value until it drops below 1.0, so one token can emit
	/// several pieces; this relies on FormatNumber reducing value. The sign is restored afterwards
	/// so the caller still sees a negative value.
	/// </summary>
	private int FormatDigit(DigitItem digit, int index, int start, ref double value, int digitCount, StringBuilder builder, bool forward, bool option, bool grouping)
	{
		if (digit == null)
		{
			throw new ArgumentNullException(Module.Decode("θΐsΐ»", 3));
		}
		CultureInfo culture = Culture;
		string text;
		if (!digit.e())
		{
			text = digit.FormatNumber(ref value, option, culture, this);
			digitCount = AddDigitText(index, start, digitCount, text, builder, forward, grouping);
			return digitCount;
		}
		bool negative = value < 0.0;
		value = Math.Abs(value);
		do
		{
			text = digit.FormatNumber(ref value, option, culture, this);
			digitCount = AddDigitText(index, start, digitCount, text, builder, forward, grouping);
		}
		while (value >= 1.0);
		if (negative)
		{
			value = -value;
		}
		return digitCount;
	}

	internal string FormatValue(double value)
	{
		return FormatNumberCore(value, false);
	}

	internal string FormatText(string text)
	{
		return FormatStringCore(text, false);
	}

	/// <summary>
	/// Example with pattern "0.00" and 3.456: SplitFraction gives 3 and 0.456, and scale 2 makes
	/// factor 100. The fraction becomes 45.6 and RoundValue turns it into 46, so "3" and "46" are
	/// rendered. With 2.999 the fraction rounds to 100, which reaches the factor, so it becomes 0
	/// and the integer carries to 3.
	/// </summary>
	internal string FormatNumberCore(double value, bool option)
	{
		Initialize();
		ApplyPercent(ref value, option);
		if (useLongDate)
		{
			return DateTime.FromOADate(value).ToLongDateString();
		}
		int count = ItemCount;
		double fraction = 0.0;
		double exponent = Math.Floor(Math.Log10(Math.Abs(value)));
		double mantissa = value / Math.Pow(10.0, exponent);
		// Scientific form moves the mantissa so integerDigitCount digits precede the point. For
		// 12345 with two integer digits, exponent 4 and mantissa 1.2345 become 12.345 and 3.
		if (exponentIndex > 0)
		{
			int shift = integerDigitCount - 1;
			mantissa *= Math.Pow(10.0, shift);
			exponent -= shift;
			value = mantissa;
		}
		// The sign is taken before splitting, because the integer part can become zero.
		bool negative = value < 0.0;
		if (section == Level.d && !hasFraction)
		{
			value = SplitFraction(value, out fraction);
			double factor = Math.Pow(10.0, scale);
			fraction *= factor;
			fraction = RoundValue(fraction);
			if (fraction >= factor)
			{
				fraction -= factor;
				if (negative)
				{
					value--;
				}
				else
				{
					value++;
				}
			}
		}
		// A zero integer part keeps its minus only if a nonzero fraction survives rounding. With
		// "0.00", -0.004 rounds its fraction to 0 and prints without a sign, while -0.4 keeps it.
		if (value == 0.0)
		{
			negative &= fraction > 0.0;
		}
		// The integer part is walked right to left, from integerEnd down to 0, so grouping can
		// count digits from the units upward.
		string result = FormatRange(value, option, 0, integerEnd, false, hasGrouping, negative);
		if (decimalIndex > 0)
		{
			result += FormatRange(fraction, option, decimalIndex, mantissaEnd, false);
		}
		if (exponentIndex > 0)
		{
			return result + FormatRange(exponent, option, mantissaEnd + 1, count - 1, false);
		}
		if (!hasFraction)
		{
			return result;
		}
		// If the integer range holds digits, only the remainder after the whole part feeds the
		// fraction. Otherwise the whole value does, giving an improper fraction.
		fraction = value;
		if (ContainsDigit(0, integerEnd))
		{
			double whole = (value > 0.0) ? Math.Floor(value) : Math.Ceiling(value);
			fraction = Math.Abs(value - whole);
		}
		NumberParts parts = NumberParts.a(fraction, denominatorDigits);
		// Numerator and denominator are truncated to long. Items after denominatorEnd are rendered
		// with 0.0, so only their literal text matters.
		long numerator = (long)parts.c();
		long denominator = (long)parts.a();
		return result + FormatRange(numerator, option, integerEnd + 1, slashIndex, false) + FormatRange(denominator, option, slashIndex + 1, denominatorEnd, false) + FormatRange(0.0, option, denominatorEnd + 1, count - 1, false);
	}

	/// <summary>
	/// Only Level.c and Blank sections act on text; other sections and long-date sections return it
	/// untouched. The backward loop inserts at the front, so output follows item order, and an
	/// empty item list yields an empty string.
	/// </summary>
	internal string FormatStringCore(string text, bool option)
	{
		Initialize();
		if ((section != Level.c && section != Level.Blank) || useLongDate)
		{
			return text;
		}
		int count = items.Count;
		if (count <= 1)
		{
			if (count != 1)
			{
				return string.Empty;
			}
			return ((ValueFormatter)items[0]).FormatText(text, option);
		}
		StringBuilder builder = new StringBuilder();
		for (int index = count - 1; index >= 0; index--)
		{
			ValueFormatter item = (ValueFormatter)items[index];
			builder.Insert(0, item.FormatText(text, option));
		}
		return builder.ToString();
	}

	private string FormatRange(double value, bool option, int first, int last, bool forward)
	{
		return FormatRange(value, option, first, last, forward, false, false);
	}

	/// <summary>
	/// Non-digit tokens write their own text, and digits go through FormatDigit. Walking forward,
	/// the minus goes before the first digit. Walking backward, signPosition records the length
	/// after each digit, and the final insert puts the minus just left of the leftmost digit.
	/// Example: items "$", "0" with -5 give "5", then "$5", then "$-5".
	/// </summary>
	private string FormatRange(double value, bool option, int first, int last, bool forward, bool grouping, bool negative)
	{
		StringBuilder builder = new StringBuilder();
		int step = forward ? 1 : (-1);
		int start = forward ? first : last;
		int end = forward ? last : first;
		int digitCount = 0;
		CultureInfo culture = Culture;
		int signPosition = -1;
		for (int index = start; IsInRange(end, forward, index); index += step)
		{
			ValueFormatter item = (ValueFormatter)items[index];
			DigitItem digit = item as DigitItem;
			if (digit == null)
			{
				string text = item.FormatNumber(ref value, option, culture, this);
				AddText(builder, forward, text);
				continue;
			}
			digitCount = FormatDigit(digit, index, start, ref value, digitCount, builder, forward, option, grouping);
			if (!forward)
			{
				signPosition = builder.Length;
			}
			else if (negative)
			{
				AddText(builder, forward, Minus);
				negative = false;
			}
		}
		if (signPosition >= 0 && negative)
		{
			builder.Insert(builder.Length - signPosition, Minus);
		}
		return builder.ToString();
	}

	/// <summary>
	/// Each separator token immediately after the last digit rescales the value, and the loop stops
	/// at the first item that is not one.
	/// </summary>
	private void ApplyScaling(ref double value, bool option)
	{
		if (!hasScaling)
		{
			return;
		}
		int count = ItemCount;
		for (int index = lastDigitIndex + 1; index < count; index++)
		{
			ThousandsSeparatorToken separator = items[index] as ThousandsSeparatorToken;
			if (separator == null)
			{
				return;
			}
			value = separator.ApplyScale(value);
		}
	}

	/// <summary>
	/// digitCount rises with every digit text. On the fourth it is reset to 1 and the owner's
	/// separator text is written first, except at the range's start item, so right-to-left integers
	/// are grouped in threes. Empty text still advances the count but never triggers a separator.
	/// </summary>
	private int AddDigitText(int index, int start, int digitCount, string text, StringBuilder builder, bool forward, bool grouping)
	{
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		digitCount++;
		if (grouping && text.Length > 0 && index != start && digitCount == 4)
		{
			AddText(builder, forward, Owner().n());
			digitCount = 1;
		}
		AddText(builder, forward, text);
		return digitCount;
	}

	/// <summary>
	/// Rejects a pattern that sets the same position twice, such as a second exponent marker.
	/// </summary>
	private void SetIndexOnce(ref int field, int index)
	{
		if (field >= 0)
		{
			throw new FormatException();
		}
		field = index;
	}

	/// <summary>
	/// Both ends are inclusive.
	/// </summary>
	private int CountDigits(int firstIndex, int secondIndex)
	{
		int count = ItemCount;
		if (firstIndex < 0 || firstIndex > count)
		{
			throw new ArgumentOutOfRangeException("firstIndex", firstIndex, "firstIndex");
		}
		if (secondIndex < 0 || secondIndex > count)
		{
			throw new ArgumentOutOfRangeException("secondIndex", secondIndex, "secondIndex");
		}
		int digits = 0;
		for (int index = firstIndex; index <= secondIndex; index++)
		{
			if (items[index] is DigitItem)
			{
				digits++;
			}
		}
		return digits;
	}

	/// <summary>
	/// For "0.00", decimalIndex 1 and lastDigitIndex 3 give 2.
	/// </summary>
	private int CountDecimalDigits()
	{
		if (decimalIndex > 0)
		{
			return CountDigits(decimalIndex, lastDigitIndex);
		}
		return 0;
	}

	/// <summary>
	/// The range runs up to the decimal point or exponent marker inclusive; that item is not a
	/// DigitItem, so only integer digits are counted.
	/// </summary>
	private int CountIntegerDigits()
	{
		int end = ItemCount - 1;
		if (decimalIndex > 0)
		{
			end = decimalIndex;
		}
		else if (exponentIndex > 0)
		{
			end = exponentIndex;
		}
		return CountDigits(0, end);
	}

	internal bool IsConditionMatch(double value)
	{
		return HasCondition && condition.Compare(value);
	}

	private bool IsInRange(int end, bool forward, int index)
	{
		if (!forward)
		{
			return index >= end;
		}
		return index <= end;
	}

	/// <summary>
	/// True when a kind-y token sits between two digit tokens in the integer range, which lets
	/// FormatNumberCore turn on grouping.
	/// </summary>
	private bool DetectGrouping()
	{
		int last = integerEnd - 1;
		for (int index = 0; index < last; index++)
		{
			if (GetItem(index).Kind() != TokenKind2.y)
			{
				continue;
			}
			if (GetItem(index - 1) is DigitItem && GetItem(index + 1) is DigitItem)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The kind-e token is kept when a kind-c or kind-d token precedes it, or a kind-g or kind-h
	/// token follows it, with no stop kind in between. Otherwise it is replaced by an
	/// UpperCaseDatePart carrying the same text.
	/// </summary>
	private void ResolveMonthOrMinute(int index)
	{
		ValueFormatter item = GetItem(index);
		if (item.Kind() != TokenKind2.e)
		{
			throw new ArgumentException("Grouping characters are not correctly aligned in section.");
		}
		if (FindKind(index - 1, BackwardStopKinds, false, TokenKind2.c, TokenKind2.d) != NotFound)
		{
			return;
		}
		if (FindKind(index + 1, ForwardStopKinds, true, TokenKind2.g, TokenKind2.h) != NotFound)
		{
			return;
		}
		UpperCaseDatePart part = new UpperCaseDatePart();
		part.Text = item.Text;
		items[index] = part;
	}

	/// <summary>
	/// Returns true for an empty item list.
	/// </summary>
	private bool ContainsOnly(TokenKind2[] search)
	{
		if (search == null)
		{
			throw new ArgumentNullException("search");
		}
		int count = ItemCount;
		for (int index = 0; index < count; index++)
		{
			ValueFormatter item = GetItem(index);
			if (!ContainsKind(search, item.Kind()))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// MemberwiseClone shares items, so the list is replaced by a deep-cloned copy. condition and
	/// locale are then pointed at the tokens in that copy rather than the original's.
	/// </summary>
	internal object CloneFormat(object target)
	{
		NumberFormatter clone = (NumberFormatter)MemberwiseClone();
		clone.SetTarget(target);
		clone.items = DeepCopyHelper.DeepCloneArrayList(items);
		int count = items.Count;
		for (int index = 0; index < count; index++)
		{
			ValueFormatter item = (ValueFormatter)clone.items[index];
			TokenKind2 kind = item.Kind();
			if (kind == TokenKind2.q)
			{
				clone.condition = (ComparisonParser)item;
			}
			else if (kind == TokenKind2.ad)
			{
				clone.locale = (LocaleToken)item;
			}
		}
		return clone;
	}

	/// <summary>
	/// Bisection shrinks low..high until they meet or sit next to each other, then both ends are
	/// checked. Searching 5 in [1,3,5,7] moves low to 1 and high to 2, then breaks, and search[2]
	/// matches.
	/// </summary>
	private static bool ContainsKind(TokenKind2[] search, TokenKind2 kind)
	{
		if (search == null)
		{
			throw new ArgumentNullException("search");
		}
		int low = 0;
		int high = search.Length - 1;
		while (high != low)
		{
			int middle = (high + low) / 2;
			if (search[middle] < kind)
			{
				if (low == middle)
				{
					break;
				}
				low = middle;
			}
			else
			{
				if (high == middle)
				{
					break;
				}
				high = middle;
			}
		}
		if (search[low] == kind)
		{
			return true;
		}
		return search[high] == kind;
	}

	/// <summary>
	/// If nothing matches, section stays Level.a, so the Section property runs this again on every
	/// read.
	/// </summary>
	private void DetectSection()
	{
		section = Level.a;
		int count = SectionKinds.Length;
		for (int index = 0; index < count; index += 2)
		{
			TokenKind2[] kinds = (TokenKind2[])SectionKinds[index];
			Level level = (Level)SectionKinds[index + 1];
			if (level == Level.d && hasSecondDecimalPoint)
			{
				continue;
			}
			if (ContainsOnly(kinds))
			{
				section = level;
				return;
			}
		}
	}

	/// <summary>
	/// Searches backward from index-1, wrapping past 0 to the end, for the nearest kind-c token. It
	/// returns null after a full lap, so a kind-o token placed before its hour token still finds
	/// it.
	/// </summary>
	internal HourToken GetElementAt(int index)
	{
		int current = index;
		while (true)
		{
			current--;
			if (current < 0)
			{
				current += ItemCount;
			}
			ValueFormatter item = GetItem(current);
			if (item.Kind() == TokenKind2.c)
			{
				return (HourToken)item;
			}
			if (current == index)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// The stop test comes before the match test, so a kind in both lists ends the search with
	/// NotFound.
	/// </summary>
	private int FindKind(int index, TokenKind2[] stopKinds, bool forward, params TokenKind2[] kinds)
	{
		int count = ItemCount;
		int step = forward ? 1 : (-1);
		while (index >= 0 && index < count)
		{
			TokenKind2 kind = GetItem(index).Kind();
			if (Array.IndexOf(stopKinds, kind) != NotFound)
			{
				return NotFound;
			}
			if (Array.IndexOf(kinds, kind) != NotFound)
			{
				return index;
			}
			index += step;
		}
		return NotFound;
	}

	/// <summary>
	/// Skips to the first digit in the given direction, then returns the far end of that run. In "#
	/// ##/##" a backward search from the slash at 4 returns 2, and a forward one returns 6.
	/// </summary>
	private int FindDigitRunEnd(int index, bool forward)
	{
		int step = forward ? 1 : (-1);
		int count = ItemCount;
		bool found = false;
		while (index >= 0 && index < count)
		{
			if (items[index] is DigitItem)
			{
				found = true;
				break;
			}
			index += step;
		}
		if (!found)
		{
			return NotFound;
		}
		do
		{
			index += step;
		}
		while (index >= 0 && index < count && items[index] is DigitItem);
		return index - step;
	}

	/// <summary>
	/// Bounds are clamped, and the last index itself is not examined.
	/// </summary>
	private bool ContainsDigit(int first, int last)
	{
		int count = ItemCount;
		first = Math.Max(first, 0);
		last = Math.Min(last, count - 1);
		for (int index = first; index < last; index++)
		{
			if (items[index] is DigitItem)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// For "# ##/##", numeratorEnd is 2, denominatorEnd is 6, and the run back from 6 starts at 5,
	/// so denominatorDigits is 2. Level.d sections require numerator digits and call b(true) on the
	/// leftmost one.
	/// </summary>
	private void PrepareFraction()
	{
		if (!hasFraction)
		{
			return;
		}
		numeratorEnd = FindDigitRunEnd(slashIndex, false);
		denominatorEnd = FindDigitRunEnd(slashIndex, true);
		denominatorDigits = denominatorEnd - FindDigitRunEnd(denominatorEnd, false) + 1;
		if (Section != Level.d)
		{
			return;
		}
		if (numeratorEnd < 0)
		{
			throw new ArgumentException(Module.Decode("", 11));
		}
		((DigitItem)items[numeratorEnd]).b(true);
	}

	/// <summary>
	/// The search starts just before the exponent marker when there is one. The first digit after
	/// the marker also gets b(true).
	/// </summary>
	private int FindLastDigit()
	{
		int last = -1;
		int count = ItemCount;
		for (int index = (exponentIndex > 0) ? (exponentIndex - 1) : (count - 1); index >= 0; index--)
		{
			if (GetItem(index) is DigitItem)
			{
				last = index;
				break;
			}
		}
		if (exponentIndex > 0)
		{
			for (int index = exponentIndex; index < count; index++)
			{
				DigitItem digit = GetItem(index) as DigitItem;
				if (digit != null)
				{
					digit.b(true);
					break;
				}
			}
		}
		return last;
	}

	/// <summary>
	/// Marks consecutive separator tokens from the later of decimalIndex and index with
	/// SetIsScaled(true). It returns whether the first item examined was one.
	/// </summary>
	private bool MarkScaling(int index)
	{
		index = Math.Max(decimalIndex, index);
		index = Math.Max(0, index);
		int count = ItemCount;
		if (index >= count)
		{
			return false;
		}
		ThousandsSeparatorToken separator = items[index] as ThousandsSeparatorToken;
		bool found = separator != null;
		while (separator != null)
		{
			separator.SetIsScaled(true);
			index++;
			if (index >= count)
			{
				break;
			}
			separator = items[index] as ThousandsSeparatorToken;
		}
		return found;
	}

	/// <summary>
	/// The order matters: Parse sets exponentIndex and hasSecondDecimalPoint, which FindLastDigit
	/// and the Section classification read, and MarkScaling needs lastDigitIndex.
	/// </summary>
	internal void Initialize()
	{
		if (initialized)
		{
			return;
		}
		Parse();
		lastDigitIndex = FindLastDigit();
		hasScaling = MarkScaling(lastDigitIndex + 1);
		if (Section == Level.d)
		{
			scale = CountDecimalDigits();
			integerDigitCount = CountIntegerDigits();
			PrepareFraction();
		}
		else if (Section == Level.Empty2)
		{
			MergeMilliseconds();
			decimalIndex = -1;
			hasFraction = false;
		}
		else
		{
			scale = -1;
			integerDigitCount = -1;
		}
		int count = ItemCount;
		mantissaEnd = count - 1;
		integerEnd = count - 1;
		// Range ends default to the last item. An exponent marker limits both to the items before
		// it, a fraction limits the integer part to items before the numerator, and a decimal
		// point, checked last, takes precedence for integerEnd.
		if (exponentIndex > 0)
		{
			mantissaEnd = exponentIndex - 1;
			integerEnd = mantissaEnd;
		}
		else if (hasFraction)
		{
			PrepareFraction();
			integerEnd = numeratorEnd - 1;
		}
		if (decimalIndex > 0)
		{
			integerEnd = decimalIndex - 1;
		}
		if (Section == Level.d)
		{
			hasGrouping = DetectGrouping();
		}
		initialized = true;
		// A locale token in first position whose IsPrivateUse is true switches the section to
		// long-date output.
		if (items.Count > 0)
		{
			LocaleToken first = items[0] as LocaleToken;
			if (first != null)
			{
				useLongDate = first.IsPrivateUse();
			}
		}
	}

	/// <summary>
	/// Walks leftward from the last item to just after the decimal point, enabling HashToken digits
	/// until the first digit that is not one. In "0.0##" both "#" tokens are enabled.
	/// </summary>
	private void EnableOptionalDecimals()
	{
		if (decimalIndex < 0)
		{
			return;
		}
		for (int index = ItemCount - 1; index > decimalIndex; index--)
		{
			if (!(items[index] is DigitItem))
			{
				continue;
			}
			HashToken hash = items[index] as HashToken;
			if (hash == null)
			{
				return;
			}
			hash.SetIsEnabled(true);
		}
	}

	/// <summary>
	/// Runs in one pass. Only the first kind s, t or u digit gets b(true). A second slash clears
	/// hasFraction while slashIndex keeps the first.
	/// </summary>
	private void Parse()
	{
		bool firstDigitMarked = false;
		hasSecondDecimalPoint = false;
		int count = ItemCount;
		for (int index = 0; index < count; index++)
		{
			ValueFormatter item = GetItem(index);
			TokenKind2 kind = item.Kind();
			if (kind == TokenKind2.e)
			{
				ResolveMonthOrMinute(index);
				continue;
			}
			switch (kind)
			{
			case TokenKind2.o:
			{
				HourToken hour = GetElementAt(index);
				if (hour != null)
				{
					hour.SetUseTwelveHour(true);
				}
				break;
			}
			case TokenKind2.q:
				if (condition != null)
				{
					throw new FormatException(Module.Decode("", 5));
				}
				condition = (ComparisonParser)item;
				break;
			case TokenKind2.s:
			case TokenKind2.t:
			case TokenKind2.u:
			{
				DigitItem digit = (DigitItem)item;
				if (!firstDigitMarked)
				{
					digit.b(true);
					firstDigitMarked = true;
				}
				break;
			}
			case TokenKind2.w:
				SetIndexOnce(ref exponentIndex, index);
				break;
			case TokenKind2.z:
				if (decimalIndex >= 0)
				{
					hasSecondDecimalPoint = true;
				}
				else
				{
					SetIndexOnce(ref decimalIndex, index);
				}
				break;
			case TokenKind2.ab:
				if (slashIndex >= 0)
				{
					hasFraction = false;
				}
				else
				{
					slashIndex = index;
					hasFraction = true;
				}
				break;
			case TokenKind2.ad:
				if (locale != null)
				{
					throw new FormatException(Module.Decode("", 5));
				}
				locale = (LocaleToken)item;
				break;
			}
		}
		EnableOptionalDecimals();
	}

	/// <summary>
	/// Each kind-v token multiplies again, so two of them scale by 10000.
	/// </summary>
	private void ApplyPercent(ref double value, bool option)
	{
		ApplyScaling(ref value, option);
		int count = ItemCount;
		for (int index = 0; index < count; index++)
		{
			if (GetItem(index).Kind() == TokenKind2.v)
			{
				value *= 100.0;
			}
		}
	}

	/// <summary>
	/// Rounds half away from zero: 1.2 gives 1 and -2.5 gives -3. The threshold just under 0.5 lets
	/// remainders pulled slightly below one half by binary error still round up.
	/// </summary>
	internal static double RoundValue(double value)
	{
		bool positive = value >= 0.0;
		double whole = positive ? Math.Floor(value) : Math.Ceiling(value);
		int sign = Math.Sign(value);
		double remainder = positive ? (value - whole) : (whole - value);
		if (remainder >= 0.49999999999995)
		{
			whole += sign;
		}
		return whole;
	}

	/// <summary>
	/// A decimal-point token followed by kind-s digits, such as ".000", collapses into one
	/// MillisecondFormatter, and count shrinks by the run length minus one. After any merge, each
	/// kind-g token has rounding turned off.
	/// </summary>
	private void MergeMilliseconds()
	{
		bool unchanged = true;
		int count = ItemCount;
		int index = 0;
		while (index < count)
		{
			ValueFormatter item = GetItem(index);
			if (item.Kind() == TokenKind2.z)
			{
				int start = index;
				string text = item.Text;
				index++;
				while (index < count && Array.IndexOf(MillisecondDigitKinds, GetItem(index).Kind()) != NotFound)
				{
					text += GetItem(index).Text;
					index++;
				}
				if (index != start + 1)
				{
					MillisecondFormatter merged = new MillisecondFormatter();
					merged.Text = text;
					int length = index - start;
					items.RemoveRange(start, length);
					items.Insert(start, merged);
					count -= length - 1;
					unchanged = false;
				}
			}
			index++;
		}
		if (unchanged)
		{
			return;
		}
		for (int position = 0; position < count; position++)
		{
			ValueFormatter token = GetItem(position);
			if (token.Kind() == TokenKind2.g)
			{
				((SecondToken)token).SetUseRounding(false);
			}
		}
	}

	/// <summary>
	/// The integer part keeps its sign, while the fraction is always a magnitude: -3.25 returns -3
	/// with fraction 0.25.
	/// </summary>
	private static double SplitFraction(double value, out double fraction)
	{
		bool positive = value > 0.0;
		double whole = positive ? Math.Floor(value) : Math.Ceiling(value);
		fraction = Math.Abs(value - whole);
		double magnitude = Math.Abs(value) - fraction;
		if (positive)
		{
			return magnitude;
		}
		return -magnitude;
	}

	internal int ItemCount
	{
		get
		{
			return items.Count;
		}
	}

	internal CultureInfo Culture
	{
		get
		{
			if (locale == null)
			{
				return CultureInfo.CurrentCulture;
			}
			return locale.Culture();
		}
	}

	internal int Scale
	{
		get
		{
			return scale;
		}
	}

	/// <summary>
	/// Classification is lazy, so reading this before Parse would classify without knowing about a
	/// second decimal point.
	/// </summary>
	internal Level Section
	{
		get
		{
			if (section == Level.a)
			{
				DetectSection();
			}
			return section;
		}
	}

	internal bool HasCondition
	{
		get
		{
			return condition != null;
		}
	}

	internal bool HasDecimalPoint
	{
		get
		{
			return hasFraction;
		}
	}

	internal bool HasTrailingItems
	{
		get
		{
			return exponentIndex >= 0;
		}
	}

	internal bool IsScientific
	{
		get
		{
			return hasGrouping;
		}
	}

	internal ValueFormatter GetItem(int indexInForm)
	{
		if (indexInForm < 0 || indexInForm > ItemCount - 1)
		{
			throw new ArgumentOutOfRangeException("indexInForm", indexInForm, "indexInForm");
		}
		return (ValueFormatter)items[indexInForm];
	}
}
