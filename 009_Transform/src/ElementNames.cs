/*
 * Converts between ElementKind values and their names in both directions. ToName returns a fixed
 * mixed-case name for each of the 26 values. FromName lower-cases its input, looks it up in a
 * shared dictionary of the same 26 names, and maps the stored number back to an enum value. The
 * switches and the dictionary list the names in the same order, so a name round-trips:
 * ToName(ElementKind.y) gives "TableRow", which FromName lowers to "tablerow", finds as 24 and
 * returns as ElementKind.y. Both directions throw ArgumentException on input they do not
 * recognise.
 */
using System;
using System.Collections.Generic;

internal static class ElementNames
{
	public static string ToName(ElementKind kind)
	{
		// Each case returns a literal, so any other value, such as an integer cast to the enum,
		// reaches the default branch.
		switch (kind)
		{
		case ElementKind.a:
			return "Area";
		case ElementKind.b:
			return "BaseFont";
		case ElementKind.c:
			return "Block";
		case ElementKind.d:
			return "Document";
		case ElementKind.e:
			return "DocumentTitle";
		case ElementKind.f:
			return "Form";
		case ElementKind.g:
			return "Fragment";
		case ElementKind.h:
			return "HorizontalLine";
		case ElementKind.i:
			return "HyperLink";
		case ElementKind.j:
			return "Image";
		case ElementKind.k:
			return "Inline";
		case ElementKind.l:
			return "List";
		case ElementKind.m:
			return "ListItem";
		case ElementKind.n:
			return "Map";
		case ElementKind.o:
			return "Null";
		case ElementKind.p:
			return "Option";
		case ElementKind.q:
			return "PropertyContainer";
		case ElementKind.r:
			return "Root";
		case ElementKind.s:
			return "Select";
		case ElementKind.t:
			return "Table";
		case ElementKind.u:
			return "TableCaption";
		case ElementKind.v:
			return "TableCell";
		case ElementKind.w:
			return "TableColumn";
		case ElementKind.x:
			return "TableDefinition";
		case ElementKind.y:
			return "TableRow";
		case ElementKind.z:
			return "Text";
		default:
			throw new ArgumentException();
		}
	}

	/// <summary>
	/// The lookup ignores case. A null name throws from ToLowerInvariant, and an unknown name throws
	/// ArgumentException.
	/// </summary>
	public static ElementKind FromName(string name)
	{
		string key;
		if ((key = name.ToLowerInvariant()) != null)
		{
			int num;
			// The dictionary is built on the first call, kept in NameMap.ForwardMap and reused by
			// every later call. Its keys are lowercase to match the key computed above.
			if (NameMap.ForwardMap == null)
			{
				// A capacity of 26 equals the number of entries, so the dictionary never has to
				// grow.
				NameMap.ForwardMap = new Dictionary<string, int>(26)
				{
					{
						"area",
						0
					},
					{
						"basefont",
						1
					},
					{
						"block",
						2
					},
					{
						"document",
						3
					},
					{
						"documenttitle",
						4
					},
					{
						"form",
						5
					},
					{
						"fragment",
						6
					},
					{
						"horizontalline",
						7
					},
					{
						"hyperlink",
						8
					},
					{
						"image",
						9
					},
					{
						"inline",
						10
					},
					{
						"list",
						11
					},
					{
						"listitem",
						12
					},
					{
						"map",
						13
					},
					{
						"null",
						14
					},
					{
						"option",
						15
					},
					{
						"propertycontainer",
						16
					},
					{
						"root",
						17
					},
					{
						"select",
						18
					},
					{
						"table",
						19
					},
					{
						"tablecaption",
						20
					},
					{
						"tablecell",
						21
					},
					{
						"tablecolumn",
						22
					},
					{
						"tabledefinition",
						23
					},
					{
						"tablerow",
						24
					},
					{
						"text",
						25
					}
				};
			}
			if (NameMap.ForwardMap.TryGetValue(key, out num))
			{
				// The stored number is the name's position in the list above and picks the enum
				// value in the same order.
				switch (num)
				{
				case 0:
					return ElementKind.a;
				case 1:
					return ElementKind.b;
				case 2:
					return ElementKind.c;
				case 3:
					return ElementKind.d;
				case 4:
					return ElementKind.e;
				case 5:
					return ElementKind.f;
				case 6:
					return ElementKind.g;
				case 7:
					return ElementKind.h;
				case 8:
					return ElementKind.i;
				case 9:
					return ElementKind.j;
				case 10:
					return ElementKind.k;
				case 11:
					return ElementKind.l;
				case 12:
					return ElementKind.m;
				case 13:
					return ElementKind.n;
				case 14:
					return ElementKind.o;
				case 15:
					return ElementKind.p;
				case 16:
					return ElementKind.q;
				case 17:
					return ElementKind.r;
				case 18:
					return ElementKind.s;
				case 19:
					return ElementKind.t;
				case 20:
					return ElementKind.u;
				case 21:
					return ElementKind.v;
				case 22:
					return ElementKind.w;
				case 23:
					return ElementKind.x;
				case 24:
					return ElementKind.y;
				case 25:
					return ElementKind.z;
				}
			}
		}
		// Reached when the lowered key is not in the dictionary.
		throw new ArgumentException();
	}
}
