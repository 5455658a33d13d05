/*
 * Wraps a BarcodeTypeEnum value in a serializable class and maps it to and from text names. One
 * prebuilt static instance per barcode kind backs the static properties. Parse and FromString
 * return those shared instances rather than new objects. Parse trims the input, accepts several
 * spellings per type and is case-insensitive by default; FromString lowercases the input and
 * accepts only the spaceless name. ToString produces names that FromString reads back, and the XML
 * write and read overrides use that pair to persist the value. Equality and hashing look only at
 * the wrapped enum value, and two helpers list enum names for display.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// 条码类型。
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(BarcodeTypeConverter))]
    [System.ComponentModel.Editor(typeof(BarcodeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class BarcodeType : CustomProperty
    {
        /// <summary>
        /// Shared instance for the Unknown value. Parse and FromString return it when no name
        /// matches, and IsUnknown is true for it.
        /// </summary>
        static BarcodeType s_Empty     = new BarcodeType(BarcodeTypeEnum.Unknown);

        /// <summary>
        /// Each field below holds one prebuilt instance for one enum value. The matching static
        /// property returns this same object on every call, so callers share it instead of
        /// allocating a new one.
        /// </summary>
        static BarcodeType s_Supplement= new BarcodeType(BarcodeTypeEnum.Supplement);
        static BarcodeType s_Codabar   = new BarcodeType(BarcodeTypeEnum.Codabar);
        static BarcodeType s_Code11    = new BarcodeType(BarcodeTypeEnum.Code11);
        static BarcodeType s_Code128   = new BarcodeType(BarcodeTypeEnum.Code128);
        /// <summary>
        /// IATA2Of5 is exposed only through an internal property, and no label in Parse or
        /// FromString maps to it.
        /// </summary>
        static BarcodeType s_IATA2Of5  = new BarcodeType(BarcodeTypeEnum.IATA2Of5);
        static BarcodeType s_Code39Extended    = new BarcodeType(BarcodeTypeEnum.Code39Extended);
        static BarcodeType s_Code93Extended      = new BarcodeType(BarcodeTypeEnum.Code93Extended);
        static BarcodeType s_DataMatrix= new BarcodeType(BarcodeTypeEnum.DataMatrix);
        static BarcodeType s_EAN13      = new BarcodeType(BarcodeTypeEnum.EAN13);
        static BarcodeType s_EAN8       = new BarcodeType(BarcodeTypeEnum.EAN8);
        static BarcodeType s_Interleaved2of5= new BarcodeType(BarcodeTypeEnum.Interleaved2Of5);
        static BarcodeType s_ITF14      = new BarcodeType(BarcodeTypeEnum.ITF14);
        static BarcodeType s_Pdf417      = new BarcodeType(BarcodeTypeEnum.PDF417);
        static BarcodeType s_Planet     = new BarcodeType(BarcodeTypeEnum.Planet);
        static BarcodeType s_Postnet    = new BarcodeType(BarcodeTypeEnum.Postnet);
        static BarcodeType s_USPSMailLabel = new BarcodeType(BarcodeTypeEnum.USPSMailLabel);
        static BarcodeType s_QR         = new BarcodeType(BarcodeTypeEnum.QRCode);
        static BarcodeType s_UPCA       = new BarcodeType(BarcodeTypeEnum.UPCA);
        static BarcodeType s_UPCE       = new BarcodeType(BarcodeTypeEnum.UPCE);
        static BarcodeType s_Code39Standard    = new BarcodeType(BarcodeTypeEnum.Code39Standard);
        static BarcodeType s_Code93Standard      = new BarcodeType(BarcodeTypeEnum.Code93Standard);
        static BarcodeType s_MSI         = new BarcodeType(BarcodeTypeEnum.MSI);
        static BarcodeType s_Standard2of5= new BarcodeType(BarcodeTypeEnum.Standard2Of5);
        static BarcodeType s_BooklandEAN = new BarcodeType(BarcodeTypeEnum.BooklandEAN);
        /// <summary>
        /// EAN128, EAN14, SSCC18 and MacroPDF417 have internal properties, so code outside the
        /// assembly can reach them only by name through Parse or FromString.
        /// </summary>
        static BarcodeType s_EAN128      = new BarcodeType(BarcodeTypeEnum.EAN128);
        static BarcodeType s_EAN14       = new BarcodeType(BarcodeTypeEnum.EAN14);
        static BarcodeType s_SSCC18      = new BarcodeType(BarcodeTypeEnum.SSCC18);
        static BarcodeType s_MacroPdf417 = new BarcodeType(BarcodeTypeEnum.MacroPDF417);

        static BarcodeType s_IntelligentMail = new BarcodeType(BarcodeTypeEnum.IntelligentMail);
        /// <summary>
        /// OneCode wraps the same IntelligentMail value as s_IntelligentMail. It is a separate
        /// object, but Equals treats the two as identical and ToString names both
        /// "IntelligentMail".
        /// </summary>
        static BarcodeType s_OneCode    = new BarcodeType(BarcodeTypeEnum.IntelligentMail);
        static BarcodeType s_Patch       = new BarcodeType(BarcodeTypeEnum.PatchCode);

        static BarcodeType s_AustraliaPost = new BarcodeType(BarcodeTypeEnum.AustraliaPost);
        static BarcodeType s_DataBar    = new BarcodeType(BarcodeTypeEnum.DataBar);
        static BarcodeType s_DataBarLimited  = new BarcodeType(BarcodeTypeEnum.DataBarLimited);
        static BarcodeType s_DataBarTruncated   = new BarcodeType(BarcodeTypeEnum.DataBarTruncated);
        static BarcodeType s_Matrix2of5  = new BarcodeType(BarcodeTypeEnum.Matrix2Of5);
        static BarcodeType s_DeutschePostIdentcode = new BarcodeType(BarcodeTypeEnum.DeutschePostIdentcode);
        static BarcodeType s_PZN        = new BarcodeType(BarcodeTypeEnum.PZN);
        static BarcodeType s_ISSN       = new BarcodeType(BarcodeTypeEnum.ISSN);
        static BarcodeType s_ISMN       = new BarcodeType(BarcodeTypeEnum.ISMN);

        /// <summary>
        /// The wrapped enum value is the only instance state; Equals, GetHashCode, ToString and the
        /// XML overrides all read or write it. It is not readonly, so ReadTextValueFromXml replaces
        /// it in place on an existing object.
        /// </summary>
        BarcodeTypeEnum _value;

        /// <summary>
        /// GetSupportedBarcodeTypeNames uses these entries as suffixes to drop enum names from its
        /// list. The match is case-insensitive and done by EndsWith, so an entry removes every enum
        /// name that ends with it.
        /// </summary>
        static string[] s_unsupportTypeNames = new string[] { "unknown", "supplement", "PatchCode", "PZN", "EAN128", "EAN14", "MacroPDF417", "PZN", "SSCC18", "USPSMailLabel" };

        /// <summary>
        /// 初始化 BarcodeType 结构的新实例。
        /// </summary>
        /// <param name="name">名称</param>
        /// <exception cref="ArgumentException"></exception>
        public BarcodeType(string name)
        {
            // Parse is called with ignoreCase true, so the name is trimmed and matched
            // case-insensitively. A null name makes Parse throw ArgumentNullException before the
            // check below runs.
            BarcodeType bt = Parse(name);
            // Parse returns Unknown for an unmatched name rather than throwing, so this check
            // turns a miss into an ArgumentException. As a result this constructor never yields an
            // Unknown instance.
            if (bt._value == BarcodeTypeEnum.Unknown)
                throw new ArgumentException();
            // Only the enum value is copied, so the result is a new object distinct from the
            // shared static instance but equal to it under Equals.
            this._value = bt._value;
        }

        /// <summary>
        /// 初始化 BarcodeType 结构的新实例。
        /// </summary>
        public BarcodeType(): this(BarcodeTypeEnum.Code128) { }

        /// <summary>
        /// 获取未知条码类型。
        /// </summary>
        public static BarcodeType Unknown { get { return s_Empty; } }

        /// <summary>
        /// 获取Supplement条码类型。
        /// </summary>
        public static BarcodeType Supplement { get { return s_Supplement; } }

        /// <summary>
        /// 获取Codabar条码类型。
        /// </summary>
        public static BarcodeType Codabar { get { return s_Codabar; } }

        /// <summary>
        /// 获取Code11条码类型。
        /// </summary>
        public static BarcodeType Code11   { get { return s_Code11; } }

        /// <summary>
        /// 获取Code128条码类型。
        /// </summary>
        public static BarcodeType Code128  { get { return s_Code128; } }

        /// <summary>
        /// IATA2Of5条码类型。
        /// </summary>
        internal static BarcodeType IATA2Of5  { get { return s_IATA2Of5; } }

        /// <summary>
        /// 获取扩展Code39条码类型。
        /// </summary>
        public static BarcodeType Code39Extended   { get { return s_Code39Extended; } }

        /// <summary>
        /// 获取扩展Code93条码类型。
        /// </summary>
        public static BarcodeType Code93Extended     { get { return s_Code93Extended; } }

        /// <summary>
        /// 获取数据矩阵条码类型。
        /// </summary>
        public static BarcodeType DataMatrix { get { return s_DataMatrix; } }

        /// <summary>
        /// 获取EAN-13条码类型。
        /// </summary>
        public static BarcodeType EAN13 { get { return s_EAN13; } }

        /// <summary>
        /// 获取EAN-8条码类型。
        /// </summary>
        public static BarcodeType EAN8 { get { return s_EAN8; } }

        /// <summary>
        /// 获取交插25码条码类型。
        /// </summary>
        public static BarcodeType Interleaved2Of5  { get { return s_Interleaved2of5; } }

        /// <summary>
        /// 获取ITF-14条码类型。
        /// </summary>
        public static BarcodeType ITF14 { get { return s_ITF14; } }

        /// <summary>
        /// 获取PDF-417条码类型。
        /// </summary>
        public static BarcodeType PDF417 { get { return s_Pdf417; } }

        /// <summary>
        /// 获取Planet条码类型。
        /// </summary>
        public static BarcodeType Planet { get { return s_Planet; } }

        /// <summary>
        /// 获取Postnet条码类型。
        /// </summary>
        public static BarcodeType Postnet { get { return s_Postnet; } }

        /// <summary>
        /// 获取USPSMailLabel条码类型。
        /// </summary>
        public static BarcodeType USPSMailLabel { get { return s_USPSMailLabel; } }

        /// <summary>
        /// 获取快速响应条码类型。
        /// </summary>
        public static BarcodeType QRCode { get { return s_QR; } }

        /// <summary>
        /// 获取UPCA条码类型。
        /// </summary>
        public static BarcodeType UPCA { get { return s_UPCA; } }

        /// <summary>
        /// 获取UPCE条码类型。
        /// </summary>
        public static BarcodeType UPCE { get { return s_UPCE; } }

        /// <summary>
        /// 获取标准Code39条码类型。
        /// </summary>
        public static BarcodeType Code39Standard { get { return s_Code39Standard; } }

        /// <summary>
        /// 获取标准Code93条码类型。
        /// </summary>
        public static BarcodeType Code93Standard { get { return s_Code93Standard; } }

        /// <summary>
        /// 获取MSI条码类型。
        /// </summary>
        public static BarcodeType MSI { get { return s_MSI; } }

        /// <summary>
        /// 获取Standard2Of5条码类型。
        /// </summary>
        public static BarcodeType Standard2Of5  { get { return s_Standard2of5; } }

        /// <summary>
        /// 获取Bookland EAN条码类型。
        /// </summary>
        public static BarcodeType BooklandEAN { get { return s_BooklandEAN; } }

        /// <summary>
        /// EAN128 条码类型。
        /// </summary>
        internal static BarcodeType EAN128      { get { return s_EAN128; } }

        /// <summary>
        /// EAN14 条码类型。
        /// </summary>
        internal static BarcodeType EAN14       { get { return s_EAN14; } }

        /// <summary>
        /// SSCC18 条码类型。
        /// </summary>
        internal static BarcodeType SSCC18      { get { return s_SSCC18; } }

        /// <summary>
        /// MacroPDF417 条码类型。
        /// </summary>
        internal static BarcodeType MacroPDF417 { get { return s_MacroPdf417; } }

        /// <summary>
        /// IntelligentMail 条码类型。
        /// </summary>
        public static BarcodeType IntelligentMail { get { return s_IntelligentMail; } }

        /// <summary>
        /// OneCode 条码类型。
        /// </summary>
        public static BarcodeType OneCode      { get { return s_OneCode; } }

        /// <summary>
        /// Patch 条码类型。
        /// </summary>
        internal static BarcodeType PatchCode { get { return s_Patch; } }

        /// <summary>
        /// AustraliaPost 条码类型。
        /// </summary>
        public static BarcodeType AustraliaPost { get { return s_AustraliaPost; } }

        /// <summary>
        /// DataBar 条码类型。
        /// </summary>
        public static BarcodeType DataBar   { get { return s_DataBar; } }

        /// <summary>
        /// DataBarLimited 条码类型。
        /// </summary>
        public static BarcodeType DataBarLimited { get { return s_DataBarLimited; } }

        /// <summary>
        /// DataBarTruncated 条码类型。
        /// </summary>
        public static BarcodeType DataBarTruncated   { get { return s_DataBarTruncated; } }

        /// <summary>
        /// Matrix2Of5 条码类型。
        /// </summary>
        public static BarcodeType Matrix2Of5 { get { return s_Matrix2of5; } }

        /// <summary>
        /// DHL Identcode 条码类型。
        /// </summary>
        public static BarcodeType DeutschePostIdentcode { get { return s_DeutschePostIdentcode; } }

        /// <summary>
        /// PZN 条码类型。
        /// </summary>
        internal static BarcodeType PZN { get { return s_PZN; } }

        /// <summary>
        /// ISSN 条码类型。
        /// </summary>
        public static BarcodeType ISSN { get { return s_ISSN; } }

        /// <summary>
        /// ISMN 条码类型。
        /// </summary>
        public static BarcodeType ISMN { get { return s_ISMN; } }

        /// <summary>
        /// 用指定的枚举值初始化 BarcodeType 结构的新实例。
        /// </summary>
        /// <param name="value">条码类型枚举值。</param>
        public BarcodeType(BarcodeTypeEnum value)
        {
            // No check is made here, so any enum value is accepted, including Unknown, unlike the
            // string constructor, which rejects names that map to Unknown.
            _value = value;
        }

        /// <summary>
        /// 判断条码类型是否为未知类型。
        /// </summary>
        /// <returns></returns>
        public bool IsUnknown()
        {
            // Parse and FromString signal a miss by returning the shared Unknown instance, so this
            // is the way for callers to test whether a name matched.
            return _value == BarcodeTypeEnum.Unknown;
        }

        /// <summary>
        /// 将指定的字符串确定的名称转换为 BarcodeType 结构表示的条码类型值。
        /// </summary>
        /// <param name="value">名称</param>
        /// <param name="ignoreCase">是否忽略大小写。</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <returns>条码类型。</returns>
        public static BarcodeType Parse(string value, bool ignoreCase)
        {
            // Null is rejected up front. An empty or all-whitespace string trims to empty, falls
            // to the default branch and returns Unknown.
            if (value == null)
                throw new ArgumentNullException();

            // Both branches trim first and map several spellings per type. This branch lowercases
            // the input, so its labels are all lowercase, while the other branch compares exactly
            // against mixed-case labels.
            if (ignoreCase)
            {
                // ToLowerInvariant does not depend on the thread's culture settings.
                value = value.Trim().ToLowerInvariant();
                // Example: "  QR Code " trims to "QR Code", lowercases to "qr code" and returns
                // the shared QRCode instance; "Qr" becomes "qr" and lands on the same instance.
                switch (value)
                {
                    // Supplement parses here even though GetKnownBarcodeTypeNames leaves it out of
                    // its list.
                    case "supplement":
                        return Supplement;
                    case "codabar":
                        return Codabar;
                    case "code 11":
                    case "code11":
                        return Code11;
                    case "code 128":
                    case "code128":
                        return Code128;
                    case "code39 extended":
                    case "code39extended":
                        return Code39Extended;
                    case "code93 extended":
                    case "code93extended":
                        return Code93Extended;
                    case "datamatrix":
                        return DataMatrix;
                    case "ean13":
                    case "ean 13":
                        return EAN13;
                    case "ean8":
                    case "ean 8":
                        return EAN8;
                    case "interleaved 2of5":
                    case "interleaved2of5":
                        return Interleaved2Of5;
                    case "itf14":
                    case "itf 14":
                        return ITF14;
                    case "pdf 417":
                    case "pdf417":
                        return PDF417;
                    case "planet":
                        return Planet;
                    case "postnet":
                        return Postnet;
                    case "qr code":
                    case "qrcode":
                    case "qr":
                        return QRCode;
                    case "upca":
                        return UPCA;
                    case "upce":
                        return UPCE;
                    // The bare names "code39" and "code 39" resolve to the standard variant; the
                    // extended variant needs the word extended in the name.
                    case "code39 standard":
                    case "code39standard":
                    case "code 39":
                    case "code39":
                        return Code39Standard;
                    // Code 93 follows the same rule, so "code93" or "code 93" without a qualifier
                    // returns Code93Standard.
                    case "code93 standard":
                    case "code93standard":
                    case "code 93":
                    case "code93":
                        return Code93Standard;
                    case "msi":
                        return MSI;
                    case "standard 2of5":
                    case "standard2of5":
                        return Standard2Of5;
                    case "bookland ean":
                    case "booklandean":
                        return BooklandEAN;
                    // Types whose properties are internal still parse here, so callers outside the
                    // assembly can obtain EAN128, EAN14, SSCC18, MacroPDF417, PatchCode and PZN by
                    // name.
                    case "ean 128":
                    case "ean128":
                        return EAN128;
                    case "ean14":
                    case "ean 14":
                        return EAN14;
                    case "sscc18":
                    case "sscc 18":
                        return SSCC18;
                    case "macro pdf 417":
                    case "macro pdf417":
                    case "macropdf417":
                        return MacroPDF417;
                    case "intelligent mail":
                    case "intelligentmail":
                        return IntelligentMail;
                    case "patchcode":
                        return PatchCode;
                    case "australiapost":
                    case "australia post":
                        return AustraliaPost;
                    case "databar":
                        return DataBar;
                    case "databarlimited":
                        return DataBarLimited;
                    case "databartrucated":
                    case "databartruncated":
                        return DataBarTruncated;
                    case "matrix 2of5":
                    case "matrix2of5":
                        return Matrix2Of5;
                    case "deutschepostidentcode":
                        return DeutschePostIdentcode;
                    case "pzn":
                        return PZN;
                    case "issn":
                        return ISSN;
                    case "ismn":
                        return ISMN;
                    // Unmatched names return Unknown instead of throwing. Callers that need an
                    // exception, such as the string constructor, compare the result against
                    // Unknown themselves.
                    default:
                        return Unknown;
                }
            }
            else
            {
                // Matching in this branch is exact after trimming, so "qrcode" misses. Only the
                // casing in the labels works, such as "QRCode", "QR Code" or "QR".
                value = value.Trim();
                switch (value)
                {
                    case "Supplement":
                        return Supplement;
                    case "Codabar":
                        return Codabar;
                    case "Code 11":
                    case "Code11":
                        return Code11;
                    case "Code 128":
                    case "Code128":
                        return Code128;
                    case "Code39 Extended":
                    case "Code39Extended":
                        return Code39Extended;
                    case "Code93 Extended":
                    case "Code93Extended":
                        return Code93Extended;
                    case "DataMatrix":
                        return DataMatrix;
                    case "EAN13":
                    case "EAN 13":
                        return EAN13;
                    case "EAN8":
                    case "EAN 8":
                        return EAN8;
                    // This branch spells "2Of5" with a capital O. "Interleaved 2of5" with a
                    // lowercase o matches only when ignoreCase is true, where both forms become
                    // "interleaved 2of5".
                    case "Interleaved 2Of5":
                    case "Interleaved2Of5":
                        return Interleaved2Of5;
                    case "ITF14":
                    case "ITF 14":
                        return ITF14;
                    case "PDF 417":
                    case "PDF417":
                        return PDF417;
                    case "Planet":
                        return Planet;
                    case "Postnet":
                        return Postnet;
                    case "QR Code":
                    case "QRCode":
                    case "QR":
                        return QRCode;
                    case "UPCA":
                        return UPCA;
                    case "UPCE":
                        return UPCE;
                    case "Code39 Standard":
                    case "Code39Standard":
                    case "Code 39":
                    case "Code39":
                        return Code39Standard;
                    case "Code93 Standard":
                    case "Code93Standard":
                    case "Code 93":
                    case "Code93":
                        return Code93Standard;
                    case "MSI":
                        return MSI;
                    case "Standard 2Of5":
                    case "Standard2Of5":
                        return Standard2Of5;
                    case "Bookland EAN":
                    case "BooklandEAN":
                        return BooklandEAN;
                    case "EAN 128":
                    case "EAN128":
                        return EAN128;
                    case "EAN14":
                    case "EAN 14":
                        return EAN14;
                    case "SSCC18":
                    case "SSCC 18":
                        return SSCC18;
                    case "Macro PDF 417":
                    case "Macro PDF417":
                    case "MacroPDF417":
                        return MacroPDF417;
                    case "Intelligent Mail":
                    case "IntelligentMail":
                        return IntelligentMail;
                    case "PatchCode":
                        return PatchCode;
                    case "AustraliaPost":
                    case "Australia Post":
                        return AustraliaPost;
                    case "DataBar":
                        return DataBar;
                    case "DataBarLimited":
                        return DataBarLimited;
                    case "DataBarTruncated":
                        return DataBarTruncated;
                    case "Matrix 2Of5":
                    case "Matrix2Of5":
                        return Matrix2Of5;
                    case "DeutschePostIdentcode":
                        return DeutschePostIdentcode;
                    case "PZN":
                        return PZN;
                    default:
                        // As in the case-insensitive branch, a miss returns the shared Unknown
                        // instance rather than throwing.
                        return Unknown;
                }
            }
        }

        /// <summary>
        /// 将指定的字符串确定的名称转换为 BarcodeType 结构表示的条码类型值。
        /// </summary>
        /// <param name="value">名称</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <returns>条码类型。</returns>
        public static BarcodeType Parse(string value)
        {
            // Defaults to case-insensitive matching; the string constructor, and through it the
            // implicit conversion from string, take this path.
            return Parse(value, true);
        }

        /// <summary>
        /// 将指定的字符串转换为条码类型。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static BarcodeType FromString(string value)
        {
            // Unlike Parse, there is no trimming and no exception for unknown names; only null is
            // rejected.
            if (value == null)
                throw new ArgumentNullException();

            // Only the spaceless lowercase form of each name is accepted, so "Code 128" or "
            // code128" return Unknown. This is the reader that ReadTextValueFromXml uses.
            value = value.ToLowerInvariant();
            // Every name that ToString spells out in an explicit case appears here in lowercase,
            // so a value written with ToString reads back to the same kind. For example,
            // "Interleaved2Of5" lowercases to "interleaved2of5".
            switch (value)
            {
                case "supplement":
                    return Supplement;
                case "codabar":
                    return Codabar;
                case "code11":
                    return Code11;
                case "code128":
                    return Code128;
                case "code39extended":
                    return Code39Extended;
                case "code93extended":
                    return Code93Extended;
                case "datamatrix":
                    return DataMatrix;
                case "ean13":
                    return EAN13;
                case "ean8":
                    return EAN8;
                case "interleaved2of5":
                    return Interleaved2Of5;
                case "itf14":
                    return ITF14;
                case "pdf417":
                    return PDF417;
                case "planet":
                    return Planet;
                case "postnet":
                    return Postnet;
                case "qrcode":
                    return QRCode;
                case "upca":
                    return UPCA;
                case "upce":
                    return UPCE;
                case "code39standard":
                    return Code39Standard;
                case "code93standard":
                    return Code93Standard;
                case "msi":
                    return MSI;
                case "standard2of5":
                    return Standard2Of5;
                case "booklandean":
                    return BooklandEAN;
                case "ean128":
                    return EAN128;
                case "ean14":
                    return EAN14;
                case "sscc18":
                    return SSCC18;
                case "macropdf417":
                    return MacroPDF417;
                case "intelligentmail":
                    return IntelligentMail;
                case "patchcode":
                    return PatchCode;
                case "australiapost":
                    return AustraliaPost;
                case "databar":
                    return DataBar;
                case "databarlimited":
                    return DataBarLimited;
                case "databartruncated":
                    return DataBarTruncated;
                case "matrix2of5":
                    return Matrix2Of5;
                case "deutschepostidentcode":
                    return DeutschePostIdentcode;
                case "pzn":
                    return PZN;
                case "issn":
                    return ISSN;
                case "ismn":
                    return ISMN;
                // An unmatched value returns Unknown, which ReadTextValueFromXml then stores
                // without raising an error.
                default:
                    return Unknown;
            }
        }

        /// <summary>
        /// 获取一个字符串，该字符串表示当前条码类型值。
        /// </summary>
        /// <returns>表示当前条码类型值的字符串。</returns>
        public override string ToString()
        {
            // The explicit cases fix the text that is written to XML and returned by Name. Values
            // without a case here, such as Unknown, ISSN, ISMN and IATA2Of5, fall through to the
            // enum's own member name.
            switch (_value)
            {
                case BarcodeTypeEnum.Supplement:
                    return "Supplement";
                case BarcodeTypeEnum.Codabar:
                    return "Codabar";
                case BarcodeTypeEnum.Code11:
                    return "Code11";
                case BarcodeTypeEnum.Code128:
                    return "Code128";
                case BarcodeTypeEnum.Code39Extended:
                    return "Code39Extended";
                case BarcodeTypeEnum.Code93Extended:
                    return "Code93Extended";
                case BarcodeTypeEnum.DataMatrix:
                    return "DataMatrix";
                case BarcodeTypeEnum.EAN13:
                    return "EAN13";
                case BarcodeTypeEnum.EAN8:
                    return "EAN8";
                case BarcodeTypeEnum.Interleaved2Of5:
                    return "Interleaved2Of5";
                case BarcodeTypeEnum.ITF14:
                    return "ITF14";
                case BarcodeTypeEnum.PDF417:
                    return "PDF417";
                case BarcodeTypeEnum.Planet:
                    return "Planet";
                case BarcodeTypeEnum.Postnet:
                    return "Postnet";
                case BarcodeTypeEnum.QRCode:
                    return "QRCode";
                case BarcodeTypeEnum.UPCA:
                    return "UPCA";
                case BarcodeTypeEnum.UPCE:
                    return "UPCE";
                case BarcodeTypeEnum.Code39Standard:
                    return "Code39Standard";
                case BarcodeTypeEnum.Code93Standard:
                    return "Code93Standard";
                case BarcodeTypeEnum.MSI:
                    return "MSI";
                case BarcodeTypeEnum.Standard2Of5:
                    return "Standard2Of5";
                case BarcodeTypeEnum.BooklandEAN:
                    return "BooklandEAN";
                case BarcodeTypeEnum.EAN128:
                    return "EAN128";
                case BarcodeTypeEnum.EAN14:
                    return "EAN14";
                case BarcodeTypeEnum.SSCC18:
                    return "SSCC18";
                case BarcodeTypeEnum.MacroPDF417:
                    return "MacroPDF417";
                // Both the IntelligentMail and the OneCode instances hold this value, so both
                // print "IntelligentMail".
                case BarcodeTypeEnum.IntelligentMail:
                    return "IntelligentMail";
                case BarcodeTypeEnum.PatchCode:
                    return "PatchCode";
                case BarcodeTypeEnum.AustraliaPost:
                    return "AustraliaPost";
                case BarcodeTypeEnum.DataBar:
                    return "DataBar";
                case BarcodeTypeEnum.DataBarLimited:
                    return "DataBarLimited";
                case BarcodeTypeEnum.DataBarTruncated:
                    return "DataBarTruncated";
                case BarcodeTypeEnum.Matrix2Of5:
                    return "Matrix2Of5";
                case BarcodeTypeEnum.DeutschePostIdentcode:
                    return "DeutschePostIdentcode";
                case BarcodeTypeEnum.PZN:
                    return "PZN";
                default:
                    return _value.ToString();
            }
        }

        /// <summary>
        /// 返回该对象的哈希代码。
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the enum value, matching Equals, so equal instances hash alike and
            // behave as the same dictionary key.
            return _value.GetHashCode();
        }

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name { get { return ToString(); } }

        /// <summary>
        /// 取值。
        /// </summary>
        public BarcodeTypeEnum Value
        {
            // Shared static instances and newly constructed ones of the same kind return the same
            // value here.
            get { return _value; }
        }

        /// <summary>
        /// 指示当前实例是否与指定对象相等。
        /// </summary>
        /// <param name="obj">需要比较的另一个对象。</param>
        /// <returns>如果当前实例等于 obj，则为 true；否则为 false。如果 obj 为 null，则此方法也返回 false。</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a BarcodeType, including null, gives false. A string argument
            // is not converted here, even though an implicit conversion from string exists,
            // because "as" ignores user-defined conversions.
            BarcodeType bt = obj as BarcodeType;
            if (bt == null)
                return false;
            // Comparison is by value, not by reference; for example, new BarcodeType("qr") equals
            // BarcodeType.QRCode though they are different objects.
            return _value == bt._value;
        }

        /// <summary>
        /// Overrides the base class's XML read hook. The stored text goes through FromString, so it
        /// must be a spaceless name in any casing, and unmatched text leaves this instance holding
        /// Unknown instead of throwing.
        /// </summary>
        internal override void ReadTextValueFromXml(XmlBarcodeReader reader)
        {
            string v = reader.ReadTextValue();
            // Only the enum value is taken from the shared instance that FromString returns, so
            // this object stays distinct and the shared instance is not modified.
            _value = FromString(v)._value;
        }

        /// <summary>
        /// Writes the name from ToString, which is the form ReadTextValueFromXml passes back
        /// through FromString when the value is loaded again.
        /// </summary>
        internal override void WriteElementsToXml(XmlBarcodeWriter writer)
        {
            writer.WriteTag(this.ToString(), "Value");
        }

        /// <summary>
        /// 将字符串隐式转换为BarcodeType。
        /// </summary>
        /// <param name="type">条码类型名称。</param>
        /// <returns></returns>
        public static implicit operator BarcodeType(string type)
        {
            // Goes through the string constructor. Assigning "EAN 13" yields an EAN13 instance, a
            // null string throws ArgumentNullException and an unknown name throws
            // ArgumentException.
            return new BarcodeType(type);
        }

        /// <summary>
        /// 获取已知的条码类型。
        /// </summary>
        /// <returns></returns>
        public static string[] GetKnownBarcodeTypeNames()
        {
            // Starts from every enum member name, so the list follows the enum definition rather
            // than the parse tables, and kinds with internal properties such as EAN128 appear too.
            string[] names = Enum.GetNames(typeof(BarcodeTypeEnum));
            List<string> lst = new List<string>();
            string u = BarcodeTypeEnum.Unknown.ToString();
            string s = BarcodeTypeEnum.Supplement.ToString();
            for (int i = 0; i < names.Length; i++)
            {
                // Unknown and Supplement are skipped using a case-insensitive comparison; every
                // other name is kept exactly as the enum spells it.
                if (string.Compare(names[i], u, true) == 0 || string.Compare(names[i], s, true) == 0)
                    continue;
                lst.Add(names[i]);
            }

            // Sorted with the default string comparer, so the order is alphabetical rather than
            // the enum's declaration order.
            lst.Sort();
            return lst.ToArray();
        }

        internal static List<string> GetSupportedBarcodeTypeNames()
        {
            // Uses the same source as GetKnownBarcodeTypeNames, but filters against the
            // s_unsupportTypeNames suffix list instead of a fixed pair of names.
            string[] names = Enum.GetNames(typeof(BarcodeTypeEnum));
            List<string> lst = new List<string>();
            for (int i = 0; i < names.Length; i++)
            {
                bool flag = false;
                // The inner loop stops at the first matching suffix. For example, "MacroPDF417"
                // ends with the entry "MacroPDF417" and is dropped, while "PDF417" ends with no
                // entry and is kept; "Unknown" is dropped by "unknown" because case is ignored.
                for (int j = 0; j < s_unsupportTypeNames.Length; j++)
                {
                    if (names[i].EndsWith(s_unsupportTypeNames[j], StringComparison.InvariantCultureIgnoreCase))
                    {
                        flag = true;
                        break;
                    }
                }

                // A name is added only when no entry in the suffix list matched it.
                if (!flag)
                    lst.Add(names[i]);
            }

            // Sorted the same way as GetKnownBarcodeTypeNames but returned as a List. The method
            // is internal, so only this assembly can call it.
            lst.Sort();
            return lst;
        }
    }
}
