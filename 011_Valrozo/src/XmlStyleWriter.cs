/*
 * Writes one styled item as XML. WriteMembers opens an outer element and adds identity, style and
 * tint attributes. It then nests two inner elements and appends a details element before closing.
 * Subclasses supply a kind code and type name and fill the virtual hooks, which run at fixed
 * points in that sequence. WriteTypeName writes a separate element for the kind itself, with
 * WriteBody as its hook.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;

using INT		= System.Int32;
using BYTE		= System.Byte;
using WORD		= System.UInt16;
using BOOL		= System.Boolean;
using UINT		= System.UInt32;
using LPCSTR	= System.String;
using LONGLONG	= System.Int64;

internal abstract class XmlStyleWriter : XmlTypeWriter
{
	internal abstract INT GetKindCode();
	internal abstract LPCSTR GetTypeName();

	internal XmlStyleWriter()
	{
	}

	internal virtual void CollectLines(List<LPCSTR> colStyle, ChartLayoutCore iParent)
	{
		// This first entry is always added, so with the base version the list is never empty and
		// the style attribute is always written.
		colStyle.Add("");

		PropertyStore colorInfo = iParent as PropertyStore;
		if(colorInfo == null) return;

		// Sources b and c add two more entries, d adds one, and any other source adds nothing.
		switch(colorInfo.Source())
		{
		case Pattern.b:
			colStyle.Add("" + ':' + "");
			colStyle.Add("" + ':' + "");
			return;

		case Pattern.c:
			colStyle.Add("" + ':' + "");
			colStyle.Add("" + ':' + "");
			return;

		case Pattern.d:
			colStyle.Add("" + ':' + "");
			return;
		}
	}

	internal override void WriteMembers(XmlWriter writer, ChartLayoutCore iParent, CommentsWriter iWorkbook)
	{
		if(writer == null) throw new ArgumentNullException("");
		if(iParent == null) throw new ArgumentNullException("");

		PropertyStore colorInfo		= iParent as PropertyStore;

		writer.WriteStartElement("", "");

		string id					= '#' + string.Format("", iParent.ea().y());
		string iIndex				= string.Format("", iParent.ew());
		writer.WriteAttributeString("", iIndex);

		writer.WriteAttributeString("", id);

		this.WriteStyleAttribute(writer, iParent);

		// The tint step uses colorInfo without a null check, so iParent must be a PropertyStore
		// here.
		if(colorInfo.Tint() != Color.Empty)
		{
			Color foreColor			= colorInfo.Tint();
			// Masking with 0xFFFFFF drops the alpha byte, so opaque red, ARGB 0xFFFF0000, becomes
			// 0xFF0000.
			int color = foreColor.ToArgb() & 0xFFFFFF;
			string strColor;
			strColor = color.ToString("");
			writer.WriteAttributeString("", "#" + strColor);
		}

		// WriteFooter runs while the outer start tag is still open and an attribute follows it. An
		// override may therefore write only attributes, because XmlWriter rejects an attribute
		// after child content.
		this.WriteFooter(writer, iParent);

		writer.WriteAttributeString("", "", "");

		this.WriteHeader(writer, iParent);

		writer.WriteStartElement("", "");

		this.WriteInnerStyleAttribute(writer, iParent);

		writer.WriteStartElement("");

		writer.WriteAttributeString("", "");

		this.WriteChildren(writer, iParent);

		writer.WriteEndElement();

		writer.WriteEndElement();

		// Details come after both inner elements are closed, as the outer element's last child.
		this.WriteDetails(writer, iParent);

		writer.WriteEndElement();
	}

	private void WriteDetails(XmlWriter writer, ChartLayoutCore iParent)
	{
		if(writer == null) throw new ArgumentNullException("");
		if(iParent == null) throw new ArgumentNullException("");

		writer.WriteStartElement("", "");
		writer.WriteAttributeString("", this.GetTypeName());

		// Both flags are written as the negation of what iParent returns.
		bool isFirstOff = !iParent.ef();
		writer.WriteElementString("", "", isFirstOff.ToString());

		bool isSecondOff = !iParent.ff();
		writer.WriteElementString("", "", isSecondOff.ToString());

		writer.WriteElementString("", "", XmlTypeWriter.BuildSignature(iParent));

		PropertyStore baseItemStyle = iParent as PropertyStore;

		// Mode and format are written only when they differ from ColumnKind2.e and Precision.Ones.
		// The enabled element is written only when IsEnabled is false.
		if(baseItemStyle.Mode() != ColumnKind2.e)
		{
			writer.WriteElementString("", "", NumberFormat2.a.a((INT)baseItemStyle.Mode()));
		}

		if(baseItemStyle.Format() != Precision.Ones)
		{
			writer.WriteElementString("", "", NumberFormat2.a.a((INT)baseItemStyle.Format()));
		}

		if(!baseItemStyle.IsEnabled())
		{
			writer.WriteElementString("", "", "");
		}

		this.WriteExtra(writer, iParent);

		writer.WriteEndElement();
	}

	internal virtual void WriteExtra(XmlWriter writer, ChartLayoutCore iParent)
	{
	}

	internal virtual void WriteChildren(XmlWriter writer, ChartLayoutCore iParent)
	{
	}

	internal void WriteEmptyNode(XmlWriter writer, ChartLayoutCore iParent)
	{
		writer.WriteStartElement("", "");
		writer.WriteAttributeString("", "");
		writer.WriteAttributeString("", "");
		writer.WriteAttributeString("", "");
		writer.WriteEndElement();
	}

	internal virtual void WriteHeader(XmlWriter writer, ChartLayoutCore iParent)
	{
	}

	private void WriteStyleAttribute(XmlWriter writer, ChartLayoutCore iParent)
	{
		if(writer == null) throw new ArgumentNullException("");
		if(iParent == null) throw new ArgumentNullException("");

		List<LPCSTR> colStyle	= new List<LPCSTR>();

		// WriteInnerStyleAttribute calls CollectLines again, so an override must give the same
		// result on each call for the two style attributes to match.
		this.CollectLines(colStyle, iParent);

		// The list can only be empty when an override skips the base entry, and then the attribute
		// is left out.
		if(colStyle.Count <= 0) return;

		string style = InteropHelpers.JoinWithSeparator("", colStyle);

		writer.WriteAttributeString("", style);
	}

	internal virtual void WriteFooter(XmlWriter writer, ChartLayoutCore iParent)
	{
	}

	internal override void WriteTypeName(XmlWriter writer, Type parent)
	{
		if(writer == null)
			throw new ArgumentNullException("");

		writer.WriteStartElement("", "");

		string id		= string.Format("", this.GetKindCode());
		writer.WriteAttributeString("", id);

		writer.WriteAttributeString("", "");

		writer.WriteAttributeString("", "", this.GetKindCode().ToString());

		writer.WriteAttributeString("", "");

		this.WriteBody(writer);

		writer.WriteEndElement();
	}

	internal virtual void WriteBody(XmlWriter writer)
	{
	}

	private void WriteInnerStyleAttribute(XmlWriter writer, ChartLayoutCore iParent)
	{
		if(writer == null) throw new ArgumentNullException("");
		if(iParent == null) throw new ArgumentNullException("");

		List<LPCSTR> colStyle	= new List<LPCSTR>();

		this.CollectLines(colStyle, iParent);

		if(colStyle.Count <= 0) return;

		LPCSTR style = InteropHelpers.JoinWithSeparator("", colStyle);

		writer.WriteAttributeString("", style);
	}
}
