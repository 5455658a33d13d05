using System.Xml.Serialization;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// 包含针对绘制前数据验证方法的接口.
    /// </summary>
    public interface IDataValidate
    {
        /// <summary>
        /// 在绘制前验证组件数据是否可以正确渲染.
        /// </summary>
        void Validate();
    }
}
