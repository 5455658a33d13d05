/*
 * Base class for fields that load one text element into a property bag through ParseValue and
 * write it back through FormatValue. Subclasses must supply ParseValue and may override
 * FormatValue, which defaults to ToString.
 */
using System;

[Serializable]
internal abstract class TypedFieldBase : BarcodeItem
{
	internal abstract object ParseValue(string text);

	internal TypedFieldBase(string name, string uri) : base(name, uri)
	{
		this.isRequired = false;
	}

	/// <summary>
	/// Leaves isRequired at its default of false, the same value the two-argument constructor sets
	/// explicitly.
	/// </summary>
	internal TypedFieldBase(string name, string uri, ItemKind kind) : base(name, uri, kind)
	{
	}

	internal TypedFieldBase(string name, string uri, ItemKind kind, bool isRequired) : this(name, uri, kind)
	{
		this.isRequired = isRequired;
	}

	internal override void LoadValue(BarcodeReader2 reader, PropertyBag properties)
	{
		string text = reader.ReadElementValue(PropertyCategory.Default, this.GetXmlElementName());
		// Null or empty text leaves the bag without an entry rather than parsing it.
		if (!string.IsNullOrEmpty(text))
		{
			properties.SetValue(this, this.ParseValue(text));
		}
	}

	internal virtual string FormatValue(object value)
	{
		return value.ToString();
	}

	internal override void SaveValue(BarcodeWriter writer, PropertyBag properties, bool includeEmpty)
	{
		object value = properties.GetValue(this);
		// A null value writes no element at all.
		if (value != null)
		{
			writer.WriteStartElement(PropertyCategory.Default, this.GetXmlElementName());
			writer.WriteValue(this.FormatValue(value), this.GetUri());
			writer.WriteEndElement();
		}
	}

	internal override bool IsRequired()
	{
		return this.isRequired;
	}

	private bool isRequired;
}
