namespace Valrozo.Barcodes
{
   public class Code93ExtendedBarcode : Barcode1DObject
   {
      public Code93ExtendedBarcode( )
         : base( "", Barcodes.BarcodeType.Code93Extended  )
      { }

      public Code93ExtendedBarcode( string code )
          : base( code, Barcodes.BarcodeType.Code93Extended )
      { }

      /// <summary>
      /// Fixed to Code93Extended; the empty setter discards assignments, so the bag keeps what the
      /// base constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code93Extended;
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
