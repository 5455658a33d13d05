using Valrozo.Documents.Drawing;

/// <summary>
/// Audio media entry; the optional flags and texts stay null when absent, and the embedded file may
/// be null.
/// </summary>
internal class AudioMedia
{
    public string Name { get; set; }

    public bool? Option01 { get; set; }

    internal AudioSourceType AudioSource { get; set; }

    public bool? Option02 { get; set; }

    public bool? Option03 { get; set; }

    public EmbeddedWavAudioFile AudioFile { get; set; }

    public string Text01 { get; set; }

    public string Text02 { get; set; }

    public string Text03 { get; set; }

    public string Text04 { get; set; }
}
