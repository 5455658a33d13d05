namespace Valrozo.Barcodes.Writing.WindowsForms {
    using System;
    using System.Drawing;

    /// <summary>
    /// Represents the border of barcode.
    /// </summary>
    [Serializable, System.ComponentModel.TypeConverter(typeof(BorderConverter))]
    public class Border : CustomProperty {
        /// <summary>
        /// Defaults are hidden, black, margins of 1 on every side and a thickness of 0.1 on every
        /// side.
        /// </summary>
        bool visible;
        Color color = Color.Black;
        Margins margins = new Margins(1F, 1F, 1F, 1F);
        Thickness thickness = new Thickness(0.1f, 0.1f, 0.1f, 0.1f);

        /// <summary>
        /// Initializes a new instance of Border.
        /// </summary>
        public Border() {
        }

        /// <summary>
        /// Initializes a new instance of Border.
        /// </summary>
        /// <param name="visible">Visible of Border</param>
        /// <param name="margins">Margins of Border</param>
        /// <param name="thickness">Thickness of Border</param>
        /// <param name="color">Color of Border</param>
        public Border(bool visible, Margins margins, Thickness thickness, Color color) {
            // Assigns through the properties, so a null margins or thickness keeps the field
            // default instead of throwing.
            this.Color = color;
            this.Visible = visible;
            this.Margins = margins;
            this.Thickness = thickness;
        }

        /// <summary>
        /// Gets or sets the Color of Border.
        /// </summary>
        public Color Color {
            get => this.color;
            set => this.SetFieldValue(ref this.color, value);
        }

        /// <summary>
        /// Gets or sets whether Border is visible.
        /// </summary>
        public bool Visible {
            get => this.visible;
            set => this.SetFieldValue(ref this.visible, value);
        }

        /// <summary>
        /// Gets or sets the Margins of Border.
        /// </summary>
        public Margins Margins {
            get => this.margins;
            set {
                // A null value is ignored and the current margins are kept.
                if (value != null) {
                    this.SetFieldValue(ref this.margins, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Thickness of Border.
        /// </summary>
        public Thickness Thickness {
            get => this.thickness;
            set {
                if (value != null) {
                    this.SetFieldValue(ref this.thickness, value);
                }
            }
        }

        /// <summary>
        /// Returns string describes current object.
        /// </summary>
        /// <returns>String describes current object.</returns>
        public override string ToString() {
            return new BorderConverter().ConvertToInvariantString(this);
        }

        internal static Border FromString(string value) {
            return (Border)new BorderConverter().ConvertFromInvariantString(value);
        }

        /// <summary>
        /// Compares two Border object and determines whether they are same.
        /// </summary>
        /// <param name="left">A Border to compare with <paramref name="right"/>.</param>
        /// <param name="right">A Border to compare with <paramref name="left"/>.</param>
        /// <returns>True if <paramref name="left"/> and <paramref name="right"/> are same; otherwise false.</returns>
        public static bool operator ==(Border left, Border right) {
            if ((object)left == null) {
                return (object)right == null;
            } else if ((object)right == null) {
                return false;
            }
            return left.Equals(right);
        }

        /// <summary>
        /// Compares two Border object and determines whether they are not same.
        /// </summary>
        /// <param name="left">A Border to compare with <paramref name="right"/>.</param>
        /// <param name="right">A Border to compare with <paramref name="left"/>.</param>
        /// <returns>True if <paramref name="left"/> and <paramref name="right"/> are not same; otherwise false.</returns>
        public static bool operator !=(Border left, Border right) {
            return !(left == right);
        }

        /// <summary>
        /// Compares current instance to specified object, and determines whether they are the same.
        /// </summary>
        /// <param name="obj">Object to compare with current instance.</param>
        /// <returns>True if referenced a same value; otherwise false.</returns>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }

            if (!(obj is Border)) {
                return false;
            }

            Border border = obj as Border;
            // Thickness uses ==, which compares each side with a tolerance. Color.Equals also
            // compares the color's name, so a named color and an ARGB color with the same channels
            // are not equal.
            return border.Visible == this.Visible &&
                   border.Margins.Equals(this.Margins) &&
                   border.Thickness == this.Thickness &&
                   border.Color.Equals(this.Color);
        }

        /// <summary>
        /// Gets hash-code of current object.
        /// </summary>
        /// <returns>The hash-code of current object.</returns>
        public override int GetHashCode() {
            // The hash comes from the converter's invariant string, so it changes with any value
            // that string contains.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Malformed values are swallowed and the current value is kept, yet every known element
        /// name still returns true. A null name is passed to the base class.
        /// </summary>
        internal override bool TryReadElementFromXml(BarcodeXmlReader reader) {
            string name = reader.GetName();
            if (name != null) {
                switch (name) { case "Visible":
                    try {
                        // Assigns the field directly, bypassing the Visible setter.
                        visible = reader.Read<bool>();
                    } catch (Exception) {
                    }
                    break;
                 case "Thickness":
                    try {
                        // A fresh Thickness is filled and assigned only after LoadFromXml returns,
                        // so an exception leaves the current thickness in place.
                        Thickness thickness = new Thickness();
                        thickness.LoadFromXml(reader, reader.GetName());
                        this.Thickness = thickness;
                    } catch {
                    }
                    break;
                 case "Margins":
                    try {
                        Margins margins = new Margins();
                        margins.LoadFromXml(reader, reader.GetName());
                        this.Margins = margins;
                    } catch {
                    }
                    break;
                 case "Color":
                    string colorStr = reader.Read();
                    if (!string.IsNullOrEmpty(colorStr)) {
                        ColorConverter colorConverter = new ColorConverter();
                        try {
                            color = (Color)colorConverter.ConvertFromInvariantString(colorStr);
                        } catch (Exception) {
                        }
                    }
                    break;
                 default:
                    return base.TryReadElementFromXml(reader);
                }
            } else {
                return base.TryReadElementFromXml(reader);
            }

            return true;
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer) {
            Border defaultBorder = EncodingDefaults.GetDefault().EncodeBorder;
            // Only values that differ from the encoding defaults' border are written. Thickness
            // and Margins are written as nested elements.
            if (defaultBorder.Visible != this.visible) {
                writer.Write(XmlNamespaces.BarCode, "Visible", this.visible);
            }

            // Thickness equality uses a tolerance, so a thickness close to the default is not
            // written.
            if (!defaultBorder.Thickness.Equals(this.Thickness)) {
                this.Thickness.WriteToXml(writer, "Thickness");
            }

            if (!defaultBorder.Margins.Equals(this.Margins)) {
                this.Margins.WriteToXml(writer, "Margins");
            }

            // Written as an invariant-culture string, which matches the ConvertFromInvariantString
            // used on read.
            if (defaultBorder.Color != this.color) {
                ColorConverter colorConverter = new ColorConverter();
                writer.Write(XmlNamespaces.BarCode, "Color", colorConverter.ConvertToInvariantString(this.color));
            }
        }

        public Border Clone() {
            // Fields are set directly, bypassing the setters. Thickness gets a new instance and
            // margins goes through Margins.Duplicate, so neither is shared by reference.
            return new Border {
                margins = this.margins.Duplicate(),
                color = color,
                visible = visible,
                thickness = this.thickness.Clone()
            };
        }
    }
}
