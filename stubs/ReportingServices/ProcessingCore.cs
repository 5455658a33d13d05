// STAND-IN for the report processor's object model (Microsoft.ReportingServices.ProcessingCore,
// namespace Microsoft.ReportingServices.OnDemandReportRendering): only what the barcode report item
// calls. The host (a test or the example) builds the item with its size, custom properties and
// tooltip; the item creates its Image definition and fills the image instance. Nothing is rendered
// here.
using System.Collections.Generic;

[assembly: System.CLSCompliant(true)]

namespace Microsoft.ReportingServices.OnDemandReportRendering
{
    public interface ICustomReportItem
    {
        void GenerateReportItemDefinition(CustomReportItem cri);
        void EvaluateReportItemInstance(CustomReportItem cri);
    }

    public class ReportItem
    {
    }

    public class CustomReportItem : ReportItem
    {
        public CustomReportItem(string name, ReportSize width, ReportSize height, CustomPropertyCollection customProperties, string toolTip)
        {
            Name = name;
            Width = width;
            Height = height;
            CustomProperties = customProperties;
            ToolTip = new ReportStringProperty(toolTip);
        }

        public string Name { get; }
        public ReportSize Width { get; }
        public ReportSize Height { get; }
        public CustomPropertyCollection CustomProperties { get; }
        public ReportStringProperty ToolTip { get; }
        public ReportItem GeneratedReportItem { get; private set; }

        public void CreateCriImageDefinition()
        {
            GeneratedReportItem = new Image();
        }
    }

    public class Image : ReportItem
    {
        public ImageInstance ImageInstance { get; } = new ImageInstance();
    }

    public class ImageInstance
    {
        public byte[] ImageData { get; set; }
        public string MIMEType { get; set; }
        public string Bookmark { get; set; }
        public string ToolTip { get; set; }
    }

    public class ReportSize
    {
        private readonly double inches;

        public ReportSize(double inches)
        {
            this.inches = inches;
        }

        public double ToInches()
        {
            return inches;
        }
    }

    public class ReportStringProperty
    {
        public ReportStringProperty(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class ReportVariantProperty
    {
        public ReportVariantProperty(bool isExpression, object value)
        {
            IsExpression = isExpression;
            Value = value;
        }

        public bool IsExpression { get; }
        public object Value { get; }
    }

    /// <summary>A custom property of the definition: a constant, or an expression with its value for this instance.</summary>
    public class CustomProperty
    {
        public CustomProperty(string name, object value)
            : this(name, new ReportVariantProperty(false, value), value)
        {
        }

        public CustomProperty(string name, string expression, object instanceValue)
            : this(name, new ReportVariantProperty(true, expression), instanceValue)
        {
        }

        private CustomProperty(string name, ReportVariantProperty value, object instanceValue)
        {
            Name = name;
            Value = value;
            Instance = new CustomPropertyInstance(instanceValue);
        }

        public string Name { get; }
        public ReportVariantProperty Value { get; }
        public CustomPropertyInstance Instance { get; }
    }

    public class CustomPropertyInstance
    {
        public CustomPropertyInstance(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class CustomPropertyCollection
    {
        private readonly Dictionary<string, CustomProperty> properties = new Dictionary<string, CustomProperty>();

        public void Add(CustomProperty property)
        {
            properties[property.Name] = property;
        }

        public int Count
        {
            get { return properties.Count; }
        }

        /// <summary>Null for a name the item does not carry.</summary>
        public CustomProperty this[string name]
        {
            get
            {
                CustomProperty property;
                return properties.TryGetValue(name, out property) ? property : null;
            }
        }
    }

    public class DataRow
    {
        private readonly List<DataCell> cells = new List<DataCell>();

        public void Add(DataCell cell)
        {
            cells.Add(cell);
        }

        public DataCell this[int index]
        {
            get { return cells[index]; }
        }
    }

    public class DataCell
    {
        public DataValueCollection DataValues { get; } = new DataValueCollection();
    }

    public class DataValueCollection
    {
        private readonly Dictionary<string, DataValue> values = new Dictionary<string, DataValue>();

        public void Add(string name, DataValue value)
        {
            values[name] = value;
        }

        public int Count
        {
            get { return values.Count; }
        }

        public DataValue this[string name]
        {
            get
            {
                DataValue value;
                return values.TryGetValue(name, out value) ? value : null;
            }
        }
    }

    public class DataValue
    {
        public DataValue(ReportVariantProperty value, object instanceValue)
        {
            Value = value;
            Instance = new DataValueInstance(instanceValue);
        }

        public ReportVariantProperty Value { get; }
        public DataValueInstance Instance { get; }
    }

    public class DataValueInstance
    {
        public DataValueInstance(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
