/*
 * Holds a single gray level for a colour space; the Gray setter accepts 0 to 1 inclusive and
 * throws otherwise, keeping the previous value.
 */
using System;

internal class GrayColor : ColorSpaceHolder
{
    private double m_Gray;
    public GrayColor(ColorSpace space) : base(space) { }

    /// <summary>
    /// Gets or sets the gray value of the space.
    /// </summary>
    public double Gray {
        get { return m_Gray; }
        set {
            if ((value < 0) || (value > 1)) {
                throw new ArgumentOutOfRangeException("Gray");
            } else {
                m_Gray = value;
            }
        }
    }
}
