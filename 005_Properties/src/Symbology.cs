/*
 * Represents a barcode type as a thin wrapper around one BarcodeType value and converts between
 * that value and text. Static accessors hand out shared, prebuilt instances. The parsers map
 * trimmed aliases such as "EAN 13" or "ean13" to those instances and fall back to None() on
 * unknown text, while the string constructor turns that fallback into an ArgumentException.
 * GetSymbologyName produces one spaceless name per named type, and Deserialize reads names back
 * through ParseLower, which accepts each of those names after lowercasing. Equals and
 * GetSymbologyHash depend only on the wrapped value, so separate instances holding the same type
 * are interchangeable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;

/// <summary>
/// Barcode-Typ (Symbologie).
/// </summary>
[Serializable()]
[ComVisible(false)]
[Editor(typeof(SymbologyEditor), typeof(UITypeEditor))]
[TypeConverter(typeof(SymbologyConverter))]
public sealed class Symbology : StyleBase
{
    /// <summary>
    /// This is the only instance field, and Equals, GetSymbologyHash, IsNone and GetSymbologyName
    /// all read it. Apart from the constructors, only Deserialize writes it, so after construction
    /// the value changes only when Deserialize runs on this instance.
    /// </summary>
    private BarcodeType symbologyType;

    /// <summary>
    /// Erstellt ein neues Barcodeobjekt.
    /// </summary>
    /// <param name="name">Name des Barcode-Typs.</param>
    public Symbology(string name)
    {
        // Parse trims and lowercases before matching, so "  QR Code " becomes "qr code", resolves
        // to QrCode(), and this instance copies its type q. A null name makes Parse throw
        // ArgumentNullException before the check below runs.
        Symbology parsed = Parse(name);
        // Unknown, empty or whitespace-only text parses to None(), whose type is a. Rejecting it
        // here means this constructor never yields a value equal to None(). "Supplement" still
        // passes, since its type is b.
        if (parsed.symbologyType == BarcodeType.a)
        {
            throw new ArgumentException();
        }
        else
        {
            // Only the enum value is copied from the shared parsed instance, so the new object is
            // distinct from it but still Equals it.
            symbologyType = parsed.symbologyType;
        }
    }

    /// <summary>
    /// Chains to the BarcodeType constructor with e, the value the shared Code128() instance holds,
    /// so a default-constructed object Equals Code128().
    /// </summary>
    public Symbology()
        : this(BarcodeType.e)  
    {
        // Code128 ist der Standard-Barcode.
    }

    /// <summary>
    /// Gibt den unbekannten Barcode-Typ zurück.
    /// </summary>
    public static Symbology None()
    {
        // Every call returns the same shared object, which holds type a, the value IsNone tests
        // for. All three parsers return it for text they do not recognize, and the parameterless
        // Barcode constructor stores it.
        return none;
    }

    /// <summary>
    /// Gibt den Supplement-Barcode zurück.
    /// </summary>
    public static Symbology Supplement()
    {
        // Shared instance with type b. It can be parsed from "Supplement", but GetSymbologyNames
        // leaves b out of its list.
        return supplement;
    }
    
    /// <summary>
    /// Gibt den Codabar-Barcode zurück.
    /// </summary>
    public static Symbology Codabar()
    {
        return codabar;
    }
    
    /// <summary>
    /// Gibt den Code11-Barcode zurück.
    /// </summary>
    public static Symbology Code11()
    {
        return code11;
    }
    
    /// <summary>
    /// Gibt den Code128-Barcode zurück.
    /// </summary>
    public static Symbology Code128()
    {
        // Barcode.GetSymbology returns this object as its fallback result.
        return code128;
    }
    
    /// <summary>
    /// Gibt den Code16K-Barcode zurück.
    /// </summary>
    public static Symbology Code16K()
    {
        // Type m has no alias in any parser, so an object with this type can only come from this
        // accessor or the BarcodeType constructor. GetSymbologyName falls back to the enum member
        // name for it.
        return code16K;
    }
    
    /// <summary>
    /// Gibt den Code39-Erweitert-Barcode zurück.
    /// </summary>
    public static Symbology Code39Extended()
    {
        return code39Extended;
    }
    
    /// <summary>
    /// Gibt den Code93-Erweitert-Barcode zurück.
    /// </summary>
    public static Symbology Code93Extended()
    {
        return code93Extended;
    }
    
    /// <summary>
    /// Gibt den DataMatrix-Barcode zurück.
    /// </summary>
    public static Symbology DataMatrix()
    {
        return dataMatrix;
    }
    
    /// <summary>
    /// Gibt den EAN13-Barcode zurück.
    /// </summary>
    public static Symbology Ean13()
    {
        return ean13;
    }

    /// <summary>
    /// Gibt den EAN8-Barcode zurück.
    /// </summary>
    public static Symbology Ean8()
    {
        return ean8;
    }

    /// <summary>
    /// Gibt den Interleaved2Of5-Barcode zurück.
    /// </summary>
    public static Symbology Interleaved2Of5()
    {
        return interleaved2Of5;
    }
    
    /// <summary>
    /// Gibt den ITF14-Barcode zurück.
    /// </summary>
    public static Symbology Itf14()
    {
        return itf14;
    }
    
    /// <summary>
    /// Gibt den PDF417-Barcode zurück.
    /// </summary>
    public static Symbology Pdf417()
    {
        return pdf417;
    }
    
    /// <summary>
    /// Gibt den Planet-Barcode zurück.
    /// </summary>
    public static Symbology Planet()
    {
        return planet;
    }
    
    /// <summary>
    /// Gibt den Postnet-Barcode zurück.
    /// </summary>
    public static Symbology Postnet()
    {
        return postnet;
    }
    
    /// <summary>
    /// Gibt einen reservierten Barcode-Typ zurück.
    /// </summary>
    public static Symbology Reserved1()
    {
        // Type am, like m, ak and al, has neither a parse alias nor a GetSymbologyName case.
        return reserved1;
    }
    
    /// <summary>
    /// Gibt den QR-Code-Barcode zurück.
    /// </summary>
    public static Symbology QrCode()
    {
        return qrCode;
    }
    
    /// <summary>
    /// Gibt den UPCA-Barcode zurück.
    /// </summary>
    public static Symbology Upca()
    {
        return upca;
    }
    
    /// <summary>
    /// Gibt den UPCE-Barcode zurück.
    /// </summary>
    public static Symbology Upce()
    {
        return upce;
    }
    
    /// <summary>
    /// Gibt den Code39-Barcode zurück.
    /// </summary>
    public static Symbology Code39Standard()
    {
        return code39Standard;
    }
    
    /// <summary>
    /// Gibt den Code93-Barcode zurück.
    /// </summary>
    public static Symbology Code93Standard()
    {
        return code93Standard;
    }
    
    /// <summary>
    /// Gibt den MSI-Barcode zurück.
    /// </summary>
    public static Symbology Msi()
    {
        return msi;
    }
    
    /// <summary>
    /// Gibt den Standard2Of5-Barcode zurück.
    /// </summary>
    public static Symbology Standard2Of5()
    {
        return standard2Of5;
    }
    
    /// <summary>
    /// Gibt den Bookland EAN-Barcode zurück.
    /// </summary>
    public static Symbology BooklandEan()
    {
        return booklandEan;
    }
    
    /// <summary>
    /// Gibt den EAN-128-Barcode zurück.
    /// </summary>
    public static Symbology Ean128()
    {
        return ean128;
    }
    
    /// <summary>
    /// Gibt den EAN14-Barcode zurück.
    /// </summary>
    public static Symbology Ean14()
    {
        return ean14;
    }
    
    /// <summary>
    /// Gibt den SSCC18-Barcode zurück.
    /// </summary>
    public static Symbology Sscc18()
    {
        return sscc18;
    }
    
    /// <summary>
    /// Gibt den Macro PDF417-Barcode zurück.
    /// </summary>
    public static Symbology MacroPdf417()
    {
        return macroPdf417;
    }
    
    /// <summary>
    /// Gibt den Intelligent-Mail-Barcode zurück.
    /// </summary>
    public static Symbology IntelligentMail()
    {
        // IntelligentMail() and IntelligentMailDefault() return two distinct objects that both
        // hold type ac, so Equals treats them as equal while a reference comparison does not.
        return intelligentMail;
    }

    /// <summary>
    /// Gibt den Intelligent-Mail-Barcode (Standard) zurück.
    /// </summary>
    public static Symbology IntelligentMailDefault()
    {
        return intelligentMailDefault;
    }

    /// <summary>
    /// Gibt den PatchCode-Barcode zurück.
    /// </summary>
    public static Symbology PatchCode()
    {
        return patchCode;
    }
    
    /// <summary>
    /// Gibt den AustraliaPost-Barcode zurück.
    /// </summary>
    public static Symbology AustraliaPost()
    {
        return australiaPost;
    }

    /// <summary>
    /// Gibt den DataBar-Barcode zurück.
    /// </summary>
    public static Symbology DataBar()
    {
        return dataBar;
    }

    /// <summary>
    /// Gibt den DataBar-Beschränkt-Barcode zurück.
    /// </summary>
    public static Symbology DataBarLimited()
    {
        return dataBarLimited;
    }

    /// <summary>
    /// Gibt den Matrix2Of5-Barcode zurück.
    /// </summary>
    public static Symbology Matrix2Of5()
    {
        return matrix2Of5;
    }
    
    /// <summary>
    /// Gibt den DeutschePostIdentcode-Barcode zurück.
    /// </summary>
    public static Symbology DeutschePostIdentcode()
    {
        return deutschePostIdentcode;
    }
    
    /// <summary>
    /// Gibt den PZN-Barcode zurück.
    /// </summary>
    public static Symbology Pzn()
    {
        return pzn;
    }

    /// <summary>
    /// Gibt einen reservierten Barcode-Typ zurück.
    /// </summary>
    public static Symbology Reserved()
    {
        // Type ak. BarcodeEncoderFactory maps it to ReservedEncoderOne.
        return reserved;
    }

    /// <summary>
    /// Gibt einen reservierten Barcode-Typ zurück.
    /// </summary>
    public static Symbology Reserved2()
    {
        // Type al. BarcodeEncoderFactory maps it to ReservedEncoderTwo.
        return reserved2;
    }

    /// <summary>
    /// Initialisiert das Attribut code auf den übergebenen Barcode-Typ.
    /// </summary>
    /// <param name="type">Barcode-Typ</param>
    public Symbology(BarcodeType type)
    {
        // Stores the value as given, with no check. Unlike the string constructor it accepts a, so
        // new Symbology(BarcodeType.a).IsNone() is true. The static fields below use only this
        // constructor, which reads no static state, so the order in which they are initialized
        // does not matter.
        symbologyType = type;
    }
  
    /// <summary>
    /// Liefert, ob es sich (im Gegensatz zu den anderen eigenen Werten) um einen unbekanneten Barcode handelt.
    /// </summary>
    public bool IsNone()
    {
        // True only for type a. The parsers return that type for unmatched text, and Deserialize
        // stores it when the name it reads is unknown.
        return symbologyType == BarcodeType.a;
    }

    /// <summary>
    /// Konvertiert eine Textrepräsentation des Barcode-Typs in ein Barcode-Type-Objekt.
    /// </summary>
    /// <param name="name">String aus der Textrep. eines Barcode-Typ.</param>
    /// <param name="ignoreCase">Gibt an, ob bei der Konvertierung Groß- und Kleinschreibung ignoriert werden soll.</param>
    /// <returns></returns>
    public static Symbology ParseWithIgnoreCase(string name, bool ignoreCase)
    {
        // Null is rejected before Trim, which would otherwise fail with NullReferenceException.
        if (name == null)
        {
            throw new ArgumentNullException();
        }

        // Both branches trim surrounding whitespace but keep inner spacing. "code  128" with two
        // spaces, or "code 39 extended", therefore matches no case and yields None().
        if (ignoreCase)
        {
            // ToLowerInvariant does not depend on the current culture, so names such as "MSI",
            // "ITF14" or "Intelligent Mail" match their case under any culture.
            string lowerName = name.Trim().ToLowerInvariant();
            // Several aliases can map to one type: "code 39", "code39", "code39 standard" and
            // "code39standard" all return Code39Standard(). A new alias needs a case here and a
            // matching mixed-case case in the other switch.
            switch (lowerName)
            {
                case "australiapost":
                    return AustraliaPost();
                case "australia post":
                    return AustraliaPost();
                case "bookland ean":
                    return BooklandEan();
                case "booklandean":
                    return BooklandEan();
                case "codabar":
                    return Codabar();
                // Aliases with an inner space sit next to their spaceless forms. Only the
                // spaceless forms also exist in ParseLower, so "code 11" parses here but would not
                // be recognized when read back by Deserialize.
                case "code 11":
                    return Code11();
                case "code11":
                    return Code11();
                case "code 128":
                    return Code128();
                case "code128":
                    return Code128();
                case "code39 extended":
                    return Code39Extended();
                case "code39extended":
                    return Code39Extended();
                case "code 39":
                    return Code39Standard();
                case "code39":
                    return Code39Standard();
                case "code39 standard":
                    return Code39Standard();
                case "code39standard":
                    return Code39Standard();
                case "code93 extended":
                    return Code93Extended();
                case "code93extended":
                    return Code93Extended();
                case "code 93":
                    return Code93Standard();
                case "code93":
                    return Code93Standard();
                case "code93 standard":
                    return Code93Standard();
                case "code93standard":
                    return Code93Standard();
                case "databar":
                    return DataBar();
                case "databarlimited":
                    return DataBarLimited();
                case "datamatrix":
                    return DataMatrix();
                case "ean 128":
                    return Ean128();
                case "ean128":
                    return Ean128();
                case "ean13":
                    return Ean13();
                case "ean 13":
                    return Ean13();
                case "ean14":
                    return Ean14();
                case "ean 14":
                    return Ean14();
                case "ean8":
                    return Ean8();
                case "ean 8":
                    return Ean8();
                case "interleaved 2of5":
                    return Interleaved2Of5();
                case "interleaved2of5":
                    return Interleaved2Of5();
                case "itf14":
                    return Itf14();
                case "itf 14":
                    return Itf14();
                case "macro pdf 417":
                    return MacroPdf417();
                case "macro pdf417":
                    return MacroPdf417();
                case "macropdf417":
                    return MacroPdf417();
                case "msi":
                    return Msi();
                case "intelligent mail":
                    return IntelligentMail();
                case "intelligentmail":
                    return IntelligentMail();
                case "patchcode":
                    return PatchCode();
                case "pdf 417":
                    return Pdf417();
                case "pdf417":
                    return Pdf417();
                case "planet":
                    return Planet();
                case "postnet":
                    return Postnet();
                case "qr code":
                    return QrCode();
                case "qrcode":
                    return QrCode();
                // Plain "qr" has no counterpart among GetSymbologyName's outputs and is accepted
                // only by the two switches of this method.
                case "qr":
                    return QrCode();
                case "sscc18":
                    return Sscc18();
                case "sscc 18":
                    return Sscc18();
                case "standard 2of5":
                    return Standard2Of5();
                case "standard2of5":
                    return Standard2Of5();
                case "upca":
                    return Upca();
                case "upce":
                    return Upce();
                case "supplement":
                    return Supplement();
                case "matrix 2of5":
                    return Matrix2Of5();
                case "matrix2of5":
                    return Matrix2Of5();
                // DeutschePostIdentcode and PZN are known only in their spaceless form.
                case "deutschepostidentcode":
                    return DeutschePostIdentcode();
                case "pzn":
                    return Pzn();
                // Returns the shared None() instance instead of throwing. Only the string
                // constructor turns this result into an exception.
                default:
                    return None();
            }
        }
        else
        {
            // Exact, case-sensitive match after trimming: "EAN13" matches, but "Ean13" or "ean13"
            // returns None(). The spellings mirror the lowercase switch, for example "Interleaved
            // 2Of5" here against "interleaved 2of5" above.
            switch (name.Trim())
            {
                case "AustraliaPost":
                    return AustraliaPost();
                case "Australia Post":
                    return AustraliaPost();
                case "Bookland EAN":
                    return BooklandEan();
                case "BooklandEAN":
                    return BooklandEan();
                case "Codabar":
                    return Codabar();
                case "Code 11":
                    return Code11();
                case "Code11":
                    return Code11();
                case "Code 128":
                    return Code128();
                case "Code128":
                    return Code128();
                case "Code39 Extended":
                    return Code39Extended();
                case "Code39Extended":
                    return Code39Extended();
                case "Code 39":
                    return Code39Standard();
                case "Code39":
                    return Code39Standard();
                case "Code39 Standard":
                    return Code39Standard();
                case "Code39Standard":
                    return Code39Standard();
                case "Code93 Extended":
                    return Code93Extended();
                case "Code93Extended":
                    return Code93Extended();
                case "Code 93":
                    return Code93Standard();
                case "Code93":
                    return Code93Standard();
                case "Code93 Standard":
                    return Code93Standard();
                case "Code93Standard":
                    return Code93Standard();
                case "DataBar":
                    return DataBar();
                case "DataBarLimited":
                    return DataBarLimited();
                case "DataMatrix":
                    return DataMatrix();
                case "EAN 128":
                    return Ean128();
                case "EAN128":
                    return Ean128();
                case "EAN13":
                    return Ean13();
                case "EAN 13":
                    return Ean13();
                case "EAN14":
                    return Ean14();
                case "EAN 14":
                    return Ean14();
                case "EAN8":
                    return Ean8();
                case "EAN 8":
                    return Ean8();
                case "Interleaved 2Of5":
                    return Interleaved2Of5();
                case "Interleaved2Of5":
                    return Interleaved2Of5();
                case "ITF14":
                    return Itf14();
                case "ITF 14":
                    return Itf14();
                case "Macro PDF 417":
                    return MacroPdf417();
                case "Macro PDF417":
                    return MacroPdf417();
                case "MacroPDF417":
                    return MacroPdf417();
                // Spellings follow one fixed capitalization, so "Msi" or "Pdf417" match nothing in
                // this switch.
                case "MSI":
                    return Msi();
                case "Intelligent Mail":
                    return IntelligentMail();
                case "IntelligentMail":
                    return IntelligentMail();
                case "PatchCode":
                    return PatchCode();
                case "PDF 417":
                    return Pdf417();
                case "PDF417":
                    return Pdf417();
                case "Planet":
                    return Planet();
                case "Postnet":
                    return Postnet();
                case "QR Code":
                    return QrCode();
                case "QRCode":
                    return QrCode();
                case "QR":
                    return QrCode();
                case "SSCC18":
                    return Sscc18();
                case "SSCC 18":
                    return Sscc18();
                case "Standard 2Of5":
                    return Standard2Of5();
                case "Standard2Of5":
                    return Standard2Of5();
                case "UPCA":
                    return Upca();
                case "UPCE":
                    return Upce();
                case "Supplement":
                    return Supplement();
                case "Matrix 2Of5":
                    return Matrix2Of5();
                case "Matrix2Of5":
                    return Matrix2Of5();
                case "DeutschePostIdentcode":
                    return DeutschePostIdentcode();
                case "PZN":
                    return Pzn();
                // An unmatched name yields None() here too, not an exception.
                default:
                    return None();
            }
        }
    }

    /// <summary>
    /// Konvertiert eine Textrepräsentation des Barcode-Typs in ein Barcode-Type-Objekt.
    /// </summary>
    /// <param name="name">String aus der Textrep. eines Barcode-Typ.</param>
    public static Symbology Parse(string name)
    {
        // Always case-insensitive. Calling ParseWithIgnoreCase with false gives exact matching
        // instead.
        return ParseWithIgnoreCase(name, true);
    }

    /// <summary>
    /// Konvertiert den Namen eines Barcode-Typs ohne Leerzeichen in ein Barcode-Type-Objekt.
    /// </summary>
    /// <param name="name">Name des Barcode-Typs.</param>
    public static Symbology ParseLower(string name)
    {
        // Null is rejected before ToLowerInvariant would dereference it.
        if (name == null)
        {
            throw new ArgumentNullException();
        }
        // Unlike ParseWithIgnoreCase, this does not trim and knows only the spaceless names, so "
        // code128", "code 128" and even "code39" give None() here. The cases are
        // GetSymbologyName's outputs in lower case: "EAN128" becomes "ean128" and returns
        // Ean128(), which is what lets Deserialize read those names back.
        string lowerName = name.ToLowerInvariant();
        switch (lowerName)
        {
            case "australiapost":
                return AustraliaPost();
            case "booklandean":
                return BooklandEan();
            case "codabar":
                return Codabar();
            case "code11":
                return Code11();
            case "code128":
                return Code128();
            case "code39extended":
                return Code39Extended();
            case "code39standard":
                return Code39Standard();
            case "code93extended":
                return Code93Extended();
            case "code93standard":
                return Code93Standard();
            case "databar":
                return DataBar();
            case "databarlimited":
                return DataBarLimited();
            case "datamatrix":
                return DataMatrix();
            case "ean128":
                return Ean128();
            case "ean13":
                return Ean13();
            case "ean14":
                return Ean14();
            case "ean8":
                return Ean8();
            case "interleaved2of5":
                return Interleaved2Of5();
            case "itf14":
                return Itf14();
            case "macropdf417":
                return MacroPdf417();
            case "msi":
                return Msi();
            case "intelligentmail":
                return IntelligentMail();
            case "patchcode":
                return PatchCode();
            case "pdf417":
                return Pdf417();
            case "planet":
                return Planet();
            case "postnet":
                return Postnet();
            case "qrcode":
                return QrCode();
            case "sscc18":
                return Sscc18();
            case "standard2of5":
                return Standard2Of5();
            case "upca":
                return Upca();
            case "upce":
                return Upce();
            case "supplement":
                return Supplement();
            case "matrix2of5":
                return Matrix2Of5();
            case "deutschepostidentcode":
                return DeutschePostIdentcode();
            case "pzn":
                return Pzn();
            // Unknown names give None(). This includes enum member names such as "m", which
            // GetSymbologyName uses as its fallback.
            default:
                return None();
        }
    }

    /// <summary>
    /// Liefert eine Repräsentation des aktuellen Objekts als string.
    /// </summary>
    public override string GetSymbologyName()
    {
        // Each named case returns the spaceless spelling that ParseLower accepts after
        // lowercasing, so a name produced here parses back to the same type: "MacroPDF417" gives
        // "macropdf417", which returns MacroPdf417() with type ab.
        switch (symbologyType)
        {
            case BarcodeType.ae:
                return "AustraliaPost";
            case BarcodeType.x:
                return "BooklandEAN";
            case BarcodeType.c:
                return "Codabar";
            case BarcodeType.d:
                return "Code11";
            case BarcodeType.e:
                return "Code128";
            case BarcodeType.f:
                return "Code39Extended";
            case BarcodeType.t:
                return "Code39Standard";
            case BarcodeType.g:
                return "Code93Extended";
            case BarcodeType.u:
                return "Code93Standard";
            case BarcodeType.af:
                return "DataBar";
            case BarcodeType.ag:
                return "DataBarLimited";
            case BarcodeType.h:
                return "DataMatrix";
            case BarcodeType.y:
                return "EAN128";
            case BarcodeType.i:
                return "EAN13";
            case BarcodeType.z:
                return "EAN14";
            case BarcodeType.j:
                return "EAN8";
            case BarcodeType.k:
                return "Interleaved2Of5";
            case BarcodeType.l:
                return "ITF14";
            case BarcodeType.ab:
                return "MacroPDF417";
            case BarcodeType.v:
                return "MSI";
            case BarcodeType.ac:
                return "IntelligentMail";
            case BarcodeType.ad:
                return "PatchCode";
            case BarcodeType.n:
                return "PDF417";
            case BarcodeType.o:
                return "Planet";
            case BarcodeType.p:
                return "Postnet";
            case BarcodeType.q:
                return "QRCode";
            case BarcodeType.aa:
                return "SSCC18";
            case BarcodeType.w:
                return "Standard2Of5";
            case BarcodeType.r:
                return "UPCA";
            case BarcodeType.s:
                return "UPCE";
            case BarcodeType.b:
                return "Supplement";
            case BarcodeType.ah:
                return "Matrix2Of5";
            case BarcodeType.ai:
                return "DeutschePostIdentcode";
            case BarcodeType.aj:
                return "PZN";
            default:
                // Types without a case here, such as a, m, ak, al and am, return the enum member's
                // own name. No parser recognizes that name, so reading it back yields None().
                return symbologyType.ToString();
        }
    }

    /// <summary>
    /// liefert den Hashcode des Objekts.
    /// </summary>
    public override int GetSymbologyHash()
    {
        // Hashes the same field that Equals compares, so two equal objects get the same value.
        return symbologyType.GetHashCode();
    }

    /// <summary>
    /// Liefert den Namen des Barcode-Typ der aktuellen Instanz als String.
    /// </summary>
    public string GetDisplayText()
    {
        // Delegates to ToString, the same text Serialize writes, so the displayed name is also the
        // stored one.
        return ToString();
    }

    /// <summary>
    /// Liefert die Programmcodierung des aktuellen Objekts.
    /// </summary>
    public BarcodeType GetSymbologyType()
    {
        // Exposes the wrapped value, which is the input that BarcodeEncoderFactory.CreateEncoder
        // switches on.
        return symbologyType;
    }

    /// <summary>
    /// Überprüft, ob das aktuelle Objekt mit dem übergebenen Parameter übereinstimmt.
    /// </summary>
    /// <param name="obj">Ein Objekt, welches mit dem aktuellen Objekt verglichen werden soll.</param>
    /// <returns>Im Erfolgsfall <code>true</code>, ansonsten <code>false</code>.</returns>
    public override bool Equals(object obj)
    {
        // The as-cast yields null both for null and for objects of another type, so either case
        // compares unequal.
        Symbology other = obj as Symbology;
        if (other == null)
        {
            return false;
        }
        // Identity is the enum value alone: new Symbology(BarcodeType.e).Equals(Code128()) is true
        // although they are different objects.
        return symbologyType == other.symbologyType;
    }

    /// <summary>
    /// Liest den Barcode-Typ mit Hilfe des übergebenen Lesers ein.
    /// </summary>
    /// <param name="reader">Leser, aus dem der Barcode-Typ gelesen wird.</param>
    internal override void Deserialize(BarcodeReader2 reader)
    {
        // The string taken from the reader is resolved with ParseLower, which lowercases but does
        // not trim. An unrecognized value sets the type to a instead of throwing, so IsNone
        // afterwards shows that the read failed.
        string value = reader.a();
        symbologyType = ParseLower(value).symbologyType;
    }

    /// <summary>
    /// Schreibt den Barcode-Typ mit Hilfe des übergebenen Schreibers.
    /// </summary>
    /// <param name="writer">Schreiber, in den der Barcode-Typ geschrieben wird.</param>
    internal override void Serialize(BarcodeWriter writer)
    {
        // The text handed to the writer is this object's ToString(). Deserialize restores the type
        // only if that text is one of the spaceless names ParseLower knows.
        writer.a(this.ToString(), "Value");
    }

    /// <summary>
    /// Erstellt einen Barcode-Typ aus seinem Namen.
    /// </summary>
    /// <param name="name">Name des Barcode-Typs.</param>
    public static Symbology Create(string name)
    {
        // Behaves like the string constructor: null throws ArgumentNullException, and unknown text
        // throws ArgumentException.
        return new Symbology(name);
    }
    
    /// <summary>
    /// Liefert einen Array mit den Namen, unter welchen der Barcode-Typ bekannt ist.
    /// </summary>
    public static string[] GetSymbologyNames()
    {
        // Enum.GetNames yields the enum's member identifiers, so the list holds those identifiers
        // rather than GetSymbologyName strings.
        string[] names = Enum.GetNames(typeof(BarcodeType));
        List<string> result = new List<string>();

        // The names of a and b are taken from the enum itself rather than typed as literals, so
        // renaming those members keeps the filter in step.
        string noneName = BarcodeType.a.ToString();
        string supplementName = BarcodeType.b.ToString();
        for (int i = 0; i < names.Length; i++)
        {
            // Names equal to those of a and b, compared without regard to case, are skipped, so
            // neither None nor Supplement is offered.
            if (string.Compare(names[i], noneName, true) != 0 && string.Compare(names[i], supplementName, true) != 0)
            {
                result.Add(names[i]);
            }
        }

        // List.Sort with the default string comparer orders by the current culture, so the order
        // can differ between cultures.
        result.Sort();

        // A new array is built on every call, so changes a caller makes to it do not affect later
        // calls.
        return result.ToArray();
    }

    /// <summary>
    /// Unlike GetSymbologyNames, this filters by suffix against hiddenSymbologies instead of by
    /// identity with a and b.
    /// </summary>
    internal static List<string> GetSupportedNames()
    {
        string[] names = Enum.GetNames(typeof(BarcodeType));
        List<string> result = new List<string>();

        for (int i = 0; i < names.Length; i++)
        {
            // Each name starts as included. Any hidden entry that is a suffix of it clears the
            // flag.
            bool include = true;
            for (int j = 0; j < hiddenSymbologies.Length; j++)
            {
                // EndsWith with InvariantCultureIgnoreCase drops every name ending in an entry,
                // not only exact matches. A name ending in "databar" is removed by the "DataBar"
                // entry, and "unknown" removes any name ending that way in any letter case.
                if (names[i].EndsWith(hiddenSymbologies[j], StringComparison.InvariantCultureIgnoreCase))
                {
                    include = false;
                    // One match is enough to exclude the name, so the inner loop stops at the
                    // first hit.
                    break;
                }
            }
            if (include)
            {
                result.Add(names[i]);
            }
        }

        // Sorted with the default, culture-dependent string comparer, as in GetSymbologyNames.
        result.Sort();

        // The caller receives the List itself, and a new one is built on each call.
        return result;

    }

    // Die Barcodetypen
    private static Symbology none = new Symbology(BarcodeType.a);
    /// <summary>
    /// Each shared instance is built once, at type initialization, with the BarcodeType
    /// constructor. The accessors above return these same objects on every call.
    /// </summary>
    private static Symbology supplement = new Symbology(BarcodeType.b);
    private static Symbology codabar = new Symbology(BarcodeType.c);
    private static Symbology code11 = new Symbology(BarcodeType.d);
    private static Symbology code128 = new Symbology(BarcodeType.e);
    private static Symbology code16K = new Symbology(BarcodeType.m);
    private static Symbology code39Extended = new Symbology(BarcodeType.f);
    private static Symbology code93Extended = new Symbology(BarcodeType.g);
    private static Symbology dataMatrix = new Symbology(BarcodeType.h);
    private static Symbology ean13 = new Symbology(BarcodeType.i);
    private static Symbology ean8 = new Symbology(BarcodeType.j);
    private static Symbology interleaved2Of5 = new Symbology(BarcodeType.k);
    private static Symbology itf14 = new Symbology(BarcodeType.l);
    private static Symbology pdf417 = new Symbology(BarcodeType.n);
    private static Symbology planet = new Symbology(BarcodeType.o);
    private static Symbology postnet = new Symbology(BarcodeType.p);
    /// <summary>
    /// Backs Reserved1() with type am, which has no parse alias.
    /// </summary>
    private static Symbology reserved1 = new Symbology(BarcodeType.am);
    private static Symbology qrCode = new Symbology(BarcodeType.q);
    private static Symbology upca = new Symbology(BarcodeType.r);
    private static Symbology upce = new Symbology(BarcodeType.s);
    private static Symbology code39Standard = new Symbology(BarcodeType.t);
    private static Symbology code93Standard = new Symbology(BarcodeType.u);
    private static Symbology msi = new Symbology(BarcodeType.v);
    private static Symbology standard2Of5 = new Symbology(BarcodeType.w);
    private static Symbology booklandEan = new Symbology(BarcodeType.x);
    private static Symbology ean128 = new Symbology(BarcodeType.y);
    private static Symbology ean14 = new Symbology(BarcodeType.z);
    private static Symbology sscc18 = new Symbology(BarcodeType.aa);
    private static Symbology macroPdf417 = new Symbology(BarcodeType.ab);
    private static Symbology intelligentMail = new Symbology(BarcodeType.ac);
    /// <summary>
    /// Holds the same type ac as intelligentMail but is a separate object.
    /// </summary>
    private static Symbology intelligentMailDefault = new Symbology(BarcodeType.ac);
    private static Symbology patchCode = new Symbology(BarcodeType.ad);
    private static Symbology australiaPost = new Symbology(BarcodeType.ae);
    private static Symbology dataBar = new Symbology(BarcodeType.af);
    private static Symbology dataBarLimited = new Symbology(BarcodeType.ag);
    private static Symbology matrix2Of5 = new Symbology(BarcodeType.ah);
    private static Symbology deutschePostIdentcode = new Symbology(BarcodeType.ai);
    private static Symbology pzn = new Symbology(BarcodeType.aj);
    private static Symbology reserved = new Symbology(BarcodeType.ak);
    /// <summary>
    /// ak and al back Reserved() and Reserved2(). Neither has a parse alias or a GetSymbologyName
    /// case.
    /// </summary>
    private static Symbology reserved2 = new Symbology(BarcodeType.al);

    /// <summary>
    /// Barcode-Typen, die nicht mehr zurückgegeben werden.
    /// </summary>
    private static string[] hiddenSymbologies = new string[] { "unknown", "supplement", "DataBar", "DataBarLimited", "PatchCode" };
}
