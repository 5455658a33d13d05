/*
 * Lighting settings: a nullable rig type, a nullable direction and a Rotation object. The two enum
 * values are nullable, so an unset choice is not mistaken for the default enum value. Rotation is
 * a reference and simply starts null.
 */
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class LightRig
    {
        private LightRigDirectionType? a;

        private LightRigType? b;

        private Rotation c;

        public LightRigDirectionType? Direction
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

        public LightRigType? Rig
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

        public Rotation Rotation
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

        public LightRig()
        {
        }
    }
}
