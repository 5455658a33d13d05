/// <summary>
/// Holds optional enabled, visibility, width and height settings. Write passes only those that hold
/// a value to a ChartControl, leaving unset ones untouched.
/// </summary>
internal class NullableValueSet
{
    #region Fields

    public bool? IsVisible;
    public bool? IsEnabled;
    public double? Width;
    public double? Height;

    #endregion Fields

    public void Write(ChartControl control)
    {
        if (IsEnabled.HasValue)
        {
            control.l(IsEnabled.Value);
        }
        if (IsVisible.HasValue)
        {
            control.r(IsVisible.Value);
        }
        if (Width.HasValue)
        {
            control.g(Width.Value);
        }
        if (Height.HasValue)
        {
            control.f(Height.Value);
        }
    }
}
