/*
 * Wraps a sound file in a SoundObject and writes it as a PDF Sound annotation. WriteSubtype sets
 * Subtype to Sound, and WriteAppearance stores an indirect reference to the current sound object
 * under the Sound key. The file-path and sound-data accessors both work on the same _sound, so
 * whichever object is held when WriteAppearance runs is the one referenced.
 */
using System;
using System.Drawing;

internal class SoundAnnotation : AnnotationBase
{
    private SoundSource _name;
    private SoundObject _sound;

    public SoundAnnotation(RectangleF rect, string fileName) : base(rect)
    {
        if (fileName == null) { throw new ArgumentNullException(nameof(fileName)); }

        _sound = new SoundObject(fileName);
    }
    protected override void WriteSubtype()
    {
        base.WriteSubtype();
        Dictionary.Set("Subtype", new PdfName("Sound"));
    }
    protected override void WriteAppearance()
    {
        base.WriteAppearance();
        Dictionary.Set("Sound", (ContentEntry)new PdfReference(_sound));
    }

    public override string FileName()
    {
        return _sound.GetFilePath();
    }

    public override void FileName(string value)
    {
            if (value == null) { throw new ArgumentNullException(nameof(FileName)); }
            if (value.Length == 0) { throw new ArgumentException(); }

            // The file path is only reassigned when it differs from the current one.
            if (_sound.GetFilePath() != value)
            {
                _sound.SetFilePath(value);
            }
    }
    public SoundSource GetLabel()
    {
        return _name;
    }
    public void SetLabel(SoundSource value)
    {
        // Name is written into the dictionary only on a change, so a label never changed from the
        // field's initial value is not written at all.
        if (_name != value) { _name = value; Dictionary.SetName("Name", SoundSourceConverter.ToSourceName(_name)); }
    }
    public SoundObject GetSoundData()
    {
        return _sound;
    }
    public void SetSoundData(SoundObject value)
    {
        if (value == null) { throw new ArgumentNullException("Sound"); }
        // Replacing the object means WriteAppearance references the new sound, and FileName() then
        // reports its path.
        if (object.ReferenceEquals(_sound, value) == false)
        {
            _sound = value;
        }
    }
}
