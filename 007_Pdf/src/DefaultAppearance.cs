/// <summary>
/// Holds a font name, size and RGB text colour and builds a default-appearance string from them:
/// "/" and the name, the size, "Tf", then the colour operator. Font "Helv" at size 12 gives "/Helv
/// 12 Tf " followed by the colour text.
/// </summary>
internal class DefaultAppearance {
    public virtual string ToAppearanceString() {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append("/");
        stringBuilder.Append(this.GetFontName());
        stringBuilder.Append(" ");
        // Uses the invariant culture's ToString, so the decimal separator is always a period.
        stringBuilder.Append(this.fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
        stringBuilder.Append(" ");
        stringBuilder.Append("Tf");
        stringBuilder.Append(" ");
        // The colour is always written as a DeviceRGB operator.
        stringBuilder.Append(this.textColor.ToOperator(DeviceKind.DeviceRGB, false));
        return stringBuilder.ToString();
    }
    public string GetFontName() {
        return this.fontName;
    }
    public void SetFontName(string value) {
        if (this.fontName != value) {
            this.fontName = value;
        }
    }
    public float GetFontSize() {
        return this.fontSize;
    }
    public void SetFontSize(float value) {
        if (this.fontSize != value) {
            this.fontSize = value;
        }
    }
    public RgbColor GetTextColor() {
        return this.textColor;
    }
    public void SetTextColor(RgbColor value) {
        if (RgbColor.a(this.textColor, value)) {
            this.textColor = value;
        }
    }
    private string fontName = string.Empty;
    private float fontSize;
    private RgbColor textColor = new RgbColor(0, 0, 0);
}
