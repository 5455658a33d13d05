/*
 * Extends an owner-and-name key with a color, which the Tint property and the IColored members
 * read and write through one field.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
    class ColoredKey : OwnerKey, IColored
    {
        /// <summary>
        /// Takes no part in equality: the inherited Equals and GetHashCode use only owner and name,
        /// so keys that differ only in tint are equal.
        /// </summary>
        private Color tint;

        internal ColoredKey()
        {
            
        }

        public ColoredKey(SortOrder2 owner, string name, Color color)
            : base(owner, name)
        {
            this.tint = color;
        }

        public Color Tint
        {
            get { return this.tint; }
            set { this.tint = value; }
        }

        Color IColored.GetTint()
        {
            return this.tint;
        }

        void IColored.a(Color value)
        {
            this.tint = value;
        }
    }
}
