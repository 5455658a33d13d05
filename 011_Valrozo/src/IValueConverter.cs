/// <summary>
/// Gives a copy of an object for a deep copy (DeepCopyHelper, ObservableList).
/// </summary>
internal interface IValueConverter
{
	object Convert(object value);
}
