using System;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the effect container.
    /// </summary>
    public class EffectContainer
    {
        /// <summary>
        /// The name and the type are independent, and either one can be left null.
        /// </summary>
        private String _name;
        private Nullable<EffectContainerType> _type;

        /// <summary>
        /// Gets and sets container name.
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets and sets container type.
        /// </summary>
        public Nullable<EffectContainerType> Type
        {
            get { return _type; }
            set { this._type = value; }
        }
    }
}
