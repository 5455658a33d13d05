namespace Valrozo.Barcodes
{
   public class DataBarTrucatedBarcode : Barcode1DObject
   {
      public DataBarTrucatedBarcode( string code )
         : base( code, Barcodes.BarcodeType.DataBarTruncated )
      { }

      public DataBarTrucatedBarcode( )
          : base( "", Barcodes.BarcodeType.DataBarTruncated )
      { }

      /// <summary>
      /// Always reads DataBarTruncated, whatever is stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.DataBarTruncated;
         }
         // Assigned values are ignored; the bag always receives DataBarTruncated, so saved XML
         // matches the type.
         set
         {
            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType, Barcodes.BarcodeType.DataBarTruncated );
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
