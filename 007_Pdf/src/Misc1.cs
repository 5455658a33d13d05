/// <summary>
/// Builds the PDF dictionaries for 3D annotations and their parts (model stream, views,
/// projections, render modes, lighting schemes, cross sections), and for link annotations that
/// carry actions. Most of the 3D types own a PdfDictionary and register OnWriting through
/// AddDataChanged, so their entries are filled from the current field values only when that event
/// fires, not when setters run. Model3DStream uses the same hook to reload its file bytes into its
/// PdfStream. Objects point at each other through PdfReference entries: Annotation3D refers to its
/// Model3DStream, whose stream supplies the views and default view, and each View3D refers to its
/// projection, render mode, lighting scheme, background, cross sections and named views. The list
/// classes wrap List&lt;T&gt; with named methods, ActionCollection keeps actions and their
/// references in step, and PageNavigationNames maps navigation values to name strings.
/// </summary>
internal abstract class AnnotationBase : Annotation {
    /// <summary>
    /// Created on first call to Appearance(), or assigned through the setter; null until then.
    /// </summary>
    private AnnotationAppearance appearance;
    public abstract string FileName();
    public abstract void FileName(string value);
    protected AnnotationBase() {
    }
    protected AnnotationBase(System.Drawing.RectangleF bounds) : base(bounds) {
    }
    /// <summary>
    /// Subclasses call this first and then add their own entries, as Annotation3D does for 3DD and
    /// 3DA.
    /// </summary>
    protected override void WriteAppearance() {
        base.WriteAppearance();
        // The AP entry is written only when the appearance exists and its GetTemplate() result is non-null,
        // so calling Appearance() alone adds nothing to the output.
        if (appearance != null && appearance.GetTemplate() != null) {
            this.Dictionary.Set("AP", (IColorSpace)appearance);
        }
    }
    /// <summary>
    /// Lazy getter: the first call creates an appearance bound to this annotation, and later calls
    /// return that same instance.
    /// </summary>
    public AnnotationAppearance Appearance() {
        if (appearance == null) {
            appearance = new AnnotationAppearance(this);
        }
        return appearance;
    }
    public void Appearance(AnnotationAppearance value) {
        // The object casts force a reference comparison, so any overloaded equality on
        // AnnotationAppearance is bypassed. Assigning null clears the field, and the next getter
        // call then builds a fresh appearance.
        if ((object)appearance != (object)value) {
            appearance = value;
        }
    }
}
/// <summary>
/// Every view-related member reads through modelStream.Stream(), so an annotation built from bounds
/// alone needs FileName set before any of them is used.
/// </summary>
internal class Annotation3D : AnnotationBase {
    /// <summary>
    /// Optional; it is written as the 3DA entry only when non-null.
    /// </summary>
    private ActivationSettings activation;
    private Model3DStream modelStream;
    public Annotation3D(System.Drawing.RectangleF bounds) : base(bounds) {
    }
    public Annotation3D(System.Drawing.RectangleF bounds, string fileName) : base(bounds) {
        if (fileName == null) {
            throw new System.ArgumentNullException("fileName");
        }
        // The Model3DStream constructor resolves the file and stores its full path.
        modelStream = new Model3DStream(fileName);
    }
    protected override void WriteSubtype() {
        base.WriteSubtype();
        // Set after the base call, so this value replaces whatever Subtype the base wrote.
        this.Dictionary.Set("Subtype", (ContentEntry)new PdfName("3D"));
    }
    protected override void WriteAppearance() {
        base.WriteAppearance();
        // The 3DD entry refers to the model stream indirectly; building an annotation with only
        // bounds leaves modelStream null until FileName is set, so writing it before that will fail.
        this.Dictionary.Set("3DD", (ContentEntry)new PdfReference((IColorSpace)modelStream));
        if (activation != null) {
            this.Dictionary.Set("3DA", (ContentEntry)new PdfReference((IColorSpace)activation));
        }
    }
    public ActivationSettings Activation() {
        return activation;
    }
    public void Activation(ActivationSettings value) {
        activation = value;
    }
    /// <summary>
    /// Reads from and writes to the PdfStream held by the model stream, not from this annotation's
    /// own dictionary.
    /// </summary>
    public int DefaultViewIndex() {
        return modelStream.Stream().GetDefaultViewIndex();
    }
    public void DefaultViewIndex(int value) {
        modelStream.Stream().SetDefaultViewIndex(value);
    }
    public override string FileName() {
        return modelStream.FilePath();
    }
    /// <summary>
    /// The first call creates the model stream; later calls only change its path. The stored path
    /// is absolute, so passing "m.u3d" when "/work/m.u3d" is stored compares unequal and sets the
    /// path again, which yields the same full path.
    /// </summary>
    public override void FileName(string value) {
        if (value == null) {
            throw new System.ArgumentNullException("FileName");
        }
        if (value.Length == 0) {
            throw new System.ArgumentException("FileName can't be empty");
        }
        if (modelStream == null) {
            // Only this branch goes through the Model3DStream constructor and its
            // ResolveExistingFile call; the else branch changes the path directly.
            modelStream = new Model3DStream(value);
        } else if (modelStream.FilePath() != value) {
            modelStream.FilePath(value);
        }
    }
    public string DefaultViewName() {
        return modelStream.Stream().GetDefaultViewName();
    }
    public void DefaultViewName(string value) {
        modelStream.Stream().SetDefaultViewName(value);
    }
    public View3DList Views() {
        return modelStream.Stream().GetViews();
    }
}
/// <summary>
/// Wraps a PdfStream whose data is refilled from the file each time the stream's DataChanged event
/// fires, so the file contents at that moment are used, not the contents at construction.
/// </summary>
internal class Model3DStream : IColorSpace {
    private string filePath = string.Empty;
    private PdfStream stream = new PdfStream();
    public Model3DStream(string fileName) {
        if (fileName == null) {
            throw new System.ArgumentNullException("fileName");
        }
        // Called for its effect only; any return value is discarded.
        PdfHelpers.ResolveExistingFile(fileName);
        this.FilePath(fileName);
        ((PdfDictionary)stream).AddDataChanged(new DataChangedHandler(this.OnWriting));
    }
    /// <summary>
    /// Opens the file read-only and reads all bytes. The data is reset before the bytes are
    /// written, so each load replaces what the stream held rather than adding to it.
    /// </summary>
    protected void LoadStream() {
        // FileMode.Open throws if the file no longer exists at load time.
        using (System.IO.FileStream file = new System.IO.FileStream(this.FilePath(), System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
            byte[] data = ContentStream.ReadAllBytes((System.IO.Stream)file);
            stream.ResetData();
            stream.GetDataStream().Write(data, 0, data.Length);
        }
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.LoadStream();
    }
    public string FilePath() {
        return filePath;
    }
    /// <summary>
    /// Null and empty values are rejected. Any other value is stored as an absolute path resolved
    /// against the current directory at call time, for example "m.u3d" under "/work" becomes
    /// "/work/m.u3d".
    /// </summary>
    public void FilePath(string value) {
        if (value == null) {
            throw new System.ArgumentNullException("FileName");
        }
        if (value.Length == 0) {
            throw new System.ArgumentException("FileName can't be empty string.");
        }
        filePath = System.IO.Path.GetFullPath(value);
    }
    public PdfStream Stream() {
        return stream;
    }
    /// <summary>
    /// OnWriting was registered on the stream created at construction, so a stream assigned here
    /// has no handler from this class.
    /// </summary>
    public void Stream(PdfStream value) {
        stream = value;
    }
    /// <summary>
    /// The PdfStream itself is what a PdfReference to this object points at.
    /// </summary>
    ContentEntry IColorSpace.GetContentEntry() {
        return stream;
    }
}
/// <summary>
/// The PC and IC arrays are always built from planeColor and intersectionColor, so both colors are
/// read on every write.
/// </summary>
internal class CrossSection3D : IColorSpace {
    private float[] color;
    private RgbColor planeColor;
    private RgbColor intersectionColor;
    private bool intersectionVisible;
    private float opacity;
    private object[] offset;
    private PdfDictionary dictionary = new PdfDictionary();
    public CrossSection3D() {
        this.InitializeDictionary();
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.WriteDictionary();
    }
    protected virtual void InitializeDictionary() {
        dictionary.AddDataChanged(new DataChangedHandler(this.OnWriting));
        dictionary.Set("Type", (ContentEntry)new PdfName("3DCrossSection"));
    }
    /// <summary>
    /// C and O are written only when set. PO, PC, IC and IV are written on every call, using
    /// whatever the fields hold.
    /// </summary>
    protected virtual void WriteDictionary() {
        if (color != null) {
            this.Dictionary().Set("C", (ContentEntry)new PdfArray(color));
        }
        PdfArray offsetArray;
        // Only the first three offset slots are read; any further elements are ignored.
        if (offset != null) {
            offsetArray = new PdfArray();
            // Each of the three slots becomes a number; a null slot is written as the name "null"
            // rather than left out, so the array always has three entries.
            if (offset[0] == null) {
                offsetArray.Insert(0, (ContentEntry)new PdfName("null"));
            } else {
                // Conversion uses the invariant culture, so offset {null, 2, "0.5"} gives the name
                // null, 2 and 0.5.
                offsetArray.Insert(0, (ContentEntry)new PdfInteger(System.Convert.ToSingle(offset[0], System.Globalization.CultureInfo.InvariantCulture)));
            }
            if (offset[1] == null) {
                offsetArray.Insert(1, (ContentEntry)new PdfName("null"));
            } else {
                offsetArray.Insert(1, (ContentEntry)new PdfInteger(System.Convert.ToSingle(offset[1], System.Globalization.CultureInfo.InvariantCulture)));
            }
            if (offset[2] == null) {
                offsetArray.Insert(2, (ContentEntry)new PdfName("null"));
            } else {
                offsetArray.Insert(2, (ContentEntry)new PdfInteger(System.Convert.ToSingle(offset[2], System.Globalization.CultureInfo.InvariantCulture)));
            }
            this.Dictionary().Set("O", (ContentEntry)new PdfArray(offsetArray));
        }
        // Opacity is written as stored, with no range check.
        this.Dictionary().Set("PO", (ContentEntry)new PdfInteger(opacity));
        // Levels on a 0 to 255 scale are mapped to 0 to 1: 255 becomes 1, 128 becomes about 0.502,
        // and 0 stays 0.
        float planeRed = planeColor.RedLevel() / 255f;
        float planeGreen = planeColor.GreenLevel() / 255f;
        float planeBlue = planeColor.BlueLevel() / 255f;
        PdfArray planeArray = new PdfArray();
        // Builds a four-element array: the DeviceRGB name followed by the three scaled components.
        planeArray.Insert(0, (ContentEntry)new PdfName("DeviceRGB"));
        planeArray.Insert(1, (ContentEntry)new PdfInteger(planeRed));
        planeArray.Insert(2, (ContentEntry)new PdfInteger(planeGreen));
        planeArray.Insert(3, (ContentEntry)new PdfInteger(planeBlue));
        this.Dictionary().Set("PC", (ContentEntry)new PdfArray(planeArray));
        float intersectionRed = intersectionColor.RedLevel() / 255f;
        float intersectionGreen = intersectionColor.GreenLevel() / 255f;
        float intersectionBlue = intersectionColor.BlueLevel() / 255f;
        PdfArray intersectionArray = new PdfArray();
        intersectionArray.Insert(0, (ContentEntry)new PdfName("DeviceRGB"));
        intersectionArray.Insert(1, (ContentEntry)new PdfInteger(intersectionRed));
        intersectionArray.Insert(2, (ContentEntry)new PdfInteger(intersectionGreen));
        intersectionArray.Insert(3, (ContentEntry)new PdfInteger(intersectionBlue));
        this.Dictionary().Set("IC", (ContentEntry)new PdfArray(intersectionArray));
        this.Dictionary().Set("IV", (ContentEntry)new PdfBoolean(intersectionVisible));
    }
    public float[] Color() {
        return color;
    }
    /// <summary>
    /// The value is stored before the check, so a null or shorter-than-3 array still replaces the
    /// previous one even though the exception is thrown. Longer arrays are accepted.
    /// </summary>
    public void Color(float[] value) {
        color = value;
        if (color == null || color.Length < 3) {
            throw new System.ArgumentOutOfRangeException();
        }
    }
    public RgbColor PlaneColor() {
        return planeColor;
    }
    public void PlaneColor(RgbColor value) {
        planeColor = value;
    }
    internal PdfDictionary Dictionary() {
        return dictionary;
    }
    public RgbColor IntersectionColor() {
        return intersectionColor;
    }
    public void IntersectionColor(RgbColor value) {
        intersectionColor = value;
    }
    public bool IntersectionVisible() {
        return intersectionVisible;
    }
    public void IntersectionVisible(bool value) {
        intersectionVisible = value;
    }
    public float Opacity() {
        return opacity;
    }
    public void Opacity(float value) {
        opacity = value;
    }
    public object[] Offset() {
        return offset;
    }
    /// <summary>
    /// Stored before validation, like Color; an array needs at least three slots, and nulls inside
    /// it are allowed.
    /// </summary>
    public void Offset(object[] value) {
        offset = value;
        if (offset == null || offset.Length < 3) {
            throw new System.ArgumentOutOfRangeException();
        }
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
}
/// <summary>
/// AddCrossSection returns IndexOf after Add, which finds the first match. Adding a section that is
/// already at index 0 appends it but returns 0, not the new last index. NamedViewList and
/// View3DList behave the same way.
/// </summary>
internal class CrossSectionList : System.Collections.Generic.List<CrossSection3D> {
    public int AddCrossSection(CrossSection3D section) {
        Add(section);
        return IndexOf(section);
    }
    public bool ContainsCrossSection(CrossSection3D section) {
        return Contains(section);
    }
    public int IndexOfCrossSection(CrossSection3D section) {
        return IndexOf(section);
    }
    public void InsertCrossSection(int index, CrossSection3D section) {
        Insert(index, section);
    }
    public void RemoveCrossSection(CrossSection3D section) {
        Remove(section);
    }
    /// <summary>
    /// Hides the base indexer but reads and writes the same slot.
    /// </summary>
    public new CrossSection3D this[int index] {
        get {
            return base[index];
        }
        set {
            base[index] = value;
        }
    }
    public CrossSectionList() {
    }
}
/// <summary>
/// Holds only a scheme value, which becomes the Subtype entry when the event fires.
/// </summary>
internal class LightingScheme3D : IColorSpace {
    private PdfDictionary dictionary;
    private LightingScheme scheme;
    public LightingScheme3D() {
        dictionary = new PdfDictionary();
        this.InitializeDictionary();
    }
    /// <summary>
    /// Chains to this() so the dictionary and its handler exist before the scheme is stored.
    /// </summary>
    public LightingScheme3D(LightingScheme scheme) : this() {
        this.scheme = scheme;
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.WriteDictionary();
    }
    protected virtual void InitializeDictionary() {
        dictionary.AddDataChanged(new DataChangedHandler(this.OnWriting));
        dictionary.Set("Type", (ContentEntry)new PdfName("3DLightingScheme"));
    }
    protected virtual void WriteDictionary() {
        // The Subtype name is produced from the enum value through the PdfName constructor that
        // takes an Enum.
        this.Dictionary().Set("Subtype", (ContentEntry)new PdfName((System.Enum)scheme));
    }
    internal PdfDictionary Dictionary() {
        return dictionary;
    }
    public LightingScheme Scheme() {
        return scheme;
    }
    public void Scheme(LightingScheme value) {
        scheme = value;
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
}
internal class NamedViewList : System.Collections.Generic.List<NamedView> {
    public int AddNamedView(NamedView view) {
        Add(view);
        return IndexOf(view);
    }
    public bool ContainsNamedView(NamedView view) {
        return Contains(view);
    }
    public int IndexOfNamedView(NamedView view) {
        return IndexOf(view);
    }
    public void InsertNamedView(int index, NamedView view) {
        Insert(index, view);
    }
    public void RemoveNamedView(NamedView view) {
        Remove(view);
    }
    public new NamedView this[int index] {
        get {
            return base[index];
        }
        set {
            base[index] = value;
        }
    }
    public NamedViewList() {
    }
}
/// <summary>
/// The entries written depend on the combination of projection kind, coordinate system and off-box
/// mode, all chosen in WriteDictionary.
/// </summary>
internal class Projection3D : IColorSpace {
    private ResizeMode coordinateSystem;
    private PdfDictionary dictionary;
    private float scaleFactor;
    private float fieldOfView;
    private float nearClip;
    private OffBoxMode offBoxMode;
    private float scale;
    private Flow projectionKind;
    public Projection3D() {
        dictionary = new PdfDictionary();
        this.InitializeDictionary();
    }
    /// <summary>
    /// Chains to this() first, so the dictionary is ready before the kind is stored.
    /// </summary>
    public Projection3D(Flow projectionKind) : this() {
        this.projectionKind = projectionKind;
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.WriteDictionary();
    }
    protected virtual void InitializeDictionary() {
        dictionary.AddDataChanged(new DataChangedHandler(this.OnWriting));
        dictionary.Set("Type", (ContentEntry)new PdfName("P"));
    }
    /// <summary>
    /// Subtype is O only for Flow.a; every other kind writes P. For any kind other than a or b, N,
    /// FOV, PS and OS are never written. Example: Flow.b with a non-a coordinate system, nearClip 0
    /// and scale 0 writes Subtype P, CS ANF, N 0 and FOV, with no F and no PS.
    /// </summary>
    protected virtual void WriteDictionary() {
        this.Dictionary().Set("Subtype", (ContentEntry)new PdfName(projectionKind == Flow.a ? "O" : "P"));
        if (this.CoordinateSystem() == ResizeMode.a) {
            this.Dictionary().Set("CS", (ContentEntry)new PdfName("XNF"));
        } else {
            this.Dictionary().Set("CS", (ContentEntry)new PdfName("ANF"));
        }
        // The test is >= 0, so the default of 0 is still written as F 0; only a negative value
        // omits it.
        if (this.CoordinateSystem() == ResizeMode.a && scaleFactor >= 0f) {
            this.Dictionary().Set("F", (ContentEntry)new PdfInteger(scaleFactor));
        }
        if (projectionKind == Flow.b && nearClip >= 0f) {
            this.Dictionary().Set("N", (ContentEntry)new PdfInteger(nearClip));
        } else if (projectionKind == Flow.a && coordinateSystem == ResizeMode.a && nearClip >= 0f) {
            this.Dictionary().Set("N", (ContentEntry)new PdfInteger(nearClip));
        }
        if (projectionKind == Flow.b) {
            this.Dictionary().Set("FOV", (ContentEntry)new PdfInteger(fieldOfView));
        }
        // Scale must be strictly positive, so the default 0 omits both PS and OS.
        if (scale > 0f) {
            if (projectionKind == Flow.b) {
                this.Dictionary().Set("PS", (ContentEntry)new PdfInteger(scale));
            }
            if (projectionKind == Flow.a) {
                this.Dictionary().Set("OS", (ContentEntry)new PdfInteger(scale));
            }
        }
        // Each match returns at once, so at most one OB entry is written. A mode outside the five
        // checked values writes no OB.
        if (offBoxMode == global::OffBoxMode.e) {
            this.Dictionary().Set("OB", (ContentEntry)new PdfName("Absolute"));
            return;
        }
        if (offBoxMode == global::OffBoxMode.b) {
            this.Dictionary().Set("OB", (ContentEntry)new PdfName("H"));
            return;
        }
        if (offBoxMode == global::OffBoxMode.d) {
            this.Dictionary().Set("OB", (ContentEntry)new PdfName("Max"));
            return;
        }
        if (offBoxMode == global::OffBoxMode.c) {
            this.Dictionary().Set("OB", (ContentEntry)new PdfName("Min"));
            return;
        }
        if (offBoxMode == global::OffBoxMode.a) {
            this.Dictionary().Set("OB", (ContentEntry)new PdfName("W"));
        }
    }
    public ResizeMode CoordinateSystem() {
        return coordinateSystem;
    }
    public void CoordinateSystem(ResizeMode value) {
        coordinateSystem = value;
    }
    internal PdfDictionary Dictionary() {
        return dictionary;
    }
    public float ScaleFactor() {
        return scaleFactor;
    }
    public void ScaleFactor(float value) {
        scaleFactor = value;
    }
    public float FieldOfView() {
        return fieldOfView;
    }
    public void FieldOfView(float value) {
        fieldOfView = value;
    }
    public float NearClip() {
        return nearClip;
    }
    public void NearClip(float value) {
        nearClip = value;
    }
    public OffBoxMode OffBoxMode() {
        return offBoxMode;
    }
    public void OffBoxMode(OffBoxMode value) {
        offBoxMode = value;
    }
    public Flow ProjectionKind() {
        return projectionKind;
    }
    public void ProjectionKind(Flow value) {
        projectionKind = value;
    }
    public float Scale() {
        return scale;
    }
    public void Scale(float value) {
        scale = value;
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
}
internal class RenderMode3D : IColorSpace {
    private RgbColor ambientColor;
    private float clipValue;
    private PdfDictionary dictionary;
    private RgbColor faceColor;
    private float opacity;
    private RenderModeType renderMode;
    public RenderMode3D() {
        dictionary = new PdfDictionary();
        this.InitializeDictionary();
    }
    public RenderMode3D(RenderModeType renderMode) : this() {
        this.renderMode = renderMode;
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.WriteDictionary();
    }
    protected virtual void InitializeDictionary() {
        dictionary.AddDataChanged(new DataChangedHandler(this.OnWriting));
        dictionary.Set("Type", (ContentEntry)new PdfName("3DRenderMode"));
    }
    /// <summary>
    /// Writes every entry on every call: Subtype from the enum, AC and FC as DeviceRGB arrays with
    /// levels divided by 255, and O and CV as stored.
    /// </summary>
    protected virtual void WriteDictionary() {
        this.Dictionary().Set("Subtype", (ContentEntry)new PdfName((System.Enum)renderMode));
        PdfArray ambientArray = new PdfArray();
        ambientArray.Insert(0, (ContentEntry)new PdfName("DeviceRGB"));
        ambientArray.Insert(1, (ContentEntry)new PdfInteger(ambientColor.RedLevel() / 255f));
        ambientArray.Insert(2, (ContentEntry)new PdfInteger(ambientColor.GreenLevel() / 255f));
        ambientArray.Insert(3, (ContentEntry)new PdfInteger(ambientColor.BlueLevel() / 255f));
        this.Dictionary().Set("AC", (ContentEntry)new PdfArray(ambientArray));
        PdfArray faceArray = new PdfArray();
        faceArray.Insert(0, (ContentEntry)new PdfName("DeviceRGB"));
        faceArray.Insert(1, (ContentEntry)new PdfInteger(faceColor.RedLevel() / 255f));
        faceArray.Insert(2, (ContentEntry)new PdfInteger(faceColor.GreenLevel() / 255f));
        faceArray.Insert(3, (ContentEntry)new PdfInteger(faceColor.BlueLevel() / 255f));
        this.Dictionary().Set("FC", (ContentEntry)new PdfArray(faceArray));
        this.Dictionary().Set("O", (ContentEntry)new PdfInteger(opacity));
        this.Dictionary().Set("CV", (ContentEntry)new PdfInteger(clipValue));
    }
    public RgbColor AmbientColor() {
        return ambientColor;
    }
    public void AmbientColor(RgbColor value) {
        ambientColor = value;
    }
    public float ClipValue() {
        return clipValue;
    }
    public void ClipValue(float value) {
        clipValue = value;
    }
    internal PdfDictionary Dictionary() {
        return dictionary;
    }
    public RgbColor FaceColor() {
        return faceColor;
    }
    public void FaceColor(RgbColor value) {
        faceColor = value;
    }
    public float Opacity() {
        return opacity;
    }
    public void Opacity(float value) {
        opacity = value;
    }
    public RenderModeType RenderMode() {
        return renderMode;
    }
    public void RenderMode(RenderModeType value) {
        renderMode = value;
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
}
internal class View3D : IColorSpace {
    private Background background;
    private CrossSectionList crossSections;
    private LightingScheme3D lightingScheme;
    private NamedViewList namedViews;
    private Projection3D projection;
    private RenderMode3D renderMode;
    private float cameraDistance;
    private float[] cameraToWorld;
    private string viewName;
    private string internalName;
    private bool notRendered;
    private string u3dSource;
    /// <summary>
    /// Initialized before the constructor body runs, so InitializeDictionary can register its
    /// handler on it.
    /// </summary>
    private PdfDictionary dictionary = new PdfDictionary();
    public View3D() {
        this.InitializeDictionary();
        // The two lists are created after the handler is registered; this order is harmless
        // because the handler runs only when the event fires.
        namedViews = new NamedViewList();
        crossSections = new CrossSectionList();
    }
    private void OnWriting(object sender, WriterEventArgs e) {
        this.WriteDictionary();
    }
    protected virtual void InitializeDictionary() {
        dictionary.AddDataChanged(new DataChangedHandler(this.OnWriting));
        this.Dictionary().Set("Type", (ContentEntry)new PdfName("3DView"));
    }
    /// <summary>
    /// XN and IN are written only for non-empty names. Null and empty are treated alike.
    /// </summary>
    protected virtual void WriteDictionary() {
        if (viewName != null && viewName.Length > 0) {
            this.Dictionary().Set("XN", (ContentEntry)new ByteEncoding(viewName));
        }
        if (internalName != null && internalName.Length > 0) {
            this.Dictionary().Set("IN", (ContentEntry)new ByteEncoding(internalName));
        }
        // A non-empty U3D source takes precedence: MS becomes U3D, the path goes in as a name, and
        // cameraToWorld is ignored.
        if (u3dSource != null && u3dSource.Length > 0) {
            this.Dictionary().Set("MS", (ContentEntry)new PdfName("U3D"));
            this.Dictionary().Set("U3DPath", (ContentEntry)new PdfName(u3dSource));
        } else {
            if (cameraToWorld == null) {
                // This throws at write time when neither a U3D source nor a matrix has been set.
                throw new System.ArgumentNullException();
            }
            this.Dictionary().Set("MS", (ContentEntry)new PdfName("M"));
            PdfArray matrix = new PdfArray();
            // Copies every element of the matrix, so a 12-element array gives 12 entries and a
            // longer accepted array is written in full.
            for (int i = 0; i < cameraToWorld.Length; i++) {
                matrix.Insert(i, (ContentEntry)new PdfInteger(cameraToWorld[i]));
            }
            this.Dictionary().Set("C2W", (ContentEntry)new PdfArray(matrix));
        }
        // CO is written only when the distance is strictly positive.
        if (cameraDistance > 0f) {
            this.Dictionary().Set("CO", (ContentEntry)new PdfInteger(cameraDistance));
        }
        // Sub-objects are written as indirect references and only when set.
        if (projection != null) {
            this.Dictionary().Set("P", (ContentEntry)new PdfReference((IColorSpace)projection));
        }
        if (background != null) {
            this.Dictionary().Set("BG", (ContentEntry)new PdfReference((IColorSpace)background));
        }
        if (renderMode != null) {
            this.Dictionary().Set("RM", (ContentEntry)new PdfReference((IColorSpace)renderMode));
        }
        if (lightingScheme != null) {
            this.Dictionary().Set("LS", (ContentEntry)new PdfReference((IColorSpace)lightingScheme));
        }
        // Sections are referenced in list order; an empty list omits SA.
        if (crossSections != null && crossSections.Count > 0) {
            PdfArray sections = new PdfArray();
            for (int i = 0; i < crossSections.Count; i++) {
                sections.Insert(i, (ContentEntry)new PdfReference((IColorSpace)crossSections[i]));
            }
            this.Dictionary().Set("SA", (ContentEntry)new PdfArray(sections));
        }
        if (namedViews != null && namedViews.Count > 0) {
            PdfArray views = new PdfArray();
            for (int i = 0; i < namedViews.Count; i++) {
                views.Insert(i, (ContentEntry)new PdfReference((IColorSpace)namedViews[i]));
            }
            this.Dictionary().Set("NA", (ContentEntry)new PdfArray(views));
        }
        // NR is always written, false by default.
        this.Dictionary().Set("NR", (ContentEntry)new PdfBoolean(notRendered));
    }
    public Background Background() {
        return background;
    }
    public void Background(Background value) {
        background = value;
    }
    public float[] CameraToWorld() {
        return cameraToWorld;
    }
    /// <summary>
    /// Null is accepted and clears the matrix. A non-null array with fewer than 12 elements is
    /// stored and then rejected with an exception.
    /// </summary>
    public void CameraToWorld(float[] value) {
        cameraToWorld = value;
        if (cameraToWorld != null && cameraToWorld.Length < 12) {
            throw new System.ArgumentOutOfRangeException();
        }
    }
    public float CameraDistance() {
        return cameraDistance;
    }
    public void CameraDistance(float value) {
        cameraDistance = value;
    }
    /// <summary>
    /// Returns the live list; there is no setter, so callers change cross sections by editing this
    /// list. NamedViews works the same way.
    /// </summary>
    public CrossSectionList CrossSections() {
        return crossSections;
    }
    internal PdfDictionary Dictionary() {
        return dictionary;
    }
    public string ViewName() {
        return viewName;
    }
    public void ViewName(string value) {
        viewName = value;
    }
    public string InternalName() {
        return internalName;
    }
    public void InternalName(string value) {
        internalName = value;
    }
    public LightingScheme3D LightingScheme() {
        return lightingScheme;
    }
    public void LightingScheme(LightingScheme3D value) {
        lightingScheme = value;
    }
    public NamedViewList NamedViews() {
        return namedViews;
    }
    public Projection3D Projection() {
        return projection;
    }
    public void Projection(Projection3D value) {
        projection = value;
    }
    public RenderMode3D RenderMode() {
        return renderMode;
    }
    public void RenderMode(RenderMode3D value) {
        renderMode = value;
    }
    public bool NotRendered() {
        return notRendered;
    }
    public void NotRendered(bool value) {
        notRendered = value;
    }
    ContentEntry IColorSpace.GetContentEntry() {
        return dictionary;
    }
    public string U3DSource() {
        return u3dSource;
    }
    public void U3DSource(string value) {
        u3dSource = value;
    }
}
internal class View3DList : System.Collections.Generic.List<View3D> {
    public int AddView(View3D view) {
        Add(view);
        return IndexOf(view);
    }
    public bool ContainsView(View3D view) {
        return Contains(view);
    }
    public int IndexOfView(View3D view) {
        return IndexOf(view);
    }
    public void InsertView(int index, View3D view) {
        Insert(index, view);
    }
    public void RemoveView(View3D view) {
        Remove(view);
    }
    public new View3D this[int index] {
        get {
            return base[index];
        }
        set {
            base[index] = value;
        }
    }
    public View3DList() {
    }
}
/// <summary>
/// Adds only the Link subtype over the base annotation output.
/// </summary>
internal abstract class LinkAnnotation2 : Annotation {
    public LinkAnnotation2() {
    }
    public LinkAnnotation2(System.Drawing.RectangleF bounds) : base(bounds) {
    }
    protected override void WriteSubtype() {
        base.WriteSubtype();
        this.Dictionary.Set("Subtype", (ContentEntry)new PdfName("Link"));
    }
}
/// <summary>
/// The constructor with an action and the setter both reject null, but the bounds-only constructor
/// leaves the action null.
/// </summary>
internal abstract class ActionLinkBase : LinkAnnotation2 {
    private Action action;
    public ActionLinkBase(System.Drawing.RectangleF bounds) : base(bounds) {
    }
    public ActionLinkBase(System.Drawing.RectangleF bounds, Action action) : base(bounds) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        this.action = action;
    }
    public virtual Action Action() {
        return action;
    }
    public virtual void Action(Action value) {
        if (value == null) {
            throw new System.ArgumentNullException("Action");
        }
        action = value;
    }
}
internal class ActionLink : ActionLinkBase {
    public ActionLink(System.Drawing.RectangleF bounds, Action action) : base(bounds, action) {
    }
    protected override void WriteAppearance() {
        base.WriteAppearance();
        // The action goes in through the IColorSpace overload of Set, not wrapped in a
        // PdfReference like the 3D entries.
        this.Dictionary.Set("A", (IColorSpace)this.Action());
    }
}
/// <summary>
/// Keeps two parallel lists: references holds a PdfReference for each action, and ItemList holds
/// the actions themselves. Every change updates both at the same index, so they stay aligned only
/// while all changes go through these methods.
/// </summary>
internal class ActionCollection : CollectionBase {
    public int AddAction(Action action) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        return this.AddCore(action);
    }
    public void Clear2() {
        this.ClearCore();
    }
    public bool ContainsAction(Action action) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        return this.ItemList().Contains((object)action);
    }
    /// <summary>
    /// The returned index comes from ItemList.Add and matches the position just appended to
    /// references.
    /// </summary>
    private int AddCore(Action action) {
        references.Add((ContentEntry)new PdfReference((IColorSpace)action));
        return this.ItemList().Add((object)action);
    }
    private void ClearCore() {
        references.Clear();
        this.ItemList().Clear();
    }
    private void InsertCore(int index, Action action) {
        references.Insert(index, (ContentEntry)new PdfReference((IColorSpace)action));
        this.ItemList().Insert(index, (object)action);
    }
    /// <summary>
    /// The index is looked up before removal, so both lists drop the same position. With
    /// duplicates, IndexOf and Remove both act on the first occurrence, which keeps them
    /// consistent.
    /// </summary>
    private void RemoveCore(Action action) {
        int index = this.ItemList().IndexOf((object)action);
        references.RemoveAt(index);
        this.ItemList().Remove((object)action);
    }
    private void RemoveAtCore(int index) {
        references.RemoveAt(index);
        this.ItemList().RemoveAt(index);
    }
    public int IndexOfAction(Action action) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        return this.ItemList().IndexOf((object)action);
    }
    public void InsertAction(int index, Action action) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        this.InsertCore(index, action);
    }
    public void RemoveAction(Action action) {
        if (action == null) {
            throw new System.ArgumentNullException("action");
        }
        this.RemoveCore(action);
    }
    /// <summary>
    /// Removes by position from both lists, with no null check needed.
    /// </summary>
    public void RemoveActionAt(int index) {
        this.RemoveAtCore(index);
    }
    /// <summary>
    /// Declared after the methods but initialized when the collection is constructed, before any of
    /// them can run.
    /// </summary>
    private PdfArray references = new PdfArray();
    public ActionCollection() {
    }
}
internal static class PageNavigationNames {
    /// <summary>
    /// Only the four listed values have names; any other value throws ArgumentException.
    /// </summary>
    public static string GetPageNavigationName(PageNavigation navigation) {
        switch (navigation) {
        case PageNavigation.a:
            return "FirstPage";
        case PageNavigation.b:
            return "LastPage";
        case PageNavigation.c:
            return "NextPage";
        case PageNavigation.d:
            return "PrevPage";
        default:
            throw new System.ArgumentException();
        }
    }
}
