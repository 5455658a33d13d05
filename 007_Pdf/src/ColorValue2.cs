/*
 * Holds one colour as component values for a colour space; the constructor keeps the space as a
 * ColorSpaceDefinition, which GetColorSpaceInfo returns.
 */
using System;


internal class ColorValue2 : ColorSpaceHolder
{
    private ColorSpaceDefinition m_Space;
    private double[] m_Components;
    public ColorValue2(ColorSpace space) : base(space) {
        m_Space = space as ColorSpaceDefinition;
    }

    /// <summary>
    /// Gets or sets the color components.
    /// </summary>
    public double[] ColorComponents {
        get { return m_Components; }
        set {
            if (value == null) {
                throw new ArgumentNullException("ColorComponents");
            }

            // The array must have exactly ComponentCount values, such as three for a
            // three-component space, and it is stored by reference, not copied.
            ColorSpaceDefinition definition = this.Parent as ColorSpaceDefinition;
            if (value.Length != definition.ComponentCount) {
                throw new ArgumentOutOfRangeException("ColorComponents");
            }

            m_Components = value;
        }
    }

    internal ColorSpaceDefinition GetColorSpaceInfo() {
        return m_Space;
    }
}
