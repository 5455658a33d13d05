using System;

/// <summary>
/// Contains arguments that describe an offset and a length.
/// </summary>
internal sealed class IndexEventArgs : EventArgs
{

    #region Fields

    /// <summary>
    /// Contains the processing offset.
    /// </summary>
    private int myOffset;

    /// <summary>
    /// Contatins the processing length.
    /// </summary>
    private int myLength;

    #endregion

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private IndexEventArgs()
        : base()
    {
    }

    /// <summary>
    /// Initializes an instace by using speicifed values.
    /// </summary>
    /// <param name="offset">The processing offset.</param>
    /// <param name="length">The processing length.</param>
    public IndexEventArgs(int offset, int length)
        : base()
    {
        this.myOffset = offset;
        this.myLength = length;
    }

    /// <summary>
    /// Gets the processing length.
    /// </summary>
    public int Length
    {
        get
        {
            return this.myLength;
        }
    }

    /// <summary>
    /// Gets the processing offset.
    /// </summary>
    public int Offset
    {
        get { return this.myOffset; }
    }

}
