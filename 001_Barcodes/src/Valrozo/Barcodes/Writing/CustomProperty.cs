using System.Xml.Serialization;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// 自定义属性改变的委托.
    /// </summary>
    /// <param name="complexProperty">发生值更改的复合属性.</param>
    public delegate void CustomPropertyChangedDelegate(CustomProperty complexProperty);
}
