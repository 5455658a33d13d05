using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// The graphics of a page, a header or footer, or a tiling brush's tile. Lists draw on it.
	/// </summary>
	public class PdfGraphics
	{
		private PageContext2 impl;

		internal PdfGraphics(PageContext2 impl)
		{
			this.impl = impl;
		}

		internal PageContext2 a()
		{
			return this.impl;
		}
	}

	/// <summary>
	/// An action a document runs when it opens or closes: a move to another page.
	/// </summary>
	public class PdfAction
	{
		private Action impl;

		public PdfAction(PdfNamedActionType type)
		{
			// The public names share the numbers of the navigation names.
			this.impl = new Action((PageNavigation)type);
		}

		internal Action GetImpl()
		{
			return this.impl;
		}
	}

	/// <summary>
	/// The outline (bookmarks) of a document.
	/// </summary>
	public class PdfOutline
	{
		private Document2 document;

		internal PdfOutline(Document2 document)
		{
			this.document = document;
		}
	}

	/// <summary>
	/// The catalog of a loaded document: the names of its form fields, and each field by name.
	/// </summary>
	public class PdfDocumentCatalog
	{
		private global::PdfDocument document;

		internal PdfDocumentCatalog(global::PdfDocument document)
		{
			this.document = document;
		}

		/// <summary>
		/// The full names of the form's fields.
		/// </summary>
		internal List<string> n()
		{
			return this.d().Names();
		}

		internal LoadedFieldList d()
		{
			return new LoadedFieldList(this.document);
		}
	}
}

/// <summary>
/// The fields of a loaded document's form, found by their full names.
/// </summary>
internal class LoadedFieldList
{
	private PdfDocument document;
	private Dictionary<string, PdfDictionary> fields = new Dictionary<string, PdfDictionary>();
	private List<string> names = new List<string>();

	public LoadedFieldList(PdfDocument document)
	{
		this.document = document;
		PdfDictionary form = PdfHelpers.CastAs<PdfDictionary>(document.af().i("AcroForm"));
		PdfArray list = form == null ? null : PdfHelpers.CastAs<PdfArray>(form.i("Fields"));
		if (list != null)
		{
			Collect(list, null, 0);
		}
	}

	private void Collect(PdfArray list, string prefix, int depth)
	{
		foreach (ContentEntry entry in list)
		{
			PdfDictionary field = PdfHelpers.CastAs<PdfDictionary>(entry);
			if (field == null || depth > 32)
			{
				continue;
			}
			ByteEncoding title = PdfHelpers.CastAs<ByteEncoding>(field.i("T"));
			string name = title == null ? prefix : (prefix == null ? title.h() : prefix + "." + title.h());
			PdfArray kids = PdfHelpers.CastAs<PdfArray>(field.i("Kids"));
			bool hasFieldKids = false;
			if (kids != null)
			{
				foreach (ContentEntry kid in kids)
				{
					PdfDictionary kidField = PdfHelpers.CastAs<PdfDictionary>(kid);
					hasFieldKids |= kidField != null && kidField.j("T");
				}
			}
			if (hasFieldKids)
			{
				Collect(kids, name, depth + 1);
			}
			else if (name != null && !fields.ContainsKey(name))
			{
				fields[name] = field;
				names.Add(name);
			}
		}
	}

	internal List<string> Names()
	{
		return names;
	}

	/// <summary>
	/// The field with a full name: a text field for /FT /Tx, a choice list for /Ch, otherwise
	/// the plain loaded field; null when there is none.
	/// </summary>
	public ControlBase b(string name)
	{
		PdfDictionary field;
		if (!fields.TryGetValue(name, out field))
		{
			return null;
		}
		PdfName type = FormWidgetBase.a(field, document.ak(), "FT", true) as PdfName;
		FormWidgetBase control;
		if (type != null && type.c() == "Tx")
		{
			control = new TextFieldWidget(field, document.ak());
		}
		else if (type != null && type.c() == "Ch")
		{
			control = new SelectList(field, document.ak());
		}
		else
		{
			control = new FormWidgetBase(field, document.ak());
		}
		control.SetPage(document.GetPages().GetCount() > 0 ? document.GetPages().GetItem(0) : null);
		return control;
	}
}
