/*
 * Maps small numeric namespace ids to namespace URIs and usual prefixes, and URIs back to ids. Two
 * parallel static arrays hold the data, with each id being an array index, and a dictionary built
 * once from the URI array serves the reverse lookup. The id lookups return an empty string for ids
 * past the end instead of throwing, and the reverse lookup reports failure through its bool
 * result. All state is static and is only read after type initialization.
 */
using System.Collections.Generic;

/// <summary>
/// The namespace ids of the element layer with their URIs and usual prefixes. Element classes
/// name their namespace by id (a = 10, c = 11, xdr = 18, r = 19, x = 22, x14 = 53 and so on).
/// </summary>
internal static class NamespaceTable
{
    /// <summary>
    /// Prefix for each id, by index; it must keep the same length and order as uris. Prefixes are
    /// not unique: ids 22 and 29 both give "x", so a prefix cannot be turned back into a single id.
    /// </summary>
    private static readonly string[] prefixes =
    {
        "", "xml", "cp", "ap", "op", "vt", "dc", "dcterms", "ac", "b",
        "a", "c", "cdr", "comp", "dgm", "lc", "wp", "pic", "xdr", "r",
        "ds", "m", "x", "w", "p", "sl", "v", "o", "w10", "x",
        "pvml", "mc", "xne", "wne", "mso", "ax", "cppr", "cdip", "ct", "ntns",
        "lp", "ma", "xsd", "inkml", "emma", "msink", "c14", "cdr14", "a14", "p14",
        "pic14", "wp14", "w14", "x14", "xdr14", "x14ac", "dsp", "mso14", "dgm14", "wpc",
        "wpg", "wps", "sle", "com14", "c15", "cs", "we", "a15", "p15", "w15",
        "wetp", "x15", "x12ac", "thm15", "x15ac", "wp15", "pRoam", "tsle"
    };

    /// <summary>
    /// URI for each id; index 10 is the DrawingML main URI, 11 the chart URI and 22 SpreadsheetML
    /// main, the ids the element classes return from NamespaceId.
    /// </summary>
    private static readonly string[] uris =
    {
        "",
        "http://www.w3.org/XML/1998/namespace",
        "http://schemas.openxmlformats.org/package/2006/metadata/core-properties",
        "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties",
        "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties",
        "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes",
        "http://purl.org/dc/elements/1.1/",
        "http://purl.org/dc/terms/",
        "http://schemas.openxmlformats.org/officeDocument/2006/characteristics",
        "http://schemas.openxmlformats.org/officeDocument/2006/bibliography",
        "http://schemas.openxmlformats.org/drawingml/2006/main",
        "http://schemas.openxmlformats.org/drawingml/2006/chart",
        "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing",
        "http://schemas.openxmlformats.org/drawingml/2006/compatibility",
        "http://schemas.openxmlformats.org/drawingml/2006/diagram",
        "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas",
        "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing",
        "http://schemas.openxmlformats.org/drawingml/2006/picture",
        "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing",
        "http://schemas.openxmlformats.org/officeDocument/2006/relationships",
        "http://schemas.openxmlformats.org/officeDocument/2006/customXml",
        "http://schemas.openxmlformats.org/officeDocument/2006/math",
        "http://schemas.openxmlformats.org/spreadsheetml/2006/main",
        "http://schemas.openxmlformats.org/wordprocessingml/2006/main",
        "http://schemas.openxmlformats.org/presentationml/2006/main",
        "http://schemas.openxmlformats.org/schemaLibrary/2006/main",
        "urn:schemas-microsoft-com:vml",
        "urn:schemas-microsoft-com:office:office",
        "urn:schemas-microsoft-com:office:word",
        "urn:schemas-microsoft-com:office:excel",
        "urn:schemas-microsoft-com:office:powerpoint",
        "http://schemas.openxmlformats.org/markup-compatibility/2006",
        "http://schemas.microsoft.com/office/excel/2006/main",
        "http://schemas.microsoft.com/office/word/2006/wordml",
        "http://schemas.microsoft.com/office/2006/01/customui",
        "http://schemas.microsoft.com/office/2006/activeX",
        "http://schemas.microsoft.com/office/2006/coverPageProps",
        "http://schemas.microsoft.com/office/2006/customDocumentInformationPanel",
        "http://schemas.microsoft.com/office/2006/metadata/contentType",
        "http://schemas.microsoft.com/office/2006/metadata/customXsn",
        "http://schemas.microsoft.com/office/2006/metadata/longProperties",
        "http://schemas.microsoft.com/office/2006/metadata/properties/metaAttributes",
        "http://www.w3.org/2001/XMLSchema",
        "http://www.w3.org/2003/InkML",
        "http://www.w3.org/2003/04/emma",
        "http://schemas.microsoft.com/ink/2010/main",
        "http://schemas.microsoft.com/office/drawing/2007/8/2/chart",
        "http://schemas.microsoft.com/office/drawing/2010/chartDrawing",
        "http://schemas.microsoft.com/office/drawing/2010/main",
        "http://schemas.microsoft.com/office/powerpoint/2010/main",
        "http://schemas.microsoft.com/office/drawing/2010/picture",
        "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing",
        "http://schemas.microsoft.com/office/word/2010/wordml",
        "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main",
        "http://schemas.microsoft.com/office/excel/2010/spreadsheetDrawing",
        "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac",
        "http://schemas.microsoft.com/office/drawing/2008/diagram",
        "http://schemas.microsoft.com/office/2009/07/customui",
        "http://schemas.microsoft.com/office/drawing/2010/diagram",
        "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas",
        "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup",
        "http://schemas.microsoft.com/office/word/2010/wordprocessingShape",
        "http://schemas.microsoft.com/office/drawing/2010/slicer",
        "http://schemas.microsoft.com/office/drawing/2010/compatibility",
        "http://schemas.microsoft.com/office/drawing/2012/chart",
        "http://schemas.microsoft.com/office/drawing/2012/chartStyle",
        "http://schemas.microsoft.com/office/webextensions/webextension/2010/11",
        "http://schemas.microsoft.com/office/drawing/2012/main",
        "http://schemas.microsoft.com/office/powerpoint/2012/main",
        "http://schemas.microsoft.com/office/word/2012/wordml",
        "http://schemas.microsoft.com/office/webextensions/taskpanes/2010/11",
        "http://schemas.microsoft.com/office/spreadsheetml/2010/11/main",
        "http://schemas.microsoft.com/office/spreadsheetml/2011/1/ac",
        "http://schemas.microsoft.com/office/thememl/2012/main",
        "http://schemas.microsoft.com/office/spreadsheetml/2010/11/ac",
        "http://schemas.microsoft.com/office/word/2012/wordprocessingDrawing",
        "http://schemas.microsoft.com/office/powerpoint/2012/roamingSettings",
        "http://schemas.microsoft.com/office/drawing/2012/timeslicer"
    };

    /// <summary>
    /// Static field initializers run in text order, so this must stay below uris; moved above it,
    /// BuildIds would read a null array and type initialization would fail.
    /// </summary>
    private static readonly Dictionary<string, byte> ids = BuildIds();

    private static Dictionary<string, byte> BuildIds()
    {
        Dictionary<string, byte> map = new Dictionary<string, byte>();
        // Ids are the array indexes; in an unchecked context the byte cast would wrap if the table
        // passed 256 entries, so index 256 would become id 0.
        for (int i = 0; i < uris.Length; i++)
        {
            // Indexer assignment, not Add, so a repeated URI would not throw; the later index
            // would win.
            map[uris[i]] = (byte)i;
        }
        return map;
    }

    public static string GetUri(byte id)
    {
        // An id of uris.Length or more, for example 200, returns an empty string rather than
        // throwing; a byte cannot be negative, so this is the only range check needed.
        return id < uris.Length ? uris[id] : string.Empty;
    }

    public static string GetPrefix(byte id)
    {
        // Same bound as GetUri, against the prefix array's own length.
        return id < prefixes.Length ? prefixes[id] : string.Empty;
    }

    public static bool TryGetId(string uri, out byte id)
    {
        // A null uri is looked up as the empty string; an unknown uri returns false, with id left
        // at 0 by TryGetValue.
        return ids.TryGetValue(uri ?? string.Empty, out id);
    }
}
