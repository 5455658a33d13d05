/*
 * Carries text-drawing state (font family, size, spacing, opacity, rotation, scale and two
 * transform matrices), and Clone produces an independent copy that can be changed without
 * affecting the source.
 */
using System;

internal class FontResource : ICloneable
{
    // Fields
    public float LineSpacing;
    public string FontFamily = "";
    public float Opacity;
    public float Rotation;
    public float FontSize;
    public float Tracking;
    /// <summary>
    /// Scale starts at 100, while the other numeric fields start at zero.
    /// </summary>
    public float Scale = 100f;
    public TransformMatrix CurrentTransform = new TransformMatrix();
    public TransformMatrix BaseTransform = new TransformMatrix();

    // Methods
    public void ResetMatrices()
    {
        this.CurrentTransform.SetIdentity();
        this.BaseTransform.SetIdentity();
    }

    public object Clone()
    {
        FontResource result = new FontResource();
        result.FontFamily = this.FontFamily;
        result.LineSpacing = this.LineSpacing;
        result.Opacity = this.Opacity;
        result.Rotation = this.Rotation;
        result.FontSize = this.FontSize;
        result.Tracking = this.Tracking;
        result.Scale = this.Scale;
        // Each matrix is cloned so the copy gets its own value array; copying only the reference
        // would let a change to one object's transform show up in the other.
        result.CurrentTransform = (TransformMatrix) this.CurrentTransform.Clone();
        result.BaseTransform = (TransformMatrix) this.BaseTransform.Clone();
        return result;
    }
}
