/*
 * Six form field kinds, Text 0, the default, through Button 5.
 */
using System.IO.Compression;
using System.Runtime.Versioning;

internal enum FieldKind
{
	Text,
	CheckBox,
	RadioButton,
	ComboBox,
	ListBox,
	Button
}
