/*
 * Sound stream whose data comes from a file. The path is stored in full form and also written as
 * the stream's T entry. InitializeStream writes the sample rate and hooks OnDataChanged, which
 * rereads the whole file into the stream whenever the stream raises its data-changed event. The
 * setters write their stream entries only when the value changes. As a result, B and C stay absent
 * while the defaults of 8 bits and Mono are kept, and R is written at once by InitializeStream.
 * The stream is exposed through IColorSpace.GetContentEntry.
 */
using System;
using System.IO;

/// <summary>
/// This class represents a sound object whose samples are read from a file.
/// </summary>
internal class SoundObject : IColorSpace
{
    #region Fields (6)

    private int bitsPerSample = 8;
    private Weight sampleType = Weight.Mono;
    private SoundEncoding encoding;
    private string filePath = string.Empty;
    private int sampleRate = 22050;
    private ContentStream stream = new ContentStream();

    #endregion Fields

    #region Constructors (3)

    /// <summary>
    /// Creates a sound object with no file. The stream still gets its rate entry and handler, so a
    /// later data change reads whatever GetFilePath returns at that time.
    /// </summary>
    internal SoundObject()
    {
        this.InitializeStream();
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="SoundObject"/> class.
    /// </summary>
    /// <param name="fileName">The file that holds the sound samples.</param>
    public SoundObject(string fileName)
    {
        if (fileName == null)
            throw new ArgumentNullException("fileName");

        // Only this constructor calls ResolveExistingFile; the internal overload that takes a bool
        // skips that call and goes straight to storing the path.
        PdfHelpers.ResolveExistingFile(fileName);
        this.SetFilePath(fileName);
        this.stream.SetString("T", fileName);
        this.InitializeStream();
    }
    internal SoundObject(string fileName, bool trusted)
    {
        if (fileName == null)
            throw new ArgumentNullException("fileName");

        this.SetFilePath(fileName);
        this.stream.SetString("T", fileName);
        this.InitializeStream();
    }

    #endregion Constructors

    #region Methods (3)

    private void InitializeStream()
    {
        this.stream.Set("R", new PdfInteger(this.sampleRate));
        this.stream.AddDataChanged(new DataChangedHandler(this.OnDataChanged));
    }
    /// <summary>
    /// Copies the content of the sound file into the stream.
    /// </summary>
    protected void LoadFileData()
    {
        using (FileStream file = new FileStream(this.GetFilePath(), FileMode.Open, FileAccess.Read))
        {
            byte[] data = ContentStream.ReadAllBytes(file);

            // The old data is cleared before writing, so the stream holds only the file's bytes
            // and does not append them to earlier data.
            this.stream.ResetData();
            this.stream.GetDataStream().Write(data, 0, data.Length);
        }
    }
    private void OnDataChanged(object sender, WriterEventArgs e)
    {
        this.LoadFileData();
    }

    #endregion Methods

    #region Properties (10)

    public int GetBitsPerSample()
    {
        return this.bitsPerSample;
    }
    public void SetBitsPerSample(int value)
    {
        if (this.bitsPerSample != value)
        {
            this.bitsPerSample = value;
            this.stream.Set("B", this.bitsPerSample);
        }
    }
    public Weight GetSampleType()
    {
        return this.sampleType;
    }
    public void SetSampleType(Weight value)
    {
        if (this.sampleType != value)
        {
            this.sampleType = value;
            this.stream.Set("C", (int)this.sampleType);
        }
    }
    public SoundEncoding GetEncoding()
    {
        return this.encoding;
    }
    public void SetEncoding(SoundEncoding value)
    {
        if (this.encoding != value)
        {
            this.encoding = value;
            this.stream.SetName("E", SoundEncodingConverter.ToEncodingName(this.encoding));
        }
    }
    public string GetFilePath()
    {
        return this.filePath;
    }
    public void SetFilePath(string value)
    {
        if (value == null)
            throw new ArgumentNullException("FileName");

        if (value.Length == 0)
            throw new ArithmeticException();

        // A relative path is resolved against the current directory at the moment of the call.
        this.filePath = Path.GetFullPath(value);
    }
    public int GetSampleRate()
    {
        return this.sampleRate;
    }
    public void SetSampleRate(int value)
    {
        if (this.sampleRate != value)
        {
            this.sampleRate = value;
            this.stream.Set("R", this.sampleRate);
        }
    }

    ContentEntry IColorSpace.GetContentEntry()
    {
        return this.stream;
    }

    #endregion Properties
}
