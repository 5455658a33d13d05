/*
 * Holds an audio item's settings (a name, three nullable flags, an audio source type, an embedded
 * WAV file and four strings) for converters to copy between model and XML. Each value is reachable
 * through a named accessor or property and also through one-letter methods. C# picks a letter
 * method by its parameter list, so one letter can reach different fields.
 */
using Valrozo.Documents.Drawing;

internal class AudioMedia
{
    private string name;

    public string Name()
    {
        return this.name;
    }

    /// <summary>
    /// d(string) writes name, while the parameterless d() further down returns Text03; letters pair
    /// by overload, not by field.
    /// </summary>
    public void d(string value)
    {
        this.name = value;
    }

    private bool? option01;

    public bool? Option01()
    {
        return this.option01;
    }

    public void c(bool? value)
    {
        this.option01 = value;
    }

    internal AudioSourceType AudioSource { get; set; }

    private bool? option02;

    public bool? Option02()
    {
        return this.option02;
    }

    public void b(bool? value)
    {
        this.option02 = value;
    }

    public bool? Option03 { get; set; }

    public EmbeddedWavAudioFile AudioFile { get; set; }

    private string text01;

    public string Text01()
    {
        return this.text01;
    }

    public void c(string value)
    {
        this.text01 = value;
    }

    public string Text02 { get; set; }

    public string Text03 { get; set; }

    public string Text04 { get; set; }

    // The other members under the converters' letters (getters on the write side, setters on
    // the read side, paired by their order there).
    public bool? a() { return this.Option03; }

    public void a(bool? value) { this.Option03 = value; }

    public string b() { return this.Text02; }

    public void b(string value) { this.Text02 = value; }

    public EmbeddedWavAudioFile c() { return this.AudioFile; }

    public string d() { return this.Text03; }

    public void e(string value) { this.Text03 = value; }

    public string e() { return this.Text04; }

    public void a(string value) { this.Text04 = value; }
}
