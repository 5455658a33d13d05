/*
 * Writes a picture drawing as XML and stores its image in the document package. WriteMembers opens
 * an element with the drawing's identifier, a fill reference and a size style taken from the
 * image, then nests a child whose attribute is a relationship key. StoreImage produces that key by
 * saving the image as PNG into the package and registering the saved path in the context's VML
 * relations. WriteTypeName writes a separate, fixed type definition whose formula list comes from
 * the twelve strings set once in the static constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

internal class ImageElementSerializer : XmlTypeWriter
{
	/// <summary>
	/// Filled once by the static constructor and shared by every instance; WriteTypeName writes one
	/// child element per entry, in array order.
	/// </summary>
	private static string[] formulaValues;

	static ImageElementSerializer()
	{
		int key = 5;
		formulaValues = new string[]
		{
			Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), Module.Decode("", key),
			Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), Module.Decode("", key),
			Module.Decode("", key), Module.Decode("", key), Module.Decode("", key), Module.Decode("", key)
		};
	}

	/// <summary>
	/// Validates its arguments, opens the drawing's element, writes three attributes, then nests
	/// the image reference from WriteImageData before closing the element.
	/// </summary>
	internal override void WriteMembers(
	  XmlWriter writer,
	  ChartLayoutCore drawing,
	  CommentsWriter context)
	{
		int key = 9;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (drawing == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		// The fill reference is "#" followed by a value formatted from drawing.ea().y().
		string fillRef = "#" + string.Format(Module.Decode("", key), drawing.ea().y());
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), drawing.d());
		writer.WriteAttributeString(Module.Decode("", key), fillRef);
		// This cast throws InvalidCastException unless the drawing is a CaptureBuffer, so only
		// picture drawings get past here.
		CaptureBuffer picture = (CaptureBuffer)drawing;
		Image image = picture.u();
		picture.e9().n();
		// Both size values come from the image dimensions, each converted from the base unit with
		// MeasureUnit.g before formatting.
		string style = string.Format(
			Module.Decode("", key),
			UnitConversion.Instance.FromBaseUnit(image.Width, MeasureUnit.g),
			UnitConversion.Instance.FromBaseUnit(image.Height, MeasureUnit.g));
		writer.WriteAttributeString(Module.Decode("", key), style);
		// The child is written before WriteEndElement so that it nests inside this element.
		WriteImageData(writer, drawing, context);
		writer.WriteEndElement();
	}

	private void WriteImageData(XmlWriter writer, ChartLayoutCore drawing, CommentsWriter context)
	{
		int key = 15;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (drawing == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		// Storing the image happens here as a side effect, while the child element is open; the
		// returned key becomes the attribute value.
		string relationId = StoreImage(drawing, context);
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), relationId);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Saves the drawing's image as PNG through the package and returns a new relationship key that
	/// points at the saved path.
	/// </summary>
	private string StoreImage(ChartLayoutCore drawing, CommentsWriter context)
	{
		int key = 11;
		if (drawing == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		CaptureBuffer picture = drawing as CaptureBuffer;
		Image image = picture.u();
		DocumentPackage package = context.PackageContext();
		context.PackageContext().b(ImageFormat.Png);
		ItemRegistry relations = context.VmlRelations();
		// The returned path is stored with a leading "/" in the relationship descriptor.
		string imagePath = package.SaveImageAs(image, ImageFormat.Png, null);
		// The same key is registered with the descriptor and returned to the caller, which ties
		// the written attribute to the stored image.
		string fileRef = relations.GenerateKey();
		relations.a(fileRef, new Descriptor("/" + imagePath, Module.Decode("", key)));
		return fileRef;
	}

	/// <summary>
	/// Writes one fixed element tree whose content does not depend on any drawing; every inner
	/// start element is closed before the outer one.
	/// </summary>
	internal override void WriteTypeName(XmlWriter writer, Type type)
	{
		int key = 9;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		// The number 75 is written both through this format string and as its own attribute value
		// below.
		string size = string.Format(Module.Decode("", key), 75);
		writer.WriteAttributeString(Module.Decode("", key), size);
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), 75.ToString());
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		// One child element per formulaValues entry, so the output holds twelve of them.
		int count = formulaValues.Length;
		for (int index = 0; index < count; index++)
		{
			writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), formulaValues[index]);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key));
		writer.WriteEndElement();
		// Closes the outermost element, the first one opened in this method.
		writer.WriteEndElement();
	}
}
