using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Imaging.Processing;
using ImageFilter = Valrozo.Imaging.Processing.RasterImageFilter;
using BitmapFilterInput = Valrozo.Imaging.RasterImage;
using Pixel = Valrozo.Imaging.Processing.PixelColor;
using BrightnessFilter = Valrozo.Imaging.Processing.BrightnessContrastImageFilter;
using BlendOperator = Valrozo.Imaging.Processing.BitmapBlender;
using GradientMapper = Valrozo.Imaging.Processing.GradientMapEffect;
using BlurFilter = Valrozo.Imaging.Processing.GaussianBlurEffect;
using ColorGradient = Valrozo.Imaging.Processing.Gradient;
using LevelsAdjustment = Valrozo.Imaging.Processing.AutoLevelImageFilter;
using HistogramEqualizationFilter = Valrozo.Imaging.Processing.HistogramEqualizationEffect;

#if VALROZO_DUPLICATE
public class NoiseEffect : ImageFilter {
    public NoiseEffect() {
        Intensity = 0.1f;
        random = new Random();
        noiseTable = null;
        Monochrome = true;
    }
    /// <summary>
    /// Pixel is reused for every pixel, so no Pixel is allocated per iteration.
    /// </summary>
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        // Only the overlapping prefix is processed, so a smaller destination is never indexed past
        // its end.
        int count = source.PixelCount > destination.PixelCount ? destination.PixelCount : source.PixelCount;
        // Intensity is turned into 17.15 fixed point. At 0.1 the scale is 3276, so the largest
        // noise value of 254 shifts the channel by (254*3276)>>15 = 25.
        int scale = (int)(Intensity * 32768f);
        bool monochrome = Monochrome;
        // The shared Random and the cached table are used under one lock, because Random is not
        // safe for concurrent use.
        lock (syncRoot) {
            if (monochrome) {
                // In monochrome mode the table is kept between calls, so the same grain pattern
                // repeats on every frame. It is rebuilt only when the pixel count changes or
                // ResetNoise cleared it.
                if (noiseTable == null || noiseTable.GetUpperBound(1) + 1 != count) {
                    noiseTable = new int[3, count];
                    for (int i = 0; i < count; i++) {
                        // Random.Next excludes its upper bound, so each value is in -255..254.
                        noiseTable[0, i] = random.Next(-255, 255);
                        noiseTable[1, i] = random.Next(-255, 255);
                        noiseTable[2, i] = random.Next(-255, 255);
                    }
                }
            } else {
                // The per-call random branch never reads the table, so it is dropped here. The
                // next monochrome call then builds a fresh pattern.
                noiseTable = null;
            }
            for (int i = 0; i < count; i++) {
                pixel.Value = source.GetPixel(i);
                byte red = pixel.Red;
                byte green = pixel.Green;
                byte blue = pixel.Blue;
                // With zero intensity, no random numbers are drawn and the pixels are copied
                // unchanged.
                if (scale != 0) {
                    int redNoise, greenNoise, blueNoise;
                    if (monochrome) {
                        redNoise = noiseTable[0, i] * scale;
                        greenNoise = noiseTable[1, i] * scale;
                        blueNoise = noiseTable[2, i] * scale;
                    } else {
                        // In this mode every channel of every pixel gets new noise on every call.
                        redNoise = random.Next(-255, 255) * scale;
                        greenNoise = random.Next(-255, 255) * scale;
                        blueNoise = random.Next(-255, 255) * scale;
                    }
                    // The arithmetic shift floors, so a small negative product still moves the
                    // channel down by at least one.
                    int newRed = red + (redNoise >> 15);
                    int newGreen = green + (greenNoise >> 15);
                    int newBlue = blue + (blueNoise >> 15);
                    // Clamping is needed because the noise can push a channel outside 0..255
                    // before the byte cast.
                    red = (byte)(newRed > 255 ? 255 : newRed < 0 ? 0 : newRed);
                    green = (byte)(newGreen > 255 ? 255 : newGreen < 0 ? 0 : newGreen);
                    blue = (byte)(newBlue > 255 ? 255 : newBlue < 0 ? 0 : newBlue);
                }
                destination.SetPixel(i, red, green, blue);
            }
        }
        return destination;
    }
    public float Intensity {
        get { return intensity; }
        set { intensity = value; }
    }
    public bool Monochrome {
        get { return monochrome; }
        set { monochrome = value; }
    }
    /// <summary>
    /// Clears the cached pattern, so the next monochrome Apply draws a new one.
    /// </summary>
    public void ResetNoise() {
        noiseTable = null;
    }
    private readonly Random random;
    private int[,] noiseTable;
    private float intensity;
    private bool monochrome;
    private readonly object syncRoot = new object();
}
#endif
public class LomoFilter : ImageFilter {
    public LomoFilter() {
        BrightnessFilter brightnessFilter = new BrightnessFilter();
        brightnessFilter.ContrastLevel = 0.05000000074505806;
        brightnessFilter.BrightnessLevel = 0.5;
        brightness = brightnessFilter;
        gradientMapper = new GradientMapper();
        BlendOperator blendOperator = new BlendOperator();
        blendOperator.Mixture = 0.5f;
        blendOperator.Mode = BlendMode.Overlay;
        blend = blendOperator;
        VignetteEffect vignetteEffect = new VignetteEffect();
        vignetteEffect.Radius = 0.8f;
        vignetteEffect.Strength = 0.1f;
        vignette = vignetteEffect;
        NoiseEffect noiseEffect = new NoiseEffect();
        noiseEffect.Intensity = 0.02f;
        noise = noiseEffect;
    }
    /// <summary>
    /// The steps run in order. Brightness writes into destination, and noise then works in place on
    /// that result. The gradient map reads it into a new buffer of the same size, the blend
    /// combines the two, and the vignette runs in place on the mapped buffer. The caller's
    /// destination holds only the intermediate result; the returned buffer holds the final image.
    /// </summary>
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        brightness.Apply(destination, source);
        noise.Apply(destination, destination);
        BitmapFilterInput mapped = gradientMapper.Apply(new BitmapFilterInput(destination.Width, destination.Height), destination);
        blend.Apply(mapped, destination);
        mapped = vignette.Apply(mapped, mapped);
        return mapped;
    }
    public float Contrast {
        get { return (float)brightness.ContrastLevel; }
        set { brightness.ContrastLevel = value; }
    }
    public float Softness {
        get { return (float)brightness.BrightnessLevel; }
        set { brightness.BrightnessLevel = value; }
    }
    public float NoiseIntensity {
        get { return noise.Intensity; }
        set { noise.Intensity = value; }
    }
    public override string Name {
        get { return "Lomo"; }
    }
    public float BlendOpacity {
        get { return blend.Mixture; }
        set { blend.Mixture = value; }
    }
    public float VignetteRadius {
        get { return vignette.Strength; }
        set { vignette.Strength = value; }
    }
    public float VignetteFeather {
        get { return vignette.Radius; }
        set { vignette.Radius = value; }
    }
    private readonly BlendOperator blend;
    private readonly BrightnessFilter brightness;
    private readonly GradientMapper gradientMapper;
    private readonly NoiseEffect noise;
    private readonly VignetteEffect vignette;
}
public class PosterizeFilter : ImageFilter {
    public double Levels {
        get { return levels; }
        set { levels = value; }
    }
    public PosterizeFilter() {
        Levels = 5d;
    }
    public PosterizeFilter(double levels) {
        Levels = levels;
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
        for (int i = 0; i < count; i++) {
            pixel.Load(source.GetPixel(i));
            // 0.003921569 is about 1/255, so the channel is scaled to 0..Levels, floored, and
            // mapped back. With Levels 5, red 200 gives 200/255*5 = 3.92, which floors to 3, and
            // 3/5*255 = 153. Only a channel of 255 reaches the top band.
            double red = (int)(pixel.GetRed() * 0.003921569f * Levels) / Levels * 255d;
            double green = (int)(pixel.GetGreen() * 0.003921569f * Levels) / Levels * 255d;
            double blue = (int)(pixel.GetBlue() * 0.003921569f * Levels) / Levels * 255d;
            destination.SetPixel(i,
                (byte)(red > 255d ? 255d : red < 0d ? 0d : red),
                (byte)(green > 255d ? 255d : green < 0d ? 0d : green),
                (byte)(blue > 255d ? 255d : blue < 0d ? 0d : blue));
        }
        return destination;
    }
    private double levels;
}
#if VALROZO_DUPLICATE
public class ColorGradient {
    public static ColorGradient CreateDefault {
        get {
            List<Color> colors = new List<Color>();
            colors.Add(Color.Black);
            colors.Add(NamedColors.Sepia);
            return new ColorGradient(colors);
        }
    }
    public IList<Color> Colors {
        get { return colors; }
        set {
            colors = value;
            lookupTable = null;
        }
    }
    public ColorGradient() {
        List<Color> defaultColors = new List<Color>();
        defaultColors.Add(Color.Black);
        defaultColors.Add(Color.White);
        Colors = defaultColors;
    }
    public ColorGradient(IList<Color> colors) {
        Colors = colors;
    }
    public string Name {
        get { return "Gradient"; }
    }
    public ColorLookupTable LookupTable {
        // The table is built lazily and cached. Setting Colors or calling ResetLookupTable forces
        // a rebuild on the next read.
        get { return lookupTable ?? (lookupTable = BuildLookupTable(Colors)); }
    }
    private static ColorLookupTable BuildLookupTable(IList<Color> colors) {
        if (colors == null) {
            throw new ArgumentNullException("colors");
        }
        // At least two colours are needed, because the segment length divides by count - 1.
        if (colors.Count < 2) {
            throw new ArgumentException("colors");
        }
        // Locking the list keeps the colours from changing while the table is built from them.
        lock (colors) {
            ColorLookupTable table = new ColorLookupTable();
            byte[] reds = table.Red;
            byte[] greens = table.Green;
            byte[] blues = table.Blue;
            int count = colors.Count;
            // Each adjacent pair of colours gets an equal share of the table. With two colours,
            // one segment covers the whole table.
            int segmentLength = table.Size / (count - 1);
            float step = 1f / segmentLength;
            int index = 0;
            int previousRed = colors[0].R;
            int previousGreen = colors[0].G;
            int previousBlue = colors[0].B;
            for (int i = 1; i < count; i++) {
                int nextRed = colors[i].R;
                int nextGreen = colors[i].G;
                int nextBlue = colors[i].B;
                for (int j = 0; j < segmentLength; j++) {
                    // Position runs from 0 up to just below 1, so each segment starts exactly on
                    // its left colour. The right colour becomes the start of the next segment.
                    float position = j * step;
                    int red = previousRed + (int)((nextRed - previousRed) * position);
                    int green = previousGreen + (int)((nextGreen - previousGreen) * position);
                    int blue = previousBlue + (int)((nextBlue - previousBlue) * position);
                    reds[index] = (byte)(red > 255 ? 255 : red < 0 ? 0 : red);
                    greens[index] = (byte)(green > 255 ? 255 : green < 0 ? 0 : green);
                    blues[index] = (byte)(blue > 255 ? 255 : blue < 0 ? 0 : blue);
                    index++;
                }
                previousRed = nextRed;
                previousGreen = nextGreen;
                previousBlue = nextBlue;
            }
            // Entries left over when the segments do not fill the table take the last colour.
            for (; index < table.Size; index++) {
                reds[index] = (byte)previousRed;
                greens[index] = (byte)previousGreen;
                blues[index] = (byte)previousBlue;
            }
            return table;
        }
    }
    public void ResetLookupTable() {
        lookupTable = null;
    }
    private IList<Color> colors;
    private ColorLookupTable lookupTable;
}
public class LevelsAdjustment : ImageFilter {
    public LevelsAdjustment() {
        Amount = 1d;
    }
    public LevelsAdjustment(double amount) {
        Amount = amount;
    }
    public double Amount {
        get { return amount; }
        set { amount = value; }
    }
    private static float[] ComputeGammas(int[] low, int[] mid, int[] high) {
        float[] gammas = new float[3];
        for (int channel = 0; channel < 3; channel++) {
            // If the order low < mid < high does not hold, the logarithm would be undefined or
            // meaningless, so that channel stays linear.
            if (low[channel] < mid[channel] && mid[channel] < high[channel]) {
                // Gamma is chosen so that the mean maps to half the output range. For low 10, mid
                // 100 and high 210, the ratio is 90/200 = 0.45, and gamma = ln 0.5 / ln 0.45 ≈
                // 0.87.
                double gamma = Math.Log(0.5, (float)(mid[channel] - low[channel]) / (float)(high[channel] - low[channel]));
                // Clamping gamma to 0.1..10 limits the curve when the mean lies very near low or
                // high.
                gammas[channel] = gamma > 10d ? 10f : gamma < 0.1 ? 0.1f : (float)gamma;
            } else {
                gammas[channel] = 1f;
            }
        }
        return gammas;
    }
    public int[] ComputeMidpoints(int[,] histogram) {
        float[] means = new float[3];
        for (int channel = 0; channel < 3; channel++) {
            long weighted = 0L;
            long total = 0L;
            for (int level = 0; level <= histogram.GetUpperBound(1); level++) {
                weighted += (long)level * histogram[channel, level];
                total += histogram[channel, level];
            }
            // An empty channel gives a mean of 0 instead of dividing by zero.
            means[channel] = total == 0L ? 0f : (float)weighted / (float)total;
        }
        int[] midpoints = new int[3];
        // Rounding is done by adding 0.5 before truncating. The mask keeps the result inside
        // 0..255.
        midpoints[0] = (int)(means[0] + 0.5f) & 255;
        midpoints[1] = (int)(means[1] + 0.5f) & 255;
        midpoints[2] = (int)(means[2] + 0.5f) & 255;
        return midpoints;
    }
    public int[] ComputePercentileLevels(int[,] histogram, float fraction) {
        int[] levels = new int[3];
        for (int channel = 0; channel < 3; channel++) {
            long cumulative = 0L;
            long total = 0L;
            for (int level = 0; level <= histogram.GetUpperBound(1); level++) {
                total += histogram[channel, level];
            }
            for (int level = 0; level <= histogram.GetUpperBound(1); level++) {
                cumulative += histogram[channel, level];
                // The result is the first level where the running count goes past the given
                // fraction of all samples. If the histogram is empty, nothing exceeds zero, and
                // the level stays 0.
                if (cumulative > total * fraction) {
                    levels[channel] = level;
                    break;
                }
            }
        }
        return levels;
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelCount > destination.PixelCount ? destination.PixelCount : source.PixelCount;
        int[,] histogram = new int[3, 256];
        int[] outputLow = new int[3];
        int[] outputHigh = new int[]{255, 255, 255};
        int[] blueMap = new int[256];
        int[] greenMap = new int[256];
        int[] redMap = new int[256];
        // Amount blends the original with the levelled value in 8-bit fixed point. Amount 1 gives
        // weight 255. Red 100 mapped to 200 then gives (100*0 + 200*255) >> 8 = 199.
        int weight = (int)(Amount * 255d);
        int inverseWeight = 255 - weight;
        for (int i = 0; i < count; i++) {
            pixel.Value = source.GetPixel(i);
            histogram[0, pixel.Red]++;
            histogram[1, pixel.Green]++;
            histogram[2, pixel.Blue]++;
        }
        // The darkest and brightest 0.5% of samples are ignored, so a few outliers do not set the
        // black and white points.
        int[] low = ComputePercentileLevels(histogram, 0.005f);
        int[] mid = ComputeMidpoints(histogram);
        int[] high = ComputePercentileLevels(histogram, 0.995f);
        float[] gammas = ComputeGammas(low, mid, high);
        for (int pass = 0; pass < 3; pass++) {
            for (int value = 0; value < 256; value++) {
                int[] mapped = new int[3];
                for (int channel = 0; channel < 3; channel++) {
                    // Values below low map to the output floor, and values at or above high map to
                    // the ceiling. Only the values in between follow the gamma curve.
                    float offset = value - low[channel];
                    if (offset < 0f) {
                        mapped[channel] = outputLow[channel];
                    } else if (offset + low[channel] >= high[channel]) {
                        mapped[channel] = outputHigh[channel];
                    } else {
                        double level = outputLow[channel] + (outputHigh[channel] - outputLow[channel]) * Math.Pow(offset / (high[channel] - low[channel]), gammas[channel]);
                        mapped[channel] = level > 255d ? 255 : level < 0d ? 0 : (int)level;
                    }
                }
                redMap[value] = mapped[0];
                greenMap[value] = mapped[1];
                blueMap[value] = mapped[2];
            }
        }
        for (int i = 0; i < count; i++) {
            pixel.Value = source.GetPixel(i);
            byte red = pixel.Red;
            byte green = pixel.Green;
            byte blue = pixel.Blue;
            destination.SetPixel(i,
                (byte)(red * inverseWeight + redMap[red] * weight >> 8),
                (byte)(green * inverseWeight + greenMap[green] * weight >> 8),
                (byte)(blue * inverseWeight + blueMap[blue] * weight >> 8));
        }
        return destination;
    }
    private double amount;
}
#endif
public class PassThroughFilter : ImageFilter {
    public PassThroughFilter() {
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        // The source is returned as is. Destination is neither written nor returned.
        return source;
    }
}
public sealed class LaplacianEdgeKernel : ConvolutionKernel {
    /// <summary>
    /// The coefficients sum to 0, so flat areas become zero and only edges remain.
    /// </summary>
    public LaplacianEdgeKernel() : base(new int[,]{{0, -1, 0}, {-1, 4, -1}, {0, -1, 0}}) {
    }
}
public sealed class EmbossKernel : ConvolutionKernel {
    /// <summary>
    /// The coefficients sum to 1, so flat areas keep their value and only slopes are lit or shaded.
    /// </summary>
    public EmbossKernel() : base(new int[,]{{-2, -1, 0}, {-1, 1, 1}, {0, 1, 2}}) {
    }
}
public class CurvesFilter : ImageFilter {
    public CurvesFilter() : this(new ChannelRange(0, 255), new ChannelRange(0, 255), new ChannelRange(0, 255)) {
    }
    public CurvesFilter(ChannelRange redRange, ChannelRange greenRange, ChannelRange blueRange) {
        RedRange = redRange;
        GreenRange = greenRange;
        BlueRange = blueRange;
    }
    public ChannelRange RedRange {
        get { return redRange; }
        set {
            redRange = value;
            // Each setter rebuilds only its own channel's table, so Apply never has to check for
            // stale tables.
            BuildTable(redRange, redOutside, redInvert, redTable);
        }
    }
    public byte RedOutside {
        get { return redOutside; }
        set {
            redOutside = value;
            BuildTable(redRange, redOutside, redInvert, redTable);
        }
    }
    public ChannelRange GreenRange {
        get { return greenRange; }
        set {
            greenRange = value;
            BuildTable(greenRange, greenOutside, greenInvert, greenTable);
        }
    }
    public byte GreenOutside {
        get { return greenOutside; }
        set {
            greenOutside = value;
            BuildTable(greenRange, greenOutside, greenInvert, greenTable);
        }
    }
    public ChannelRange BlueRange {
        get { return blueRange; }
        set {
            blueRange = value;
            BuildTable(blueRange, blueOutside, blueInvert, blueTable);
        }
    }
    public byte BlueOutside {
        get { return blueOutside; }
        set {
            blueOutside = value;
            BuildTable(blueRange, blueOutside, blueInvert, blueTable);
        }
    }
    public bool RedInvert {
        get { return redInvert; }
        set {
            redInvert = value;
            BuildTable(redRange, redOutside, redInvert, redTable);
        }
    }
    public bool GreenInvert {
        get { return greenInvert; }
        set {
            greenInvert = value;
            BuildTable(greenRange, greenOutside, greenInvert, greenTable);
        }
    }
    public bool BlueInvert {
        get { return blueInvert; }
        set {
            blueInvert = value;
            BuildTable(blueRange, blueOutside, blueInvert, blueTable);
        }
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
        for (int i = 0; i < count; i++) {
            pixel.Load(source.GetPixel(i));
            byte red = redTable[pixel.GetRed()];
            byte green = greenTable[pixel.GetGreen()];
            byte blue = blueTable[pixel.GetBlue()];
            destination.SetPixel(i, red, green, blue);
        }
        return destination;
    }
    /// <summary>
    /// With invert set, levels inside the range pass through and levels outside become Outside.
    /// With invert cleared, this is reversed.
    /// </summary>
    private void BuildTable(ChannelRange range, byte outside, bool invert, byte[] table) {
        for (int level = 0; level < 256; level++) {
            if (level >= range.Min && level <= range.Max) {
                table[level] = invert ? (byte)level : outside;
            } else {
                table[level] = invert ? outside : (byte)level;
            }
        }
    }
    /// <summary>
    /// Field initialisers run before the constructor body, so the tables exist before the range
    /// setters first call BuildTable.
    /// </summary>
    private ChannelRange redRange = new ChannelRange(0, 255);
    private ChannelRange greenRange = new ChannelRange(0, 255);
    private ChannelRange blueRange = new ChannelRange(0, 255);
    private byte redOutside;
    private byte greenOutside;
    private byte blueOutside;
    private bool redInvert = true;
    private bool greenInvert = true;
    private bool blueInvert = true;
    private byte[] redTable = new byte[256];
    private byte[] greenTable = new byte[256];
    private byte[] blueTable = new byte[256];
}
public class RemoveRedFilter : CurvesFilter {
    /// <summary>
    /// The red range is 0..0, so every red level above 0 is replaced by RedOutside, which defaults
    /// to 0. Green and blue pass through unchanged.
    /// </summary>
    public RemoveRedFilter() : base(new ChannelRange(0, 0), new ChannelRange(0, 255), new ChannelRange(0, 255)) {
    }
}
public class RemoveGreenFilter : CurvesFilter {
    public RemoveGreenFilter() : base(new ChannelRange(0, 255), new ChannelRange(0, 0), new ChannelRange(0, 255)) {
    }
}
public class RemoveBlueFilter : CurvesFilter {
    public RemoveBlueFilter() : base(new ChannelRange(0, 255), new ChannelRange(0, 255), new ChannelRange(0, 0)) {
    }
}
#if VALROZO_OTHER_VERSION
public class BulgeFilter : ImageFilter {
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        return transform.Apply(destination, source);
    }
    public float Amount {
        get { return transform.Amount; }
        set { transform.Amount = value; }
    }
    public PointF Center {
        get { return transform.Center; }
        set { transform.Center = value; }
    }
    public override string Name {
        get { return "Bulge"; }
    }
    public float Radius {
        get { return transform.Radius; }
        set { transform.Radius = value; }
    }
    private readonly BulgeTransform transform = new BulgeTransform();
    public BulgeFilter() {
    }
}
public class ResampleFilter : ImageFilter {
    public ResampleFilter() : this(ResampleMode.Bilinear) {
    }
    public ResampleMode Mode {
        get { return mode; }
        set { mode = value; }
    }
    public ResampleFilter(ResampleMode mode) {
        Mode = mode;
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Bitmap resized = BitmapResizer.Resize(source.Bitmap, Mode);
        destination.Bitmap = resized;
        return destination;
    }
    private ResampleMode mode;
}
#endif
public sealed class SharpenKernel : ConvolutionKernel {
    /// <summary>
    /// The coefficients sum to 40, not 1. The result keeps its brightness only if the base class
    /// divides by the kernel sum.
    /// </summary>
    public SharpenKernel() : base(new int[,]{{0, -12, 0}, {-12, 88, -12}, {0, -12, 0}}) {
    }
}
public class AutoAdjustmentFilter : ImageFilter {
    public AutoAdjustmentFilter() {
        LevelsAdjustment levelsAdjustment = new LevelsAdjustment();
        levelsAdjustment.Intensity = 0.5;
        levels = levelsAdjustment;
        HistogramEqualizationFilter equalizationFilter = new HistogramEqualizationFilter();
        equalizationFilter.ContrastIntensity = 0.1f;
        equalization = equalizationFilter;
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        // Equalisation runs first and writes destination. Levels then works in place on that
        // result.
        equalization.Apply(destination, source);
        levels.Apply(destination, destination);
        return destination;
    }
    public float EqualizeStrength {
        get { return equalization.ContrastIntensity; }
        set { equalization.ContrastIntensity = value; }
    }
    public float LevelsAmount {
        get { return (float)levels.Intensity; }
        set { levels.Intensity = value; }
    }
    public override string Name {
        get { return "AutoAdjustment"; }
    }
    private readonly LevelsAdjustment levels;
    private readonly HistogramEqualizationFilter equalization;
}
#if VALROZO_DUPLICATE
public class HistogramEqualizationFilter : ImageFilter {
    public HistogramEqualizationFilter() {
        Strength = 1f;
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        Pixel pixel = new Pixel(0);
        int count = source.PixelCount > destination.PixelCount ? destination.PixelCount : source.PixelCount;
        int[] histogram = new int[256];
        int[] luminances = new int[count];
        int strength = (int)(Strength * 255f);
        for (int i = 0; i < count; i++) {
            pixel.Value = source.GetPixel(i);
            // The weights sum to 32768, so the shift by 15 keeps the luminance within 0..255.
            int luminance = pixel.Red * 6966 + pixel.Green * 23436 + pixel.Blue * 2366 >> 15;
            histogram[luminance]++;
            luminances[i] = luminance;
        }
        // This turns the histogram into a running total of pixels at or below each level.
        for (int level = 1; level < 256; level++) {
            histogram[level] += histogram[level - 1];
        }
        for (int level = 0; level < 256; level++) {
            // The running total is scaled to 0..256, so the last level, which holds every pixel,
            // maps to 256.
            histogram[level] = (int)(((long)histogram[level] << 8) / count);
            // Strength in 8-bit fixed point blends the equalised level with the identity level.
            // Strength 0 leaves the luminance unchanged.
            histogram[level] = (strength * histogram[level] >> 8) + ((255 - strength) * level >> 8);
        }
        for (int i = 0; i < count; i++) {
            pixel.Value = source.GetPixel(i);
            byte red = pixel.Red;
            byte green = pixel.Green;
            byte blue = pixel.Blue;
            int luminance = luminances[i];
            // Black pixels are skipped, because scaling by target / luminance would divide by
            // zero.
            if (luminance != 0) {
                int target = histogram[luminance];
                // Scaling all three channels by the same ratio changes brightness while keeping
                // the hue. The clamp catches channels pushed past 255.
                int newRed = red * target / luminance;
                int newGreen = green * target / luminance;
                int newBlue = blue * target / luminance;
                red = (byte)(newRed > 255 ? 255 : newRed < 0 ? 0 : newRed);
                green = (byte)(newGreen > 255 ? 255 : newGreen < 0 ? 0 : newGreen);
                blue = (byte)(newBlue > 255 ? 255 : newBlue < 0 ? 0 : newBlue);
            }
            destination.SetPixel(i, red, green, blue);
        }
        return destination;
    }
    public float Strength {
        get { return strength; }
        set { strength = value; }
    }
    private float strength;
}
#endif
public class VintageFilter : ImageFilter {
    public VintageFilter() {
        WarmthAdjuster warmthAdjuster = new WarmthAdjuster();
        warmthAdjuster.Amount = -0.5f;
        warmth = warmthAdjuster;
        BlurFilter blurFilter = new BlurFilter();
        blurFilter.Sigma = 0.15f;
        blur = blurFilter;
        NoiseEffect noiseEffect = new NoiseEffect();
        noiseEffect.Intensity = 0.05f;
        noise = noiseEffect;
        VignetteEffect vignetteEffect = new VignetteEffect();
        vignetteEffect.Radius = 0.8f;
        vignetteEffect.Strength = 0.1f;
        vignette = vignetteEffect;
        GradientMapper mapper = new GradientMapper(ColorGradient.GradientBlackSepia);
        mapper.ContrastFactor = 0.15f;
        gradientMapper = mapper;
        BlendOperator blendOperator = new BlendOperator();
        blendOperator.Mixture = 0.7f;
        blendOperator.Mode = BlendMode.SoftLight;
        blend = blendOperator;
    }
    /// <summary>
    /// Drops the cached intermediates and the noise pattern, so the next Apply starts fresh.
    /// </summary>
    public void ResetIntermediates() {
        processed = null;
        mapped = null;
        if (noise != null) {
            noise.ClearCache();
        }
    }
    public override BitmapFilterInput Apply(BitmapFilterInput destination, BitmapFilterInput source) {
        // ApplyFinal reads the intermediates built here, so it is only meaningful after
        // PrepareIntermediates has run for the same size.
        PrepareIntermediates(destination, source);
        ApplyFinal(destination, source);
        return destination;
    }
    public BitmapFilterInput ApplyFinal(BitmapFilterInput destination, BitmapFilterInput source) {
        // Processed is used as the blend target and may be overwritten by it. The vignette then
        // writes the final image into destination.
        BitmapFilterInput blended = blend.Apply(processed, mapped);
        return vignette.Apply(destination, blended);
    }
    public BlendMode BlendMode {
        get { return blend.Mode; }
        set { blend.Mode = value; }
    }
    public float Saturation {
        get { return blur.Sigma; }
        set { blur.Sigma = value; }
    }
    public float GradientOffset {
        get { return gradientMapper.BrightnessFactor; }
        set { gradientMapper.BrightnessFactor = value; }
    }
    public float GradientStrength {
        get { return gradientMapper.ContrastFactor; }
        set { gradientMapper.ContrastFactor = value; }
    }
    public ColorGradient Gradient {
        get { return gradientMapper.Map; }
        set { gradientMapper.Map = value; }
    }
    public float NoiseIntensity {
        get { return noise.Intensity; }
        set { noise.Intensity = value; }
    }
    public override string Name {
        get { return "Vintage"; }
    }
    public float Warmth {
        get { return warmth.Amount; }
        set { warmth.Amount = value; }
    }
    public float BlendStrength {
        get { return blend.Mixture; }
        set { blend.Mixture = value; }
    }
    public float VignetteStrength {
        get { return vignette.Strength; }
        set { vignette.Strength = value; }
    }
    public float VignetteRadius {
        get { return vignette.Radius; }
        set { vignette.Radius = value; }
    }
    private void PrepareIntermediates(BitmapFilterInput destination, BitmapFilterInput source) {
        // Both intermediates are dropped first, so no result left over from an earlier call
        // survives if a step throws.
        processed = mapped = null;
        processed = warmth.Apply(new BitmapFilterInput(destination.Width, destination.Height), source);
        // Noise and blur run in place on the warmed copy. The source is never modified.
        processed = noise.Apply(processed, processed);
        processed = blur.Apply(processed, processed);
        mapped = gradientMapper.Apply(new BitmapFilterInput(destination.Width, destination.Height), processed);
    }
    private readonly BlendOperator blend;
    private readonly BlurFilter blur;
    private BitmapFilterInput processed;
    private readonly GradientMapper gradientMapper;
    private readonly NoiseEffect noise;
    private readonly WarmthAdjuster warmth;
    private BitmapFilterInput mapped;
    private readonly VignetteEffect vignette;
}
