/*
 * Stretches each RGB channel of an image between its 0.5% and 99.5% histogram points, applying a
 * per-channel gamma chosen to move the channel mean toward mid-scale. Apply builds a 256-bin
 * histogram per channel from the source. It derives low, mean and high levels through
 * GetPercentileColor and GetMeanColor, and turns them into exponents with GetBestContrast. It then
 * precomputes a lookup table per channel and writes each pixel as a blend of its original and
 * mapped values, weighted by Intensity.
 */
using System;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// 自动色阶算法滤镜。
    /// </summary>
    public class AutoLevelImageFilter : RasterImageFilter
    {
        // 滤镜强度。
        private double fieldIntensity;

        /// <summary>
        /// 获取该滤镜的滤镜强度。
        /// <para>
        /// 取值范围从 （0.0 至 1.0）
        /// </para>
        /// </summary>
        public double Intensity
        {
            // Intensity is stored and read back as given; Apply converts it to a 0–255 integer
            // weight.
            get { return fieldIntensity; }
            set { fieldIntensity = value; }
        }

        /// <summary>
        /// 初始化一个新的 <see cref="AutoLevelImageFilter"/> 类的实例。
        /// </summary>
        public AutoLevelImageFilter()
        {
            Intensity = 1.0;
        }

        /// <summary>
        /// 初始化一个新的 <see cref="AutoLevelImageFilter"/> 类的实例。
        /// </summary>
        /// <param name="intensity"> 滤镜强度。 </param>
        public AutoLevelImageFilter(double intensity)
        {
            Intensity = intensity;
        }

        /// <summary>
        /// 计算最佳对比度。
        /// </summary>
        private static float[] GetBestContrast(int[] colormin, int[] colormean, int[] colormax)
        {
            // For each channel, the exponent p satisfies r^p = 0.5, where r is the mean's relative
            // position between min and max. With min 0, mean 64 and max 255, r ≈ 0.251 and p ≈
            // 0.50, so the mean maps near 128.
            float[] powers = new float[3];
            for (int i = 0; i < 3; ++i)
            {
                // If the mean is not strictly between min and max, the log base would be 0, 1 or
                // out of range, so the channel keeps a linear exponent of 1.
                if (colormin[i] >= colormean[i])
                {
                    powers[i] = 1.0f;
                    continue;
                }
                if (colormean[i] >= colormax[i])
                {
                    powers[i] = 1.0f;
                    continue;
                }
                double p = Math.Log(0.5, (float)(colormean[i] - colormin[i])
                    / (float)(colormax[i] - colormin[i]));
                // The exponent is clamped to the range [0.1, 10].
                if (p > 10.0)
                {
                    powers[i] = (float)10.0;
                    continue;
                }
                powers[i] = (p < 0.1) ? (float)0.1 : (float)p;
            }
            return powers;
        }

        /// <summary>
        /// 计算所选定直方图组件的平均颜色。
        /// </summary>
        public int[] GetMeanColor(int[,] histograms)
        {
            float[] fieldMean = new float[3];
            for (int i = 0; i < 3; ++i)
            {
                long weightedSum = 0;
                long count = 0;
                for (int j = 0; j <= histograms.GetUpperBound(1); ++j)
                {
                    // Each bin index is weighted by its count; long accumulators keep large pixel
                    // counts from overflowing.
                    weightedSum += (long)j * histograms[i, j];
                    count += histograms[i, j];
                }
                // An empty channel yields a mean of 0 rather than dividing by zero.
                fieldMean[i] = (count == 0) ? 0f : (float)weightedSum / (float)count;
            }
            return new int[3]
            {
                (int)(fieldMean[0] + 0.5f) & 0xFF,
                (int)(fieldMean[1] + 0.5f) & 0xFF,
                (int)(fieldMean[2] + 0.5f) & 0xFF,
            };
        }

        /// <summary>
        /// 计算直方图中各颜色通道的累计像素数超过指定比例时的颜色值。
        /// </summary>
        public int[] GetPercentileColor(int[,] histograms, float fraction)
        {
            int[] fieldColor = new int[3];
            for (int i = 0; i < 3; ++i)
            {
                long accumulated = 0;
                long total = 0;
                int color = 0;
                for (int j = 0; j <= histograms.GetUpperBound(1); ++j)
                {
                    total += histograms[i, j];
                }
                // This returns the first level at which the running count strictly exceeds
                // fraction of the total. If no level does so, for example because the channel is
                // empty, the result stays 0.
                while (color <= histograms.GetUpperBound(1))
                {
                    accumulated += histograms[i, color];
                    if (accumulated > total * fraction)
                    {
                        fieldColor[i] = color;
                        break;
                    }
                    ++color;
                }
            }
            return fieldColor;
        }

        /// <summary>
        /// 将此栅格图像滤镜应用于指定的目标图像。
        /// </summary>
        /// <param name="destination"> 存储滤镜操作结果的目标图像。 </param>
        /// <param name="source"> 供滤镜操作的图像。 </param>
        /// <returns> 存储滤镜操作结果的目标图像。 </returns>
        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            PixelColor colorWrapper = new PixelColor(0);
            // Only the overlapping pixel range of the two images is processed.
            int pixelsLength = (source.PixelsLength > destination.PixelsLength)
                ? destination.PixelsLength
                : source.PixelsLength;
            int[,] histograms = new int[3, 256];
            int[] outputMin = new int[3];
            int[] outputMax = new int[3] { 255, 255, 255 };
            int[] b0 = new int[256];
            int[] b1 = new int[256];
            int[] b2 = new int[256];
            // An Intensity of 1.0 gives weights of 255 and 0, so only the mapped value
            // contributes. An Intensity of 0.5 gives 127 and 128.
            int intensityWeight = (int)(Intensity * 255.0);
            int originalWeight = 255 - intensityWeight;
            // The histogram covers only the source, so the mapping depends solely on source
            // statistics.
            for (int k = 0; k < pixelsLength; k++)
            {
                colorWrapper.Load(source.GetPixel(k));
                byte red = colorWrapper.GetRed();
                byte green = colorWrapper.GetGreen();
                byte blue = colorWrapper.GetBlue();
                histograms[0, red]++;
                histograms[1, green]++;
                histograms[2, blue]++;
            }
            int[] colormin = GetPercentileColor(histograms, 0.005f);
            int[] colormean = GetMeanColor(histograms);
            int[] colormax = GetPercentileColor(histograms, 0.995f);
            float[] powers = GetBestContrast(colormin, colormean, colormax);
            int level = 0;
            // Each channel gets its own 256-entry lookup table, so the power curve is evaluated
            // once per level instead of once per pixel.
            while (level < 256)
            {
                int[] chans2 = new int[3];
                for (int m = 0; m < 3; m++)
                {
                    float offset = level - colormin[m];
                    // Levels below the channel's low point map to 0.
                    if (offset < 0f)
                    {
                        chans2[m] = outputMin[m];
                        continue;
                    }
                    // offset + colormin equals level, so levels at or above the high point map to
                    // 255. Past this check, level lies in [min, max), which implies max > min, so
                    // the division below is nonzero.
                    if (offset + colormin[m] >= colormax[m])
                    {
                        chans2[m] = outputMax[m];
                        continue;
                    }
                    // With min 10, max 200, power 1 and level 105, value = 255 × 0.5 = 127.5,
                    // which is truncated to 127.
                    double value = outputMin[m] + (outputMax[m] - outputMin[m]) * Math.Pow(offset / (colormax[m] - colormin[m]), powers[m]);
                    int clamped = 0;
                    if (value > 255.0)
                    {
                        clamped = 255;
                    }
                    else if (value < 0.0)
                    {
                        clamped = 0;
                    }
                    else
                    {
                        clamped = (int)value;
                    }
                    chans2[m] = clamped;
                }
                b0[level] = chans2[0];
                b1[level] = chans2[1];
                b2[level] = chans2[2];
                level++;
            }
            for (int i = 0; i < pixelsLength; i++)
            {
                // Each pixel index is read from the source before the same index is written to the
                // destination.
                colorWrapper.Load(source.GetPixel(i));
                byte red = colorWrapper.GetRed();
                byte green = colorWrapper.GetGreen();
                byte blue = colorWrapper.GetBlue();
                var color1 = b0[red];
                var color2 = b1[green];
                var color3 = b2[blue];
                // The blend divides by shifting right 8. For example, red 200 mapped to 255 at
                // weight 127 gives (200×128 + 255×127) >> 8 = 226.
                destination.SetPixel(i, (byte)(((red * originalWeight) + (color1 * intensityWeight)) >> 8),
                                        (byte)(((green * originalWeight) + (color2 * intensityWeight)) >> 8),
                                        (byte)(((blue * originalWeight) + (color3 * intensityWeight)) >> 8));
            }
            return destination;
        }
    }
}
