/*
 * Wraps one BarcodeTypeEnum value in a class that designers, type converters and XML serialization
 * use to choose and store a barcode symbology. Shared static instances back the named properties.
 * Parse and FromString map text onto those instances, and any unmatched text gives the shared
 * Unknown instance. ToString maps the value back to a compact name. Equality and hashing look only
 * at the wrapped enum value, so a parsed, constructed or cached instance of the same type compare
 * equal. Two helpers list enum names for pickers, each filtering a different set of names out
 * before sorting.
 */
namespace Valrozo.Barcodes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Editor and TypeConverter attach BarcodeTypeEditor and BarcodeTypeConverter, so a property
    /// grid edits this type through them rather than as a plain object. Serializable marks it for
    /// runtime serialization, and ComVisible(false) keeps it out of COM type libraries.
    /// </summary>
    [
    Editor(typeof(BarcodeTypeEditor), typeof(UITypeEditor)),
    Serializable, ComVisible(false), TypeConverter(typeof(BarcodeTypeConverter))
        ]
    public sealed class BarcodeType : CustomProperty
    {
        /// <summary>
        /// Each static property below returns the same instance on every call. ReadTextValueFromXml
        /// assigns _value in place, so running it on one of these shared instances would change
        /// what that property returns for every caller.
        /// </summary>
        private static BarcodeType s_Empty = new BarcodeType(BarcodeTypeEnum.Unknown);
        private static BarcodeType s_Supplement = new BarcodeType(BarcodeTypeEnum.Supplement);
        private static BarcodeType s_Codabar = new BarcodeType(BarcodeTypeEnum.Codabar);
        private static BarcodeType s_Code11 = new BarcodeType(BarcodeTypeEnum.Code11);
        private static BarcodeType s_Code128 = new BarcodeType(BarcodeTypeEnum.Code128);
        private static BarcodeType s_IATA2Of5 = new BarcodeType(BarcodeTypeEnum.IATA2Of5);
        private static BarcodeType s_Code39Extended = new BarcodeType(BarcodeTypeEnum.Code39Extended);
        private static BarcodeType s_Code93Extended = new BarcodeType(BarcodeTypeEnum.Code93Extended);
        private static BarcodeType s_DataMatrix = new BarcodeType(BarcodeTypeEnum.DataMatrix);
        private static BarcodeType s_EAN13 = new BarcodeType(BarcodeTypeEnum.EAN13);
        private static BarcodeType s_EAN8 = new BarcodeType(BarcodeTypeEnum.EAN8);
        private static BarcodeType s_Interleaved2of5 = new BarcodeType(BarcodeTypeEnum.Interleaved2Of5);
        private static BarcodeType s_ITF14 = new BarcodeType(BarcodeTypeEnum.ITF14);
        private static BarcodeType s_Pdf417 = new BarcodeType(BarcodeTypeEnum.PDF417);
        private static BarcodeType s_Planet = new BarcodeType(BarcodeTypeEnum.Planet);
        private static BarcodeType s_Postnet = new BarcodeType(BarcodeTypeEnum.Postnet);
        private static BarcodeType s_USPSMailLabel = new BarcodeType(BarcodeTypeEnum.USPSMailLabel);
        private static BarcodeType s_QR = new BarcodeType(BarcodeTypeEnum.QRCode);
        private static BarcodeType s_UPCA = new BarcodeType(BarcodeTypeEnum.UPCA);
        private static BarcodeType s_UPCE = new BarcodeType(BarcodeTypeEnum.UPCE);
        private static BarcodeType s_Code39Standard = new BarcodeType(BarcodeTypeEnum.Code39Standard);
        private static BarcodeType s_Code93Standard = new BarcodeType(BarcodeTypeEnum.Code93Standard);
        private static BarcodeType s_MSI = new BarcodeType(BarcodeTypeEnum.MSI);
        private static BarcodeType s_Standard2of5 = new BarcodeType(BarcodeTypeEnum.Standard2Of5);
        private static BarcodeType s_BooklandEAN = new BarcodeType(BarcodeTypeEnum.BooklandEAN);
        private static BarcodeType s_EAN128 = new BarcodeType(BarcodeTypeEnum.EAN128);
        private static BarcodeType s_EAN14 = new BarcodeType(BarcodeTypeEnum.EAN14);
        private static BarcodeType s_SSCC18 = new BarcodeType(BarcodeTypeEnum.SSCC18);
        private static BarcodeType s_MacroPdf417 = new BarcodeType(BarcodeTypeEnum.MacroPDF417);
        private static BarcodeType s_IntelligentMail = new BarcodeType(BarcodeTypeEnum.IntelligentMail);
        /// <summary>
        /// OneCode is built from the IntelligentMail enum value, so it is a separate object that
        /// still equals IntelligentMail, has the same hash code and prints as "IntelligentMail".
        /// </summary>
        private static BarcodeType s_OneCode = new BarcodeType(BarcodeTypeEnum.IntelligentMail);
        private static BarcodeType s_Patch = new BarcodeType(BarcodeTypeEnum.PatchCode);
        private static BarcodeType s_AustraliaPost = new BarcodeType(BarcodeTypeEnum.AustraliaPost);
        private static BarcodeType s_DataBar = new BarcodeType(BarcodeTypeEnum.DataBar);
        private static BarcodeType s_DataBarLimited = new BarcodeType(BarcodeTypeEnum.DataBarLimited);
        private static BarcodeType s_DataBarTruncated = new BarcodeType(BarcodeTypeEnum.DataBarTruncated);
        private static BarcodeType s_Matrix2of5 = new BarcodeType(BarcodeTypeEnum.Matrix2Of5);
        private static BarcodeType s_DeutschePostIdentcode = new BarcodeType(BarcodeTypeEnum.DeutschePostIdentcode);
        private static BarcodeType s_PZN = new BarcodeType(BarcodeTypeEnum.PZN);
        private static BarcodeType s_ISSN = new BarcodeType(BarcodeTypeEnum.ISSN);
        private static BarcodeType s_ISMN = new BarcodeType(BarcodeTypeEnum.ISMN);
        /// <summary>
        /// The only instance state. Equals, GetHashCode, ToString, IsUnknown and Value all read it,
        /// and only the constructors and ReadTextValueFromXml write it.
        /// </summary>
        private BarcodeTypeEnum _value;
        /* 以下类型暂时不支持 */
        private static String[] s_unsupportTypeNames = new String[] { "unknown", "supplement",
            "PatchCode", 
            "PZN", "EAN128", "EAN14", "MacroPDF417", "PZN", "SSCC18",
            "USPSMailLabel",
        };

        /// <summary>
        /// 指定字符串初始化条码类型。
        /// </summary>
        /// <param name="name">类型字符串。</param>
        /// <exception cref="ArgumentException">输入的参数超出范围或不正确。</exception>
        public BarcodeType(String name)
        {
            // Goes through the one-argument Parse, which trims and ignores case, so "  qr code "
            // gives QRCode. A null name throws ArgumentNullException from Parse, and any unmatched
            // name throws ArgumentException here. IATA2Of5 has no label in either Parse branch, so
            // it cannot be created from a string through this constructor.
            BarcodeType bt = Parse(name);
            if (bt._value == BarcodeTypeEnum.Unknown) throw new ArgumentException();

            // Copies only the enum value, so the new object is separate from the cached instance
            // Parse returned but compares equal to it.
            this._value = bt._value;
        }

        /// <summary>
        /// 键值初始化条码类型。
        /// </summary>
        /// <param name="value">类型的键值。</param>
        public BarcodeType(BarcodeTypeEnum value) { this._value = value; }

        /// <summary>
        /// 获得默认值的条码类型。
        /// </summary>
        public BarcodeType() : this(BarcodeTypeEnum.Code128) { }

        /// <summary>
        /// 获得表示无效的条码类型。
        /// </summary>
        public static BarcodeType Unknown { get { return s_Empty; } }
        /// <summary>
        /// 获得表示 Supplement 条码的条码类型。
        /// </summary>
        public static BarcodeType Supplement { get { return s_Supplement; } }
        /// <summary>
        /// 获得表示 Codabar 条码的条码类型。
        /// </summary>
        public static BarcodeType Codabar { get { return s_Codabar; } }
        /// <summary>
        /// 获得表示 Code11 条码的条码类型。
        /// </summary>
        public static BarcodeType Code11 { get { return s_Code11; } }
        /// <summary>
        /// 获得表示 Code128 条码的条码类型。
        /// </summary>
        public static BarcodeType Code128 { get { return s_Code128; } }
        /// <summary>
        /// 获得表示 IATA 2 of 5 条码的条码类型。
        /// </summary>
        internal static BarcodeType IATA2Of5 { get { return s_IATA2Of5; } }
        /// <summary>
        /// 获得表示 Code 39 Extended 条码的条码类型。
        /// </summary>
        public static BarcodeType Code39Extended { get { return s_Code39Extended; } }
        /// <summary>
        /// 获得表示 Code 93 Extended 条码的条码类型。
        /// </summary>
        public static BarcodeType Code93Extended { get { return s_Code93Extended; } }
        /// <summary>
        /// 获得表示 Data Matrix 条码的条码类型。
        /// </summary>
        public static BarcodeType DataMatrix { get { return s_DataMatrix; } }
        /// <summary>
        /// 获得表示 EAN-13 条码的条码类型。
        /// </summary>
        public static BarcodeType EAN13 { get { return s_EAN13; } }
        /// <summary>
        /// 获得表示 EAN-8 条码的条码类型。
        /// </summary>
        public static BarcodeType EAN8 { get { return s_EAN8; } }
        /// <summary>
        /// 获得表示 Interleaved 2 of 5 条码的条码类型。
        /// </summary>
        public static BarcodeType Interleaved2Of5 { get { return s_Interleaved2of5; } }
        /// <summary>
        /// 获得表示 ITF-14 条码的条码类型。
        /// </summary>
        public static BarcodeType ITF14 { get { return s_ITF14; } }
        /// <summary>
        /// 获得表示 PDF-417 条码的条码类型。
        /// </summary>
        public static BarcodeType PDF417 { get { return s_Pdf417; } }
        /// <summary>
        /// 获得表示 Planet 条码的条码类型。
        /// </summary>
        public static BarcodeType Planet { get { return s_Planet; } }
        /// <summary>
        /// 获得表示 Postnet 条码的条码类型。
        /// </summary>
        public static BarcodeType Postnet { get { return s_Postnet; } }
        /// <summary>
        /// 获得表示 USPS Mail Label 条码的条码类型。
        /// </summary>
        public static BarcodeType USPSMailLabel { get { return s_USPSMailLabel; } }
        /// <summary>
        /// 获得表示 QR Code 条码的条码类型。
        /// </summary>
        public static BarcodeType QRCode { get { return s_QR; } }
        /// <summary>
        /// 获得表示 UPC-A 条码的条码类型。
        /// </summary>
        public static BarcodeType UPCA { get { return s_UPCA; } }
        /// <summary>
        /// 获得表示 UPC-E 条码的条码类型。
        /// </summary>
        public static BarcodeType UPCE { get { return s_UPCE; } }
        /// <summary>
        /// 获得表示 Code 39 Standard 条码的条码类型。
        /// </summary>
        public static BarcodeType Code39Standard { get { return s_Code39Standard; } }
        /// <summary>
        /// 获得表示 Code 93 Standard 条码的条码类型。
        /// </summary>
        public static BarcodeType Code93Standard { get { return s_Code93Standard; } }
        /// <summary>
        /// 获得表示 MSI 条码的条码类型。
        /// </summary>
        public static BarcodeType MSI { get { return s_MSI; } }
        /// <summary>
        /// 获得表示 Standard 2 of 5 条码的条码类型。
        /// </summary>
        public static BarcodeType Standard2Of5 { get { return s_Standard2of5; } }
        /// <summary>
        /// 获得表示 Bookland EAN 条码的条码类型。
        /// </summary>
        public static BarcodeType BooklandEAN { get { return s_BooklandEAN; } }
        /// <summary>
        /// 获得表示 EAN 128 条码的条码类型。
        /// </summary>
        internal static BarcodeType EAN128 { get { return s_EAN128; } }
        /// <summary>
        /// 获得表示 EAN 14 条码的条码类型。
        /// </summary>
        internal static BarcodeType EAN14 { get { return s_EAN14; } }
        /// <summary>
        /// 获得表示 SCC-18 条码的条码类型。
        /// </summary>
        internal static BarcodeType SSCC18 { get { return s_SSCC18; } }
        /// <summary>
        /// 获得表示 Macro PDF 417 条码的条码类型。
        /// </summary>
        internal static BarcodeType MacroPDF417 { get { return s_MacroPdf417; } }
        /// <summary>
        /// 获得表示 Intelligent Mail 条码的条码类型。
        /// </summary>
        public static BarcodeType IntelligentMail { get { return s_IntelligentMail; } }
        /// <summary>
        /// 获得表示 Intelligent Mail 条码的条码类型。
        /// </summary>
        public static BarcodeType OneCode { get { return s_OneCode; } }
        /// <summary>
        /// 获得表示 Patch 条码的条码类型。
        /// </summary>
        internal static BarcodeType PatchCode { get { return s_Patch; } }
        /// <summary>
        /// 获得表示 Australia Post 条码的条码类型。
        /// </summary>
        public static BarcodeType AustraliaPost { get { return s_AustraliaPost; } }
        /// <summary>
        /// 获得表示 DataBar 条码的条码类型。
        /// </summary>
        public static BarcodeType DataBar { get { return s_DataBar; } }
        /// <summary>
        /// 获得表示 DataBar Limited 条码的条码类型。
        /// </summary>
        public static BarcodeType DataBarLimited { get { return s_DataBarLimited; } }
        /// <summary>
        /// 获得表示 DataBar Truncated 条码的条码类型。
        /// </summary>
        public static BarcodeType DataBarTruncated { get { return s_DataBarTruncated; } }
        /// <summary>
        /// 获得表示 Matrix 2 of 5 条码的条码类型。
        /// </summary>
        public static BarcodeType Matrix2Of5 { get { return s_Matrix2of5; } }
        /// <summary>
        /// 获得表示 DeutschePostIdentcode 条码的条码类型。
        /// </summary>
        public static BarcodeType DeutschePostIdentcode { get { return s_DeutschePostIdentcode; } }
        /// <summary>
        /// 获得表示 PZN 条码的条码类型。
        /// </summary>
        internal static BarcodeType PZN { get { return s_PZN; } }
        /// <summary>
        /// 获得表示 ISSN 条码的条码类型。
        /// </summary>
        public static BarcodeType ISSN { get { return s_ISSN; } }
        /// <summary>
        /// 获得表示 ISMN 条码的条码类型。
        /// </summary>
        public static BarcodeType ISMN { get { return s_ISMN; } }

        /// <summary>
        /// 获得一个值，指示当前条码类型是否为 Unknown。
        /// </summary>
        /// <returns>如果条码类型为 Unknown，则为 true;否则为 false。</returns>
        public Boolean IsUnknown() { return this._value == BarcodeTypeEnum.Unknown; }
        /// <summary>
        /// 将指定字符串转换为等效的条码类型。
        /// </summary>
        /// <param name="value">A string that contains the type of barcode to convert.</param>
        /// <param name="ignoreCase">一个值，指示执行转换时是否忽略大小写。TRUE 为忽略大小写，否则为 FALSE。</param>
        /// <returns>与 value 等效的条码类型。如果 value 不能映射到任何条码类型，则该方法返回 BarcodeType.Unknown。</returns>
        public static BarcodeType Parse(String value, Boolean ignoreCase)
        {
            // Null is rejected up front. An empty or whitespace-only string trims to "" and
            // matches no label, so it falls through and returns Unknown.
            if (value == null) throw new ArgumentNullException();

            // The one-argument Parse always takes this branch. Only callers that pass false reach
            // the exact-match switch below.
            if (ignoreCase)
            {
                // Lower-casing uses the invariant culture, and every case label below is written in
                // lower case. A new label with a capital letter would never match in this branch.
                switch (value.Trim().ToLowerInvariant())
                {
                    // Most types accept a compact label and a spaced label. For example,
                    // "Australia Post" trims and lowers to "australia post" and returns
                    // AustraliaPost.
                    case "australia post":
                    case "australiapost": return BarcodeType.AustraliaPost;
                    case "bookland ean":
                    case "booklandean": return BarcodeType.BooklandEAN;
                    case "codabar": return BarcodeType.Codabar;
                    case "code 11":
                    case "code11": return BarcodeType.Code11;
                    case "code 128":
                    case "code128": return BarcodeType.Code128;
                    case "code39 extended":
                    case "code39extended": return BarcodeType.Code39Extended;
                    // The plain names "code 39" and "code39" map to the Standard variant. Extended
                    // is returned only when "extended" is written out, as in "code39 extended".
                    case "code 39":
                    case "code39":
                    case "code39 standard":
                    case "code39standard": return BarcodeType.Code39Standard;
                    case "code93 extended":
                    case "code93extended": return BarcodeType.Code93Extended;
                    case "code 93":
                    case "code93":
                    case "code93 standard":
                    case "code93standard": return BarcodeType.Code93Standard;
                    case "databar": return BarcodeType.DataBar;
                    case "databarlimited": return BarcodeType.DataBarLimited;
                    // Both "databartrucated" and "databartruncated" return DataBarTruncated.
                    case "databartrucated":
                    case "databartruncated": return BarcodeType.DataBarTruncated;
                    case "datamatrix": return BarcodeType.DataMatrix;
                    case "ean 128":
                    // EAN128, EAN14, MacroPDF417, PatchCode, SSCC18 and PZN are exposed as
                    // internal properties. This switch still hands them back to any public caller
                    // of Parse.
                    case "ean128": return BarcodeType.EAN128;
                    case "ean13":
                    case "ean 13": return BarcodeType.EAN13;
                    case "ean14":
                    case "ean 14": return BarcodeType.EAN14;
                    case "ean8":
                    case "ean 8": return BarcodeType.EAN8;
                    case "interleaved 2of5":
                    case "interleaved2of5": return BarcodeType.Interleaved2Of5;
                    case "itf14":
                    case "itf 14": return BarcodeType.ITF14;
                    case "macro pdf 417":
                    case "macro pdf417":
                    case "macropdf417": return BarcodeType.MacroPDF417;
                    case "msi": return BarcodeType.MSI;
                    case "intelligent mail":
                    case "intelligentmail": return BarcodeType.IntelligentMail;
                    case "patchcode": return BarcodeType.PatchCode;
                    case "pdf 417":
                    case "pdf417": return BarcodeType.PDF417;
                    case "planet": return BarcodeType.Planet;
                    case "postnet": return BarcodeType.Postnet;
                    // Three spellings lead to QRCode, including the short "qr". FromString accepts
                    // only "qrcode".
                    case "qr code":
                    case "qrcode":
                    case "qr": return BarcodeType.QRCode;
                    case "sscc18":
                    case "sscc 18": return BarcodeType.SSCC18;
                    case "standard 2of5":
                    case "standard2of5": return BarcodeType.Standard2Of5;
                    case "upca": return BarcodeType.UPCA;
                    case "upce": return BarcodeType.UPCE;
                    case "supplement": return BarcodeType.Supplement;
                    case "matrix 2of5":
                    case "matrix2of5": return BarcodeType.Matrix2Of5;
                    case "deutschepostidentcode": return BarcodeType.DeutschePostIdentcode;
                    case "pzn": return BarcodeType.PZN;
                    // ISSN and ISMN have labels only in this ignore-case branch. With ignoreCase
                    // false they return Unknown.
                    case "issn": return BarcodeType.ISSN;
                    case "ismn": return BarcodeType.ISMN;
                }
            }
            else
            {
                // Trimmed but compared ordinally with exact casing. "code128" matches nothing here
                // and returns Unknown, while "Code128" returns Code128.
                switch (value.Trim())
                {
                    case "AustraliaPost":
                    case "Australia Post": return BarcodeType.AustraliaPost;
                    case "Bookland EAN":
                    case "BooklandEAN": return BarcodeType.BooklandEAN;
                    case "Codabar": return BarcodeType.Codabar;
                    case "Code 11":
                    case "Code11": return BarcodeType.Code11;
                    case "Code 128":
                    case "Code128": return BarcodeType.Code128;
                    case "Code39 Extended":
                    case "Code39Extended": return BarcodeType.Code39Extended;
                    case "Code 39":
                    case "Code39":
                    case "Code39 Standard":
                    case "Code39Standard": return BarcodeType.Code39Standard;
                    case "Code93 Extended":
                    case "Code93Extended": return BarcodeType.Code93Extended;
                    case "Code 93":
                    case "Code93":
                    case "Code93 Standard":
                    case "Code93Standard": return BarcodeType.Code93Standard;
                    case "DataBar": return BarcodeType.DataBar;
                    case "DataBarLimited": return BarcodeType.DataBarLimited;
                    case "DataBarTruncated": return BarcodeType.DataBarTruncated;
                    case "DataMatrix": return BarcodeType.DataMatrix;
                    case "EAN 128":
                    case "EAN128": return BarcodeType.EAN128;
                    case "EAN13":
                    case "EAN 13": return BarcodeType.EAN13;
                    case "EAN14":
                    case "EAN 14": return BarcodeType.EAN14;
                    case "EAN8":
                    case "EAN 8": return BarcodeType.EAN8;
                    // The "2Of5" labels in this branch use a capital O. So "Interleaved2of5" with
                    // a lowercase o returns Unknown here, but the ignore-case branch matches it.
                    case "Interleaved 2Of5":
                    case "Interleaved2Of5": return BarcodeType.Interleaved2Of5;
                    case "ITF14":
                    case "ITF 14": return BarcodeType.ITF14;
                    case "Macro PDF 417":
                    case "Macro PDF417":
                    case "MacroPDF417": return BarcodeType.MacroPDF417;
                    case "MSI": return BarcodeType.MSI;
                    case "Intelligent Mail":
                    case "IntelligentMail": return BarcodeType.IntelligentMail;
                    case "PatchCode": return BarcodeType.PatchCode;
                    case "PDF 417":
                    case "PDF417": return BarcodeType.PDF417;
                    case "Planet": return BarcodeType.Planet;
                    case "Postnet": return BarcodeType.Postnet;
                    case "QR Code":
                    case "QRCode":
                    case "QR": return BarcodeType.QRCode;
                    case "SSCC18":
                    case "SSCC 18": return BarcodeType.SSCC18;
                    case "Standard 2Of5":
                    case "Standard2Of5": return BarcodeType.Standard2Of5;
                    case "UPCA": return BarcodeType.UPCA;
                    case "UPCE": return BarcodeType.UPCE;
                    case "Supplement": return BarcodeType.Supplement;
                    case "Matrix 2Of5":
                    case "Matrix2Of5": return BarcodeType.Matrix2Of5;
                    case "DeutschePostIdentcode": return BarcodeType.DeutschePostIdentcode;
                    // This branch ends with PZN. It has no labels for ISSN, ISMN or the
                    // "DataBarTrucated" spelling, so those names reach the Unknown return below.
                    case "PZN": return BarcodeType.PZN;
                }
            }

            // Reached by both branches when nothing matched. It returns the shared Unknown
            // instance rather than throwing, so callers test the result with IsUnknown or compare
            // Value.
            return BarcodeType.Unknown;
        }
        /// <summary>
        /// 忽略大小写来将指定字符串转换为等效的条码类型。
        /// </summary>
        /// <param name="value">要转换的包含条码类型的字符串</param>
        /// <returns>与 value 等效的条码类型。如果 value 不能映射到任何条码类型，则该方法返回 BarcodeType.Unknown。</returns>
        public static BarcodeType Parse(String value) { return Parse(value, true); }

        /// <summary>
        /// 将条码名称转换为条码类型枚举值。
        /// </summary>
        /// <param name="value">指定包含条码名字类型的字符串。</param>
        /// <returns></returns>
        public static BarcodeType FromString(String value)
        {
            // Null throws ArgumentNullException. An empty string matches no label and returns
            // Unknown.
            if (value == null) throw new ArgumentNullException();

            // No Trim here, unlike Parse. A value with surrounding spaces maps to Unknown. The
            // lower-casing uses the invariant culture, so the result does not vary with the thread
            // culture.
            switch (value.ToLowerInvariant())
            {
                // Only the compact names without spaces are listed. For example, "Code 128" lowers
                // to "code 128", matches nothing and returns Unknown, while "CODE128" lowers to
                // "code128" and returns Code128.
                case "australiapost": return BarcodeType.AustraliaPost;
                case "booklandean": return BarcodeType.BooklandEAN;
                case "codabar": return BarcodeType.Codabar;
                case "code11": return BarcodeType.Code11;
                case "code128": return BarcodeType.Code128;
                case "code39extended": return BarcodeType.Code39Extended;
                case "code39standard": return BarcodeType.Code39Standard;
                case "code93extended": return BarcodeType.Code93Extended;
                case "code93standard": return BarcodeType.Code93Standard;
                case "databar": return BarcodeType.DataBar;
                case "databarlimited": return BarcodeType.DataBarLimited;
                case "databartruncated": return BarcodeType.DataBarTruncated;
                case "datamatrix": return BarcodeType.DataMatrix;
                case "ean128": return BarcodeType.EAN128;
                case "ean13": return BarcodeType.EAN13;
                case "ean14": return BarcodeType.EAN14;
                case "ean8": return BarcodeType.EAN8;
                case "interleaved2of5": return BarcodeType.Interleaved2Of5;
                case "itf14": return BarcodeType.ITF14;
                case "matrix2of5": return BarcodeType.Matrix2Of5;
                case "macropdf417": return BarcodeType.MacroPDF417;
                case "msi": return BarcodeType.MSI;
                case "intelligentmail": return BarcodeType.IntelligentMail;
                case "patchcode": return BarcodeType.PatchCode;
                case "pdf417": return BarcodeType.PDF417;
                case "planet": return BarcodeType.Planet;
                case "postnet": return BarcodeType.Postnet;
                case "qrcode": return BarcodeType.QRCode;
                case "sscc18": return BarcodeType.SSCC18;
                case "standard2of5": return BarcodeType.Standard2Of5;
                case "upca": return BarcodeType.UPCA;
                case "upce": return BarcodeType.UPCE;
                case "supplement": return BarcodeType.Supplement;
                case "deutschepostidentcode": return BarcodeType.DeutschePostIdentcode;
                case "pzn": return BarcodeType.PZN;
                case "issn": return BarcodeType.ISSN;
                case "ismn": return BarcodeType.ISMN;
                // IATA2Of5 can be produced from text only here. Parse has no label for it.
                case "iata2of5": return BarcodeType.IATA2Of5;
            }

            return BarcodeType.Unknown;
        }

        /// <summary>
        /// 返回此条码类型的字符串表示形式。
        /// </summary>
        /// <returns>String 类型，包含此条码类型的常用名称。</returns>
        public override string ToString()
        {
            // Each name returned by this switch lowers to a label that FromString accepts.
            // Unknown, IATA2Of5, ISSN and ISMN have no case here and go to the fallback below.
            switch (this._value)
            {
                // A "Supplement" result parses back through FromString and through both Parse
                // branches, because all of them have a Supplement label.
                case BarcodeTypeEnum.Supplement: return "Supplement";
                case BarcodeTypeEnum.Codabar: return "Codabar";
                case BarcodeTypeEnum.Code11: return "Code11";
                case BarcodeTypeEnum.Code128: return "Code128";
                case BarcodeTypeEnum.Code39Extended: return "Code39Extended";
                case BarcodeTypeEnum.Code39Standard: return "Code39Standard";
                case BarcodeTypeEnum.Code93Extended: return "Code93Extended";
                case BarcodeTypeEnum.Code93Standard: return "Code93Standard";
                case BarcodeTypeEnum.DataMatrix: return "DataMatrix";
                case BarcodeTypeEnum.EAN13: return "EAN13";
                case BarcodeTypeEnum.EAN8: return "EAN8";
                case BarcodeTypeEnum.Interleaved2Of5: return "Interleaved2Of5";
                case BarcodeTypeEnum.ITF14: return "ITF14";
                case BarcodeTypeEnum.PDF417: return "PDF417";
                case BarcodeTypeEnum.Planet: return "Planet";
                case BarcodeTypeEnum.Postnet: return "Postnet";
                case BarcodeTypeEnum.QRCode: return "QRCode";
                case BarcodeTypeEnum.UPCA: return "UPCA";
                case BarcodeTypeEnum.UPCE: return "UPCE";
                case BarcodeTypeEnum.Standard2Of5: return "Standard2Of5";
                case BarcodeTypeEnum.MSI: return "MSI";
                case BarcodeTypeEnum.BooklandEAN: return "BooklandEAN";
                case BarcodeTypeEnum.EAN128: return "EAN128";
                case BarcodeTypeEnum.EAN14: return "EAN14";
                case BarcodeTypeEnum.SSCC18: return "SSCC18";
                case BarcodeTypeEnum.MacroPDF417: return "MacroPDF417";
                case BarcodeTypeEnum.IntelligentMail: return "IntelligentMail";
                case BarcodeTypeEnum.PatchCode: return "PatchCode";
                case BarcodeTypeEnum.AustraliaPost: return "AustraliaPost";
                case BarcodeTypeEnum.DataBar: return "DataBar";
                case BarcodeTypeEnum.DataBarLimited: return "DataBarLimited";
                case BarcodeTypeEnum.DataBarTruncated: return "DataBarTruncated";
                case BarcodeTypeEnum.Matrix2Of5: return "Matrix2Of5";
                case BarcodeTypeEnum.DeutschePostIdentcode: return "DeutschePostIdentcode";
                case BarcodeTypeEnum.PZN: return "PZN";
            }

            // Returns the enum identifier. For Unknown that text is "Unknown". FromString has no
            // label for it, but it still returns Unknown, so the value survives an XML round trip.
            return this._value.ToString();
        }
        /// <summary>
        /// 返回此实例的哈希码。
        /// </summary>
        /// <returns>32 位有符号整数，表示此实例的哈希代码。</returns>
        public override int GetHashCode() { return this._value.GetHashCode(); }

        /// <summary>
        /// 获得条码名称。
        /// </summary>
        public String Name { get { return ToString(); } }
        /// <summary>
        /// 获得条码的键值。
        /// </summary>
        public BarcodeTypeEnum Value { get { return this._value; } }

        /// <summary>
        /// 判断当前实例是否与指定对象相等。
        /// </summary>
        /// <param name="obj">与此实例进行比较的对象。</param>
        /// <returns>如果 obj 等于此实例的值，则为 true，否则为 false。</returns>
        public override Boolean Equals(Object obj)
        {
            // The as-cast makes null and objects of any other type unequal. Two distinct instances
            // holding the same enum value, such as OneCode and IntelligentMail, compare equal.
            BarcodeType bt = obj as BarcodeType;
            if (bt == null) return false;

            return (this._value == bt._value);
        }

        #region CustomProperty 成员

        /// <summary>
        /// 从指定的 XML reader 中读取条码类型的值 (用于序列化）
        /// </summary>
        /// <param name="reader">指定的 XML 序列化阅读器</param>
        internal override void ReadTextValueFromXml(IXmlElementReader reader)
        {
            // If the text read is null, FromString throws ArgumentNullException. Unlike Parse,
            // surrounding whitespace in the element text is not trimmed before matching.
            String value = reader.ReadText();
            // Reads through FromString, which accepts only the compact names without spaces that
            // ToString writes. Any other text, including "qr" or "Code 39", turns this instance
            // into Unknown instead of throwing. A round trip through WriteElementsToXml keeps the
            // type only while ToString and FromString list the same names. IATA2Of5 and ISSN, for
            // example, fall back to the enum name in ToString, and FromString has a case for that
            // name.
            this._value = BarcodeType.FromString(value)._value;
        }
        /// <summary>
        /// 向指定的 XML 书写器写入当前条码类型的元素值 (用于序列化）
        /// </summary>
        /// <param name="writer">指定的 XML 序列化书写器</param>
        internal override void WriteElementsToXml(IXmlElementWriter writer) { writer.WriteTextElement(this.ToString(), "Value"); }

        #endregion;

        /// <summary>
        /// 提供条码类型的隐式转换器。
        /// </summary>
        /// <param name="type">以字符串表达的条码类型。</param>
        /// <returns>返回的条码类型对象。</returns>
        public static implicit operator BarcodeType(String type) { return new BarcodeType(type); }

        /// <summary>
        /// 获得排序的设计器支持的所有条码名字。
        /// </summary>
        /// <returns>字符串数组。</returns>
        public static String[] GetKnownBarcodeTypeNames()
        {
            // The names are enum identifiers, not the output of ToString. For example, IATA2Of5 is
            // listed here although Parse cannot turn that name back into a type.
            String[] names = Enum.GetNames(typeof(BarcodeTypeEnum));
            List<String> res = new List<String>();
            String strUnknown = BarcodeTypeEnum.Unknown.ToString();
            String strSupplement = BarcodeTypeEnum.Supplement.ToString();

            for (int i = 0; i < names.Length; i++)
            {
                // Compare with true ignores case and uses the current culture. Only Unknown and
                // Supplement are skipped, so internal types such as PatchCode, PZN and EAN128 stay
                // in the list.
                if (string.Compare(names[i], strUnknown, true) == 0 || string.Compare(names[i], strSupplement, true) == 0)
                    continue;

                res.Add(names[i]);
            }

            // List.Sort with the default string comparer orders the names by the current culture's
            // rules.
            res.Sort();
            return res.ToArray();
        }

        /// <summary>
        /// Returns enum identifiers minus every name that matches an entry of s_unsupportTypeNames.
        /// This list is narrower than GetKnownBarcodeTypeNames, which drops only Unknown and
        /// Supplement.
        /// </summary>
        internal static List<String> GetSupportedBarcodeTypeNames()
        {
            String[] names = Enum.GetNames(typeof(BarcodeTypeEnum));
            List<String> res = new List<String>();

            for (int i = 0; i < names.Length; i++)
            {
                // 剔除不支持的类型名称检查
                Boolean f = false;
                // The inner loop stops at the first unsupported entry that matches, so a name is
                // dropped once no matter how many entries it matches.
                for (int j = 0; j < s_unsupportTypeNames.Length; j++)
                {
                    // The match is a case-insensitive suffix test, not equality. "EAN128" ends
                    // with "EAN128" and is dropped, "Code128" does not and is kept, and "Unknown"
                    // matches "unknown" only because case is ignored. A new enum name that ends
                    // with a listed entry would also be dropped.
                    if (names[i].EndsWith(s_unsupportTypeNames[j], StringComparison.InvariantCultureIgnoreCase))
                    {
                        f = true;
                        break;
                    }
                }

                if (f) continue;

                res.Add(names[i]);
            }

            // Sorted with the default comparer, the same ordering as GetKnownBarcodeTypeNames. The
            // result is a new List that the caller can change without affecting later calls.
            res.Sort();
            return res;
        }
    }
}
