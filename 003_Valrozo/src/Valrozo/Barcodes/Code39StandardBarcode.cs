namespace Valrozo.Barcodes
{
   public class Code39StandardBarcode : Barcode1DObject
   {
      public Code39StandardBarcode( string code )
         : base( code, Barcodes.BarcodeType.Code39Standard )
      { }

      public Code39StandardBarcode( )
          : base( "", Barcodes.BarcodeType.Code39Standard )
      { }

      /// <summary>
      /// Fixed to Code39Standard; the empty setter discards assignments, so the bag keeps what the
      /// base constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code39Standard;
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
