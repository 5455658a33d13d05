using System;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Base of complex property values (style, type, label, border...) that report their changes
    /// and write themselves as one XML element.
    /// </summary>
    [Serializable]
    public abstract class CustomProperty
    {
        /// <summary>
        /// Raised when a value of this property changes.
        /// </summary>
        public event CustomPropertyChangedDelegate OnChange;

        internal void SetFieldValue<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        internal void Changed()
        {
            CustomPropertyChangedDelegate handler = OnChange;
            if (handler != null)
                handler(this);
        }

        internal void WriteToXml(XmlBarcodeWriter writer, string xmlElementName)
        {
            writer.WriteStartElement(xmlElementName);
            WriteElementsToXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the element the reader stands on: its text goes to ReadTextValueFromXml, each child
        /// element to TryReadElementFromXml (unknown ones are skipped).
        /// </summary>
        internal void LoadFromXml(XmlBarcodeReader reader, string xmlElementName)
        {
            if (reader.FindElement() != xmlElementName)
                throw new System.Xml.XmlException("Element '" + xmlElementName + "' expected.");
            reader.ReadChildren(delegate(string name) { return TryReadElementFromXml(reader); },
                delegate { ReadTextValueFromXml(reader); });
        }

        internal virtual void WriteElementsToXml(XmlBarcodeWriter writer)
        {
        }

        internal virtual bool TryReadElementFromXml(XmlBarcodeReader reader)
        {
            return false;
        }

        internal virtual void ReadTextValueFromXml(XmlBarcodeReader reader)
        {
            reader.ReadTextValue();
        }
    }
}
