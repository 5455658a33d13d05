/*
 * Wraps a BarcodeTypeEnum value in a reference type that can be edited and converted at design
 * time and stored in XML. Each enum member gets one shared static instance. The static properties,
 * Parse and FromString hand out those instances, and a failed lookup returns the shared Unknown
 * instance. Parse accepts many spaced and compact spellings from two alias tables, one matched
 * case-insensitively and one matched exactly. FromString accepts only the compact lowercase names
 * that ToString produces, which is what lets WriteElementsToXml and ReadTextValueFromXml
 * round-trip a value. Equality, hashing and the displayed name all come from the single _Value
 * field.
 */
using System;
using System.ComponentModel;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
    /// <summary>
    /// Specifies the types of barcodes.
    /// </summary>
    [Serializable]
    [Editor(typeof(BarcodeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(BarcodeTypeConverter))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class BarcodeType : CustomProperty
    {
        /// <summary>
        /// One instance per enum member, created when the class is first initialized. Parse and
        /// FromString return these same objects, so a parsed name never allocates a new
        /// BarcodeType.
        /// </summary>
        private static BarcodeType s_unknown = new BarcodeType(BarcodeTypeEnum.Unknown);
        private static BarcodeType s_supplement = new BarcodeType(BarcodeTypeEnum.Supplement);
        private static BarcodeType s_codabar = new BarcodeType(BarcodeTypeEnum.Codabar);
        private static BarcodeType s_code11 = new BarcodeType(BarcodeTypeEnum.Code11);
        private static BarcodeType s_code128 = new BarcodeType(BarcodeTypeEnum.Code128);
        private static BarcodeType s_iata2of5 = new BarcodeType(BarcodeTypeEnum.IATA2Of5);
        private static BarcodeType s_code39extended = new BarcodeType(BarcodeTypeEnum.Code39Extended);
        private static BarcodeType s_code93extended = new BarcodeType(BarcodeTypeEnum.Code93Extended);
        private static BarcodeType s_datamatrix = new BarcodeType(BarcodeTypeEnum.DataMatrix);
        private static BarcodeType s_ean13 = new BarcodeType(BarcodeTypeEnum.EAN13);
        private static BarcodeType s_ean8 = new BarcodeType(BarcodeTypeEnum.EAN8);
        private static BarcodeType s_interleaved2of5 = new BarcodeType(BarcodeTypeEnum.Interleaved2Of5);
        private static BarcodeType s_itf14 = new BarcodeType(BarcodeTypeEnum.ITF14);
        private static BarcodeType s_pdf417 = new BarcodeType(BarcodeTypeEnum.PDF417);
        private static BarcodeType s_planet = new BarcodeType(BarcodeTypeEnum.Planet);
        private static BarcodeType s_postnet = new BarcodeType(BarcodeTypeEnum.Postnet);
        private static BarcodeType s_qrcode = new BarcodeType(BarcodeTypeEnum.QRCode);
        private static BarcodeType s_upca = new BarcodeType(BarcodeTypeEnum.UPCA);
        private static BarcodeType s_upce = new BarcodeType(BarcodeTypeEnum.UPCE);
        private static BarcodeType s_code39standard = new BarcodeType(BarcodeTypeEnum.Code39Standard);
        private static BarcodeType s_code93standard = new BarcodeType(BarcodeTypeEnum.Code93Standard);
        private static BarcodeType s_msi = new BarcodeType(BarcodeTypeEnum.MSI);
        private static BarcodeType s_standard2of5 = new BarcodeType(BarcodeTypeEnum.Standard2Of5);
        private static BarcodeType s_booklandean = new BarcodeType(BarcodeTypeEnum.BooklandEAN);
        private static BarcodeType s_ean128 = new BarcodeType(BarcodeTypeEnum.EAN128);
        private static BarcodeType s_ean14 = new BarcodeType(BarcodeTypeEnum.EAN14);
        private static BarcodeType s_sscc18 = new BarcodeType(BarcodeTypeEnum.SSCC18);
        private static BarcodeType s_macropdf417 = new BarcodeType(BarcodeTypeEnum.MacroPDF417);
        private static BarcodeType s_onecode = new BarcodeType(BarcodeTypeEnum.OneCode);
        private static BarcodeType s_patchcode = new BarcodeType(BarcodeTypeEnum.PatchCode);
        private static BarcodeType s_australiapost = new BarcodeType(BarcodeTypeEnum.AustraliaPost);
        private static BarcodeType s_databar = new BarcodeType(BarcodeTypeEnum.DataBar);
        private static BarcodeType s_databarlimited = new BarcodeType(BarcodeTypeEnum.DataBarLimited);
        private static BarcodeType s_matrix2of5 = new BarcodeType(BarcodeTypeEnum.Matrix2Of5);
        private static BarcodeType s_deutschepostidentcode = new BarcodeType(BarcodeTypeEnum.DeutschePostIdentcode);
        private static BarcodeType s_pzn = new BarcodeType(BarcodeTypeEnum.PZN);
        /// <summary>
        /// This is the only instance state. Equals, GetHashCode, ToString and Name are all derived
        /// from it. It is set by the constructors and replaced by ReadTextValueFromXml.
        /// </summary>
        private BarcodeTypeEnum _Value;

        /// <summary>
        /// Initializes a new instance of a barcode type object.
        /// </summary>
        /// <param name="name">The barcode type name.</param>
        public BarcodeType(string name)
        {
            // Parse(string) trims and lowercases before the lookup, so " Code 128 " resolves here.
            // A null name throws ArgumentNullException from inside Parse, before the Unknown test
            // below runs.
            BarcodeType barType = Parse(name);

            // Parse signals a miss by returning the shared Unknown instance. This makes any
            // unrecognized name an error here, including the text "Unknown" itself, because no
            // alias table holds that key.
            if (barType.Value == BarcodeTypeEnum.Unknown)
                throw new ArgumentException();

            // Only the enum value is copied, so the new object is a separate instance from the
            // shared one. It still compares equal to that instance through Equals.
            _Value = barType.Value;
        }

        /// <summary>
        /// Initializes a new instance of a barcode type object.
        /// </summary>
        public BarcodeType()
            : this(BarcodeTypeEnum.Code128)
        { }

        /// <summary>
        /// Gets a value that represents the 'Unknown' barcode type.
        /// </summary>
        public static BarcodeType Unknown
        {
            get
            {
                // Parse and FromString return this instance whenever a name is not found.
                // IsUnknown on the result is the usual way to detect the miss without comparing
                // references.
                return s_unknown;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Supplement' barcode type.
        /// </summary>
        public static BarcodeType Supplement
        {
            get
            {
                // Parse and FromString accept "Supplement", but GetKnownBarcodeTypeNames leaves it
                // out of its list.
                return s_supplement;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Codabar' barcode type.
        /// </summary>
        public static BarcodeType Codabar
        {
            get
            {
                return s_codabar;
            }
        }
        /// <summary>
        /// Gets a value that encapsulates the 'Code 11' barcode type.
        /// </summary>
        public static BarcodeType Code11
        {
            get
            {
                return s_code11;
            }
        }
        /// <summary>
        /// Gets a value that encapsulates the 'Code 128' barcode type.
        /// </summary>
        public static BarcodeType Code128
        {
            get
            {
                // The parameterless constructor starts new objects at this value, so a freshly
                // created BarcodeType means Code128.
                return s_code128;
            }
        }
        /// <summary>
        /// Gets a value that encapsulates the 'IATA 2 of 5' barcode type.
        /// </summary>
        public static BarcodeType IATA2Of5
        {
            get
            {
                return s_iata2of5;
            }
        }
        /// <summary>
        /// Gets a value that encapsulates the 'Code 39 Extended' barcode type.
        /// </summary>
        public static BarcodeType Code39Extended
        {
            get
            {
                return s_code39extended;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Code 93 Extended' barcode type.
        /// </summary>
        public static BarcodeType Code93Extended
        {
            get
            {
                return s_code93extended;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'DataMatrix' barcode type.
        /// </summary>
        public static BarcodeType DataMatrix
        {
            get
            {
                return s_datamatrix;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'EAN 13' barcode type.
        /// </summary>
        public static BarcodeType EAN13
        {
            get
            {
                return s_ean13;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'EAN 8' barcode type.
        /// </summary>
        public static BarcodeType EAN8
        {
            get
            {
                return s_ean8;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Interleaved 2 of 5' barcode type.
        /// </summary>
        public static BarcodeType Interleaved2Of5
        {
            get
            {
                return s_interleaved2of5;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'ITF 14' barcode type.
        /// </summary>
        public static BarcodeType ITF14
        {
            get
            {
                return s_itf14;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'PDF 417' barcode type.
        /// </summary>
        public static BarcodeType PDF417
        {
            get
            {
                return s_pdf417;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Planet' barcode type.
        /// </summary>
        public static BarcodeType Planet
        {
            get
            {
                return s_planet;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Postnet' barcode type.
        /// </summary>
        public static BarcodeType Postnet
        {
            get
            {
                return s_postnet;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'QR Code' barcode type.
        /// </summary>
        public static BarcodeType QRCode
        {
            get
            {
                // Parse maps three spellings here: "QR", "QR Code" and "QRCode". FromString
                // accepts only "qrcode".
                return s_qrcode;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'UPC A' barcode type.
        /// </summary>
        public static BarcodeType UPCA
        {
            get
            {
                return s_upca;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'UPC E' barcode type.
        /// </summary>
        public static BarcodeType UPCE
        {
            get
            {
                return s_upce;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Code 39 Standard' barcode type.
        /// </summary>
        public static BarcodeType Code39Standard
        {
            get
            {
                // In both Parse tables the bare "Code 39" and "Code39" resolve to this Standard
                // variant, not to Code39Extended.
                return s_code39standard;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Code 93 Standard' barcode type.
        /// </summary>
        public static BarcodeType Code93Standard
        {
            get
            {
                // Likewise, the bare "Code 93" and "Code93" resolve to this Standard variant in
                // Parse.
                return s_code93standard;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'MSI' barcode type.
        /// </summary>
        public static BarcodeType MSI
        {
            get
            {
                return s_msi;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Standard 2 of 5' barcode type.
        /// </summary>
        public static BarcodeType Standard2Of5
        {
            get
            {
                return s_standard2of5;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Bookland EAN' barcode type.
        /// </summary>
        public static BarcodeType BooklandEAN
        {
            get
            {
                return s_booklandean;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'EAN-128' barcode type.
        /// </summary>
        public static BarcodeType EAN128
        {
            get
            {
                return s_ean128;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'EAN 14' barcode type.
        /// </summary>
        public static BarcodeType EAN14
        {
            get
            {
                return s_ean14;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'SSCC 18' barcode type.
        /// </summary>
        public static BarcodeType SSCC18
        {
            get
            {
                return s_sscc18;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Macro PDF 417' barcode type.
        /// </summary>
        public static BarcodeType MacroPDF417
        {
            get
            {
                // Parse recognizes three spellings for this type: "Macro PDF 417", "Macro PDF417"
                // and "MacroPDF417".
                return s_macropdf417;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'OneCode' barcode type.
        /// </summary>
        public static BarcodeType OneCode
        {
            get
            {
                return s_onecode;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'PatchCode' barcode type.
        /// </summary>
        public static BarcodeType PatchCode
        {
            get
            {
                return s_patchcode;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Australia Post' barcode type.
        /// </summary>
        public static BarcodeType AustraliaPost
        {
            get
            {
                return s_australiapost;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'DataBar' barcode type.
        /// </summary>
        public static BarcodeType DataBar
        {
            get
            {
                return s_databar;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'DataBar Limited' barcode type.
        /// </summary>
        public static BarcodeType DataBarLimited
        {
            get
            {
                return s_databarlimited;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Matrix 2 of 5' barcode type.
        /// </summary>
        public static BarcodeType Matrix2Of5
        {
            get
            {
                return s_matrix2of5;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'Deutsche Post Identcode' barcode type.
        /// </summary>
        public static BarcodeType DeutschePostIdentcode
        {
            get
            {
                return s_deutschepostidentcode;
            }
        }

        /// <summary>
        /// Gets a value that encapsulates the 'PZN' barcode type.
        /// </summary>
        public static BarcodeType PZN
        {
            get
            {
                return s_pzn;
            }
        }
        /// <summary>
        /// Initializes a new instance of a barcode type object.
        /// </summary>
        /// <param name="value">One of the 'BarcodeTypeEnum' values.</param>
        public BarcodeType(BarcodeTypeEnum value)
        {
            // Unlike the string constructor, this one stores any enum value without checking it.
            // BarcodeTypeEnum.Unknown is accepted, as is a cast integer that names no member.
            _Value = value;
        }

        /// <summary>
        /// Determines whether this object represents an unknown/undefined barcode type.
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsUnknown()
        {
            // A value test, not a reference test. It is true both for the shared Unknown instance
            // and for any object built with BarcodeTypeEnum.Unknown.
            return _Value == BarcodeTypeEnum.Unknown;
        }

        /// <summary>
        /// Converts the specified string to a barcode type object.
        /// </summary>
        /// <param name="value">The barcode type name.</param>
        /// <param name="ignoreCase">If true, ignore case; otherwise, do not.</param>
        /// <returns>A barcode type object.</returns>
        public static BarcodeType Parse(string value, bool ignoreCase)
        {
            // Checked before Trim, which would otherwise fail on null. No match is attempted, and
            // the exception carries no parameter name.
            if (value == null)
                throw new ArgumentNullException();

            // The two branches differ only in the key table and in whether the input is
            // lowercased. Both trim outer whitespace, and both finish with the same switch to the
            // shared instances.
            if (ignoreCase)
            {
                // Trim runs first, then ToLower, so "  QR Code\t" becomes "qr code" before the
                // lookup.
                string v = value.Trim().ToLower();

                // The lowercase table is built on the first case-insensitive call and reused
                // afterward. Every key must be lowercase, because the input was lowercased above
                // and an uppercase key could never match. Two identical keys would make the
                // collection initializer throw an ArgumentException when the table is built.
                if (s_dictionaryLower == null)
                {
                    // put only lowercase values
                    s_dictionaryLower = new System.Collections.Generic.Dictionary<string, int>()
                    {
                        {"australiapost", (int)BarcodeTypeEnum.AustraliaPost},
                        {"australia post", (int)BarcodeTypeEnum.AustraliaPost},
                        {"bookland ean", (int)BarcodeTypeEnum.BooklandEAN},
                        {"booklandean", (int)BarcodeTypeEnum.BooklandEAN},
                        {"codabar", (int)BarcodeTypeEnum.Codabar},
                        {"code 11", (int)BarcodeTypeEnum.Code11},
                        {"code11", (int)BarcodeTypeEnum.Code11},
                        {"code 128", (int)BarcodeTypeEnum.Code128},
                        {"code128", (int)BarcodeTypeEnum.Code128},
                        {"code39 extended", (int)BarcodeTypeEnum.Code39Extended},
                        {"code39extended", (int)BarcodeTypeEnum.Code39Extended},
                        {"code 39", (int)BarcodeTypeEnum.Code39Standard},
                        {"code39", (int)BarcodeTypeEnum.Code39Standard},
                        {"code39 standard", (int)BarcodeTypeEnum.Code39Standard},
                        {"code39standard", (int)BarcodeTypeEnum.Code39Standard},
                        {"code93 extended", (int)BarcodeTypeEnum.Code93Extended},
                        {"code93extended", (int)BarcodeTypeEnum.Code93Extended},
                        {"code 93", (int)BarcodeTypeEnum.Code93Standard},
                        {"code93", (int)BarcodeTypeEnum.Code93Standard},
                        {"code93 standard", (int)BarcodeTypeEnum.Code93Standard},
                        {"code93standard", (int)BarcodeTypeEnum.Code93Standard},
                        {"databar", (int)BarcodeTypeEnum.DataBar},
                        {"databarlimited", (int)BarcodeTypeEnum.DataBarLimited},
                        {"datamatrix", (int)BarcodeTypeEnum.DataMatrix},
                        {"ean 128", (int)BarcodeTypeEnum.EAN128},
                        {"ean128", (int)BarcodeTypeEnum.EAN128},
                        {"ean13", (int)BarcodeTypeEnum.EAN13},
                        {"ean 13", (int)BarcodeTypeEnum.EAN13},
                        {"ean14", (int)BarcodeTypeEnum.EAN14},
                        {"ean 14", (int)BarcodeTypeEnum.EAN14},
                        {"ean8", (int)BarcodeTypeEnum.EAN8},
                        {"ean 8", (int)BarcodeTypeEnum.EAN8},
                        {"interleaved 2of5", (int)BarcodeTypeEnum.Interleaved2Of5},
                        {"interleaved2of5", (int)BarcodeTypeEnum.Interleaved2Of5},
                        {"itf14", (int)BarcodeTypeEnum.ITF14},
                        {"itf 14", (int)BarcodeTypeEnum.ITF14},
                        {"macro pdf 417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"macro pdf417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"macropdf417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"msi", (int)BarcodeTypeEnum.MSI},
                        {"one code", (int)BarcodeTypeEnum.OneCode},
                        {"onecode", (int)BarcodeTypeEnum.OneCode},
                        {"patchcode", (int)BarcodeTypeEnum.PatchCode},
                        {"pdf 417", (int)BarcodeTypeEnum.PDF417},
                        {"pdf417", (int)BarcodeTypeEnum.PDF417},
                        {"planet", (int)BarcodeTypeEnum.Planet},
                        {"postnet", (int)BarcodeTypeEnum.Postnet},
                        {"qr code", (int)BarcodeTypeEnum.QRCode},
                        {"qrcode", (int)BarcodeTypeEnum.QRCode},
                        {"qr", (int)BarcodeTypeEnum.QRCode},
                        {"iata2of5", (int)BarcodeTypeEnum.IATA2Of5},
                        {"sscc18", (int)BarcodeTypeEnum.SSCC18},
                        {"sscc 18", (int)BarcodeTypeEnum.SSCC18},
                        {"standard 2of5", (int)BarcodeTypeEnum.Standard2Of5},
                        {"standard2of5", (int)BarcodeTypeEnum.Standard2Of5},
                        {"upca", (int)BarcodeTypeEnum.UPCA},
                        {"upce", (int)BarcodeTypeEnum.UPCE},
                        {"supplement", (int)BarcodeTypeEnum.Supplement},
                        {"matrix 2of5", (int)BarcodeTypeEnum.Matrix2Of5},
                        {"matrix2of5", (int)BarcodeTypeEnum.Matrix2Of5},
                        {"deutschepostidentcode", (int)BarcodeTypeEnum.DeutschePostIdentcode},
                        {"pzn", (int)BarcodeTypeEnum.PZN}
                    };
                }

                // TryGetValue always writes i, so this starting value is never read. On a miss the
                // method returns below before i is used.
                int i = (int)BarcodeTypeEnum.Unknown;
                bool b;

                // This is an exact string match after the trimming and lowercasing. Inner spacing
                // must match a listed alias, so "code  128" with two spaces and "upc-a" both miss.
                if ((s_dictionaryLower.TryGetValue(v, out i)))
                    b = true;
                else
                    b = false;

                // Unmatched text gives the shared Unknown instance, not an exception. The string
                // constructor is what turns this result into an ArgumentException.
                if (b == false)
                    return BarcodeType.Unknown;

                // Converts the stored integer back to the cached instance. For example, "ean 13"
                // yields (int)BarcodeTypeEnum.EAN13, and this switch returns s_ean13. A table
                // value with no case here falls through to the final return of Unknown.
                switch (i)
                {
                    case (int)BarcodeTypeEnum.IATA2Of5: return s_iata2of5;
                    case (int)BarcodeTypeEnum.AustraliaPost: return s_australiapost;
                    case (int)BarcodeTypeEnum.BooklandEAN: return s_booklandean;
                    case (int)BarcodeTypeEnum.Codabar: return s_codabar;
                    case (int)BarcodeTypeEnum.Code11: return s_code11;
                    case (int)BarcodeTypeEnum.Code128: return s_code128;
                    case (int)BarcodeTypeEnum.Code39Extended: return s_code39extended;
                    case (int)BarcodeTypeEnum.Code39Standard: return s_code39standard;
                    case (int)BarcodeTypeEnum.Code93Extended: return s_code93extended;
                    case (int)BarcodeTypeEnum.Code93Standard: return s_code93standard;
                    case (int)BarcodeTypeEnum.DataBar: return s_databar;
                    case (int)BarcodeTypeEnum.DataBarLimited: return s_databarlimited;
                    case (int)BarcodeTypeEnum.DataMatrix: return s_datamatrix;
                    case (int)BarcodeTypeEnum.EAN128: return s_ean128;
                    case (int)BarcodeTypeEnum.EAN13: return s_ean13;
                    case (int)BarcodeTypeEnum.EAN14: return s_ean14;
                    case (int)BarcodeTypeEnum.EAN8: return s_ean8;
                    case (int)BarcodeTypeEnum.Interleaved2Of5: return s_interleaved2of5;
                    case (int)BarcodeTypeEnum.ITF14: return s_itf14;
                    case (int)BarcodeTypeEnum.MacroPDF417: return s_macropdf417;
                    case (int)BarcodeTypeEnum.MSI: return s_msi;
                    case (int)BarcodeTypeEnum.OneCode: return s_onecode;
                    case (int)BarcodeTypeEnum.PatchCode: return s_patchcode;
                    case (int)BarcodeTypeEnum.PDF417: return s_pdf417;
                    case (int)BarcodeTypeEnum.Planet: return s_planet;
                    case (int)BarcodeTypeEnum.Postnet: return s_postnet;
                    case (int)BarcodeTypeEnum.QRCode: return s_qrcode;
                    case (int)BarcodeTypeEnum.SSCC18: return s_sscc18;
                    case (int)BarcodeTypeEnum.Standard2Of5: return s_standard2of5;
                    case (int)BarcodeTypeEnum.Supplement: return s_supplement;
                    case (int)BarcodeTypeEnum.UPCA: return s_upca;
                    case (int)BarcodeTypeEnum.UPCE: return s_upce;
                    case (int)BarcodeTypeEnum.Matrix2Of5: return s_matrix2of5;
                    case (int)BarcodeTypeEnum.DeutschePostIdentcode: return s_deutschepostidentcode;
                    case (int)BarcodeTypeEnum.PZN: return s_pzn;
                }
            }
            else
            {
                // This branch only trims. Case must match a key exactly, so "Code 128" succeeds
                // while "CODE 128" returns Unknown.
                string v = value.Trim();

                // Built once, like the lowercase table, and kept separate because its keys keep
                // their capitals. An alias added to one table is not seen by the other branch
                // unless it is added there as well.
                if (s_dictionaryNormal == null)
                {
                    s_dictionaryNormal = new System.Collections.Generic.Dictionary<string, int>()
                    {
                        {"AustraliaPost", (int)BarcodeTypeEnum.AustraliaPost},
                        {"Australia Post", (int)BarcodeTypeEnum.AustraliaPost},
                        {"Bookland EAN", (int)BarcodeTypeEnum.BooklandEAN},
                        {"BooklandEAN", (int)BarcodeTypeEnum.BooklandEAN},
                        {"Codabar", (int)BarcodeTypeEnum.Codabar},
                        {"Code 11", (int)BarcodeTypeEnum.Code11},
                        {"Code11", (int)BarcodeTypeEnum.Code11},
                        {"Code 128", (int)BarcodeTypeEnum.Code128},
                        {"Code128", (int)BarcodeTypeEnum.Code128},
                        {"Code39 Extended", (int)BarcodeTypeEnum.Code39Extended},
                        {"Code39Extended", (int)BarcodeTypeEnum.Code39Extended},
                        {"Code 39", (int)BarcodeTypeEnum.Code39Standard},
                        {"Code39", (int)BarcodeTypeEnum.Code39Standard},
                        {"Code39 Standard", (int)BarcodeTypeEnum.Code39Standard},
                        {"Code39Standard", (int)BarcodeTypeEnum.Code39Standard},
                        {"Code93 Extended", (int)BarcodeTypeEnum.Code93Extended},
                        {"Code93Extended", (int)BarcodeTypeEnum.Code93Extended},
                        {"Code 93", (int)BarcodeTypeEnum.Code93Standard},
                        {"Code93", (int)BarcodeTypeEnum.Code93Standard},
                        {"Code93 Standard", (int)BarcodeTypeEnum.Code93Standard},
                        {"Code93Standard", (int)BarcodeTypeEnum.Code93Standard},
                        {"DataBar", (int)BarcodeTypeEnum.DataBar},
                        {"DataBarLimited", (int)BarcodeTypeEnum.DataBarLimited},
                        {"DataMatrix", (int)BarcodeTypeEnum.DataMatrix},
                        {"EAN 128", (int)BarcodeTypeEnum.EAN128},
                        {"EAN128", (int)BarcodeTypeEnum.EAN128},
                        {"EAN13", (int)BarcodeTypeEnum.EAN13},
                        {"EAN 13", (int)BarcodeTypeEnum.EAN13},
                        {"EAN14", (int)BarcodeTypeEnum.EAN14},
                        {"EAN 14", (int)BarcodeTypeEnum.EAN14},
                        {"EAN8", (int)BarcodeTypeEnum.EAN8},
                        {"EAN 8", (int)BarcodeTypeEnum.EAN8},
                        {"Interleaved 2Of5", (int)BarcodeTypeEnum.Interleaved2Of5},
                        {"Interleaved2Of5", (int)BarcodeTypeEnum.Interleaved2Of5},
                        {"ITF14", (int)BarcodeTypeEnum.ITF14},
                        {"ITF 14", (int)BarcodeTypeEnum.ITF14},
                        {"Macro PDF 417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"Macro PDF417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"MacroPDF417", (int)BarcodeTypeEnum.MacroPDF417},
                        {"MSI", (int)BarcodeTypeEnum.MSI},
                        {"One Code", (int)BarcodeTypeEnum.OneCode},
                        {"OneCode", (int)BarcodeTypeEnum.OneCode},
                        {"PatchCode", (int)BarcodeTypeEnum.PatchCode},
                        {"PDF 417", (int)BarcodeTypeEnum.PDF417},
                        {"PDF417", (int)BarcodeTypeEnum.PDF417},
                        {"Planet", (int)BarcodeTypeEnum.Planet},
                        {"Postnet", (int)BarcodeTypeEnum.Postnet},
                        {"QR Code", (int)BarcodeTypeEnum.QRCode},
                        {"QRCode", (int)BarcodeTypeEnum.QRCode},
                        {"QR", (int)BarcodeTypeEnum.QRCode},
                        {"IATA2Of5", (int)BarcodeTypeEnum.IATA2Of5},
                        {"SSCC18", (int)BarcodeTypeEnum.SSCC18},
                        {"SSCC 18", (int)BarcodeTypeEnum.SSCC18},
                        {"Standard 2Of5", (int)BarcodeTypeEnum.Standard2Of5},
                        {"Standard2Of5", (int)BarcodeTypeEnum.Standard2Of5},
                        {"UPCA", (int)BarcodeTypeEnum.UPCA},
                        {"UPCE", (int)BarcodeTypeEnum.UPCE},
                        {"Supplement", (int)BarcodeTypeEnum.Supplement},
                        {"Matrix 2Of5", (int)BarcodeTypeEnum.Matrix2Of5},
                        {"Matrix2Of5", (int)BarcodeTypeEnum.Matrix2Of5},
                        {"DeutschePostIdentcode", (int)BarcodeTypeEnum.DeutschePostIdentcode},
                        {"PZN", (int)BarcodeTypeEnum.PZN}
                    };
                }

                // Same pattern as the case-insensitive branch: TryGetValue overwrites i, and a
                // miss returns before i is read.
                int i = (int)BarcodeTypeEnum.Unknown;
                bool b;

                if ((s_dictionaryNormal.TryGetValue(v, out i)))
                    b = true;
                else
                    b = false;

                if (b == false)
                    return BarcodeType.Unknown;

                // This switch mirrors the one in the case-insensitive branch and returns the same
                // shared instances, so both branches give identical results for equivalent
                // spellings.
                switch (i)
                {
                    case (int)BarcodeTypeEnum.IATA2Of5: return s_iata2of5;
                    case (int)BarcodeTypeEnum.AustraliaPost: return s_australiapost;
                    case (int)BarcodeTypeEnum.BooklandEAN: return s_booklandean;
                    case (int)BarcodeTypeEnum.Codabar: return s_codabar;
                    case (int)BarcodeTypeEnum.Code11: return s_code11;
                    case (int)BarcodeTypeEnum.Code128: return s_code128;
                    case (int)BarcodeTypeEnum.Code39Extended: return s_code39extended;
                    case (int)BarcodeTypeEnum.Code39Standard: return s_code39standard;
                    case (int)BarcodeTypeEnum.Code93Extended: return s_code93extended;
                    case (int)BarcodeTypeEnum.Code93Standard: return s_code93standard;
                    case (int)BarcodeTypeEnum.DataBar: return s_databar;
                    case (int)BarcodeTypeEnum.DataBarLimited: return s_databarlimited;
                    case (int)BarcodeTypeEnum.DataMatrix: return s_datamatrix;
                    case (int)BarcodeTypeEnum.EAN128: return s_ean128;
                    case (int)BarcodeTypeEnum.EAN13: return s_ean13;
                    case (int)BarcodeTypeEnum.EAN14: return s_ean14;
                    case (int)BarcodeTypeEnum.EAN8: return s_ean8;
                    case (int)BarcodeTypeEnum.Interleaved2Of5: return s_interleaved2of5;
                    case (int)BarcodeTypeEnum.ITF14: return s_itf14;
                    case (int)BarcodeTypeEnum.MacroPDF417: return s_macropdf417;
                    case (int)BarcodeTypeEnum.MSI: return s_msi;
                    case (int)BarcodeTypeEnum.OneCode: return s_onecode;
                    case (int)BarcodeTypeEnum.PatchCode: return s_patchcode;
                    case (int)BarcodeTypeEnum.PDF417: return s_pdf417;
                    case (int)BarcodeTypeEnum.Planet: return s_planet;
                    case (int)BarcodeTypeEnum.Postnet: return s_postnet;
                    case (int)BarcodeTypeEnum.QRCode: return s_qrcode;
                    case (int)BarcodeTypeEnum.SSCC18: return s_sscc18;
                    case (int)BarcodeTypeEnum.Standard2Of5: return s_standard2of5;
                    case (int)BarcodeTypeEnum.Supplement: return s_supplement;
                    case (int)BarcodeTypeEnum.UPCA: return s_upca;
                    case (int)BarcodeTypeEnum.UPCE: return s_upce;
                    case (int)BarcodeTypeEnum.Matrix2Of5: return s_matrix2of5;
                    case (int)BarcodeTypeEnum.DeutschePostIdentcode: return s_deutschepostidentcode;
                    case (int)BarcodeTypeEnum.PZN: return s_pzn;
                }
            }

            // Reached only when a table value has no matching case in its switch. Every lookup
            // miss has already returned Unknown earlier.
            return BarcodeType.Unknown;
        }

        /// <summary>
        /// Converts the specified string to a barcode type object.
        /// </summary>
        /// <param name="value">The barcode type name.</param>
        /// <returns>A barcode type object.</returns>
        public static BarcodeType Parse(string value)
        {
            // Defaults to case-insensitive matching. The string constructor and the implicit
            // string conversion both reach the tables through this overload.
            return Parse(value, true);
        }

        /// <summary>
        /// Converts the specified string to a barcode type object.
        /// </summary>
        /// <param name="value">The barcode type name.</param>
        /// <returns>A barcode type object.</returns>
        public static BarcodeType FromString(string value)
        {
            // Null is rejected before ToLower is called.
            if (value == null)
                throw new ArgumentNullException();

            // This method lowercases but does not trim, so " Code128" with a leading space returns
            // Unknown. The same call through Parse would succeed.
            string v = value.ToLower();
            int i;

            // The table holds exactly one compact lowercase key per type, and no spaced aliases.
            // Each key is a ToString result lowercased, so every name ToString can produce is
            // found here.
            if (s_fromString == null)
            {
                s_fromString = new System.Collections.Generic.Dictionary<string, int>()
                {
                    {"australiapost", (int)BarcodeTypeEnum.AustraliaPost},
                    {"booklandean", (int)BarcodeTypeEnum.BooklandEAN},
                    {"codabar", (int)BarcodeTypeEnum.Codabar},
                    {"code11", (int)BarcodeTypeEnum.Code11},
                    {"code128", (int)BarcodeTypeEnum.Code128},
                    {"code39extended", (int)BarcodeTypeEnum.Code39Extended},
                    {"code39standard", (int)BarcodeTypeEnum.Code39Standard},
                    {"code93extended", (int)BarcodeTypeEnum.Code93Extended},
                    {"code93standard", (int)BarcodeTypeEnum.Code93Standard},
                    {"databar", (int)BarcodeTypeEnum.DataBar},
                    {"databarlimited", (int)BarcodeTypeEnum.DataBarLimited},
                    {"datamatrix", (int)BarcodeTypeEnum.DataMatrix},
                    {"ean128", (int)BarcodeTypeEnum.EAN128},
                    {"ean13", (int)BarcodeTypeEnum.EAN13},
                    {"ean14", (int)BarcodeTypeEnum.EAN14},
                    {"ean8", (int)BarcodeTypeEnum.EAN8},
                    {"interleaved2of5", (int)BarcodeTypeEnum.Interleaved2Of5},
                    {"itf14", (int)BarcodeTypeEnum.ITF14},
                    {"macropdf417", (int)BarcodeTypeEnum.MacroPDF417},
                    {"msi", (int)BarcodeTypeEnum.MSI},
                    {"onecode", (int)BarcodeTypeEnum.OneCode},
                    {"patchcode", (int)BarcodeTypeEnum.PatchCode},
                    {"pdf417", (int)BarcodeTypeEnum.PDF417},
                    {"planet", (int)BarcodeTypeEnum.Planet},
                    {"postnet", (int)BarcodeTypeEnum.Postnet},
                    {"qrcode", (int)BarcodeTypeEnum.QRCode},
                    {"sscc18", (int)BarcodeTypeEnum.SSCC18},
                    {"standard2of5", (int)BarcodeTypeEnum.Standard2Of5},
                    {"upca", (int)BarcodeTypeEnum.UPCA},
                    {"upce", (int)BarcodeTypeEnum.UPCE},
                    {"supplement", (int)BarcodeTypeEnum.Supplement},
                    {"matrix2of5", (int)BarcodeTypeEnum.Matrix2Of5},
                    {"deutschepostidentcode", (int)BarcodeTypeEnum.DeutschePostIdentcode},
                    {"iata2of5", (int)BarcodeTypeEnum.IATA2Of5},
                    {"pzn", (int)BarcodeTypeEnum.PZN}
                };
            }

            // For example, "Code128" becomes "code128" and is found, but "Code 128" misses and
            // returns Unknown, even though Parse accepts it.
            if (s_fromString.TryGetValue(v, out i) == false)
            {
                return BarcodeType.Unknown;
            }

            // This maps the integer to the shared instance, using the same cases as Parse.
            switch (i)
            {
                case (int)BarcodeTypeEnum.IATA2Of5: return s_iata2of5;
                case (int)BarcodeTypeEnum.AustraliaPost: return s_australiapost;
                case (int)BarcodeTypeEnum.BooklandEAN: return s_booklandean;
                case (int)BarcodeTypeEnum.Codabar: return s_codabar;
                case (int)BarcodeTypeEnum.Code11: return s_code11;
                case (int)BarcodeTypeEnum.Code128: return s_code128;
                case (int)BarcodeTypeEnum.Code39Extended: return s_code39extended;
                case (int)BarcodeTypeEnum.Code39Standard: return s_code39standard;
                case (int)BarcodeTypeEnum.Code93Extended: return s_code93extended;
                case (int)BarcodeTypeEnum.Code93Standard: return s_code93standard;
                case (int)BarcodeTypeEnum.DataBar: return s_databar;
                case (int)BarcodeTypeEnum.DataBarLimited: return s_databarlimited;
                case (int)BarcodeTypeEnum.DataMatrix: return s_datamatrix;
                case (int)BarcodeTypeEnum.EAN128: return s_ean128;
                case (int)BarcodeTypeEnum.EAN13: return s_ean13;
                case (int)BarcodeTypeEnum.EAN14: return s_ean14;
                case (int)BarcodeTypeEnum.EAN8: return s_ean8;
                case (int)BarcodeTypeEnum.Interleaved2Of5: return s_interleaved2of5;
                case (int)BarcodeTypeEnum.ITF14: return s_itf14;
                case (int)BarcodeTypeEnum.MacroPDF417: return s_macropdf417;
                case (int)BarcodeTypeEnum.MSI: return s_msi;
                case (int)BarcodeTypeEnum.OneCode: return s_onecode;
                case (int)BarcodeTypeEnum.PatchCode: return s_patchcode;
                case (int)BarcodeTypeEnum.PDF417: return s_pdf417;
                case (int)BarcodeTypeEnum.Planet: return s_planet;
                case (int)BarcodeTypeEnum.Postnet: return s_postnet;
                case (int)BarcodeTypeEnum.QRCode: return s_qrcode;
                case (int)BarcodeTypeEnum.SSCC18: return s_sscc18;
                case (int)BarcodeTypeEnum.Standard2Of5: return s_standard2of5;
                case (int)BarcodeTypeEnum.Supplement: return s_supplement;
                case (int)BarcodeTypeEnum.UPCA: return s_upca;
                case (int)BarcodeTypeEnum.UPCE: return s_upce;
                case (int)BarcodeTypeEnum.Matrix2Of5: return s_matrix2of5;
                case (int)BarcodeTypeEnum.DeutschePostIdentcode: return s_deutschepostidentcode;
                case (int)BarcodeTypeEnum.PZN: return s_pzn;
            }

            // Reached only if a table value lacks a case above.
            return BarcodeType.Unknown;
        }

        /// <summary>
        /// Returns a string representing this object.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString()
        {
            // Each returned string spells out the member named in its case label. These compact
            // forms are the ones FromString and both Parse tables accept.
            switch (_Value)
            {
                case BarcodeTypeEnum.Supplement: return "Supplement";
                case BarcodeTypeEnum.Codabar: return "Codabar";
                case BarcodeTypeEnum.Code11: return "Code11";
                case BarcodeTypeEnum.Code128: return "Code128";
                case BarcodeTypeEnum.Code39Extended: return "Code39Extended";
                case BarcodeTypeEnum.Code93Extended: return "Code93Extended";
                case BarcodeTypeEnum.DataMatrix: return "DataMatrix";
                case BarcodeTypeEnum.EAN13: return "EAN13";
                case BarcodeTypeEnum.EAN8: return "EAN8";
                case BarcodeTypeEnum.Interleaved2Of5: return "Interleaved2Of5";
                case BarcodeTypeEnum.ITF14: return "ITF14";
                case BarcodeTypeEnum.IATA2Of5: return "IATA2Of5";
                case BarcodeTypeEnum.PDF417: return "PDF417";
                case BarcodeTypeEnum.Planet: return "Planet";
                case BarcodeTypeEnum.Postnet: return "Postnet";
                case BarcodeTypeEnum.QRCode: return "QRCode";
                case BarcodeTypeEnum.UPCA: return "UPCA";
                case BarcodeTypeEnum.UPCE: return "UPCE";
                case BarcodeTypeEnum.Code39Standard: return "Code39Standard";
                case BarcodeTypeEnum.Code93Standard: return "Code93Standard";
                case BarcodeTypeEnum.MSI: return "MSI";
                case BarcodeTypeEnum.Standard2Of5: return "Standard2Of5";
                case BarcodeTypeEnum.BooklandEAN: return "BooklandEAN";
                case BarcodeTypeEnum.EAN128: return "EAN128";
                case BarcodeTypeEnum.EAN14: return "EAN14";
                case BarcodeTypeEnum.SSCC18: return "SSCC18";
                case BarcodeTypeEnum.MacroPDF417: return "MacroPDF417";
                case BarcodeTypeEnum.OneCode: return "OneCode";
                case BarcodeTypeEnum.PatchCode: return "PatchCode";
                case BarcodeTypeEnum.AustraliaPost: return "AustraliaPost";
                case BarcodeTypeEnum.DataBar: return "DataBar";
                case BarcodeTypeEnum.DataBarLimited: return "DataBarLimited";
                case BarcodeTypeEnum.Matrix2Of5: return "Matrix2Of5";
                case BarcodeTypeEnum.DeutschePostIdentcode: return "DeutschePostIdentcode";
                case BarcodeTypeEnum.PZN: return "PZN";
            }

            // Covers members without a case, Unknown among them, by using the enum's own
            // formatting. That gives the member name, or the number for a value that names no
            // member. "Unknown" read back through FromString misses its table and yields Unknown
            // again.
            return _Value.ToString();
        }

        /// <summary>
        /// See <see cref="Object.GetHashCode()"/>.
        /// </summary>
        /// <returns>See <see cref="Object.GetHashCode()"/>.</returns>
        public override int GetHashCode()
        {
            // Hashes the enum value only, matching Equals. Two objects holding the same value
            // therefore hash alike and work as the same dictionary key.
            return _Value.GetHashCode();
        }

        /// <summary>
        /// Gets the 'TypeName' of this barcode type.
        /// </summary>
        public string Name
        {
            get
            {
                // An alias for ToString, giving the same compact name.
                return ToString();
            }
        }

        /// <summary>
        /// Gets the value of the 'BarcodeType' object.
        /// </summary>
        public BarcodeTypeEnum Value
        {
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Determines whether the specified object contains the same value as the current object.
        /// </summary>
        /// <param name="obj">An object to compare with.</param>
        /// <returns>True or false.</returns>
        public override bool Equals(object obj)
        {
            // The `as` cast gives null both for a null argument and for any other type, so either
            // case returns false.
            BarcodeType bt = obj as BarcodeType;

            if (bt == null)
                return false;

            // Compares values, not references. new BarcodeType(BarcodeTypeEnum.PDF417) is
            // therefore equal to BarcodeType.PDF417.
            return _Value == bt._Value;
        }

        internal override void ReadTextValueFromXml(BarcodeXmlReader reader)
        {
            // The element text is read as-is. Any surrounding whitespace reaches FromString, which
            // does not trim it.
            string s = reader.ReadString();
            // An unrecognized string does not throw. It leaves this object holding
            // BarcodeTypeEnum.Unknown. Only the enum value is copied, so this instance changes
            // while the shared instance FromString returned does not.
            _Value = FromString(s)._Value;
        }

        internal override void WriteElementsToXml(BarcodeXmlWriter writer)
        {
            // Hands the writer the ToString name together with "Value". ToString names are exactly
            // the spellings FromString looks up, so ReadTextValueFromXml restores the same enum
            // value.
            writer.WriteElementString(ToString(), "Value");
        }

        #region Fields

        /// <summary>
        /// This table holds the lowercase Parse aliases. It stays null until the first
        /// case-insensitive Parse call fills it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> s_dictionaryLower = null;
        /// <summary>
        /// This table holds the exact-case Parse aliases. It stays null until the first
        /// case-sensitive Parse call fills it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> s_dictionaryNormal = null;
        /// <summary>
        /// This table holds FromString's compact lowercase names. It stays null until the first
        /// FromString call fills it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> s_fromString = null;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Converts a string value to a BarcodeType value.
        /// </summary>
        /// <param name="type">A string value.</param>
        /// <returns>A BarcodeType value.</returns>
        public static implicit operator BarcodeType(string type)
        {
            // Allows `BarcodeType t = "qr code";`, which becomes QRCode through the
            // case-insensitive Parse. An unrecognized string throws ArgumentException, and a null
            // string throws ArgumentNullException.
            return new BarcodeType(type);
        }

        /// <summary>
        /// Returns an array containing the names of all known barcode types.
        /// </summary>
        /// <returns>An array of strings.</returns>
        public static string[] GetKnownBarcodeTypeNames()
        {
            // GetNames lists every enum member name. Unknown and Supplement are among them and are
            // dropped below.
            string[] names = System.Enum.GetNames(typeof(BarcodeTypeEnum));
            // The size assumes exactly two names are skipped, Unknown and Supplement, each
            // appearing once. With N names the result holds N − 2 entries.
            string[] arr = new string[names.Length - 2];
            int j = 0;

            // skip 'Unknown' and 'Supplement' values
            for (int i = 0; i < names.Length; i++)
            {
                // Both skip names are recomputed on every pass but are the same each time. They
                // come from the enum itself, so they track the member identifiers.
                string n1 = ((BarcodeTypeEnum)BarcodeTypeEnum.Unknown).ToString();
                string n2 = ((BarcodeTypeEnum)BarcodeTypeEnum.Supplement).ToString();

                // The comparison ignores case because the third argument is true. Because enum
                // member names must differ, only the two intended names can match.
                if (string.Compare(names[i], n1, true) == 0 ||
                    string.Compare(names[i], n2, true) == 0)
                    continue;

                // j advances only for kept names. The array is therefore filled densely in the
                // order GetNames returned, and j ends at N − 2.
                arr[j] = names[i];
                j++;
            }

            // These are enum identifiers, such as "Code128". ToString returns the same text for
            // each member it names, and Parse and FromString accept each of them.
            return arr;
        }

        #endregion
    }
}
