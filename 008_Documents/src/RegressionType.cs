/// <summary>
/// LinearSigma's text, "linear sigma", holds a space, unlike the other four texts.
/// </summary>
internal enum RegressionType
{
    [EnumValue("any")]
    Any = 3,

    [EnumValue("linear")]
    Linear = 1,

    [EnumValue("linear sigma")]
    LinearSigma = 4,

    [EnumValue("none")]
    None = 0,

    [EnumValue("sigma")]
    Sigma = 2,
}
