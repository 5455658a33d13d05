/*
 * Holds one culture's lookup data: LCID, name, tag, abbreviation, parent, three CodePageTable rule
 * sets and an optional CultureInfo, filled in through the Set methods. Static lookups by LCID or
 * name read the dictionaries of CultureRegistry.Default; the Try forms report a miss with false,
 * the From forms throw UnknownCultureException. ResolveIds builds its id array lazily from the
 * parent chain and caches it.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

internal class CultureEntry
{
    /// <summary>
    /// Cached result of ResolveIds, or a value given through SetIds; once set it is returned as is.
    /// </summary>
    private int[] _ids;
    private CultureInfo _culture;
    private string _tag;
    private int _lcid;
    private CodePageTable _calendarRules;
    private string _name;
    private string _abbreviation;
    private CultureEntry _parent;
    private CodePageTable _extraRules;
    private CodePageTable _otherRules;

    internal CultureEntry(int lcid, string name)
    {
        _lcid = lcid;
        _name = name;
    }

    /// <summary>
    /// Recurses up the parent chain: an entry with no parent, or that is its own parent, builds
    /// from context.DefaultIds, and every other entry builds from its parent's resolved ids. The
    /// first result is cached, so later calls with a different context get the same array.
    /// </summary>
    internal int[] ResolveIds(CultureRegistry.LookupContext context)
    {
        if (_ids == null)
        {
            _ids = CultureRegistry.BuildIds(this, _parent == null || _parent == this ? context.DefaultIds : _parent.ResolveIds(context));
        }
        return _ids;
    }

    public static CultureEntry FromLcid(int lcid)
    {
        CultureEntry entry;
        if (!TryFromLcid(lcid, out entry))
        {
            throw new UnknownCultureException(lcid);
        }
        return entry;
    }

    public static CultureEntry FromName(string name)
    {
        CultureEntry entry;
        if (!TryFromName(name, out entry))
        {
            throw new UnknownCultureException(name);
        }
        return entry;
    }

    /// <summary>
    /// Entries without a CultureInfo fall back to the invariant culture rather than returning null.
    /// </summary>
    public CultureInfo GetCultureInfo()
    {
        if (_culture == null)
        {
            return CultureInfo.InvariantCulture;
        }
        return _culture;
    }

    /// <summary>
    /// CreateSpecificCulture turns a neutral name such as "fr" into a specific culture; if it
    /// rejects the name with ArgumentException, the invariant culture is used instead.
    /// </summary>
    internal CultureInfo GetSpecificCulture()
    {
        if (_culture != null)
        {
            try
            {
                return CultureInfo.CreateSpecificCulture(_culture.Name);
            }
            catch (ArgumentException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
        return CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// These setters store values with no checks and can be called at any time, so the registry
    /// decides the order.
    /// </summary>
    internal void SetIds(int[] A_0)
    {
        _ids = A_0;
    }

    internal void SetCultureInfo(CultureInfo A_0)
    {
        _culture = A_0;
    }

    internal void SetTag(string A_0)
    {
        _tag = A_0;
    }

    internal void SetCalendarRules(CodePageTable A_0)
    {
        _calendarRules = A_0;
    }

    internal void SetAbbreviation(string A_0)
    {
        _abbreviation = A_0;
    }

    internal void SetParent(CultureEntry A_0)
    {
        _parent = A_0;
    }

    internal void SetExtraRules(CodePageTable A_0)
    {
        _extraRules = A_0;
    }

    internal void SetOtherRules(CodePageTable A_0)
    {
        _otherRules = A_0;
    }

    public static bool TryFromLcid(int A_0, out CultureEntry A_1)
    {
        return CultureRegistry.Default.ByLcid.TryGetValue(A_0, out A_1);
    }

    /// <summary>
    /// A null name returns false before the dictionary lookup, because Dictionary.TryGetValue
    /// throws on a null key.
    /// </summary>
    public static bool TryFromName(string A_0, out CultureEntry A_1)
    {
        if (A_0 == null)
        {
            A_1 = null;
            return false;
        }
        return CultureRegistry.Default.ByName.TryGetValue(A_0, out A_1);
    }

    /// <summary>
    /// Resolves against the default registry as the context, sharing the same cache as ResolveIds.
    /// </summary>
    [SpecialName]
    internal int[] ResolveDefaultIds()
    {
        return ResolveIds(CultureRegistry.Default);
    }

    /// <summary>
    /// Returns the shared entries kept by the default registry, not new instances.
    /// </summary>
    [SpecialName]
    public static CultureEntry Invariant()
    {
        return CultureRegistry.Default.Invariant;
    }

    [SpecialName]
    public string Tag()
    {
        return _tag;
    }

    [SpecialName]
    public static CultureEntry Neutral()
    {
        return CultureRegistry.Default.Neutral;
    }

    [SpecialName]
    public int Lcid()
    {
        return _lcid;
    }

    [SpecialName]
    public CodePageTable CalendarRules()
    {
        return _calendarRules;
    }

    [SpecialName]
    public string Name()
    {
        return _name;
    }

    [SpecialName]
    public string Abbreviation()
    {
        return _abbreviation;
    }

    [SpecialName]
    public CultureEntry Parent()
    {
        return _parent;
    }

    [SpecialName]
    public CodePageTable ExtraRules()
    {
        return _extraRules;
    }

    [SpecialName]
    public CodePageTable OtherRules()
    {
        return _otherRules;
    }
}
