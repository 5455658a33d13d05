/*
 * Builds an 8-bit palette that blends linearly between a list of colours in order. The palette is
 * created on the first read of Palette and cached until MapColors is reassigned or UpdatePalette
 * is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Imaging.Processing
{
    public class Gradient
    {
        private IList<Color> _MapColors;
        private Palette8Bit _CacheGradient;

        /// <summary>
        /// Builds a new list and Gradient on every read, so callers never share its colour list.
        /// </summary>
        public static Gradient GradientBlackSepia
        {
            get
            {
                List<Color> gcs = new List<Color>();
                gcs.Add(Color.Black);
                gcs.Add(TintColors.Sepia);

                return new Gradient(gcs);
            }
        }



        public string Name
        {
            get { return "Gradient"; }
        }

        public Gradient()
        {
            List<Color> gcs = new List<Color>();
            gcs.Add(Color.Black);
            gcs.Add(Color.White);

            _MapColors = gcs;
        }

        /// <summary>
        /// Keeps the caller's list by reference, so an in-place change only shows after
        /// UpdatePalette. Null or one-colour lists are only rejected when Palette is first read.
        /// </summary>
        public Gradient(IList<Color> colors)
        {
            _MapColors = colors;
        }

        private static Palette8Bit CreatePalette(IList<Color> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("colors");
            }
            
            if (list.Count < 2)
            {
                throw new ArgumentException("colors");
            }
            
            // Locking the list object lets other code that locks the same list keep it unchanged
            // while the palette is built.
            lock (list)
            {
                Palette8Bit palette = new Palette8Bit();
                byte[] reds = palette.Red, greens = palette.Green, blues = palette.Blue;
                // Each segment gets palette.Length/(count-1) entries, truncated: with 256 entries
                // and 4 colours that is 85 each, 255 in total; the trailing entries are then filled
                // with the last colour.
                int numberOfGradients = list.Count, colorsPerGradient = palette.Length / (numberOfGradients - 1);
                float ratioStep = 1.0f / colorsPerGradient;
                int pos = 0;
                int prevColorR = list[0].R, prevColorG = list[0].G, prevColorB = list[0].B;

                for (int iGradient = 1; iGradient < numberOfGradients; iGradient++)
                {
                    int nextColorR = list[iGradient].R,
                        nextColorG = list[iGradient].G,
                        nextColorB = list[iGradient].B;

                    for (int iColor = 0; iColor < colorsPerGradient; iColor++)
                    {
                        // Ratio runs from 0 up to (colorsPerGradient - 1) / colorsPerGradient and
                        // never reaches 1. Each segment therefore stops one step short of its
                        // target colour, and that colour starts the next segment instead.
                        float ratio = iColor * ratioStep;

                        // The (int) cast truncates toward zero, so halfway from 0 to 255 gives 127
                        // and halfway from 255 to 0 gives 128.
                        int newColorR = (prevColorR + (int)((nextColorR - prevColorR) * ratio));
                        int newColorG = (prevColorG + (int)((nextColorG - prevColorG) * ratio));
                        int newColorB = (prevColorB + (int)((nextColorB - prevColorB) * ratio));

                        if (newColorR > 255) { newColorR = 255; } if (newColorR < 0) { newColorR = 0; }
                        if (newColorG > 255) { newColorG = 255; } if (newColorG < 0) { newColorG = 0; }
                        if (newColorB > 255) { newColorB = 255; } if (newColorB < 0) { newColorB = 0; }

                        reds[pos] = (byte)newColorR;
                        greens[pos] = (byte)newColorG;
                        blues[pos] = (byte)newColorB;
                        pos++;
                    }

                    prevColorR = nextColorR;
                    prevColorG = nextColorG;
                    prevColorB = nextColorB;
                }
                for (; pos < palette.Length; pos++)
                {
                    reds[pos] = (byte)prevColorR;
                    greens[pos] = (byte)prevColorG;
                    blues[pos] = (byte)prevColorB;
                }
                return palette;
            }
        }

        /// <summary>
        /// Clears the cache so the next Palette read rebuilds it. This is needed after the
        /// MapColors list is edited in place.
        /// </summary>
        public void UpdatePalette()
        {
            _CacheGradient = null;
        }

        public IList<Color> MapColors { get { return _MapColors; } set { _MapColors = value; _CacheGradient = null; } }


        public Palette8Bit Palette
        {
            get
            {
                if (_CacheGradient == null)
                {
                    _CacheGradient = CreatePalette(MapColors);
                }
                return _CacheGradient;
            }
        }
    }
}
