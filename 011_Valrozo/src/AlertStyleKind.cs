/// <summary>
/// The alert style of a data validation (DV errStyle, [MS-XLS] 2.4.105): the values of the public
/// <c>XlsValidationAlertStyle</c> (stop, warning, information), in the order the readers list them.
/// </summary>
internal enum AlertStyleKind
{
	Hex = 0,
	Named = 1,
	Rgb = 2,
}
