/*
 * Stores a 3x3 matrix row by row in a nine-float array. Elements M11 to M32 map to indices 0, 1,
 * 3, 4, 6 and 7, with translation in the bottom row, so points are row vectors multiplied from the
 * left. Multiply composes two matrices, and Clone copies the array.
 */
using System;

internal class TransformMatrix : ICloneable
{
    // Fields
    private float[] values;

    // Methods
    public TransformMatrix()
    {
        this.values = new float[9];
        this.SetIdentity();
    }

    /// <summary>
    /// Chains to the parameterless constructor so the array exists and indices 2, 5 and 8 already
    /// hold 0, 0 and 1 before the six given values are written.
    /// </summary>
    public TransformMatrix(float m11, float m12, float m21, float m22, float m31, float m32)
    :this()
    {
        this.SetValues(m11, m12, m21, m22, m31, m32);
    }

    public override string ToString()
    {
        string format = "{0} {1} {2} {3} {4} {5}";
        // Skips indices 2, 5 and 8 and prints only the six affine elements.
        object[] objArray1 = new object[] { this.values[0], this.values[1], this.values[3], this.values[4], this.values[6], this.values[7] };
        return string.Format(format, objArray1);
    }

    /// <summary>
    /// Leaves the third column untouched, so it keeps whatever values it already held.
    /// </summary>
    public void SetValues(float m11, float m12, float m21, float m22, float m31, float m32)
    {
        this.values[0] = m11;
        this.values[1] = m12;
        this.values[3] = m21;
        this.values[4] = m22;
        this.values[6] = m31;
        this.values[7] = m32;
    }

    public void SetIdentity()
    {
        this.values[0] = 1f;
        this.values[1] = 0f;
        this.values[2] = 0f;
        this.values[3] = 0f;
        this.values[4] = 1f;
        this.values[5] = 0f;
        this.values[6] = 0f;
        this.values[7] = 0f;
        this.values[8] = 1f;
    }

    public static TransformMatrix CreateTranslation(float offsetX, float offsetY)
    {
        TransformMatrix result = new TransformMatrix();
        result.SetValues(1f, 0f, 0f, 1f, offsetX, offsetY);
        return result;
    }

    // Properties
    public float M11
    {
        get
        {
            return this.values[0];
        }
    }

    public float M22
    {
        get
        {
            return this.values[4];
        }
    }

    public float M31
    {
        get
        {
            return this.values[6];
        }
    }

    public float M32
    {
        get
        {
            return this.values[7];
        }
    }

    /// <summary>
    /// The index is a row-major position from 0 to 8; any other value throws from the array access.
    /// </summary>
    public float this[int index]
    {
        get
        {
            return this.values[index];
        }
        set
        {
            this.values[index] = value;
        }
    }

    /// <summary>
    /// Returns this × other as a new matrix and changes neither input. Example: translation (2,3)
    /// times a uniform scale of 2 gives m31 = 2*2 = 4 and m32 = 3*2 = 6.
    /// </summary>
    public TransformMatrix Multiply(TransformMatrix other)
    {
        TransformMatrix result = new TransformMatrix();
        result[0] = this.values[0] * other[0] + this.values[1] * other[3] + this.values[2] * other[6];
        result[1] = this.values[0] * other[1] + this.values[1] * other[4] + this.values[2] * other[7];
        result[2] = this.values[0] * other[2] + this.values[1] * other[5] + this.values[2] * other[8];
        result[3] = this.values[3] * other[0] + this.values[4] * other[3] + this.values[5] * other[6];
        result[4] = this.values[3] * other[1] + this.values[4] * other[4] + this.values[5] * other[7];
        result[5] = this.values[3] * other[2] + this.values[4] * other[5] + this.values[5] * other[8];
        result[6] = this.values[6] * other[0] + this.values[7] * other[3] + this.values[8] * other[6];
        result[7] = this.values[6] * other[1] + this.values[7] * other[4] + this.values[8] * other[7];
        result[8] = this.values[6] * other[2] + this.values[7] * other[5] + this.values[8] * other[8];
        return result;
    }

    // Interfaces
    public object Clone()
    {
        TransformMatrix result = new TransformMatrix();
        // Replaces the new identity array with a copy of this one, so the clone shares no storage.
        result.values = (float[]) this.values.Clone();
        return result;
    }
}
