using System;
using System.Xml;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Base of objects whose properties live in a property bag described by a schema.
    /// </summary>
    [Serializable]
    public abstract class ObjectBase
    {
        private readonly PropertySet propertyBag = new PropertySet();

        internal PropertySet PropertyBag
        {
            get { return propertyBag; }
        }

        internal ObjectSchema Schema
        {
            get { return GetSchema(); }
        }

        internal object this[PropertyDefinition definition]
        {
            get { return propertyBag[definition]; }
            set { propertyBag[definition] = value; }
        }

        internal bool Contains(PropertyDefinition definition)
        {
            return propertyBag.IsValueSet(definition);
        }

        /// <summary>
        /// Validates the object.
        /// </summary>
        public virtual void Validate()
        {
        }

        internal abstract ObjectSchema GetSchema();

        internal virtual void InternalLoad(PropertySet propertySet)
        {
        }

        internal virtual string GetXmlElementNameOverride()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Writes one element named by GetXmlElementNameOverride holding every set property of the schema.
        /// </summary>
        internal virtual void WriteToXml(XmlBarcodeWriter writer)
        {
            writer.WriteStartElement(GetXmlElementNameOverride());
            foreach (PropertyDefinition definition in Schema)
            {
                object value = propertyBag.GetValue(definition);
                if (value != null)
                    definition.WriteValue(writer, value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the element written by WriteToXml; elements the schema does not know are skipped.
        /// </summary>
        internal virtual void ReadFromXml(XmlBarcodeReader reader)
        {
            string root = reader.FindElement();
            if (root != GetXmlElementNameOverride())
                throw new XmlException("Element '" + GetXmlElementNameOverride() + "' expected.");
            reader.ReadChildren(delegate(string name)
            {
                PropertyDefinition definition;
                if (!Schema.TryGetProperty(name, out definition))
                    return false;
                propertyBag.SetValue(definition, definition.ReadValue(reader));
                return true;
            });
            InternalLoad(propertyBag);
        }
    }
}
