using System;
using System.Collections.Generic;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Values of an object's properties, keyed by their definitions. An unset property reads as null.
    /// </summary>
    [Serializable]
    internal class PropertySet
    {
        private readonly Dictionary<PropertyDefinition, object> values = new Dictionary<PropertyDefinition, object>();

        internal object this[PropertyDefinition definition]
        {
            get { return GetValue(definition); }
            set { SetValue(definition, value); }
        }

        internal ICollection<PropertyDefinition> Keys
        {
            get { return values.Keys; }
        }

        internal void SetValue(PropertyDefinition definition, object value)
        {
            if (definition == null)
                throw new ArgumentNullException("definition");
            values[definition] = value;
        }

        internal object GetValue(PropertyDefinition definition)
        {
            object value;
            return values.TryGetValue(definition, out value) ? value : null;
        }

        internal bool IsValueSet(PropertyDefinition definition)
        {
            return values.ContainsKey(definition);
        }

        internal void Reset(PropertyDefinition definition)
        {
            values.Remove(definition);
        }

        internal void Clear()
        {
            values.Clear();
        }

        internal void Set(PropertyDefinition definition, object value) { SetValue(definition, value); }

        internal void SetProperty(PropertyDefinition definition, object value) { SetValue(definition, value); }

        internal object Get(PropertyDefinition definition) { return GetValue(definition); }

        internal object GetProperty(PropertyDefinition definition) { return GetValue(definition); }

        internal bool IsSet(PropertyDefinition definition) { return IsValueSet(definition); }

        internal bool IsPropertyDefined(PropertyDefinition definition) { return IsValueSet(definition); }

        internal bool Has(PropertyDefinition definition) { return IsValueSet(definition); }
    }
}
