using System.Xml.XPath;

internal enum EventKind
{
	Enter,
	Exit,
	Down,
	Up,
	Focus,
	Blur
}
