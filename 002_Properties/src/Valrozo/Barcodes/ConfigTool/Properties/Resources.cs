/*
 * Exposes images stored in the assembly's Properties.Resources resource set as typed static
 * properties, all served by one ResourceManager created on first use. Each image property looks up
 * its object by a fixed resource key through that manager, passing the shared Culture value, and
 * casts the result to Bitmap. Culture starts out null, so lookups follow the current thread's UI
 * culture until a caller sets it, and setting it changes every later lookup. ModeSelectionPanel
 * reads ModeIcon and PanelBackground from here while it builds its controls.
 */
namespace Valrozo.Barcodes.ConfigTool.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        /// <summary>
        /// Backing field for ResourceManager. It stays null until the property is first read, so no
        /// manager is built for code that never asks for a resource.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Backing field for Culture, passed as the culture argument of every GetObject call below.
        /// Null means the ResourceManager uses the current UI culture of the calling thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created only on the first read. Every later read returns the
                // stored instance, so all properties share one manager and its loaded resource
                // sets.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's full name in this assembly.
                    // If it does not, the lookups fail with a missing-resource error instead of
                    // returning an image.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valrozo.Barcodes.ConfigTool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap ScanIconLarge
        {
            get
            {
                // The string is the resource's key in the resource set, not the property name.
                // Renaming the property is safe, but changing the key breaks the lookup.
                object obj = ResourceManager.GetObject("_1111", resourceCulture);
                // When the key is absent, GetObject returns null and the cast passes that null
                // through. An entry of a type other than Bitmap throws InvalidCastException here.
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScanIconXL
        {
            get
            {
                object obj = ResourceManager.GetObject("_11111", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrintIconLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("_2222", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrintIconXL
        {
            get
            {
                object obj = ResourceManager.GetObject("_22221", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SettingsIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("a18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap autorun_silver_bground
        {
            get
            {
                // Here the key is the same as the property name. Renaming the entry in the
                // resource set therefore means changing this string too.
                object obj = ResourceManager.GetObject("autorun_silver_bground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LogoSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("e4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LogoMedium
        {
            get
            {
                object obj = ResourceManager.GetObject("e6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HeaderGraphic
        {
            get
            {
                object obj = ResourceManager.GetObject("h1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ArrowIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("h2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CloseIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("h3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IMG_ERROR
        {
            get
            {
                // The status images IMG_ERROR through IMG_WARNING all follow the same pattern: the
                // key matches the name, with no extra processing.
                object obj = ResourceManager.GetObject("IMG_ERROR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IMG_INFO
        {
            get
            {
                object obj = ResourceManager.GetObject("IMG_INFO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IMG_PROCESSING
        {
            get
            {
                object obj = ResourceManager.GetObject("IMG_PROCESSING", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IMG_SUCCESS
        {
            get
            {
                object obj = ResourceManager.GetObject("IMG_SUCCESS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap IMG_WARNING
        {
            get
            {
                object obj = ResourceManager.GetObject("IMG_WARNING", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GridPattern
        {
            get
            {
                // Each read calls GetObject again, so nothing in this class caches the Bitmap
                // between reads.
                object obj = ResourceManager.GetObject("l1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap nbarcode
        {
            get
            {
                object obj = ResourceManager.GetObject("nbarcode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToolbarShadow
        {
            get
            {
                object obj = ResourceManager.GetObject("q14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TooltipFrame
        {
            get
            {
                object obj = ResourceManager.GetObject("q23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("q4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ButtonShadow
        {
            get
            {
                object obj = ResourceManager.GetObject("q9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ModeIcon
        {
            get
            {
                // Used by ModeSelectionPanel as the image on btnIcon, aligned middle-left inside a
                // 55 by 62 flat button.
                object obj = ResourceManager.GetObject("qq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PanelBackground
        {
            get
            {
                // Used by ModeSelectionPanel as the background of pnlContainer with
                // ImageLayout.None, so the image is drawn at its own size from the top-left corner
                // and is not stretched to fit the 679 by 370 panel.
                object obj = ResourceManager.GetObject("tt3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PanelAccent
        {
            get
            {
                // The last lookup works the same way as the rest. Adding an image means adding an
                // entry under a new key and a property of this shape.
                object obj = ResourceManager.GetObject("ttr1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
