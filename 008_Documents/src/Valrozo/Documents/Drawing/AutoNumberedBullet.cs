/*
 * Holds two optional settings, a starting number and a TextAutoNumberSchemeType. Both are
 * nullable, so null means the value was never set, and nothing is checked on assignment.
 */
using System;

namespace Valrozo.Documents.Drawing
{
    public class AutoNumberedBullet
     {
        private int? startAt;
        private TextAutoNumberSchemeType? type;

        public int? StartAt
        {
            get
            {
                return this.startAt;
            }
            set
            {
                this.startAt = value;
            }
        }

        public TextAutoNumberSchemeType? Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
