/*
 * Wraps a BarcodeTypeEnum value in a class that offers shared static instances for the named
 * symbologies, text parsing, XML reading and writing, and the type-converter and designer hooks
 * named in its attributes. Parse trims the input and looks it up in one of two alias tables, one
 * case-sensitive and one lower-cased, each built on first use. The table gives an integer that a
 * switch maps to a shared instance. FromString works the same way with a third table that holds
 * only the canonical lower-cased names. ToString produces those canonical names, and the XML
 * methods pair it with FromString, so a written value is in the form FromString looks up. Equality
 * and hashing go by the wrapped enum value, not by instance identity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Valrozo.Barcodes.Writing
{
  #region BarcodeType
  /// <summary>
  /// Represents a barcode type as part of the <see cref="BarcodeWriter"/> class.
  /// </summary>
  /// <remarks>
  /// <para>
  /// For a list of barcodes supported by the barcode writer, see <see cref="BarcodeTypeEnum"/>.
  /// </para>
  /// </remarks>
  /// <threadsafety static="true" instance="false" />
  /// <seealso cref="BarcodeTypeEnum"/>
  /// <seealso cref="BarcodeWriter"/>
  /// <seealso cref="BarcodeWriter.BarcodeType"/>
  /// <seealso cref="BarcodeSwitch.BarcodeType"/>
  [Serializable]
  [TypeConverter(typeof(BarcodeTypeConverter))]
  [System.ComponentModel.Editor(typeof(BarcodeTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [System.Runtime.InteropServices.ComVisible(false)]
  public sealed class BarcodeType : CustomProperty
  {
    #region Defined barcode types
    /// <summary>
    /// Gets the unknown barcode type.
    /// </summary>
    public static BarcodeType Unknown { get { return _unknown; } }
    /// <summary>
    /// Static field initializers run in textual order the first time the class is used. Each public
    /// property returns the same shared object every time, and Parse and FromString hand out these
    /// same objects rather than new ones.
    /// </summary>
    private static BarcodeType _unknown = new BarcodeType(BarcodeTypeEnum.Unknown);
    
    /// <summary>
    /// Gets the supplement barcode type.
    /// </summary>
    public static BarcodeType Supplement { get { return _supplement; } }
    private static BarcodeType _supplement = new BarcodeType(BarcodeTypeEnum.Supplement);
    
    /// <summary>
    /// Gets the Codabar barcode type.
    /// </summary>
    public static BarcodeType Codabar { get { return _codabar; } }
    private static BarcodeType _codabar = new BarcodeType(BarcodeTypeEnum.Codabar);

    /// <summary>
    /// Gets the Code 11 barcode type.
    /// </summary>
    public static BarcodeType Code11 { get { return _code11; } }
    private static BarcodeType _code11 = new BarcodeType(BarcodeTypeEnum.Code11);
    
    /// <summary>
    /// Gets the Code 128 barcode type.
    /// </summary>
    public static BarcodeType Code128 { get { return _code128; } }
    private static BarcodeType _code128 = new BarcodeType(BarcodeTypeEnum.Code128);

    /// <summary>
    /// Gets the IATA 2 of 5 barcode type.
    /// </summary>
    public static BarcodeType IATA2Of5 { get { return _iata2of5; } }
    private static BarcodeType _iata2of5 = new BarcodeType(BarcodeTypeEnum.IATA2Of5);

    /// <summary>
    /// Gets the Code 39 Extended barcode type.
    /// </summary>
    public static BarcodeType Code39Extended { get { return _code39extended; } }
    private static BarcodeType _code39extended = new BarcodeType(BarcodeTypeEnum.Code39Extended);

    /// <summary>
    /// Gets the Code 93 Extended barcode type.
    /// </summary>
    public static BarcodeType Code93Extended { get { return _code93extended; } }
    private static BarcodeType _code93extended = new BarcodeType(BarcodeTypeEnum.Code93Extended);

    /// <summary>
    /// Gets the DataMatrix barcode type.
    /// </summary>
    public static BarcodeType DataMatrix { get { return _dataMatrix; } }
    private static BarcodeType _dataMatrix = new BarcodeType(BarcodeTypeEnum.DataMatrix);

    /// <summary>
    /// Gets the EAN-13 barcode type.
    /// </summary>
    public static BarcodeType EAN13 { get { return _ean13; } }
    private static BarcodeType _ean13 = new BarcodeType(BarcodeTypeEnum.EAN13);

    /// <summary>
    /// Gets the EAN-8 barcode type.
    /// </summary>
    public static BarcodeType EAN8 { get { return _ean8; } }
    private static BarcodeType _ean8 = new BarcodeType(BarcodeTypeEnum.EAN8);
    
    /// <summary>
    /// Gets the Interleaved 2-of-5 barcode type.
    /// </summary>
    public static BarcodeType Interleaved2Of5 { get { return _interleaved2of5; } }
    private static BarcodeType _interleaved2of5 = new BarcodeType(BarcodeTypeEnum.Interleaved2Of5);

    /// <summary>
    /// Gets the ITF-14 barcode type.
    /// </summary>
    public static BarcodeType ITF14 { get { return _itf14; } }
    private static BarcodeType _itf14 = new BarcodeType(BarcodeTypeEnum.ITF14);

    /// <summary>
    /// Gets the PDF–417 barcode type.
    /// </summary>
    public static BarcodeType PDF417 { get { return _pdf417; } }
    private static BarcodeType _pdf417 = new BarcodeType(BarcodeTypeEnum.PDF417);

    /// <summary>
    /// Gets the Planet barcode type.
    /// </summary>
    public static BarcodeType Planet { get { return _planet; } }
    private static BarcodeType _planet = new BarcodeType(BarcodeTypeEnum.Planet);

    /// <summary>
    /// Gets the Postnet barcode type.
    /// </summary>
    public static BarcodeType Postnet { get { return _postnet; } }
    private static BarcodeType _postnet = new BarcodeType(BarcodeTypeEnum.Postnet);

    /// <summary>
    /// Gets the QR code barcode type.
    /// </summary>
    public static BarcodeType QRCode { get { return _qrcode; } }
    private static BarcodeType _qrcode = new BarcodeType(BarcodeTypeEnum.QRCode);

    /// <summary>
    /// Gets the UPC-A barcode type.
    /// </summary>
    public static BarcodeType UPCA { get { return _upca; } }
    private static BarcodeType _upca = new BarcodeType(BarcodeTypeEnum.UPCA);

    /// <summary>
    /// Gets the UPC-E barcode type.
    /// </summary>
    public static BarcodeType UPCE { get { return _upce; } }
    private static BarcodeType _upce = new BarcodeType(BarcodeTypeEnum.UPCE);

    /// <summary>
    /// Gets the Code-39 barcode type.
    /// </summary>
    public static BarcodeType Code39Standard { get { return _code39standard; } }
    private static BarcodeType _code39standard = new BarcodeType(BarcodeTypeEnum.Code39Standard);

    /// <summary>
    /// Gets the Code-93 barcode type.
    /// </summary>
    public static BarcodeType Code93Standard { get { return _code93standard; } }
    private static BarcodeType _code93standard = new BarcodeType(BarcodeTypeEnum.Code93Standard);

    /// <summary>
    /// Gets the MSI barcode type.
    /// </summary>
    public static BarcodeType MSI { get { return _msi; } }
    private static BarcodeType _msi = new BarcodeType(BarcodeTypeEnum.MSI);

    /// <summary>
    /// Gets the Standard 2-of-5 barcode type.
    /// </summary>
    public static BarcodeType Standard2Of5 { get { return _standard2of5; } }
    private static BarcodeType _standard2of5 = new BarcodeType(BarcodeTypeEnum.Standard2Of5);

    /// <summary>
    /// Gets the Bookland barcode type.
    /// </summary>
    public static BarcodeType BooklandEAN { get { return _booklandean; } }
    private static BarcodeType _booklandean = new BarcodeType(BarcodeTypeEnum.BooklandEAN);

    /// <summary>
    /// Gets the EAN-128 barcode type.
    /// </summary>
    public static BarcodeType EAN128 { get { return _ean128; } }
    private static BarcodeType _ean128 = new BarcodeType(BarcodeTypeEnum.EAN128);

    /// <summary>
    /// Gets the EAN-14 barcode type.
    /// </summary>
    public static BarcodeType EAN14 { get { return _ean14; } }
    private static BarcodeType _ean14 = new BarcodeType(BarcodeTypeEnum.EAN14);

    /// <summary>
    /// Gets the SSCC-18 barcode type.
    /// </summary>
    public static BarcodeType SSCC18 { get { return _sscc18; } }
    private static BarcodeType _sscc18 = new BarcodeType(BarcodeTypeEnum.SSCC18);

    /// <summary>
    /// Gets the MacroPDF-417 barcode type.
    /// </summary>
    public static BarcodeType MacroPDF417 { get { return _macroPDF417; } }
    private static BarcodeType _macroPDF417 = new BarcodeType(BarcodeTypeEnum.MacroPDF417);

    /// <summary>
    /// Gets the OneCode barcode type.
    /// </summary>
    public static BarcodeType OneCode { get { return _oneCode; } }
    private static BarcodeType _oneCode = new BarcodeType(BarcodeTypeEnum.OneCode);

    /// <summary>
    /// Gets the PatchCode barcode type.
    /// </summary>
    public static BarcodeType PatchCode { get { return _patchCode; } }
    private static BarcodeType _patchCode = new BarcodeType(BarcodeTypeEnum.PatchCode);

    /// <summary>
    /// Gets the Australia Post barcode type.
    /// </summary>
    public static BarcodeType AustraliaPost { get { return _australiaPost; } }
    private static BarcodeType _australiaPost = new BarcodeType(BarcodeTypeEnum.AustraliaPost);

    /// <summary>
    /// Gets the DataBar barcode type.
    /// </summary>
    public static BarcodeType DataBar { get { return _databar; } }
    private static BarcodeType _databar = new BarcodeType(BarcodeTypeEnum.DataBar);

    /// <summary>
    /// Gets the DataBarLimited barcode type.
    /// </summary>
    public static BarcodeType DataBarLimited { get { return _databarlimited; } }
    private static BarcodeType _databarlimited = new BarcodeType(BarcodeTypeEnum.DataBarLimited);

    /// <summary>
    /// Gets the Matrix 2-of-5 barcode type.
    /// </summary>
    public static BarcodeType Matrix2Of5 { get { return _matrix2of5; } }
    private static BarcodeType _matrix2of5 = new BarcodeType(BarcodeTypeEnum.Matrix2Of5);
    
    /// <summary>
    /// Gets the Deutsche Post Identcode barcode type.
    /// </summary>
    public static BarcodeType DeutschePostIdentcode { get { return _deutschepostidentcode; } }
    private static BarcodeType _deutschepostidentcode = new BarcodeType(BarcodeTypeEnum.DeutschePostIdentcode);
    
    /// <summary>
    /// Gets the PZN barcode type.
    /// </summary>
    public static BarcodeType PZN { get { return _pzn; } }
    private static BarcodeType _pzn = new BarcodeType(BarcodeTypeEnum.PZN);
    #endregion

    /// <summary>
    /// The wrapped symbology. Equals, GetHashCode and ToString read it, and ReadTextValueFromXml is
    /// the only member that changes it after construction.
    /// </summary>
    private BarcodeTypeEnum value;

    /// <summary>
    /// Initializes a new instance of the <see cref="BarcodeType"/> class.
    /// </summary>
    public BarcodeType(string name)
    {
      // Goes through Parse with ignoreCase true, so the name is trimmed and lower-cased before
      // lookup; for example, " ean 13 " becomes "ean 13", which maps to index 27 and then to
      // EAN13. A null name fails inside Parse with ArgumentNullException.
      BarcodeType result = Parse(name);
      // Any name with no table entry gives Unknown and is rejected here. The text "Unknown" is
      // rejected as well, because neither alias table holds that key.
      if (result.value == BarcodeTypeEnum.Unknown) throw new ArgumentException();
      // Copies only the enum value out of the shared instance, so this new object stays separate
      // from the static one Parse returned.
      value = result.value;
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="BarcodeType"/> class.
    /// </summary>
    public BarcodeType() : this(BarcodeTypeEnum.Code128)
    { }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="BarcodeType"/> class.
    /// </summary>
    public BarcodeType(BarcodeTypeEnum value)
    {
      // Takes the value as given without checking it, so Unknown or a number cast to the enum is
      // stored unchanged.
      this.value = value;
    }

    #region Public methods
    /// <summary>
    /// Returns whether the barcode type is [Unknown].
    /// </summary>
    public bool IsUnknown()
    {
      // Compares the enum value, so it is true both for the shared Unknown instance and for any
      // other instance that holds Unknown.
      return (value == BarcodeTypeEnum.Unknown);
    }
    #endregion

    #region Parsing
    /// <summary>
    /// Alias table for case-insensitive parsing, with lower-cased keys. It stays null until the
    /// first Parse call with ignoreCase true.
    /// </summary>
    private static Dictionary<string, int> _barcodeNames;
    /// <summary>
    /// Alias table for exact-case parsing. It stays null until the first Parse call with ignoreCase
    /// false.
    /// </summary>
    private static Dictionary<string, int> _barcodeNamesCaseSensitive;
    /// <summary>
    /// Table of canonical lower-cased names used only by FromString. It stays null until the first
    /// FromString call.
    /// </summary>
    private static Dictionary<string, int> _barcodeTypeNames;

    /// <summary>
    /// Resolves a name or alias to a shared instance and never throws for an unmatched name; in
    /// that case it returns Unknown. Both branches produce an integer index from 0 to 60, and the
    /// switch below turns it into the instance, so the two tables and the switch must agree on
    /// every number.
    /// </summary>
    public static BarcodeType Parse(string value, bool ignoreCase)
    {
      // A null value is rejected before either branch calls Trim on it.
      if (value == null) throw new ArgumentNullException();
      
      string result;
      int index;
      if (!ignoreCase)
      {
        // Only surrounding whitespace is removed; inner spaces stay and must match a key exactly,
        // so "Code 128" and "Code128" are separate keys.
        value = value.Trim();
        // The table is built once and then reused by later exact-case calls.
        if (_barcodeNamesCaseSensitive == null)
        {
          #region Build dictionary of barcode names/aliases
          // Capacity 61 matches the 61 keys, from 0 to 60. Add throws ArgumentException on a
          // duplicate key, so each new alias must differ from every existing key.
          Dictionary<string,int> dictionary = new Dictionary<string, int>(61);
          dictionary.Add("AustraliaPost", 0);
          dictionary.Add("Australia Post", 1);
          
          dictionary.Add("Bookland EAN", 2);
          dictionary.Add("BooklandEAN", 3);
          dictionary.Add("Codabar", 4);
          dictionary.Add("Code 11", 5);
          dictionary.Add("Code11", 6);
          
          dictionary.Add("Code 128", 7);
          dictionary.Add("Code128", 8);
          dictionary.Add("Code39 Extended", 9);
          dictionary.Add("Code39Extended", 10);
          dictionary.Add("Code 39", 11);
          dictionary.Add("Code39", 12);
          
          dictionary.Add("Code39 Standard", 13);
          dictionary.Add("Code39Standard", 14);
          dictionary.Add("Code93 Extended", 15);
          dictionary.Add("Code93Extended", 16);
          dictionary.Add("Code 93", 17);
          dictionary.Add("Code93", 18);
          
          dictionary.Add("Code93 Standard", 19);
          dictionary.Add("Code93Standard", 20);
          dictionary.Add("DataBar", 21);
          dictionary.Add("DataBarLimited", 22);
          dictionary.Add("DataMatrix", 23);
          
          dictionary.Add("EAN 128", 24);
          dictionary.Add("EAN128", 25);
          dictionary.Add("EAN13", 26);
          dictionary.Add("EAN 13", 27);
          dictionary.Add("EAN14", 28);
          
          dictionary.Add("EAN 14", 29);
          dictionary.Add("EAN8", 30);
          dictionary.Add("EAN 8", 31);
          dictionary.Add("Interleaved 2Of5", 32);
          dictionary.Add("Interleaved2Of5", 33);
          
          dictionary.Add("ITF14", 34);
          dictionary.Add("ITF 14", 35);
          dictionary.Add("Macro PDF 417", 36);
          dictionary.Add("Macro PDF417", 37);
          dictionary.Add("MacroPDF417", 38);
          
          dictionary.Add("MSI", 39);
          dictionary.Add("One Code", 40);
          dictionary.Add("OneCode", 41);
          dictionary.Add("PatchCode", 42);
          dictionary.Add("PDF 417", 43);
          
          dictionary.Add("PDF417", 44);
          dictionary.Add("Planet", 45);
          dictionary.Add("Postnet", 46);
          dictionary.Add("QR Code", 47);
          dictionary.Add("QRCode", 48);
          
          dictionary.Add("QR", 49);
          dictionary.Add("SSCC18", 50);
          dictionary.Add("SSCC 18", 51);
          dictionary.Add("Standard 2Of5", 52);
          dictionary.Add("Standard2Of5", 53);
          
          dictionary.Add("UPCA", 54);
          dictionary.Add("UPCE", 55);
          dictionary.Add("Supplement", 56);
          dictionary.Add("Matrix 2Of5", 57);
          dictionary.Add("Matrix2Of5", 58);
          
          dictionary.Add("DeutschePostIdentcode", 59);
          dictionary.Add("PZN", 60);
          #endregion
          _barcodeNamesCaseSensitive = dictionary;
        }
        // In this branch the case must match a key exactly; for example, Parse("code128", false)
        // finds no key and returns Unknown, while Parse("Code128", false) gets index 8 and returns
        // Code128.
        if (!_barcodeNamesCaseSensitive.TryGetValue(value, out index)) return Unknown;
      }
      else
      {
        // Trims and then lower-cases, so every key in the table below must be written in lower
        // case or it can never match; for example, "  QR " becomes "qr" and maps to index 49.
        result = value.Trim().ToLower();
        // The table is built once and then reused by later case-insensitive calls.
        if (_barcodeNames == null)
        {
          #region Build dictionary of barcode names/aliases
          // Holds the same 61 keys as the exact-case table, in lower case and with the same index
          // numbers, so one switch serves both branches.
          Dictionary<string,int> dictionary = new Dictionary<string, int>(61);
          dictionary.Add("australiapost", 0);
          dictionary.Add("australia post", 1);
          
          dictionary.Add("bookland ean", 2);
          dictionary.Add("booklandean", 3);
          dictionary.Add("codabar", 4);
          dictionary.Add("code 11", 5);
          dictionary.Add("code11", 6);
          
          dictionary.Add("code 128", 7);
          dictionary.Add("code128", 8);
          dictionary.Add("code39 extended", 9);
          dictionary.Add("code39extended", 10);
          dictionary.Add("code 39", 11);
          dictionary.Add("code39", 12);
          
          dictionary.Add("code39 standard", 13);
          dictionary.Add("code39standard", 14);
          dictionary.Add("code93 extended", 15);
          dictionary.Add("code93extended", 16);
          dictionary.Add("code 93", 17);
          dictionary.Add("code93", 18);
          
          dictionary.Add("code93 standard", 19);
          dictionary.Add("code93standard", 20);
          dictionary.Add("databar", 21);
          dictionary.Add("databarlimited", 22);
          dictionary.Add("datamatrix", 23);
          
          dictionary.Add("ean 128", 24);
          dictionary.Add("ean128", 25);
          dictionary.Add("ean13", 26);
          dictionary.Add("ean 13", 27);
          dictionary.Add("ean14", 28);
          
          dictionary.Add("ean 14", 29);
          dictionary.Add("ean8", 30);
          dictionary.Add("ean 8", 31);
          dictionary.Add("interleaved 2of5", 32);
          dictionary.Add("interleaved2of5", 33);
          
          dictionary.Add("itf14", 34);
          dictionary.Add("itf 14", 35);
          dictionary.Add("macro pdf 417", 36);
          dictionary.Add("macro pdf417", 37);
          dictionary.Add("macropdf417", 38);
          
          dictionary.Add("msi", 39);
          dictionary.Add("one code", 40);
          dictionary.Add("onecode", 41);
          dictionary.Add("patchcode", 42);
          dictionary.Add("pdf 417", 43);
          
          dictionary.Add("pdf417", 44);
          dictionary.Add("planet", 45);
          dictionary.Add("postnet", 46);
          dictionary.Add("qr code", 47);
          dictionary.Add("qrcode", 48);
          
          dictionary.Add("qr", 49);
          dictionary.Add("sscc18", 50);
          dictionary.Add("sscc 18", 51);
          dictionary.Add("standard 2of5", 52);
          dictionary.Add("standard2of5", 53);
          
          dictionary.Add("upca", 54);
          dictionary.Add("upce", 55);
          dictionary.Add("supplement", 56);
          dictionary.Add("matrix 2of5", 57);
          dictionary.Add("matrix2of5", 58);
          
          dictionary.Add("deutschepostidentcode", 59);
          dictionary.Add("pzn", 60);
          #endregion
          _barcodeNames = dictionary;
        }
        // An unmatched name returns the shared Unknown instance without reaching the switch.
        if (!_barcodeNames.TryGetValue(result, out index)) return Unknown;
      }
      
      // Several indexes lead to the same instance because each table maps aliases to their own
      // numbers; for example, 11 to 14 ("Code 39", "Code39", "Code39 Standard", "Code39Standard")
      // all return Code39Standard.
      switch (index)
      {
        #region Big switch
        case  0: return AustraliaPost;
        case  1: return AustraliaPost;
        case  2: return BooklandEAN;
        case  3: return BooklandEAN;
        case  4: return Codabar;
        case  5: return Code11;
        case  6: return Code11;
        case  7: return Code128;
        case  8: return Code128;
        case  9: return Code39Extended;
        case 10: return Code39Extended;
        case 11: return Code39Standard;
        case 12: return Code39Standard;
        case 13: return Code39Standard;
        case 14: return Code39Standard;
        case 15: return Code93Extended;
        case 16: return Code93Extended;
        case 17: return Code93Standard;
        case 18: return Code93Standard;
        case 19: return Code93Standard;
        case 20: return Code93Standard;
        case 21: return DataBar;
        case 22: return DataBarLimited;
        case 23: return DataMatrix;
        case 24: return EAN128;
        case 25: return EAN128;
        case 26: return EAN13;
        case 27: return EAN13;
        case 28: return EAN14;
        case 29: return EAN14;
        case 30: return EAN8;
        case 31: return EAN8;
        case 32: return Interleaved2Of5;
        case 33: return Interleaved2Of5;
        case 34: return ITF14;
        case 35: return ITF14;
        case 36: return MacroPDF417;
        case 37: return MacroPDF417;
        case 38: return MacroPDF417;
        case 39: return MSI;
        case 40: return OneCode;
        case 41: return OneCode;
        case 42: return PatchCode;
        case 43: return PDF417;
        case 44: return PDF417;
        case 45: return Planet;
        case 46: return Postnet;
        case 47: return QRCode;
        case 48: return QRCode;
        case 49: return QRCode;
        case 50: return SSCC18;
        case 51: return SSCC18;
        case 52: return Standard2Of5;
        case 53: return Standard2Of5;
        case 54: return UPCA;
        case 55: return UPCE;
        case 56: return Supplement;
        case 57: return Matrix2Of5;
        case 58: return Matrix2Of5;
        case 59: return DeutschePostIdentcode;
        case 60: return PZN;
        #endregion
        // Reached only if a table value has no case above; with the current entries, every value
        // from 0 to 60 has one.
        default: return Unknown;
      }
    }
    
    /// <summary>
    /// Defaults to case-insensitive matching, which is also what the string constructor and the
    /// implicit conversion rely on.
    /// </summary>
    public static BarcodeType Parse(string value)
    {
      // For example, Parse("Macro PDF 417") becomes "macro pdf 417", which maps to index 36 and
      // then to MacroPDF417.
      return Parse(value, true);
    }
    
    /// <summary>
    /// Reads only the canonical forms ToString writes, in any letter case. Unlike Parse, it doesn't
    /// trim, so " Code128" finds no key and returns Unknown. Its numbering, from 0 to 34, is
    /// separate from Parse's numbering, from 0 to 60.
    /// </summary>
    public static BarcodeType FromString(string value)
    {
      // A null value is rejected before ToLowerInvariant is called on it.
      if (value == null) throw new ArgumentNullException();
      
      // The table is built on first use and then reused by later calls.
      if (_barcodeTypeNames == null)
      {
        #region Build dictionary of barcode names/aliases
        // Capacity 35 matches the entries 0 to 34. Each key is the lower-cased ToString result for
        // one symbology, so a new symbology needs a key here and a case in the switch below to
        // round-trip through XML.
        Dictionary<string,int> dictionary = new Dictionary<string, int>(35);
        dictionary.Add("australiapost", 0);
        dictionary.Add("booklandean", 1);
        dictionary.Add("codabar", 2);
        dictionary.Add("code11", 3);
        dictionary.Add("code128", 4);
        
        dictionary.Add("code39extended", 5);
        dictionary.Add("code39standard", 6);
        dictionary.Add("code93extended", 7);
        dictionary.Add("code93standard", 8);
        dictionary.Add("databar", 9);
        
        dictionary.Add("databarlimited", 10);
        dictionary.Add("datamatrix", 11);
        dictionary.Add("ean128", 12);
        dictionary.Add("ean13", 13);
        dictionary.Add("ean14", 14);
        
        dictionary.Add("ean8", 15);
        dictionary.Add("interleaved2of5", 16);
        dictionary.Add("itf14", 17);
        dictionary.Add("macropdf417", 18);
        dictionary.Add("msi", 19);
        
        dictionary.Add("onecode", 20);
        dictionary.Add("patchcode", 21);
        dictionary.Add("pdf417", 22);
        dictionary.Add("planet", 23);
        dictionary.Add("postnet", 24);
        
        dictionary.Add("qrcode", 25);
        dictionary.Add("sscc18", 26);
        dictionary.Add("standard2of5", 27);
        dictionary.Add("upca", 28);
        dictionary.Add("upce", 29);
        
        dictionary.Add("supplement", 30);
        dictionary.Add("matrix2of5", 31);
        dictionary.Add("deutschepostidentcode", 32);
        dictionary.Add("pzn", 33);
        dictionary.Add("iata2of5", 34);
        #endregion
        _barcodeTypeNames = dictionary;
      }
      int index;
      // Lower-cases with the invariant culture and doesn't trim. An unmatched name gives Unknown
      // instead of an exception, so a caller can't tell an unreadable name from a stored Unknown.
      if (!_barcodeTypeNames.TryGetValue(value.ToLowerInvariant(), out index)) return Unknown;
      // Each index has its own case here, one symbology per key; for example, "EAN8" becomes
      // "ean8", which maps to index 15 and then to EAN8.
      switch (index)
      {
        #region Big switch
        case  0: return AustraliaPost;
        case  1: return BooklandEAN;
        case  2: return Codabar;
        case  3: return Code11;
        case  4: return Code128;
        
        case  5: return Code39Extended;
        case  6: return Code39Standard;
        case  7: return Code93Extended;
        case  8: return Code93Standard;
        case  9: return DataBar;
          
        case 10: return DataBarLimited;
        case 11: return DataMatrix;
        case 12: return EAN128;
        case 13: return EAN13;
        case 14: return EAN14;
        
        case 15: return EAN8;
        case 16: return Interleaved2Of5;
        case 17: return ITF14;
        case 18: return MacroPDF417;
        case 19: return MSI;
        
        case 20: return OneCode;
        case 21: return PatchCode;
        case 22: return PDF417;
        case 23: return Planet;
        case 24: return Postnet;
        
        case 25: return QRCode;
        case 26: return SSCC18;
        case 27: return Standard2Of5;
        case 28: return UPCA;
        case 29: return UPCE;
        
        case 30: return Supplement;
        case 31: return Matrix2Of5;
        case 32: return DeutschePostIdentcode;
        case 33: return PZN;
        case 34: return IATA2Of5;
        #endregion
        // Reached only if a table value has no case above; every value from 0 to 34 has one.
        default: return Unknown;
      }
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Converts the value of the current BarcodeType object to a string.
    /// </summary>
    /// <returns>The value of the current BarcodeType object.</returns>
    public override string ToString()
    {
      // The returned names are the forms FromString can read back. IntelligentMail and IATA2Of5
      // fall back to the enum name, which the FromString table also holds for IATA2Of5.
      switch (value)
      {
        #region Big switch
        // Each literal matches an enum name; changing one also needs the matching lower-cased key
        // in the FromString table, or the written name reads back as Unknown.
        case BarcodeTypeEnum.AustraliaPost    : return "AustraliaPost";
        case BarcodeTypeEnum.BooklandEAN      : return "BooklandEAN";
        case BarcodeTypeEnum.Codabar          : return "Codabar";
        case BarcodeTypeEnum.Code11           : return "Code11";
        case BarcodeTypeEnum.Code128          : return "Code128";
        case BarcodeTypeEnum.Code39Extended   : return "Code39Extended";
        case BarcodeTypeEnum.Code39Standard   : return "Code39Standard";
        case BarcodeTypeEnum.Code93Extended   : return "Code93Extended";
        case BarcodeTypeEnum.Code93Standard   : return "Code93Standard";
        case BarcodeTypeEnum.DataBar          : return "DataBar";
        case BarcodeTypeEnum.DataBarLimited   : return "DataBarLimited";
        case BarcodeTypeEnum.DataMatrix       : return "DataMatrix";
        case BarcodeTypeEnum.DeutschePostIdentcode : return "DeutschePostIdentcode";
        case BarcodeTypeEnum.EAN128           : return "EAN128";
        case BarcodeTypeEnum.EAN13            : return "EAN13";
        case BarcodeTypeEnum.EAN14            : return "EAN14";
        case BarcodeTypeEnum.EAN8             : return "EAN8";
        case BarcodeTypeEnum.Interleaved2Of5  : return "Interleaved2Of5";
        case BarcodeTypeEnum.IntelligentMail  : return value.ToString();
        case BarcodeTypeEnum.IATA2Of5         : return value.ToString();
        case BarcodeTypeEnum.ITF14            : return "ITF14";
        case BarcodeTypeEnum.MacroPDF417      : return "MacroPDF417";
        case BarcodeTypeEnum.MSI              : return "MSI";
        case BarcodeTypeEnum.Matrix2Of5       : return "Matrix2Of5";
        case BarcodeTypeEnum.OneCode          : return "OneCode";
        case BarcodeTypeEnum.PatchCode        : return "PatchCode";
        case BarcodeTypeEnum.PDF417           : return "PDF417";
        case BarcodeTypeEnum.Planet           : return "Planet";
        case BarcodeTypeEnum.Postnet          : return "Postnet";
        case BarcodeTypeEnum.PZN              : return "PZN";
        case BarcodeTypeEnum.QRCode           : return "QRCode";
        case BarcodeTypeEnum.SSCC18           : return "SSCC18";
        case BarcodeTypeEnum.Standard2Of5     : return "Standard2Of5";
        case BarcodeTypeEnum.UPCA             : return "UPCA";
        case BarcodeTypeEnum.UPCE             : return "UPCE";
        case BarcodeTypeEnum.Supplement       : return "Supplement";
        #endregion
        // Covers Unknown, which becomes "Unknown", and any value not listed above. An undefined
        // number cast to the enum prints as its digits, following Enum.ToString.
        default                               : return value.ToString();
      }
    }
    
    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>A hash code for the current <see cref="BarcodeType"/>.</returns>
    public override int GetHashCode()
    {
      // Hashes the enum value so that two instances that Equals treats as equal also give the same
      // hash code.
      return value.GetHashCode();
    }
    
    /// <summary>
    /// Gets the name represented by the current BarcodeType object.
    /// </summary>
    /// <value>The value represented by the current BarcodeType object.</value>
    public string Name { get { return ToString(); } }
    
    /// <summary>
    /// Exposes the raw enum value that Equals, GetHashCode and ToString all go by.
    /// </summary>
    public BarcodeTypeEnum Value { get { return value; } }
    #endregion

    /// <summary>
    /// Determines whether the specified Object is equal to the current BarcodeType object.
    /// </summary>
    /// <param name="obj">The Object to compare with the current BarcodeType object.</param>
    /// <returns>
    /// <strong>true</strong> if the specified Object is equal to the current BarcodeType object; otherwise, <strong>false</strong>.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Any object that isn't a BarcodeType, including null, fails this cast and is therefore
      // unequal.
      BarcodeType other = obj as BarcodeType;
      if (other == null) return false;
      // Compares values, not references, so new BarcodeType(BarcodeTypeEnum.QRCode) equals the
      // shared QRCode instance.
      return value == other.value;
    }
    
    #region Implementation of CustomProperty
    /// <summary>
    /// Overwrites this instance's value in place with the symbology named in the XML text.
    /// </summary>
    internal override void ReadTextValueFromXml(XmllReader reader)
    {
      string stringValue = reader.ReadValue();
      // A name FromString can't match stores Unknown rather than throwing; a null string from the
      // reader would throw ArgumentNullException inside FromString.
      value = FromString(stringValue).value;
    }

    /// <summary>
    /// Writes the canonical name that ReadTextValueFromXml later passes to FromString.
    /// </summary>
    internal override void WriteElementsToXml(XmllWriter writer)
    {
      // The name comes from ToString, so the stored text matches a FromString key in any letter
      // case.
      writer.WriteValue(ToString(), "Value");
    }
    #endregion

    #region Operators
    /// <summary>
    /// Lets a string be assigned where a BarcodeType is expected; for example, BarcodeType t = "qr"
    /// gives a new instance holding QRCode.
    /// </summary>
    public static implicit operator BarcodeType(string type)
    {
      // Uses the string constructor, so a null string throws ArgumentNullException and an
      // unmatched name throws ArgumentException instead of producing Unknown.
      return new BarcodeType(type);
    }
    #endregion

    #region Static methods
    /// <summary>
    /// Returns enum member names, not aliases, and leaves out Unknown and Supplement. The order
    /// comes from Enum.GetNames, which sorts the names by their underlying values.
    /// </summary>
    public static string[] GetKnownBarcodeTypeNames()
    {
      string[] barcodeTypeEnumNames = Enum.GetNames(typeof(BarcodeTypeEnum));
      // The array is sized for exactly two exclusions, which holds because Unknown and Supplement
      // are both enum members and enum names are unique; every slot is filled by the loop.
      string[] barcodeTypeNames = new string[barcodeTypeEnumNames.Length - 2];
      int nameIndex = 0;
      // The two excluded names are taken from the enum itself, so renaming either member keeps
      // this filter in step.
      string unknown = BarcodeTypeEnum.Unknown.ToString();
      string supplement = BarcodeTypeEnum.Supplement.ToString();
      for (int i = 0; i < barcodeTypeEnumNames.Length; i++)
      {
        // Compares without regard to case, and a name is copied only if it matches neither
        // excluded name.
        if ((string.Compare(barcodeTypeEnumNames[i], unknown, true) != 0) &&
            (string.Compare(barcodeTypeEnumNames[i], supplement, true) != 0))
        {
          // nameIndex advances only on a copied name, so the result has no gaps and ends at Length
          // minus two.
          barcodeTypeNames[nameIndex] = barcodeTypeEnumNames[i];
          nameIndex++;
        }
      }
      // A new array is built on every call, so callers may change it without affecting later
      // results.
      return barcodeTypeNames;
    }
    #endregion
  }
  #endregion  
}
