/*
 * Models a calibrated gray color space and an RGB color value. Each CalibratedGray setter stores
 * its value and then rebuilds the resource's source under the shared lock. The rebuild reuses the
 * source of a version found in the document cache, or else builds a fresh CalGray array. RgbColor2
 * only range-checks its three components and keeps a parent color space.
 */
using System;

internal class CalibratedGray : ColorSpace, IColorSpace
{
    private double[] _blackPoint = null;
    private double _gamma = 1.0;
    /// <summary>
    /// This is the default white point; because the setter rejects null and any length but three,
    /// the field always holds three entries.
    /// </summary>
    private double[] _whitePoint = new double[] { 0.9505, 1.0000, 1.0890 };

    public CalibratedGray()
        : base()
    {
        // Runs in the constructor so a new instance has a source before any property is changed.
        ResetSource();
    }

    /// <summary>
    /// Builds a two-element array: the CalGray name, then a dictionary. With the defaults that
    /// dictionary holds WhitePoint [0.9505 1.0 1.089] and Gamma 1.0, and BlackPoint appears only
    /// when it is non-null.
    /// </summary>
    PdfArray BuildInternals()
    {
        var internals = new PdfArray();
        if (internals != null)
        {
            var cal = new PdfName("CalGray");
            internals.Add(cal);
            var obj = new PdfDictionary();
            obj.Set("WhitePoint", new PdfArray(_whitePoint));
            obj.Set("Gamma", new PdfInteger(_gamma));
            if (_blackPoint != null)
            {
                obj.Set("BlackPoint", new PdfArray(_blackPoint));
            }
            internals.Add(obj);
        }
        return internals;
    }

    void ResetSource()
    {
        object @lock;
        // The lock is static and shared by every ColorSpace subclass, so rebuilds of any color
        // space run one at a time; the finally block releases it even if the lookup or SetSource
        // throws.
        System.Threading.Monitor.Enter(@lock = SyncLock);
        try
        {
            IPdfResource source = Document.GetCache().GetVersion(this);
            ContentEntry internals = null;
            if (source == null)
            {
                internals = BuildInternals();
            }
            else
            {
                internals = source.GetSource();
            }
            ((IPdfResource)this).SetSource(internals);
        }
        finally
        {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    public double[] BlackPoint
    {
        get => _blackPoint;
        set
        {
            // Null is allowed and drops BlackPoint from the built dictionary; a non-null array
            // must have exactly three entries, and a two-entry array throws before anything is
            // stored.
            if (value != null)
            {
                if (value.Length != 3)
                {
                    throw new ArgumentOutOfRangeException(nameof(BlackPoint));
                }
            }
            _blackPoint = value;
            ResetSource();
        }
    }

    public double Gamma
    {
        get => _gamma;
        set
        {
            // Gamma has no range check, so zero or negative values are stored and written as
            // given.
            _gamma = value;
            ResetSource();
        }
    }

    public double[] WhitePoint
    {
        get => _whitePoint;
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(WhitePoint));
            }
            else
            {
                if (value.Length != 3)
                {
                    throw new ArgumentOutOfRangeException(nameof(WhitePoint));
                }
            }
            _whitePoint = value;
            ResetSource();
        }
    }
}

/// <summary>
/// An RGB color.
/// </summary>
internal class RgbColor2 : ColorSpaceHolder
{
    private double _blue;
    private double _green;
    private double _red;

    /// <summary>
    /// Instantiates a new instance of this class.
    /// </summary>
    public RgbColor2(ColorSpace space)
        : base(space)
    { }

    /// <summary>
    /// The blue color component.
    /// </summary>
    public double Blue
    {
        get => _blue;
        set
        {
            // Each component must lie in the closed range 0 to 1; a rejected value, such as 1.5,
            // leaves the old component unchanged.
            if (value < 0.0 || value > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(Blue));
            }
            _blue = value;
        }
    }

    /// <summary>
    /// The green color component.
    /// </summary>
    public double Green
    {
        get => _green;
        set
        {
            if (value < 0.0 || value > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(Green));
            }
            _green = value;
        }
    }

    /// <summary>
    /// The red color component.
    /// </summary>
    public double Red
    {
        get => _red;
        set
        {
            if (value < 0.0 || value > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(Red));
            }
            _red = value;
        }
    }
}
