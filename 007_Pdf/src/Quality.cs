internal enum Quality
{
	Top,
	Center,
	// A text field's lines: from the top when it has several, else centred.
	High = Top,
	Low = Center,
	Bottom
}
