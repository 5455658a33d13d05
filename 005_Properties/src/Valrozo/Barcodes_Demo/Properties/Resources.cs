/*
 * Exposes two bitmap resources, bar and naso, from the assembly's resource set named
 * Valrozo.Barcodes_Demo.Properties.Resources. The ResourceManager property builds its manager on
 * first use and keeps it. Culture, if set, is passed to every lookup.
 */
namespace Valrozo.Barcodes_Demo.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {}
                
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock guards this check, so concurrent first calls may each build a manager,
                // and the last assignment is the one kept.
                if (object.ReferenceEquals((object)resourceMan, (object)null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valrozo.Barcodes_Demo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Null until set. A null culture lets ResourceManager use the current UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap bar {
            get {
                object obj = ResourceManager.GetObject("bar", resourceCulture);
                // A missing resource makes GetObject return null, so the property returns null. A
                // resource of another type makes the cast throw InvalidCastException.
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap naso {
            get {
                object obj = ResourceManager.GetObject("naso", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
