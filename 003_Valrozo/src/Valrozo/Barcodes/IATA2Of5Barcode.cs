namespace Valrozo.Barcodes
{
   public class IATA2Of5Barcode : Barcode1DObject
   {
      /// <summary>
      /// Only a code constructor exists; a null code throws.
      /// </summary>
      public IATA2Of5Barcode( string code )
         : base( code, Barcodes.BarcodeType.IATA2Of5 )
      { }

      /// <summary>
      /// Fixed to IATA2Of5; the setter drops any value and stores nothing.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.IATA2Of5;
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
