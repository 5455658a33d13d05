using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Namespace of an element written by the barcode XML writer; both kinds write the
    /// barcode elements without a namespace URI.
    /// </summary>
    internal enum XmlNodeKind
    {
        c,
        Element
    }

    /// <summary>
    /// Writes barcode objects as XML, one element per property.
    /// </summary>
    internal sealed class XmlBarcodeWriter : IDisposable
    {
        private XmlWriter writer;

        internal XmlBarcodeWriter(StringBuilder builder)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            writer = XmlWriter.Create(builder, settings);
        }

        internal XmlBarcodeWriter(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            settings.CloseOutput = false;
            writer = XmlWriter.Create(stream, settings);
        }

        internal void WriteStartElement(string name)
        {
            writer.WriteStartElement(name);
        }

        internal void WriteEndElement()
        {
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element holding the value as text (invariant culture); a null value writes an
        /// empty element.
        /// </summary>
        internal void WriteElementObject(XmlNodeKind kind, string name, object value)
        {
            writer.WriteStartElement(name);
            if (value != null)
                writer.WriteString(FormatValue(value));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the text value of the element that is open.
        /// </summary>
        internal void WriteTag(string value, string name)
        {
            writer.WriteString(value);
        }

        private static string FormatValue(object value)
        {
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            if (writer != null)
            {
                writer.Flush();
                ((IDisposable)writer).Dispose();
                writer = null;
            }
        }
    }
}
