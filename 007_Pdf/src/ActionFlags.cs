/*
 * Codes for annotation and action kinds; most values, such as Bookmark 3 or Caret 0x1E, are not
 * single bits, so ORing two can give another member, as Circle 1 | Link 2 equals Bookmark 3.
 */
using System;

[Flags]
internal enum ActionFlags
{
	Annotation = 0x40,
	Bookmark = 3,
	Caret = 0x1E,
	Circle = 1,
	Document = 0x1D,
	Embedded = 0x20,
	FileAttachment = 0xB,
	FreeText = 0xA,
	Highlight = 8,
	Ink = 0x18,
	JavaScript = 0x1B,
	Launch = 0x19,
	Line = 0x16,
	Link = 2,
	Movie = 5,
	Named = 0x12,
	Polygon = 7,
	PolyLine = 6,
	Popup = 4,
	Rendition = 0x13,
	ResetForm = 9,
	Sound = 0xD,
	None = 0,
	Square = 0x10,
	Squiggly = 0x11,
	Stamp = 0x80,
	StrikeOut = 0x14,
	SubmitForm = 0x1C,
	Text = 0xC,
	Thread = 0x17,
	Underline = 0x15,
	Widget = 0x1A
}
