/*
 * Maps a BarcodeType value to a new BarcodeEncoder, built around either an existing Bitmap or a
 * content string. The two CreateEncoder overloads hold parallel switches that pair each handled
 * value with the same encoder class, so a type added to one switch needs the same case in the
 * other. The constructor is private, so outside callers reach both methods through the static
 * Instance field. Each successful call returns a freshly constructed encoder, and values without a
 * case end in UnknownSymbologyException.
 */
using System;
using System.Text;
using System.Drawing;

/// <summary>
/// Erzeugt die Encoder für die einzelnen Barcode-Typen.
/// </summary>
public sealed class BarcodeEncoderFactory
{
    /// <summary>
    /// Erstellt eine neue Barcodefactory.
    /// </summary>
    private BarcodeEncoderFactory()
    {
    }

    /// <summary>
    /// Erstellt einen Barcode-Encoder aus einem Bild und einer Programmcode-Enumeration.
    /// </summary>
    /// <param name="type">Programmcode, des zu erstellenden Barcodes.</param>
    /// <param name="image">Bild, aus dem der Encoder erstellt wird.</param>
    /// <returns>Der erstellte Barcode</returns>
    public BarcodeEncoder CreateEncoder(BarcodeType type, Bitmap image)
    {
        // The image is not checked for null here; it goes unchanged to whichever constructor the
        // matching case calls.
        switch (type)
        {
            // The cases are not in enum order. Each value appears once, so the order of the labels
            // has no effect on which encoder is built.
            case BarcodeType.ae:
                return new AustraliaPostEncoder(image);
            case BarcodeType.c:
                return new CodabarEncoder(image);
            case BarcodeType.d:
                return new Code11Encoder(image);
            case BarcodeType.e:
                return new Code128Encoder(image);
            case BarcodeType.f:
                return new Code39ExtendedEncoder(image);
            case BarcodeType.t:
                return new Code39Encoder(image);
            case BarcodeType.u:
                return new Code93Encoder(image);
            case BarcodeType.g:
                return new Code93ExtendedEncoder(image);
            case BarcodeType.h:
                return new DataMatrixEncoder(image);
            case BarcodeType.i:
                return new Ean13Encoder(image);
            case BarcodeType.j:
                return new Ean8Encoder(image);
            case BarcodeType.v:
                return new MsiEncoder(image);
            // Types n and ab are handled by the class named BarcodeReader, as in the content overload.
            case BarcodeType.n:
            case BarcodeType.ab:
                return new BarcodeReader(image);
            case BarcodeType.p:
                return new PostnetEncoder(image);
            case BarcodeType.o:
                // Value o, like n and ab, is served by a class outside the *Encoder naming, here
                // BarcodeReader3, and the content overload makes the same choice.
                return new BarcodeReader3(image);
            case BarcodeType.k:
                return new Interleaved2Of5Encoder(image);
            case BarcodeType.q:
                return new QrCodeEncoder(image);
            case BarcodeType.r:
                return new UpcaEncoder(image);
            case BarcodeType.s:
                return new UpceEncoder(image);
            case BarcodeType.ah:
                return new Matrix2Of5Encoder(image);
            case BarcodeType.x:
                return new BooklandEanEncoder(image);
            case BarcodeType.ac:
                return new IntelligentMailEncoder(image);
            case BarcodeType.l:
                return new Itf14Encoder(image);
            case BarcodeType.z:
                return new Ean14Encoder(image);
            case BarcodeType.ak:
                return new ReservedEncoderOne(image);
            case BarcodeType.al:
                return new ReservedEncoderTwo(image);
            // Values with no case end here, for example a, b, m, w, y, aa, ad, af, ag, ai, aj and
            // am. This exception carries the type's name, while the content overload's exception
            // is built without an argument.
            default:
                throw new UnknownSymbologyException(type.ToString());
        }
    }

    /// <summary>
    /// Erstellt einen Barcode aus einem Content-String und einer Programmcode-Enumeration.
    /// </summary>
    /// <param name="type">Programmcode, des zu erstellenden Barcodes.</param>
    /// <param name="content">Content-String.</param>
    /// <returns></returns>
    public BarcodeEncoder CreateEncoder(BarcodeType type, string content)
    {
        // Same mapping as the image overload. The content string is not checked here, so an empty
        // or null string reaches the encoder constructor as it is.
        switch (type)
        {
            case BarcodeType.ae:
                return new AustraliaPostEncoder(content);
            case BarcodeType.c:
                return new CodabarEncoder(content);
            case BarcodeType.d:
                return new Code11Encoder(content);
            case BarcodeType.e:
                return new Code128Encoder(content);
            case BarcodeType.f:
                return new Code39ExtendedEncoder(content);
            case BarcodeType.t:
                return new Code39Encoder(content);
            case BarcodeType.u:
                return new Code93Encoder(content);
            case BarcodeType.g:
                return new Code93ExtendedEncoder(content);
            case BarcodeType.h:
                return new DataMatrixEncoder(content);
            case BarcodeType.i:
                return new Ean13Encoder(content);
            case BarcodeType.j:
                return new Ean8Encoder(content);
            case BarcodeType.v:
                return new MsiEncoder(content);
            case BarcodeType.n:
            case BarcodeType.ab:
                return new BarcodeReader(content);
            case BarcodeType.p:
                return new PostnetEncoder(content);
            case BarcodeType.o:
                return new BarcodeReader3(content);
            case BarcodeType.k:
                return new Interleaved2Of5Encoder(content);
            case BarcodeType.q:
                return new QrCodeEncoder(content);
            case BarcodeType.r:
                return new UpcaEncoder(content);
            case BarcodeType.s:
                return new UpceEncoder(content);
            case BarcodeType.ah:
                return new Matrix2Of5Encoder(content);
            case BarcodeType.x:
                return new BooklandEanEncoder(content);
            case BarcodeType.ac:
                return new IntelligentMailEncoder(content);
            case BarcodeType.l:
                return new Itf14Encoder(content);
            case BarcodeType.z:
                return new Ean14Encoder(content);
            case BarcodeType.ak:
                return new ReservedEncoderOne(content);
            case BarcodeType.al:
                return new ReservedEncoderTwo(content);

            // The same unhandled values as in the image overload end here, but no type name is
            // passed to the exception.
            default:
                throw new UnknownSymbologyException();
        }
    }

    /// <summary>
    /// It is a public static field that is not readonly, so it can be reassigned, and every later
    /// caller then uses the new object.
    /// </summary>
    public static BarcodeEncoderFactory Instance = new BarcodeEncoderFactory();

}
