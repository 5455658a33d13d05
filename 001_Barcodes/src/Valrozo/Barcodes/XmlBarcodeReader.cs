using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Reads the XML written by XmlBarcodeWriter.
    /// </summary>
    internal sealed class XmlBarcodeReader
    {
        private readonly XmlReader reader;

        internal XmlBarcodeReader(TextReader textReader)
        {
            reader = XmlReader.Create(textReader, CreateSettings());
            reader.MoveToContent();
        }

        internal XmlBarcodeReader(Stream stream)
        {
            reader = XmlReader.Create(stream, CreateSettings());
            reader.MoveToContent();
        }

        private static XmlReaderSettings CreateSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreProcessingInstructions = true;
            return settings;
        }

        /// <summary>
        /// Name of the element the reader stands on, or null when it stands on no element.
        /// </summary>
        internal string FindElement()
        {
            return reader.NodeType == XmlNodeType.Element ? reader.LocalName : null;
        }

        /// <summary>
        /// Reads the text of the current element and moves past it.
        /// </summary>
        internal string ReadElementString()
        {
            return reader.ReadElementContentAsString();
        }

        /// <summary>
        /// Reads the text of the current element as a T (enum name or invariant value).
        /// </summary>
        internal T ReadElementObject<T>()
        {
            string text = ReadElementString();
            if (typeof(T).IsEnum)
                return (T)Enum.Parse(typeof(T), text, true);
            if (typeof(T) == typeof(string))
                return (T)(object)text;
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        /// <summary>
        /// Reads a text node inside the current element.
        /// </summary>
        internal string ReadTextValue()
        {
            return reader.ReadContentAsString();
        }

        /// <summary>
        /// Walks the children of the current element: each child element goes to onElement (one
        /// that returns false is skipped), text to onText; ends past the element's end tag.
        /// </summary>
        internal void ReadChildren(Func<string, bool> onElement, Action onText = null)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (!onElement(reader.LocalName))
                        reader.Skip();
                }
                else if (onText != null && (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA))
                    onText();
                else
                    reader.Read();
            }
            if (reader.NodeType == XmlNodeType.EndElement)
                reader.ReadEndElement();
        }
    }
}
