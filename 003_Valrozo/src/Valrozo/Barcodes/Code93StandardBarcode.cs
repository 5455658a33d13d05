namespace Valrozo.Barcodes
{
   public class Code93StandardBarcode : Barcode1DObject
   {
      public Code93StandardBarcode(  )
         : base( "", Barcodes.BarcodeType.Code93Standard )
      { }

      public Code93StandardBarcode( string code )
          : base( code, Barcodes.BarcodeType.Code93Standard )
      { }

      /// <summary>
      /// Fixed to Code93Standard; the empty setter discards assignments, so the bag keeps what the
      /// base constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code93Standard;
         }
         set
         {
         }
      }

      public override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
      {
          // base does nothing special
      }

      public override void  Validate()
      {
          // Base does nothing special
      }
   }
}
