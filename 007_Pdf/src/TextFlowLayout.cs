using System.Drawing;

/// <summary>
/// 引擎控制器
/// </summary>
internal class TextFlowLayout : FlowBase
{
    /// <summary>
    /// 当前字符串格式
    /// </summary>
    StringFormat _state;

    /// <summary>
    /// 文本绘图
    /// </summary>
    protected override LayoutResult Layout(ElementBase param)
    {
        bool appendedPage = false;
        // Only this copy gets its OffsetY changed by ResolveBaseYOffset. A null graphics state
        // leaves _state null, and that step is then skipped.
        _state = Context.GraphicsState == null ? null : (StringFormat)Context.GraphicsState.Clone();

        HostContext currentPage = param.Source;
        RectangleF outRect = param.Bounds;
        string temp = Context.Text;

        LayoutState tlParam = new LayoutState();
        tlParam.Page = currentPage;
        tlParam.Text = temp;

        while (true)
        {
            ChainedLayoutStep appendTask = null;
            RectangleF below = RectangleF.Empty;

            //文本字符的个数
            int textLength = tlParam.Text.Length;

            //得到应当在哪一页绘制
            if (!this.ResolvePagePosition(currentPage, ref outRect))
            {
                tlParam = this.ResolveDrawPage(temp, currentPage, outRect, param);

                appendTask = this.HandlePageOut(tlParam);

                // An active overflow handler ends the loop at once.
                appendedPage = appendTask == null ? false : appendTask.IsActive;
            }

            // Both parts are needed: IsFinished with text still left over, as under Discard, does
            // not end the loop.
            bool isFinish = tlParam.IsFinished && string.IsNullOrEmpty(tlParam.Text);

            if (isFinish || appendedPage) //绘制完毕
            {
                break;
            }

            //在这一页绘制完毕后得到不够绘制的文字，则计算出需要绘制的页面
            if (appendTask != null && appendTask.NextPage != null)
            {
                currentPage = appendTask.NextPage;
            }
            else
            {
                SizeF pageSize = currentPage.UnitSize;
                // A new page is needed when the next line plus one more line height would pass the
                // page bottom. For example, Y 700 and height 12 give 724, which is past a 720-high
                // page.
                float lastY = tlParam.NextBounds.Y + 2 * tlParam.NextBounds.Height;
                if (lastY > pageSize.Height)
                {
                    currentPage = this.AddPage(currentPage);
                }
                else
                {
                    // The next line still fits here. Empty text stops the loop.
                    if (textLength <= 0)               //或，没有剩余的文本
                    {
                        break;
                    }

                    // If this pass placed some text, the leftover goes on below it on this page.
                    if (textLength != tlParam.Text.Length) //1.已经绘制了一部分
                    {
                        below = tlParam.Bounds;
                    }
                    // Nothing was placed. A shorter area (a fragment's one-line strip) is passed
                    // over when a line still fits below it, and gets a new page and a retry
                    // otherwise, but a full-height area that holds nothing stops the loop instead
                    // of adding pages forever.
                    else if (outRect.Height < pageSize.Height)
                    {
                        if (outRect.Bottom + TextMeasurer.LineHeight(Context.Font, _state) <= pageSize.Height)
                        {
                            below = outRect;
                        }
                        else
                        {
                            currentPage = this.AddPage(currentPage);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            temp = tlParam.Text;  //本次未绘制的文字 
            outRect = this.ResolveRect(param); //重新计算绘制区域
            if (below != RectangleF.Empty)
            {
                // On the same page the rest starts under the area used, down to the page bottom.
                outRect = new RectangleF(outRect.X, below.Bottom, outRect.Width, currentPage.UnitSize.Height - below.Bottom);
            }
            LayoutRecord pageOutTask = this.HandleAppendPage(tlParam, param, outRect);
            // The handler may replace the area for the next pass (a fragment goes on at full width
            // below its strip). An active handler keeps the recomputed one.
            if (pageOutTask != null)
            {
                if (!pageOutTask.IsActive)  //不需要中断流程
                {
                    outRect = pageOutTask.Bounds;
                }
            }
        }

        //得到绘制之后的文字信息
        return this.ResolveContentBase(tlParam);
    }

    /// <summary>
    /// 添加页面任务
    /// </summary>
    private LayoutRecord HandleAppendPage(LayoutState locate, ElementBase param, RectangleF outRect)
    {
        LayoutRecord task = null;

        task = new LayoutRecord(locate, param, outRect);
        Context.HandleTask(task);

        return task;
    }

    /// <summary>
    /// 计算主体范围
    /// </summary>
    private RectangleF ResolveRect(ElementBase param)
    {
        // A default style always reuses its fixed RectangleLocate.
        if (param.Style.IsDefault)
        {
            return param.Style.RectangleLocate;
        }

        RectangleF rectangle = param.Bounds;

        // Keeps X, width and height but starts at Y 0, since the rest goes on another page.
        return new RectangleF(rectangle.X, 0, param.Bounds.Width, param.Bounds.Height);
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public TextFlowLayout(RenderContext context) : base(context)
    {
    }
    #region 设置对象属性

    /// <summary>
    /// 更改当前图形状态的Y轴偏移
    /// </summary>
    private void ResolveBaseYOffset(FontInfo font)
    {
        if (_state != null)
        {
            // Inverted direction measures Y from the page height; otherwise the offset is 0.
            _state.OffsetY = ((font.Font & DrawDirection.Invert) > 0) ? Context.GraphicsState.PageHeight : 0f;
        }
    }

    /// <summary>
    /// 调整主体矩形
    /// </summary>
    private RectangleF ResolveMainRect(HostContext currentPage, RectangleF rect)
    {
        if (currentPage == null)
        {
            throw new System.ArgumentNullException("currentPage");
        }

        SizeF pageSize = currentPage.PageLocateInfo.PageSize;

        // A height of zero or less means down to the page bottom: Y 100 on an 842-high page gives
        // 742. A Y past the bottom gives a negative height.
        rect.Height = (rect.Height > 0) ? rect.Height : pageSize.Height - rect.Y;

        return rect;
    }

    /// <summary>
    /// 计算文本绘制的区域，同时计算DrawMetrics
    /// </summary>
    private RectangleF ResolveTextRect(HostContext currentPage, RectangleF rect, StringResult stringResult)
    {
        if (currentPage == null)
        {
            throw new System.ArgumentNullException("currentPage");
        }

        if (stringResult == null)
        {
            throw new System.ArgumentNullException("stringResult");
        }

        SizeF sizeF = stringResult.Size;
        float x = rect.X;
        float y = rect.Y;
        // Zero width means the measured width is used. Height is always the measured height.
        float width = (rect.Width > 0) ? rect.Width : sizeF.Width;
        float height = sizeF.Height;

        RectangleF locateRect = currentPage.PageLocateInfo.Locate(sizeF, rect.X, rect.Y, _state);

        if (rect.Width <= 0) //矩形没有设置宽度，默认水平左对齐
        {
            x = locateRect.X;
        }

        if (rect.Height <= 0) //矩形没有设置高度，默认使用上边线定位
        {
            y = locateRect.Y;
        }

        float cy = currentPage.PageLocateInfo.AnchorDY(sizeF.Height, rect.Height, _state);

        return new RectangleF(x, y + cy , width, height);
    }

    /// <summary>
    /// 根据不同类型任务解释函数参数
    /// </summary>
    private LayoutState ResolveDrawPage(string text, HostContext currentPage, RectangleF rect, ElementBase param)
    {
        if (text == null)
        {
            throw new System.ArgumentNullException("text");
        }

        if (currentPage == null)
        {
            throw new System.ArgumentNullException("currentPage");
        }

        if (param == null)
        {
            throw new System.ArgumentNullException("param");
        }

        LayoutState tlParam = new LayoutState();

        tlParam.Text = text;
        tlParam.Page = currentPage;

        rect = this.ResolveMainRect(currentPage, rect);

        // Only reached when rect.Y lies past the page bottom. The text then restarts at the top
        // margin of an added page.
        if (rect.Height < 0)
        {
            currentPage = this.AddPage(currentPage);  //添加新页面
            MarginSet baseSize = currentPage.PageInfo.Settings.Margins; //获得新创建页面的绘图基准坐标
            tlParam.Page = currentPage;
            rect = this.ResolveMainRect(currentPage, new RectangleF(rect.X, baseSize.Top, rect.Width, 0));
        }

        TextMeasurer ss = new TextMeasurer();
        StringResult result = ss.GetStringFormat(text, Context.Font, _state, rect.Size);
        // An area narrower than the page goes on from text before it on its line (a fragment's
        // strip): a word too wide for it is not cut there, it goes whole to the next line.
        if (rect.Width < currentPage.UnitSize.Width && result.Lines.Count > 0 && result.Lines[0].Length < text.Length
            && !char.IsWhiteSpace(text[result.Lines[0].Length]))
        {
            result = new StringResult { RemainingText = text, IsFinished = true };
        }
        // True when the measurement left no text over.
        bool isAppendPage = (result.RemainingText == null || result.RemainingText.Length == 0);
        // Placement is skipped only for an element pinned to its source page that still overflows
        // there. In that case Text stays the whole input.
        if (!(param.Style.PageLocateMethod == LocateMethod.UseSpecific 
            && currentPage == param.Source 
            && !isAppendPage)
            )
        {
            if (!result.IsFinished)
            {
                PageContext2 pl = currentPage.PageLocateInfo;

                pl.MeasureText(result, Context.Font, Context.HorizontalScale, Context.CharacterSpacing, rect, _state);
                // AnchorIndex must be at least 1. The entry before it gives both the next-line
                // bounds and the font flags for the Y offset.
                FontInfo lbd = result.LineBreakData[result.AnchorIndex - 1];
                tlParam.NextBounds = pl.ResolveStringLocated(result.AnchorIndex - 1, result, Context.Font, rect, _state);
                tlParam.Bounds = this.ResolveTextRect(currentPage, rect, result);
                tlParam.Text = result.RemainingText;

                //重载Y方向绘制基准
                this.ResolveBaseYOffset(lbd);
            }
        }

        // Finished measurement counts only if the element is not pinned or has left its source
        // page.
        bool isAppendPageFactor = result.IsFinished && (
            param.Style.PageLocateMethod != LocateMethod.UseSpecific
            || (param.Style.PageLocateMethod == LocateMethod.UseSpecific
                && currentPage != param.Source)
            );

        // Discard marks the run finished even with text left over.
        tlParam.IsFinished = (isAppendPage || isAppendPageFactor || param.Style.TextOverflowType == LayoutRenderFlags.Discard);

        return tlParam;
    }

    /// <summary>
    /// 得到应当绘制的页面区域
    /// </summary>
    private bool ResolvePagePosition(HostContext currentPage, ref RectangleF rect)
    {
        bool result = false;

        if (Context.ContainsRegionFeature)
        {
            RegionBase region = new RegionBase(rect, currentPage);
            Context.HandleTask(region);
            result = region.IsActive;
            rect = region.Bounds;
        }

        return result;
    }

    /// <summary>
    /// 处理溢出绘制任务
    /// </summary>
    private ChainedLayoutStep HandlePageOut(LayoutState locate)
    {
        ChainedLayoutStep task = null;

        // Without the engine feature this returns null, which the caller treats as not active.
        if (Context.ContainsEngineFeature)
        {
            task = new ChainedLayoutStep(this.ResolveContentBase(locate));
            Context.HandleTask(task);
        }

        return task;
    }

    /// <summary>
    /// 解析绘制结果
    /// </summary>
    private LayoutOutput ResolveContentBase(LayoutState locate)
    {
        return new LayoutOutput(locate.Page, locate.Bounds, locate.Text, locate.NextBounds);
    }
    #endregion

    /// <summary>
    /// 绘制上下文
    /// </summary>
    public new RenderContext Context
    {
        get
        {
            // Null when the base context is not a RenderContext.
            return base.Context as RenderContext;
        }
    }

    /// <summary>
    /// 文本定位参数
    /// </summary>
    internal struct LayoutState
    {
        /// <summary>
        /// 页面
        /// </summary>
        public HostContext Page;

        /// <summary>
        /// 文本绘制区域
        /// </summary>
        public RectangleF Bounds;

        /// <summary>
        /// 文本绘图定位信息
        /// </summary>
        public RectangleF NextBounds;

        /// <summary>
        /// 文本溢出的文字
        /// </summary>
        public string Text;

        /// <summary>
        /// 结束绘制
        /// </summary>
        public bool IsFinished;
    }
}
