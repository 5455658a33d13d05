using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Valrozo.Imaging
{
    /// <summary>
    /// 为 Bitmap 图像定义裁剪、缩放、旋转和翻转等图像变换静态方法。
    /// </summary>
    public static class WriteableBitmapTransformationExtensions
    {
        /// <summary>
        /// 裁剪图像，返回指定区域的图片。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="x"> 指定的矩形左边X坐标。 </param>
        /// <param name="y"> 指定的矩形顶部Y坐标。 </param>
        /// <param name="width"> 指定的区域宽度。 </param>
        /// <param name="height"> 指定的区域高度。 </param>
        /// <returns> 裁剪后的图像。 </returns>
        public static Bitmap Crop(Bitmap bmp, int x, int y, int width, int height)
        {
            // The result keeps the source pixel format unless it is indexed, and matching the
            // resolution keeps DrawImage from rescaling the region by a DPI difference, so pixels
            // copy one to one.
            int imgWidth = bmp.Width;
            int imgHeight = bmp.Height;
            Bitmap resultBmp = new Bitmap(width, height, DrawablePixelFormat(bmp));
            resultBmp.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
            using (Graphics graphic = Graphics.FromImage(resultBmp))
            {
                // Despite its name, this rectangle is the source region. It is read from bmp at
                // (x, y) and drawn at the result's origin, so the result holds only that region.
                Rectangle destRectangle = new Rectangle(x, y, width, height);
                graphic.DrawImage(bmp, 0, 0, destRectangle, GraphicsUnit.Pixel);
            }
            return resultBmp;
        }

        /// <summary>
        /// 裁剪图像，返回指定区域的图片。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="region"> 指定的矩形区域。 </param>
        /// <returns> 裁剪后的图像。 </returns>
        public static Bitmap Crop(Bitmap bmp, Rectangle region)
        {
            // The rectangle only supplies the four values; the overload above does all the work.
            return Crop(bmp, region.X, region.Y, region.Width, region.Height);
        }

        /// <summary>
        /// 缩放图像。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="width"> 指定的矩形区域的目标宽度。 </param>
        /// <param name="height"> 指定的矩形区域的目标高度。 </param>
        /// <param name="interpolation"> 指定的内插算法模式。 </param>
        /// <returns> 缩放后的图像。 </returns>
        public static Bitmap Resize(Bitmap bmp, int width, int height, InterpolationMode interpolation)
        {
            // A non-positive size yields a 1x1 bitmap instead of an exception. A ratio result that
            // rounds to 0, such as 0.4, also ends up here.
            if (width <= 0 || height <= 0)
            {
                return new Bitmap(1, 1);
            }
            // 创建宽高指定的空白图片，用于存放输出图像的数据。
            Bitmap destination = new Bitmap(width, height, DrawablePixelFormat(bmp));
            // 对输出图像进行内插处理。
            return Resize(bmp, destination, interpolation);
        }

        /// <summary>
        /// 缩放 <see cref="Bitmap"/> 图像。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="ratio"> 缩放比例。 </param>
        /// <param name="interpolation"> 指定的内插算法模式。 </param>
        /// <returns> 缩放后的图像。 </returns>
        public static Bitmap Resize(Bitmap bmp, float ratio, InterpolationMode interpolation)
        {
            // 根据所传入的缩放比例，计算缩放后图片的宽度和高度。
            float width = bmp.Width * ratio;
            float height = bmp.Height * ratio;
            // Sizes judged zero are rejected here, before any rounding. A 640x480 image at ratio
            // 0.5 becomes 320x240.
            if (width.IsZero() || height.IsZero())
            {
                throw new ArgumentException("Value cannot be zero,ratio is too small.", nameof(ratio));
            }
            // 将浮点类型的宽高值转换为普通 32 位整数，并对图象进行缩放。
            int w = (int)Math.Round(width);
            int h = (int)Math.Round(height);
            return Resize(bmp, w, h, interpolation);
        }

        /// <summary>
        /// 缩放图像。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="destination"> 目标图像。 </param>
        /// <param name="interpolation"> 指定的内插算法模式。 </param>
        /// <returns> 缩放后的图像。 </returns>
        public static Bitmap Resize(Bitmap bmp, Bitmap destination, InterpolationMode interpolation)
        {
            // The whole source is stretched over the whole destination, so the caller-supplied
            // destination size decides the scale. The destination is drawn into and returned, not
            // copied.
            using (Graphics graphics = Graphics.FromImage(destination))
            {
                graphics.InterpolationMode = interpolation;
                Rectangle srcRectangle = new Rectangle(0, 0, bmp.Width, bmp.Height);
                Rectangle dstRectangle = new Rectangle(0, 0, destination.Width, destination.Height);
                graphics.DrawImage(bmp, dstRectangle, srcRectangle, GraphicsUnit.Pixel);
            }
            return destination;
        }

        /// <summary>
        /// 旋转图像。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="angle"> 旋转角度。 </param>
        /// <returns> 旋转后的图像。 </returns>
        public static Bitmap Rotate(Bitmap bmp, int angle)
        {
            // 获取原图像的宽度与高度。
            int bmpWidth = bmp.Width;
            int bmpHeight = bmp.Height;
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(new RectangleF(0.0f, 0.0f, bmpWidth, bmpHeight));
            Matrix matrix = new Matrix();
            matrix.Rotate(angle);
            // These are the bounds of the rotated rectangle, which can have a negative origin. A
            // 100x50 image at 90 degrees gives bounds of 50x100.
            RectangleF bounds = graphicsPath.GetBounds(matrix);
            // The cast truncates fractional bounds, so an edge column or row can be lost at odd
            // angles.
            Bitmap resultBmp = new Bitmap((int)bounds.Width, (int)bounds.Height, DrawablePixelFormat(bmp));
            using (Graphics graphics = Graphics.FromImage(resultBmp))
            {
                // The translation is set before the rotation, so the rotated content is shifted
                // from the negative bounds origin into the visible canvas.
                graphics.TranslateTransform(-bounds.X, -bounds.Y);
                graphics.RotateTransform(angle);
                graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                graphics.DrawImageUnscaled(bmp, 0, 0);
                graphics.Dispose();
            }
            return resultBmp;
        }

        /// <summary>
        /// 翻转图像（镜像）。
        /// <para>
        /// [命名空间]：Valrozo.Imaging
        /// </para>
        /// </summary>
        /// <param name="bmp"> 原图像。 </param>
        /// <param name="flipMode"> 翻转模式。该值枚举指定水平翻转还是垂直翻转。 </param>
        /// <returns> 翻转后的图像。 </returns>
        public static Bitmap Flip(Bitmap bmp, FlipMode flipMode)
        {
            // The clone is flipped so the source bitmap stays unchanged.
            Bitmap target = (Bitmap)bmp.Clone();
            target.RotateFlip(flipMode.ToDrawingRotateFlipType());
            return target;
        }

        private static PixelFormat DrawablePixelFormat(Bitmap bmp)
        {
            // Graphics cannot draw onto indexed bitmaps, so those results use 32bpp ARGB.
            return (bmp.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : bmp.PixelFormat;
        }
    }
}
