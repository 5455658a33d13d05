/*
 * Finds the extent of a token inside formula text by scanning forward or backward from a position
 * until a stop key or delimiter is met, jumping over bracketed groups by matching opening and
 * closing characters. BuildIndex must run before the name-based lookups. It maps each name to its
 * group in NameIndex and builds, for every group, a sorted key list of that group's names and the
 * names of all later groups. Lookup is the shared engine, and its wrappers differ only in the key
 * list and direction they pass.
 */
using System;
using System.Collections;

internal partial class ExcelReferenceParser : ProxyWrapper
{
    private void BuildIndex()
    {
        for (int i = 0; i < nameGroups.Length; i++)
        {
            for (int j = 0; j < nameGroups[i].Length; j++)
            {
                // A name listed in more than one group keeps the last group number written.
                NameIndex[nameGroups[i][j]] = i;
            }
        }

        int total = 0;
        int groupCount = nameGroups.Length;
        string[] previous = null;
        // Walking back from the last group, each list is the group's names followed by the
        // previous combined array: with groups of 2 and 3 names, group 1 gets 3 keys and group 0
        // gets 5. BuildSortedList throws if a name repeats within a combined list.
        for (int group = groupCount - 1; group >= 0; group--)
        {
            int groupLength = nameGroups[group].Length;
            total += groupLength;
            string[] combined = new string[total];
            if (previous != null)
            {
                previous.CopyTo(combined, groupLength);
            }

            nameGroups[group].CopyTo(combined, 0);
            groupIndexes[group] = BuildSortedList(combined);
            previous = combined;
        }
    }

    internal static void DoNothing()
    {
    }

    internal static int IndexOfGroup(string text, int position)
    {
        char[] delimiters;
        int step;
        // An opening character scans forward to its partner and a closing one scans backward; any
        // other character is rejected.
        if (IndexOfChar(OpenDelimiters, text[position]) != -1)
        {
            step = 1;
            delimiters = OpenDelimiters;
        }
        else
        {
            if (IndexOfChar(CloseDelimiters, text[position]) != -1)
            {
                step = -1;
                delimiters = CloseDelimiters;
            }
            else
            {
                throw new ArgumentOutOfRangeException("");
            }
        }

        return ScanTo(text, position, delimiters, step);
    }

    private static int ScanTo(string text, int position, char[] delimiters, int step)
    {
        bool quoted = false;
        int index = IndexOfChar(OpenDelimiters, text[position]);
        char match;
        if (index == -1)
        {
            index = IndexOfChar(CloseDelimiters, text[position]);
            if (index == -1)
            {
                throw new ArgumentOutOfRangeException("");
            }

            match = OpenDelimiters[index];
        }
        else
        {
            match = CloseDelimiters[index];
        }

        // When the partner is a quote character, delimiters inside it are not treated as nested
        // groups.
        if (IndexOfChar(QuoteChars, match) != -1)
        {
            quoted = true;
        }

        int current = position + step;
        int length = text.Length;
        while (true)
        {
            if (current >= length || current < 0)
            {
                throw new ArgumentException("");
            }

            char c = text[current];
            if (c == match)
            {
                return current;
            }

            // A nested delimiter of the scan direction is skipped whole by recursion: with an
            // opener at 0, a nested pair at 2 and 4 and the partner at 6, the scan jumps from 2 to
            // 4, steps to 5 and then finds 6.
            if (!quoted && IndexOfChar(delimiters, c) != -1)
            {
                current = ScanTo(text, current, delimiters, step);
            }

            current += step;
        }
    }

    private void InitializeHost()
    {
        // Without a Document2 from GetAs, initialization throws rather than leaving context null.
        context = (GetAs(typeof(Document2)) as Document2);
        if (context == null)
        {
            throw new ArgumentNullException("", "");
        }
    }

    private static string MatchKeyPrefix(string text, int position)
    {
        if (text[position] == '#')
        {
            IEnumerator enumerator = TokenRegistry2.Instance.codeByName.Keys.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string key = (string)enumerator.Current;
                    // Compares key.Length characters of the text at position with each key. The
                    // first key in the registry's enumeration order wins, so when one key is a
                    // prefix of another the result follows that order. No match, or no '#',
                    // throws.
                    if (string.Compare(text, position, key, 0, key.Length) != 0)
                    {
                        continue;
                    }

                    return key;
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

            throw new ArgumentException("");
        }

        throw new ArgumentException("");
    }

    private static int ResolveDepth(Type type, Hashtable descriptors, int index)
    {
        // No descriptors gives depth 2; a type without its own descriptor falls back once to
        // CellRef's, and gives 2 again if CellRef has none.
        if (descriptors == null)
        {
            return 2;
        }

        ArrayDescriptor descriptor = (ArrayDescriptor)descriptors[type];
        if (descriptor == null)
        {
            if (type == typeof(CellRef))
            {
                return 2;
            }

            return ResolveDepth(typeof(CellRef), descriptors, index);
        }

        return descriptor.ElementAt(index);
    }

    public string Resolve(string text, int position)
    {
        // Scans forward and stops only at the list separator, the sole key in the list built here.
        return Lookup(text, position, BuildSortedList(new string[1] { GetListSeparator() }), false);
    }

    internal static int ComputeState(Type type, int row, Hashtable descriptors, int index, FontFlags flags)
    {
        // Flag b forces 1 before anything else, and missing descriptors give 2. Otherwise the
        // depth picks the table unless flag f selects table 3, flag a picks column 2 over column
        // 0, and a result of 1 becomes 2 under flag d without f; a descriptor value of 3 with no
        // flags reads ParameterTable[2][row][0].
        bool forced = (flags & FontFlags.b) != 0;
        if (forced)
        {
            return 1;
        }

        if (descriptors == null)
        {
            return 2;
        }

        int depth = ResolveDepth(type, descriptors, index) - 1;
        bool extended = (flags & FontFlags.f) != 0;
        bool alternate = (flags & FontFlags.a) != 0;
        bool demote = (flags & FontFlags.d) != 0;
        int table = extended ? 3 : depth;
        int result = ParameterTable[table][row][alternate ? 2 : 0];
        if (result != 1)
        {
            return result;
        }

        if (demote && !extended)
        {
            return 2;
        }

        return result;
    }

    internal static string ResolveCached(string text, int position)
    {
        return Lookup(text, position, emptyIndex, true);
    }

    public string ResolveIndexed(string text, int position)
    {
        return Lookup(text, position, NameIndex, true);
    }

    private static int FindFirstIndex(string[] items, char value)
    {
        if (items == null)
        {
            throw new ArgumentNullException("");
        }

        int low = 0;
        int high = items.Length - 1;
        // Expects a non-empty array of non-empty strings sorted by first character. low only moves
        // onto items below value and high onto the rest, so the first index with that first
        // character is low or high: for first letters a, b, b, c and value b, the loop ends at 0
        // and 1 and returns 1.
        while (high != low)
        {
            int middle = (low + high) / 2;
            string text = items[middle];
            if (text == null)
            {
                throw new ArgumentNullException("");
            }

            char c = text[0];
            if (c < value)
            {
                if (low == middle)
                {
                    break;
                }

                low = middle;
                continue;
            }

            if (high == middle)
            {
                break;
            }

            high = middle;
        }

        string candidate = items[low];
        if (candidate == null)
        {
            throw new ArgumentNullException();
        }

        if (candidate[0] == value)
        {
            return low;
        }

        candidate = items[high];
        if (candidate == null)
        {
            throw new ArgumentNullException();
        }

        if (candidate[0] == value)
        {
            return high;
        }

        return -1;
    }

    private static int FindFirstKeyIndex(SortedList list, char value)
    {
        if (list == null)
        {
            throw new ArgumentNullException("");
        }

        int low = 0;
        int high = list.Count - 1;
        while (high != low)
        {
            int middle = (low + high) / 2;
            string text = (string)list.GetKey(middle);
            if (text == null)
            {
                throw new ArgumentNullException("");
            }

            if (text[0] < value)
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

        string candidate = (string)list.GetKey(low);
        if (candidate == null)
        {
            throw new ArgumentNullException();
        }

        if (candidate[0] == value)
        {
            return low;
        }

        candidate = (string)list.GetKey(high);
        if (candidate == null)
        {
            throw new ArgumentNullException();
        }

        if (candidate[0] == value)
        {
            return high;
        }

        return -1;
    }

    internal static string Lookup(string text, int position, SortedList keys, bool backward)
    {
        if (text == null)
        {
            throw new ArgumentNullException("");
        }

        if (keys == null)
        {
            throw new ArgumentNullException("");
        }

        // Forward scans jump over opening groups and stop at closing characters; backward scans
        // swap the two roles.
        char[] skipChars = backward ? CloseDelimiters : OpenDelimiters;
        char[] stopChars = backward ? OpenDelimiters : CloseDelimiters;
        int step = backward ? -1 : 1;
        int current = position + step;
        // A forward call needs a character after position, because that character is read before
        // any bounds check.
        if (!backward && text[current] == '#')
        {
            return MatchKeyPrefix(text, current);
        }

        int length = text.Length;
        while (current >= 0 && current < length && IndexOfString(KnownNames, text[current].ToString()) != -1)
        {
            current += step;
        }

        while (current >= 0 && current < length)
        {
            if (IndexOfChar(skipChars, text[current]) != -1)
            {
                current = IndexOfGroup(text, current);
            }
            else if ((IndexOfChar(stopChars, text[current]) != -1 && IndexOfGroup(text, current) != -1) || FindKeyPrefix(text, current, keys) != -1)
            {
                // The token lies strictly between position and the stop: going forward from 3 with
                // a stop at 8, it is Substring(4, 4), characters 4 to 7.
                return backward ? text.Substring(current + 1, position - current - 1) : text.Substring(position + 1, current - position - 1);
            }

            current += step;
        }

        // Without a stop, the token runs to the end of the text, or backward to its start.
        return backward ? text.Substring(0, position) : text.Substring(position + 1);
    }

    public string LookupNested(string text, int position, string name)
    {
        // The name must already be in NameIndex. Starting one before position makes position
        // itself the first character examined against the group's combined keys.
        int group = (int)NameIndex[name];
        return Lookup(text, position - 1, groupIndexes[group], false);
    }

    public string ResolvePercent(string text, int position)
    {
        string result = Lookup(text, position, NameIndex, false);
        int length = result.Length;
        // A trailing percent sign moves to the front, so 12% becomes %12.
        if (length > 0 && result[length - 1] == '%')
        {
            result = '%' + result.Substring(0, length - 1);
        }

        return result;
    }

    private static SortedList BuildSortedList(string[] keys)
    {
        if (keys == null)
        {
            throw new ArgumentNullException("");
        }

        int capacity = keys.Length;
        // Keys are compared with OrdinalStringComparer and every value is null; SortedList.Add
        // throws on a duplicate or null key.
        SortedList sortedList = new SortedList(new OrdinalStringComparer(), capacity);
        for (int i = 0; i < keys.Length; i++)
        {
            sortedList.Add(keys[i], null);
        }

        return sortedList;
    }
}
