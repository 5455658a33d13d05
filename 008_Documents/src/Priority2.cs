/// <summary>
/// Model values of the attribute that RegressionType spells; the numbers are those of RegressionType,
/// which the converters cast them to and from.
/// </summary>
internal enum Priority2
{
    Any = 3,
    Linear = 1,
    LinearSigma = 4,
    None = 0,
    Sigma = 2
}
