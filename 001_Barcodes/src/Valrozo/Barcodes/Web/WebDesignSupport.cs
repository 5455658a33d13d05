using System.ComponentModel;
using System.Web.UI.Design;

namespace Valrozo.Barcodes.Web
{
    /// <summary>
    /// Designer of BarcodeWebControl: the control renders itself at design time.
    /// </summary>
    internal class BarcodeWebControlDesigner : ControlDesigner
    {
    }

    /// <summary>
    /// Shows BarcodeWebStyle as an expandable property.
    /// </summary>
    internal class BarcodeWebStyleConverter : ExpandableObjectConverter
    {
    }
}
