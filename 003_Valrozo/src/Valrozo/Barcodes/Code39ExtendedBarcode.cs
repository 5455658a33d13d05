namespace Valrozo.Barcodes
{
   public class Code39ExtendedBarcode : Barcode1DObject
   {
      public Code39ExtendedBarcode( string code )
         : base( code, Barcodes.BarcodeType.Code39Extended )
      { }

      public Code39ExtendedBarcode( )
          : base( "", Barcodes.BarcodeType.Code39Extended)
      { }

      /// <summary>
      /// Fixed to Code39Extended; the empty setter discards assignments, so the bag keeps what the
      /// base constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code39Extended;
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
