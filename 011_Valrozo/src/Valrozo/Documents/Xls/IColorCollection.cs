/*
 * Declares a colour set: back and fore colours as System.Drawing.Color, Alignment and
 * Justification values as Alignment2, two ColorValue readers, and Palette and Style settings held
 * as Phase and Alignment3. Draw takes a Phase and an Alignment3, the types of the Palette and
 * Style pairs, and HasDifferent compares the set with another and returns an int.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
    internal interface IColorCollection
    {
        /// <summary>
        /// HasDifferent returns an int rather than a bool, so callers test the number themselves.
        /// </summary>
        int HasDifferent(IColorCollection other);

        /// <summary>
        /// Draw's arguments have the types that Palette and Style hold, so the set's own current
        /// settings can be passed straight in.
        /// </summary>
        void Draw(Phase phase, Alignment3 style);

        [System.Runtime.CompilerServices.SpecialName]
        Color BackColor();

        [System.Runtime.CompilerServices.SpecialName]
        void BackColor(Color value);

        /// <summary>Clears the pattern.</summary>
        void Recalculate();

        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 Alignment();

        [System.Runtime.CompilerServices.SpecialName]
        void Alignment(Alignment2 value);

        [System.Runtime.CompilerServices.SpecialName]
        Color ForeColor();

        [System.Runtime.CompilerServices.SpecialName]
        void ForeColor(Color value);

        /// <summary>
        /// Alignment and Justification are two separate Alignment2 pairs.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Alignment2 Justification();

        [System.Runtime.CompilerServices.SpecialName]
        void Justification(Alignment2 value);

        /// <summary>The colour of the pattern's background, as <see cref="PaintSurface"/> gives its foreground.</summary>
        ColorValue d();

        [System.Runtime.CompilerServices.SpecialName]
        ColorValue PaintSurface();

        [System.Runtime.CompilerServices.SpecialName]
        Phase Palette();

        [System.Runtime.CompilerServices.SpecialName]
        void Palette(Phase value);

        [System.Runtime.CompilerServices.SpecialName]
        Alignment3 Style();

        [System.Runtime.CompilerServices.SpecialName]
        void Style(Alignment3 value);
    }
}
