namespace Valrozo.Barcodes
{
   /// <summary>
   /// Shared base for the one-dimensional types; it only passes arguments through to BarcodeObject.
   /// </summary>
   public abstract class Barcode1DObject : BarcodeObject
   {
      public Barcode1DObject( string code, BarcodeType type)
         : base( code, type )
      { }

      public Barcode1DObject(BarcodeObject b)
         : base( b )
      { }
   }
}
