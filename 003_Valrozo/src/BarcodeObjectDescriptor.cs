/*
 * Exposes a barcode object's settings as named properties for a reporting extension. They can be
 * read as objects through the indexer, read as strings through TryGetText, and written from
 * strings through SetText. Each name is split on dots. Names starting with "BarcodeStyle." are
 * handed whole to a BarcodeStyleDescriptor wrapping the barcode's style, while "BarcodeSchema."
 * names are matched in full against the code, checksum flag, barcode type and style. A name with
 * no dot or any other prefix gives null, false or no change.
 */
using System;

using Microsoft.ReportingServices.Interfaces;

using Valrozo.Barcodes;

/// <summary>
/// The reporting service extension BarcodeObject class.
/// </summary>
internal class BarcodeObjectDescriptor : CustomPropertyStore
{
    /// <summary>
    /// Built once in the constructor from the style reference the barcode held at that moment.
    /// Every "BarcodeStyle." name is read and written through it.
    /// </summary>
    private BarcodeStyleDescriptor _BarcodeStyle;

    /// <summary>
    /// Gets or sets the Barcode Object.
    /// </summary>
    public BarcodeObject Barcode { get; private set; }

    /// <summary>
    /// Construct BarcodeObject with BarcodeObject.
    /// </summary>
    /// <param name="barcodeObject">The BarcodeObject</param>
    public BarcodeObjectDescriptor(BarcodeObject barcodeObject)
    {
        Barcode = barcodeObject;
        _BarcodeStyle = new BarcodeStyleDescriptor(barcodeObject.BarcodeStyle);
    }

    /// <summary>
    /// Gets or sets the <see cref="BarcodeObjectDescriptor"/> with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    public object this[string name]
    {
        get
        {
            // A null name throws here. A bare name such as "Code" splits into one part and falls
            // through to null.
            string[] parts = name.Split('.');
            if (parts.Length > 1)
            {
                switch (parts[0])
                {
                    case "BarcodeStyle":
                        // The full name, prefix included, is passed on, because the style
                        // descriptor matches its own "BarcodeStyle."-prefixed keys.
                        return _BarcodeStyle[name];

                    case "BarcodeSchema":
                        // Matching on the full name means a deeper name such as
                        // "BarcodeSchema.Code.X" shares the prefix but hits no case, so null is
                        // returned.
                        switch (name)
                        {
                            case "BarcodeSchema.BarcodeStyle":
                                {
                                    // Returns the style object itself, read from Barcode at call
                                    // time, not its descriptor.
                                    return Barcode.BarcodeStyle;
                                }

                            case "BarcodeSchema.Code":
                                {
                                    return Barcode.Code;
                                }

                            case "BarcodeSchema.AutoCheckSum":
                                {
                                    return Barcode.AutoCheckSum;
                                }

                            case "BarcodeSchema.BarcodeType":
                                {
                                    return Barcode.BarcodeType;
                                }
                        }

                        break;
                }
            }

            return null;
        }
    }

    internal override bool TryGetText(string name, out string value)
    {
        value = null;
        string[] parts = name.Split('.');
        if (parts.Length > 1)
        {
            switch (parts[0])
            {
                case "BarcodeStyle":
                    return this._BarcodeStyle.TryGetText(name, out value);

                case "BarcodeSchema":
                    switch (name)
                    {
                        case "BarcodeSchema.BarcodeStyle":
                            {
                                // No string is produced for the whole style object. Its fields are
                                // read as text through "BarcodeStyle." names instead.
                                return false;
                            }

                        case "BarcodeSchema.Code":
                            {
                                value = this.Barcode.Code;
                                return true;
                            }

                        case "BarcodeSchema.AutoCheckSum":
                            {
                                // bool.ToString gives "True" or "False", which bool.Parse in
                                // SetText accepts, so the value round-trips.
                                value = this.Barcode.AutoCheckSum.ToString();
                                return true;
                            }

                        case "BarcodeSchema.BarcodeType":
                            {
                                value = this.Barcode.BarcodeType.ToString();
                                return true;
                            }
                    }

                    break;
            }
        }

        return false;
    }

    internal override void SetText(string name, string value)
    {
        var parts = name.Split('.');
        if (parts.Length > 1)
        {
            switch (parts[0])
            {
                case "BarcodeStyle":
                    this._BarcodeStyle.SetText(name, value);
                    break;

                case "BarcodeSchema":
                    switch (name)
                    {
                        case "BarcodeSchema.Code":
                            {
                                Barcode.Code = value;
                                return;
                            }

                        case "BarcodeSchema.AutoCheckSum":
                            {
                                // bool.Parse ignores case and surrounding whitespace. It throws
                                // FormatException on any other text, and the flag keeps its old
                                // value.
                                Barcode.AutoCheckSum = bool.Parse(value);
                                return;
                            }

                        case "BarcodeSchema.BarcodeType":
                            {
                                Barcode.BarcodeType = Valrozo.Barcodes.BarcodeType.Parse(value);
                                return;
                            }

                        case "BarcodeSchema.BarcodeStyle":
                            {
                                // Writing the whole style is a no-op, matching TryGetText, which
                                // offers no text for it. Unknown BarcodeSchema names likewise fall
                                // through without change.
                                return;
                            }
                    }

                    break;
            }
        }
    }
}
