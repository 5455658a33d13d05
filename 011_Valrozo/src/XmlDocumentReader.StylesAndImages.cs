/*
 * Walks the child elements of a worksheet part and dispatches each one by local name to a reader
 * that applies it to the Worksheet or to the object returned by its GetClipperAccess. One kind of
 * element is instead copied verbatim into an in-memory UTF-8 buffer under a single root element.
 * The remaining methods are those readers and their helpers. ReadSection and ReadStyleAttributes
 * fill a BoolTarget from nested elements and attributes, ReadBounds and ReadStringList parse small
 * child lists, ReadEntries2 binds a range and ReadLayout sets format flags. LoadImageAttribute
 * builds a background bitmap from a package entry and then removes the entry and its relationship.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

internal partial class XmlDocumentReader
    {

        /// <summary>
        /// The stream argument is replaced, not reused: the caller's reference receives a new
        /// buffer holding only the copied nodes. path is handed on to the image and palette
        /// readers, and items goes to ReadElementValue.
        /// </summary>
        private void CaptureSubtree(XmlReader reader, Worksheet sheet, ref MemoryStream stream, string path, Dictionary<string, object> items)
        {
            stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
            // All copied nodes go under this single root with prefix tm, so the buffer forms one
            // well-formed document whether several nodes are copied or none.
            writer.WriteStartElement("tm", Module.Decode("", 3));
            // The loop stops on the parent's end tag without consuming it, or at the end of input;
            // every handler below must move the reader past its element or the same element would
            // be dispatched again.
            while (!reader.EOF && reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }
                string name = reader.LocalName;
                if (name == Module.Decode("", 3))
                {
                    this.ReadItems(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    // This element is discarded together with its whole subtree.
                    reader.Skip();
                }
                else if (name == "stroke")
                {
                    this.ReadNamedValue(reader, sheet);
                }
                else if (name == "line")
                {
                    this.ReadAlternateValue(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadElementValue(reader, sheet, items);
                }
                else if (name == Module.Decode("", 3))
                {
                    // WriteNode copies the element with its subtree into the buffer and leaves the
                    // reader after it; false means default attributes from a DTD or schema are not
                    // added.
                    writer.WriteNode(reader, false);
                }
                else if (name == "image")
                {
                    LoadImageAttribute(reader, sheet, path);
                }
                else if (name == "oval")
                {
                    this.ReadDocument(reader, sheet);
                }
                else if (name == "shadow")
                {
                    this.ReadEntries2(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadEntryBlock(reader, sheet);
                }
                else if (name == "shape")
                {
                    this.ReadBoolValue(reader, sheet.GetClipperAccess());
                }
                else if (name == "polyline")
                {
                    // Several branches cast the object from GetClipperAccess to different types,
                    // so it must implement IChartOptions and be a PageSetup for those branches;
                    // otherwise the cast throws InvalidCastException.
                    this.ReadDoubleAttributes(reader, (IChartOptions)sheet.GetClipperAccess());
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadSection(reader, sheet.GetClipperAccess());
                }
                else if (name == "imagedata")
                {
                    this.ReadFieldValues(reader, (PageSetup)sheet.GetClipperAccess());
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadRangeInfo(reader, sheet);
                }
                else if (name == "shapetype")
                {
                    this.ReadRgbValue(reader, sheet);
                }
                else if (name == "path")
                {
                    this.ReadEntries(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadSectionHeader(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    this.ReadFlags(reader, sheet);
                }
                else if (name == Module.Decode("", 3))
                {
                    this.CaptureNode(reader, sheet);
                }
                else if (name == "group")
                {
                    this.ReadPaletteSection(reader, sheet, path);
                }
                else
                {
                    reader.Skip();
                }
            }
            // Closing the root, flushing and rewinding let the caller read the buffer from the
            // start; the writer is flushed rather than closed because closing an XmlTextWriter
            // also closes the stream it writes to.
            writer.WriteEndElement();
            writer.Flush();
            stream.Position = 0L;
        }

        /// <summary>
        /// Only attributes are read; the reader is left on the last attribute found, or on the
        /// element if none matched, so the caller must advance it.
        /// </summary>
        private void ReadStyleAttributes(XmlReader reader, BoolTarget target)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            // Name includes any prefix, so unlike the LocalName checks elsewhere the element must
            // carry the expected prefix.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != Module.Decode("", 3))
            {
                throw new XmlException();
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                string stage = reader.Value;
                // The attribute text goes through the shared StageConverter instance, and the
                // result is cast to Stage.
                target.SetStage((Stage)StageConverter.Instance.Convert(stage));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                // XmlConvert.ToByte accepts 0 to 255 and throws OverflowException outside that
                // range; ToUInt16 below likewise allows 0 to 65535.
                target.SetLevel(XmlConvert.ToByte(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                target.SetOption(XmlConvert.ToBoolean(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                target.SetCount(XmlConvert.ToUInt16(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                target.SetHidden(XmlConvert.ToBoolean(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                // SetOption is called with a ushort here and with a bool above, so two different
                // overloads receive the two attributes.
                target.SetOption(XmlConvert.ToUInt16(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                target.SetLocked(XmlConvert.ToBoolean(reader.Value));
            }
            if (reader.MoveToAttribute(Module.Decode("", 3)))
            {
                string step = reader.Value;
                target.SetStep((Step)StepConverter.Instance.Convert(step));
            }
        }

        private void ReadSection(XmlReader reader, BoolTarget target)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            // The reader is moved back to the element so that IsEmptyElement describes the
            // element; an empty element leaves target untouched.
            reader.MoveToElement();
            if (reader.IsEmptyElement)
            {
                return;
            }
            reader.Read();
            // The loop advances with Read after every node, so handlers are expected to leave the
            // reader on their element; it ends on the parent's end tag without consuming it.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    if (name == "ext")
                    {
                        ReadStyleAttributes(reader, target);
                    }
                    else if (name == Module.Decode("", 6))
                    {
                        this.ReadBoolValue(reader, target);
                    }
                    else
                    {
                        // Any other child element name stops the whole read with
                        // NotSupportedException carrying that name.
                        throw new NotSupportedException(reader.Name);
                    }
                }
                reader.Read();
            }
        }

        private Rectangle ReadBounds(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            Rectangle rectangle = default(Rectangle);
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }
                string localName = reader.LocalName;
                // ReadElementContentAsString returns the text and moves past the element, which is
                // why each branch continues without another Read.
                string value = reader.ReadElementContentAsString();
                if (localName == "left")
                {
                    rectangle.X = XmlConvert.ToInt32(value);
                    continue;
                }
                // right and bottom are stored directly as Width and Height, not as differences:
                // left 2 and right 10 give X 2 and Width 10.
                if (localName == "right")
                {
                    rectangle.Width = XmlConvert.ToInt32(value);
                    continue;
                }
                if (localName == "top")
                {
                    rectangle.Y = XmlConvert.ToInt32(value);
                    continue;
                }
                if (localName == "bottom")
                {
                    rectangle.Height = XmlConvert.ToInt32(value);
                    continue;
                }
                // Property1 and Property2 are decimal values scaled by 1000 and truncated toward
                // zero, so 1.2345 becomes 1234. They write the same X and Y as left and top, so
                // whichever element comes later wins.
                if (localName == "Property1")
                {
                    rectangle.X = (int)(XmlConvert.ToDouble(value) * 1000.0);
                    continue;
                }
                if (localName == "Property2")
                {
                    rectangle.Y = (int)(XmlConvert.ToDouble(value) * 1000.0);
                    continue;
                }
                // Any other element name aborts with XmlException.
                throw new XmlException(Module.Decode("", 6));
            }
            // The end tag is consumed so the caller continues at the next sibling.
            reader.Read();
            return rectangle;
        }

        private double ReadDoubleAttribute(XmlReader reader, string name)
        {
            // A missing attribute yields NaN rather than an exception, so absence can be told
            // apart with double.IsNaN; when the attribute is found, the reader is left on it.
            if (!reader.MoveToAttribute(name))
            {
                return double.NaN;
            }
            return XmlConvert.ToDouble(reader.Value);
        }


        private List<string> ReadStringList(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            List<string> list = default(List<string>);
            // The reader must be on a formulas element, and each f child adds its text to the list
            // in document order.
            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new XmlException();
            }
            if (reader.LocalName != "formulas")
            {
                throw new XmlException();
            }
            list = new List<string>();
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "f")
                {
                    // ReadElementContentAsString moves past the f element, so the loop continues
                    // without Read; every other node is passed with a single Read.
                    list.Add(reader.ReadElementContentAsString());
                    continue;
                }
                reader.Read();
            }
            // Consumes the formulas end tag.
            reader.Read();
            return list;
        }

        public void ReadEntries2(XmlReader reader, Worksheet sheet)
        {
            #region Validation

            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            if (sheet == null)
                throw new ArgumentNullException(nameof(sheet));

            #endregion Validation

            DataBinding binding;
            // IsEmptyElement is captured before MoveToAttribute, because once the reader sits on
            // an attribute it no longer reports the element as empty.
            bool isEmptyElement = reader.IsEmptyElement;
            binding = sheet.DataBinding();

            #region Attributes

            if (reader.MoveToAttribute("on"))
            {
                Bounds bounds = ParseArea(reader.Value);
                // Each parsed bound is shifted by 1 before the range lookup, in the order top,
                // left, bottom, right: Top 0, Left 0, Bottom 4, Right 2 gives GetRangeByBounds(1,
                // 1, 5, 3).
                binding.SetRange(sheet.GetRangeByBounds(bounds.Top + 1, bounds.Left + 1, bounds.Bottom + 1, bounds.Right + 1));
            }

            #endregion Attributes

            if (isEmptyElement)
            {
                // An empty element has no children, so Skip consumes it and the method returns.
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // wrap children go to ReadEntry and are then passed by Skip like every other
                // child, so ReadEntry must leave the reader on the child it was given.
                if (reader.LocalName == "wrap")
                {
                    this.ReadEntry(reader, binding);
                }

                reader.Skip();
            }

            // Skip passes the end tag so the caller resumes at the next sibling.
            reader.Skip();
        }

        private void ReadLayout(XmlReader reader, CellFormat6 format)
        {
            TypedValue value;
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            if (format == null)
            {
                throw new ArgumentNullException(nameof(format));
            }
            // Enabled and Visible are set to true first, so a missing attribute means true; the
            // first attribute below can only confirm Visible or turn it off.
            format.SetEnabled(true);
            format.SetVisible(true);
            if (reader.MoveToAttribute(Module.Decode("", 10)))
            {
                format.SetVisible(XmlConvert.ToBoolean(reader.Value));
            }
            if (reader.MoveToAttribute("NoHref"))
            {
                format.SetNoHref(XmlConvert.ToBoolean(reader.Value));
            }
            if (reader.MoveToAttribute("frame"))
            {
                format.SetFrame(XmlConvert.ToInt32(reader.Value));
            }
            if (reader.MoveToAttribute("bwMode"))
            {
                // bwMode fills the format's typed value: its body becomes Auto2, its kind Defined,
                // and its number the parsed double.
                value = format.GetValue();
                value.Body = Message2.Auto2;
                value.Kind = ItemStatus.Defined;
                value.Number = XmlConvert.ToDouble(reader.Value);
            }
        }

        private void LoadImageAttribute(XmlReader reader, Worksheet sheet, string path)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            if (sheet == null)
            {
                throw new ArgumentNullException(nameof(sheet));
            }
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            // The image is found through a relationship id in a namespace-qualified attribute;
            // without it nothing is loaded and the element is only skipped.
            if (reader.MoveToAttribute(Module.Decode("", 10), Module.Decode("", 10)))
            {
                string relationId = reader.Value;
                CommentsWriter comments = sheet.GetCommentsWriter();
                ItemRegistry relations = comments.DrawingRelations();
                // The id is resolved to a descriptor through the sheet's drawing relations, and
                // the package opens the matching entry relative to path.
                Descriptor descriptor = relations.GetItem(relationId);
                DocumentPackage package = comments.PackageContext();
                ZipEntry entry = package.OpenEntry(descriptor, path);
                // The entry's data stream must be a MemoryStream, and its bytes are copied to a
                // new stream. That stream is never disposed here, which fits the GDI+ rule that
                // the stream behind an Image stays open for the image's lifetime.
                Stream stream = new MemoryStream();
                ((MemoryStream)entry.DataStream).WriteTo(stream);
                ((PageSetup)sheet.GetClipperAccess()).Background = (Bitmap)Image.FromStream(stream);
                // The relationship and the package entry are removed only after the bitmap is
                // built, since both the descriptor lookup and the entry read need them.
                relations.Remove(relationId);
                package.Storage.Remove(entry.FileName);
            }
            // Skip consumes the element whether or not an image was loaded.
            reader.Skip();
        }
    }
