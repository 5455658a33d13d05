using System.Drawing;

/// <summary>
/// 添加页面任务
/// </summary>
internal class LayoutRecord : StateEventArgs
{
    /// <summary>
    /// 定位参数
    /// </summary>
    private TextFlowLayout.LayoutState _locate;

    /// <summary>
    /// 绘制参数
    /// </summary>
    private ElementBase _param;

    /// <summary>
    /// 得到主体区域
    /// </summary>
    private RectangleF _outRect;

    /// <summary>
    /// 构造函数
    /// </summary>
    internal LayoutRecord(TextFlowLayout.LayoutState locate, ElementBase param, RectangleF outRect)
    {
        // LayoutState is a struct, so the record holds a copy, and a handler changing State does
        // not change the loop's own state. TextFlowLayout reads back only Bounds and IsActive.
        this.State = locate;
        this.Parameters = param;
        this.Bounds = outRect;
    }

    /// <summary>
    /// 绘制页面参数
    /// </summary>
    public TextFlowLayout.LayoutState State
    {
        get
        {
            return _locate;
        }
        set
        {
            _locate = value;
        }
    }

    /// <summary>
    /// 绘制参数
    /// </summary>
    public ElementBase Parameters
    {
        get
        {
            return _param;
        }
        set
        {
            _param = value;
        }
    }

    /// <summary>
    /// 得到主体区域
    /// </summary>
    public RectangleF Bounds
    {
        get
        {
            return _outRect;
        }
        set
        {
            _outRect = value;
        }
    }
}
