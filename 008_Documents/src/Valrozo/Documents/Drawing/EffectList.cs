/*
 * Holds one optional slot for each of eight drawing effects: blur, fill overlay, glow, inner
 * shadow, outer shadow, preset shadow, reflection and soft edge. Each public property reads and
 * writes its own private field with no checks, storing the reference it is given. A slot is null
 * until it is assigned, and setting null clears it. Nothing here orders or combines the effects; a
 * caller reads whichever slots it needs.
 */
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class EffectList
    {
        /// <summary>
        /// The single-letter fields a through h back the properties below in declaration order,
        /// from a for Blur to h for SoftEdge. Renaming a field means updating its property too.
        /// </summary>
        private Blur a;

        private FillOverlay b;

        private Glow c;

        private InnerShadow d;

        private OuterShadow e;

        private PresetShadow f;

        private Reflection g;

        private SoftEdge h;

        public Blur Blur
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

        public FillOverlay FillOverlay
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

        public Glow Glow
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }

        public InnerShadow InnerShadow
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }

        public OuterShadow OuterShadow
        {
            get
            {
                return this.e;
            }
            set
            {
                this.e = value;
            }
        }

        public PresetShadow PresetShadow
        {
            get
            {
                return this.f;
            }
            set
            {
                this.f = value;
            }
        }

        public Reflection Reflection
        {
            get
            {
                return this.g;
            }
            set
            {
                this.g = value;
            }
        }

        public SoftEdge SoftEdge
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }

        /// <summary>
        /// The constructor leaves every effect slot null, so a new list carries no effects until a
        /// property is set.
        /// </summary>
        public EffectList()
        {
        }
    }
}
