/*
 * Describes a calibrated RGB colour space and keeps its PDF source current, because each setter
 * checks its array, stores it and runs Build again. Build holds the shared ColorSpace.SyncLock
 * while it works. It reuses the source of a version already in the document cache, or else builds
 * a fresh CalRGB array, and either result becomes this resource's source. WhitePoint is required,
 * while Gamma, BlackPoint and Matrix may be null and are then left out.
 */
using System;

internal class IccColorSpace : ColorSpace, IColorSpace
{
    private double[] blackPoint;

    private double[] gamma;

    private double[] matrix;

    private double[] whitePoint = new double[3] { 0.9505d, 1d, 1.089d };

    /// <summary>
    /// Initializes a new instance of the IccColorSpace class.
    /// </summary>
    public IccColorSpace() {
        Build();
    }



    /// <summary>
    /// Produces a two-element array: the name CalRGB, then a dictionary in which WhitePoint is
    /// always written and the other keys only when they are set.
    /// </summary>
    private PdfArray BuildCalRgb() {
        PdfArray cal = new PdfArray();

        PdfName csName = new PdfName("CalRGB");
        cal.Add(csName);

        PdfDictionary dict = new PdfDictionary();
        dict.Set("WhitePoint", new PdfArray(whitePoint));
        if (this.gamma !=null)
            dict.Set("Gamma", new PdfArray(gamma));
        if (blackPoint !=null)
            dict.Set("BlackPoint", new PdfArray(blackPoint));
        if (matrix !=null)
            dict.Set("Matrix", new PdfArray(matrix));

        cal.Add(dict);

        return cal;
    }

    /// <summary>
    /// Runs from the constructor and after every property change; the finally block releases
    /// SyncLock even when the cache lookup or the builder throws.
    /// </summary>
    private void Build() {

        System.Threading.Monitor.Enter(ColorSpace.SyncLock);
        try {
            IPdfResource cs = Document.GetCache().GetVersion(this);
            ContentEntry calRgb = null ;
            if (cs == null) {
                calRgb = this.BuildCalRgb();
            } else {
                calRgb = cs.GetSource();
            }

            ((IPdfResource)this).SetSource(calRgb);
        } finally {
            System.Threading.Monitor.Exit(ColorSpace.SyncLock);
        }

    }

    /// <summary>
    /// Gets or sets blackpoint.
    /// </summary>
    public double[] BlackPoint {
        get { return blackPoint; }
        set {
            // Null is allowed and leaves BlackPoint out of the dictionary; otherwise exactly three
            // values are required.
            if ((value != null) && (value.Length != 3)) {
                throw new ArgumentOutOfRangeException("BlackPoint");
            }

            blackPoint = value;

            this.Build();
        }
    }

    /// <summary>
    /// Gets or sets the gamma of the space.
    /// </summary>
    public double[] Gamma {
        get { return gamma; }
        set {
            if ((value != null) && (value.Length != 3)) {
                throw new ArgumentOutOfRangeException("Gamma");
            }

            gamma = value;

            this.Build();
        }
    }

    /// <summary>
    /// Gets or sets the matrix of the space.
    /// </summary>
    public double[] Matrix {
        get { return matrix; }
        set {
            // Unless the value is null, it must hold nine values, a 3 by 3 matrix.
            if ((value != null) && (value.Length != 3 * 3)) {
                throw new ArgumentOutOfRangeException("Matrix");
            }

            matrix = value;

            this.Build();
        }
    }

    /// <summary>
    /// Gets or sets the white point of the space.
    /// </summary>
    public double[] WhitePoint {
        get { return whitePoint; }
        set {
            // Null is rejected here because BuildCalRgb always writes WhitePoint.
            if (value == null) {
                throw new ArgumentNullException("WhitePoint");
            }

            if (value.Length != 3) {
                throw new ArgumentOutOfRangeException("WhitePoint");
            }

            whitePoint = value;

            this.Build();
        }
    }
}
