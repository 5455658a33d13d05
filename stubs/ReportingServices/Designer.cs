// STAND-IN for the Report Designer's extension surface (Microsoft.ReportingServices.Designer,
// namespace Microsoft.ReportDesigner): only what the barcode designer item calls. The designer base
// is a Component (sited by the host) that stores the item's size and custom properties; BeginEdit only
// counts its calls and Invalidate does nothing, as no design surface is here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Microsoft.ReportDesigner
{
    public abstract class CustomReportItemDesigner : Component
    {
        public virtual ItemSize DefaultSize
        {
            get { return null; }
        }

        /// <summary>The item's size in pixels on the design surface.</summary>
        public float Width { get; set; }
        public float Height { get; set; }

        public IDictionary<string, string> CustomProperties { get; } = new Dictionary<string, string>();

        public int EditCount { get; private set; }

        public virtual void Draw(Graphics g, ReportItemDrawParams dp)
        {
        }

        public virtual void InitializeNewComponent()
        {
        }

        public virtual void OnDragEnter(DragEventArgs e)
        {
        }

        public virtual void OnDragOver(DragEventArgs e)
        {
        }

        public virtual void OnDragDrop(DragEventArgs e)
        {
        }

        public void BeginEdit()
        {
            EditCount++;
        }

        public void Invalidate()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CustomReportItemAttribute : Attribute
    {
        public CustomReportItemAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class ReportItemDrawParams
    {
    }

    public class ItemSize
    {
        public ItemSize(ReportSize width, ReportSize height)
        {
            Width = width;
            Height = height;
        }

        public ReportSize Width { get; }
        public ReportSize Height { get; }
    }

    /// <summary>Data dragged from the designer's panes onto an item.</summary>
    public interface IReportItemDataObject
    {
    }

    public interface IFieldsDataObject : IReportItemDataObject
    {
        Field[] Fields { get; }
    }

    public class Field
    {
        public Field(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Microsoft.ReportDesigner.Design
{
    // The designer files import this namespace; none of its types is called.
    internal static class NamespaceHolder
    {
    }
}

namespace Microsoft.ReportingServices.Interfaces
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizedNameAttribute : Attribute
    {
        public LocalizedNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Microsoft.ReportingServices.RdlObjectModel
{
    public enum SizeTypes
    {
        Point
    }

    public struct ReportSize
    {
        public ReportSize(double value, SizeTypes type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public SizeTypes Type { get; }
    }
}
