using System;

/// <summary>
/// This class provides conversion operations for the <see cref="SoundEncoding"/> enum.
/// </summary>
internal static class SoundEncodingConverter
{
    #region Methods (2)

    /// <summary>
    /// Converts the specified <see cref="SoundEncoding"/> to a <see cref="System.String"/>.
    /// </summary>
    public static string ToEncodingName(SoundEncoding value)
    {
        // Maps each encoding to the name written as the sound stream's E entry; any other value
        // throws.
        switch (value)
        {
            case SoundEncoding.Raw:
                return "Raw";
            case SoundEncoding.Signed:
                return "Signed";
            case SoundEncoding.MuLaw:
                return "MuLaw";
            case SoundEncoding.ALaw:
                return "ALaw";
            default:
                throw new ArgumentException();
        }
    }
    /// <summary>
    /// Converts the specified <see cref="System.String"/> to a <see cref="SoundEncoding"/>.
    /// </summary>
    public static SoundEncoding ParseEncodingName(string value)
    {
        // Case-insensitive inverse of ToEncodingName; unknown names reach the throw after the
        // switch.
        switch (value.ToLower())
        {
            case "raw":
                return SoundEncoding.Raw;
            case "signed":
                return SoundEncoding.Signed;
            case "mulaw":
                return SoundEncoding.MuLaw;
            case "alaw":
                return SoundEncoding.ALaw;
        }

        throw new ArgumentException();
    }

    #endregion Methods
}
