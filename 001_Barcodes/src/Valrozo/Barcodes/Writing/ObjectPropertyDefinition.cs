using System;

namespace Valrozo.Barcodes.Writing
{
    /// <summary>
    /// Defines the structure property.
    /// </summary>
    [Serializable]
    public abstract class ObjectPropertyDefinition : PropertyDefinitionBase
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so Uri then returns null.
        /// </summary>
        private string _uri;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyDefinition"/> class.
        /// </summary>
        internal ObjectPropertyDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyDefinition"/> class.
        /// </summary>
        /// <param name="uri">The URI.</param>
        internal ObjectPropertyDefinition(string uri)
        {
            _uri = uri;
        }

        /// <summary>
        /// Returns the XML element name defined in FieldIndex("FieldURI").
        /// </summary>
        /// <returns>FieldURI element name</returns>
        internal override string GetXmlElementName()
        {
            // Always the same element name, whatever URI this definition holds.
            return "FieldURI";
        }

        /// <summary>
        /// Gets a Uri of this property.
        /// </summary>
        internal string Uri
        {
            get { return _uri; }
        }

    }
}
