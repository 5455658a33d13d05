namespace Valrozo.Barcodes
{
   public class Code11Barcode : Barcode1DObject
   {
      public Code11Barcode( string code )
         : base( code, Barcodes.BarcodeType.Code11 )
      { }

      public Code11Barcode( )
          : base( "", Barcodes.BarcodeType.Code11 )
      { }

      /// <summary>
      /// Fixed to Code11; the empty setter discards assignments and the bag keeps what the base
      /// constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code11;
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
