/*
 * Chooses the writer for a drawing by its exact runtime type from a static table and falls back to
 * a new StreamXmlContent for any other type. Both methods forward their arguments unchanged to the
 * writer they choose.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal class SerializerDispatcher : XmlTypeWriter
{
	/// <summary>
	/// The writer instances here are created once and shared by all calls; lookup needs an exact
	/// type match, so subclasses get the fallback.
	/// </summary>
	private static Dictionary<Type, XmlTypeWriter> writers;

	static SerializerDispatcher()
	{
		writers = new Dictionary<Type, XmlTypeWriter>();
		writers.Add(typeof(CheckBoxItem), new WorkbookElementWriter());
		writers.Add(typeof(ChartItem), new XmlRecordWriter());
	}

	internal override void WriteMembers(
	  XmlWriter writer,
	  ChartLayoutCore drawing,
	  CommentsWriter context)
	{
		XmlTypeWriter markupWriter;
		if (!writers.TryGetValue(drawing.GetType(), out markupWriter))
		{
			markupWriter = new StreamXmlContent(null);
		}
		markupWriter.WriteMembers(writer, drawing, context);
	}

	internal override void WriteTypeName(XmlWriter writer, Type type)
	{
		XmlTypeWriter markupWriter;
		// Looks up the given type argument rather than a drawing's runtime type.
		if (!writers.TryGetValue(type, out markupWriter))
		{
			markupWriter = new StreamXmlContent(null);
		}
		markupWriter.WriteTypeName(writer, type);
	}
}
