/// <summary>
/// Plain holder of seven public fields; its bool? and float? fields can also be null.
/// </summary>
internal class OptionalSettings {

public bool? FirstFlag;

public string Label;

public float? Ratio;

public bool? SecondFlag;

public string Note;

public bool? ThirdFlag;

public bool? FourthFlag;

public OptionalSettings() {}

}
