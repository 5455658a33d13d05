/*
 * Pairs an optional blend mode with a fill style for the fill-overlay slot of EffectList. Blend is
 * nullable, so an unset mode stays apart from every enum value, and both members start null.
 */
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class FillOverlay
    {
        private BlendModeType? a;

        private FillStyle b;

        public BlendModeType? Blend
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }

        public FillStyle Fill
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }

        public FillOverlay()
        {
        }
    }
}
