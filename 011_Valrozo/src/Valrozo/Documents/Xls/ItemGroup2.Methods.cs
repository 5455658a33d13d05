/*
 * Maps each IVisualElement accessor method onto the ItemGroup2 member of the same name, so code
 * holding an IVisualElement reads and writes the object's own settings with no conversion or
 * checks. The implementations are explicit, so they can be reached only through an IVisualElement
 * reference, not through an ItemGroup2 variable. System.Drawing is imported for the Color that
 * Tint returns.
 */
using System.Drawing;

namespace Valrozo.Documents.Xls
{
    /// <summary>The font settings of <see cref="ItemGroup2"/> as <see cref="IVisualElement"/> declares them (getter and setter methods).</summary>
    internal partial class ItemGroup2
    {
        bool IVisualElement.Enabled()
        {
            return this.Enabled;
        }
        void IVisualElement.Enabled(bool value)
        {
            this.Enabled = value;
        }
        Alignment2 IVisualElement.Kind()
        {
            return this.Kind;
        }
        void IVisualElement.Kind(Alignment2 value)
        {
            this.Kind = value;
        }
        string IVisualElement.Title()
        {
            return this.Title;
        }
        void IVisualElement.Title(string value)
        {
            this.Title = value;
        }
        /// <summary>
        /// IsLocked has only a getter here, so nothing in this interface mapping can change it.
        /// </summary>
        bool IVisualElement.IsLocked()
        {
            return this.IsLocked;
        }
        bool IVisualElement.Selected()
        {
            return this.Selected;
        }
        void IVisualElement.Selected(bool value)
        {
            this.Selected = value;
        }
        bool IVisualElement.Expanded()
        {
            return this.Expanded;
        }
        void IVisualElement.Expanded(bool value)
        {
            this.Expanded = value;
        }
        bool IVisualElement.Pinned()
        {
            return this.Pinned;
        }
        void IVisualElement.Pinned(bool value)
        {
            this.Pinned = value;
        }
        /// <summary>
        /// Tint is read-only through IVisualElement: no Tint(Color) setter is mapped.
        /// </summary>
        Color IVisualElement.Tint()
        {
            return this.Tint;
        }
        /// <summary>
        /// Weight passes the double through unchanged in both directions.
        /// </summary>
        double IVisualElement.Weight()
        {
            return this.Weight;
        }
        void IVisualElement.Weight(double value)
        {
            this.Weight = value;
        }
        bool IVisualElement.Hidden()
        {
            return this.Hidden;
        }
        void IVisualElement.Hidden(bool value)
        {
            this.Hidden = value;
        }
        bool IVisualElement.Required()
        {
            return this.Required;
        }
        void IVisualElement.Required(bool value)
        {
            this.Required = value;
        }
        bool IVisualElement.Focused()
        {
            return this.Focused;
        }
        void IVisualElement.Focused(bool value)
        {
            this.Focused = value;
        }
        Direction2 IVisualElement.Alignment()
        {
            return this.Alignment;
        }
        void IVisualElement.Alignment(Direction2 value)
        {
            this.Alignment = value;
        }
        FillMode IVisualElement.Anchor()
        {
            return this.Anchor;
        }
        void IVisualElement.Anchor(FillMode value)
        {
            this.Anchor = value;
        }
    }
}
