/*
 * Defines the abstract base for filters that decide whether a compressed item is selected. Each
 * subclass supplies Matches, and the FilterFlags mask limits a filter to files, directories or
 * both. CreateFilters turns a loose mix of filters, strings, attributes and nested arrays into one
 * flat array. The static helpers then combine such an array under all, none or any rules, either
 * as a boolean or as a three-way FilterResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Valrozo.Documents.Compression;

#region base and generic filter classes
internal abstract class CompressionFilter
{
    /// <summary>
    /// The parameterless constructor sets this to FilterMode.Files, so a filter built that way
    /// ignores directories until FilterFlags is changed.
    /// </summary>
    private FilterMode filterFlags;

    public abstract bool Matches(CompressedItem item);

    protected CompressionFilter()
    {
        this.filterFlags = FilterMode.Files;
    }

    protected CompressionFilter(FilterMode Subject)
    {
        this.filterFlags = Subject;
    }

    /// <summary>
    /// Returns an empty array for null or empty input. Null entries are skipped, strings are
    /// trimmed at the end and kept only if non-blank, and FileAttributes become AttributeFilter.
    /// Any other type throws. For example, ("*.txt ", null, new object[] { FileAttributes.Hidden })
    /// gives NameFilter("*.txt") and AttributeFilter(Hidden).
    /// </summary>
    public static CompressionFilter[] CreateFilters(params object[] params_filters)
    {
        ArrayList builder = new ArrayList();
        if (params_filters == null || params_filters.Length == 0)
            return new CompressionFilter[] { };
        // When the caller passes a CompressionFilter[] directly, array covariance makes
        // params_filters that same array, so it is returned as is instead of being rebuilt.
        if (params_filters.GetType() == typeof(CompressionFilter[]))
            return (CompressionFilter[])params_filters;
        for (int i = 0; i < params_filters.Length; i++)
        {
            object o = params_filters[i];
            if (o == null)
                continue;
            if (o is CompressionFilter)
                builder.Add(o);
            else if (o is Array)
            {
                Array arr = (Array)o;
                if (arr.GetType() == typeof(CompressionFilter[]))
                    builder.AddRange(arr);
                else
                {
                    foreach (object nobj in arr)
                    {
                        // Each element is sent back through CreateFilters as a one-item array, so
                        // arrays nested at any depth are flattened and their null entries are
                        // skipped.
                        builder.AddRange(CompressionFilter.CreateFilters(new object[] { nobj }));
                    }
                }
            }
            else if (o is string)
            {
                string name = ((string)o).TrimEnd();
                if (name.Length != 0)
                    builder.Add(new NameFilter(name));
            } // if
            else if (o is FileAttributes)
            {
                builder.Add(new AttributeFilter((FileAttributes)o));
            } // if
            else
                throw new ArgumentException("The filter parameter array contains an unrecognized type.", "filters");
        } // for
        return (CompressionFilter[])builder.ToArray(typeof(CompressionFilter));
    }

    /// <summary>
    /// Decides from the item's runtime type: a CompressedFile needs the Files flag and a
    /// CompressedDirectory needs the Directories flag. Any other item type never counts as
    /// applicable.
    /// </summary>
    protected bool MatchesItemKind(CompressedItem ci)
    {
        if (ci == null)
            throw new ArgumentNullException("item");
        else if (ci is CompressedFile)
            return ((this.FilterFlags & FilterMode.Files) == FilterMode.Files);
        else if (ci is CompressedDirectory)
            return ((this.FilterFlags & FilterMode.Directories) == FilterMode.Directories);
        else
            return false;
    }

    /// <summary>
    /// Unlike MatchesItemKind, this checks the caller-supplied mode rather than the item's type.
    /// When none of its bits overlap FilterFlags, Matches is not called at all.
    /// </summary>
    public virtual FilterResult Evaluate(CompressedItem ci, FilterMode c_filesys)
    {
        //Test whether the item kind is supported by the filter
        if ((this.FilterFlags & c_filesys) == 0)
            return FilterResult.Unsupported;
        if (this.Matches(ci))
            return FilterResult.Matched;
        return FilterResult.Excluded;
    }

    #region Extras

    /// <summary>
    /// Filters that do not apply to the item's kind are ignored, so an empty array, or one with no
    /// applicable filter, yields true.
    /// </summary>
    public static bool MatchesAll(CompressedItem item, CompressionFilter[] filters)
    {
        if (item == null)
            throw new ArgumentNullException("item");
        if (filters == null)
            throw new ArgumentNullException("filters");
        foreach (CompressionFilter filter in filters)
            if (filter.MatchesItemKind(item) && !filter.Matches(item))
            {
                return false;
            } // if
        return true;
    }

    /// <summary>
    /// Example: results [Unsupported, Matched] give Matched, [Matched, Excluded] give Excluded, and
    /// an empty array gives Unsupported.
    /// </summary>
    public static FilterResult EvaluateAll(CompressedItem item, FilterMode c_filesys, CompressionFilter[] filters)
    {
        FilterResult ut_result = FilterResult.Unsupported;                      //Suppose no filters matched
        if (item == null)
            throw new ArgumentNullException("item");
        if (filters == null)
            throw new ArgumentNullException("filters");
        foreach (CompressionFilter filter in filters)
        {
            FilterResult f_result = filter.Evaluate(item, c_filesys);
            switch (f_result)
            {
                case FilterResult.Matched:         //Declare matched
                    ut_result = FilterResult.Matched;
                    break;
                case FilterResult.Excluded:         //Declare Exclusion
                    return FilterResult.Excluded;   //Return Exclusion Result directly. Reason: Exclusions have higher precedence
                default:
                    break;
            }//switch
        } // foreach
        return ut_result;
    }
    #endregion

    /// <summary>
    /// Returns true as soon as any applicable filter matches, and also when no filter applies to
    /// the item's kind. It returns false only when some filter applies and none of them match.
    /// </summary>
    public static bool MatchesNone(CompressedItem item, CompressionFilter[] filters)
    {
        if (item == null)
            throw new ArgumentNullException("item");
        if (filters == null)
            throw new ArgumentNullException("filters");
        bool kindConditionMatched = false;
        foreach (CompressionFilter filter in filters)
        {
            if (!filter.MatchesItemKind(item))
                continue;
            kindConditionMatched = true;
            if (filter.Matches(item))
            { //Filter explicitly includes the item
                return true;
            }
        } // foreach filter
        // With one applicable filter that rejects the item, kindConditionMatched is true and this
        // returns false. With only directory filters and a file item, it returns true.
        return !kindConditionMatched;
    }

    /// <summary>
    /// This is the mirror of EvaluateAll. The first Matched result wins at once; otherwise any
    /// Excluded result gives Excluded, and Unsupported remains when every filter was unsupported or
    /// the array was empty.
    /// </summary>
    public static FilterResult EvaluateAny(CompressedItem item, FilterMode c_filesys, CompressionFilter[] filters)
    {
        FilterResult ut_result = FilterResult.Unsupported;                      //Suppose no filters matched
        if (item == null)
            throw new ArgumentNullException("item");
        if (filters == null)
            throw new ArgumentNullException("filters");
        foreach (CompressionFilter filter in filters)
        {
            FilterResult f_result = filter.Evaluate(item, c_filesys);
            switch (f_result)
            {
                case FilterResult.Excluded:
                    ut_result = FilterResult.Excluded;
                    break;
                case FilterResult.Matched:
                    return FilterResult.Matched;   //Return Match result directly. Matches have higher precedence
                default:
                    break;
            }//switch
        } // foreach
        return ut_result;
    }

    /// <summary>
    /// MatchesItemKind and Evaluate both read this property rather than the field, so an override
    /// here changes how both of them behave.
    /// </summary>
    public virtual FilterMode FilterFlags
    {
        get
        {
            return this.filterFlags;
        }
        set
        {
            this.filterFlags = value;
        }
    }

}
#endregion
