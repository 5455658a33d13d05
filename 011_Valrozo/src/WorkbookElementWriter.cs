/*
 * Overrides the XmlStyleWriter hooks to write one CheckBoxItem. WriteExtra emits a run of simple
 * child elements. WriteChildren writes one element built from the first visual element of the
 * item's worksheet part. WriteFooter adds two attributes to the element already open. The header
 * and body hooks write nothing.
 */
using System;
using System.Xml;

#nullable enable

internal class WorkbookElementWriter : XmlStyleWriter
{
	internal override void WriteExtra(XmlWriter writer, ChartLayoutCore layout)
	{
		int key = 0;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (layout == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		// Callers must pass a CheckBoxItem here: for any other type the as-cast yields null and
		// the call to l below cannot run.
		CheckBoxItem item = layout as CheckBoxItem;
		writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		int num = (int)item.l();
		// A zero code is left out entirely rather than written as 0.
		if (num != 0)
		{
			writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), num.ToString());
		}
		writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), string.Empty);
		string text = item.n();
		if (text != null)
		{
			writer.WriteElementString(Module.Decode("", key), Module.Decode("", key), text);
		}
	}

	internal override void WriteChildren(XmlWriter writer, ChartLayoutCore layout)
	{
		int key = 10;
		CheckBoxItem item = (CheckBoxItem)layout;
		IWorksheetPart part = item.o();
		string name = part.Name;
		// A null or empty name writes nothing, not even the start element.
		if (name == null || name.Length <= 0)
		{
			return;
		}
		IVisualElement element = part.Fetch(0);
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), element.Title());
		// The weight is multiplied by 20 before it is written, so 11.5 is written as 230.
		double weight = element.Weight() * 20.0;
		writer.WriteAttributeString(Module.Decode("", key), weight.ToString());
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteString(name);
		writer.WriteEndElement();
	}

	private void WriteHeaderStart(XmlWriter writer, ChartLayoutCore layout)
	{
	}

	internal override void WriteHeader(XmlWriter writer, ChartLayoutCore layout)
	{
		this.WriteHeaderStart(writer, layout);
		this.WriteHeaderEnd(writer, layout);
	}

	internal override void WriteFooter(XmlWriter writer, ChartLayoutCore layout)
	{
		int key = 1;
		// XmlWriter accepts attributes only while a start tag is still open, so this must run
		// right after that element's start is written.
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
	}

	internal override void WriteBody(XmlWriter writer)
	{
	}

	private void WriteHeaderEnd(XmlWriter writer, ChartLayoutCore layout)
	{
	}

	internal override int GetKindCode()
	{
		return 201;
	}

	internal override string GetTypeName()
	{
		int key = 5;
		return Module.Decode("", key);
	}

	public WorkbookElementWriter()
	{
	}
}
