/*
 * Writes an object as XML to an XmlWriter, with a Document2 passed alongside.
 */
using System.Xml;

namespace Valrozo.Documents.Xls
{
    internal interface IXmlWritable
    {
        void WriteXml(XmlWriter writer, Document2 document);
    }
}
