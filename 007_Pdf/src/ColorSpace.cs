/*
 * Base for color spaces that are also PDF resources. It holds one content entry, which SetSource
 * stores and both GetSource and GetContentEntry return. GetSpace always answers false, and derived
 * classes share one static lock.
 */
using System;

internal abstract class ColorSpace : IColorSpace, IPdfResource
{
    private ContentEntry _internals;
    internal ColorSpaceDescriptor Descriptor;
    private PdfArray _array = new PdfArray();
    private PdfDictionary _dictionary = new PdfDictionary();

    protected ColorSpace() { }

    #region IPdfResource interface

    bool IPdfResource.GetSpace(IPdfResource op)
    {
        return false;
    }

    ContentEntry IPdfResource.GetSource()
    {
        return _internals;
    }

    void IPdfResource.SetSource(ContentEntry internals)
    {
        // A null entry is rejected, so the stored entry changes only to a non-null value.
        if (internals == null)
        {
            throw new ArgumentNullException(nameof(internals));
        }
        else
        {
            _internals = internals;
        }
    }

    #endregion

    ContentEntry IColorSpace.GetContentEntry()
    {
        return _internals;
    }

    protected static object SyncLock = new object();
}
