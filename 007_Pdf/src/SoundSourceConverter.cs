using System;

/// <summary>
/// This class provides conversion operations for the <see cref="SoundSource"/> enum.
/// </summary>
internal static class SoundSourceConverter
{
    #region Methods (2)

    /// <summary>
    /// Converts the specified <see cref="SoundSource"/> to a <see cref="System.String"/>.
    /// </summary>
    public static string ToSourceName(SoundSource value)
    {
        // Only the two listed sources have names; any other value throws.
        switch (value)
        {
            case SoundSource.Speaker:
                return "Speaker";
            case SoundSource.Mic:
                return "Mic";
            default:
                throw new ArgumentException();
        }
    }
    /// <summary>
    /// Converts the specified <see cref="System.String"/> to a <see cref="SoundSource"/>.
    /// </summary>
    public static SoundSource ParseSourceName(string value)
    {
        // Case-insensitive inverse of ToSourceName; null throws from ToLower.
        switch (value.ToLower())
        {
            case "speaker":
                return SoundSource.Speaker;
            case "mic":
                return SoundSource.Mic;
        }

        throw new ArgumentException();
    }

    #endregion Methods
}
