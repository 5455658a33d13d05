using System;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the custom color.
    /// </summary>
    public class CustomColor
    {
        /// <summary>
        /// The name and the colour are stored separately, and both may be null.
        /// </summary>
        private String _name;
        /// <summary>
        /// ColorModel is abstract, so this field holds a concrete subclass or null.
        /// </summary>
        private ColorModel _colorModel;

        /// <summary>
        /// Gets and sets name of custom color.
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets and sets properties of color model.
        /// </summary>
        public ColorModel ColorModel
        {
            get { return _colorModel; }
            set { this._colorModel = value; }
        }
    }
}
