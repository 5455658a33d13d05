using AccessModes = ConverterOptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Valrozo.Barcodes
{
   [EditorBrowsable(EditorBrowsableState.Never)]
   public abstract class ObjectSchema : IEnumerable<PropertyDefinition>
   {
      /// <summary>
      /// One lock shared by every schema instance, so only one thread at a time walks the assembly
      /// and writes property names.
      /// </summary>
      private static object _lock = new object();
      private List<PropertyDefinition> _firstClassProperties = new List<PropertyDefinition>();
      private List<PropertyDefinition> _firstClassSummaryProperties = new List<PropertyDefinition>();
      private Dictionary<string, PropertyDefinition> _properties = new Dictionary<string, PropertyDefinition>();
      private List<PropertyDefinition> _weakProperties = new List<PropertyDefinition>();

      internal ObjectSchema()
      {
         // This virtual call runs before any derived constructor body, so an override must not
         // rely on fields the derived constructor sets.
         this.RegisterProperties();
      }

      #region IEnumerable<PropertyDefinition> Members

      public IEnumerator<PropertyDefinition> GetEnumerator()
      {
         return _properties.Values.GetEnumerator();
      }

      #endregion

      #region Internal

      /// <summary>
      /// Gives each public static PropertyDefinition field in this assembly a Name equal to its
      /// field name, so definitions need not repeat their own names.
      /// </summary>
      internal static void LoadStaticPropertyDefinitions()
      {
         lock (_lock)
         {
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();

            foreach (Type t in types)
            {
               // DeclaredOnly keeps inherited static fields out, so each field is named once, by
               // the type that declares it.
               FieldInfo[] infos = t.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);

               foreach (FieldInfo f in infos)
               {
                  // Subclasses of PropertyDefinition are named too, not just fields typed exactly
                  // as PropertyDefinition.
                  if (f.FieldType == typeof(PropertyDefinition) || f.FieldType.IsSubclassOf(typeof(PropertyDefinition)))
                  {
                     ((PropertyDefinition)(f.GetValue(null))).Name = f.Name;
                  }
               }
            }
         }
      }

      internal void AddSchemaProperty(PropertyDefinition definition)
      {
         this.AddProperty(definition, true);
      }

      internal virtual void RegisterProperties()
      {}

      internal void AddProperty(PropertyDefinition definition)
      {
         this.AddProperty(definition, false);
      }

      /// <summary>
      /// Properties are keyed by XmlElementName; registering two definitions with the same element
      /// name throws from Dictionary.Add.
      /// </summary>
      private void AddProperty(PropertyDefinition definition, bool isFirstClass)
      {
         this._properties.Add(definition.XmlElementName, definition);
         // A property added through AddProperty is weak; only AddSchemaProperty skips this list.
         if (!isFirstClass)
         {
            this._weakProperties.Add(definition);
         }
         // Hidden and Export are tested separately, so one definition can sit in both lists, in
         // either, or in neither.
         if (!definition.HasAttribute(AccessModes.Hidden))
         {
            this._firstClassProperties.Add(definition);
         }
         if (definition.HasAttribute(AccessModes.Export))
         {
            this._firstClassSummaryProperties.Add(definition);
         }
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return _properties.Values.GetEnumerator();
      }

      /// <summary>
      /// Looks up by XML element name, not by the Name given from the field.
      /// </summary>
      internal bool TryGetProperty(string propertyName, out PropertyDefinition definition)
      {
         return _properties.TryGetValue(propertyName, out definition);
      }

      internal List<PropertyDefinition> FirstClassProperties
      {
         get { return _firstClassProperties; }
      }

      internal List<PropertyDefinition> FirstClassSummaryProperties
      {
         get { return _firstClassSummaryProperties; }
      }

      #endregion
   }
}
