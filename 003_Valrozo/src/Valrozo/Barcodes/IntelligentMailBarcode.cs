namespace Valrozo.Barcodes
{
   public class IntelligentMailBarcode : Barcode1DObject
   {
      public IntelligentMailBarcode( string code )
         : base( code, Barcodes.BarcodeType.IntelligentMail )
      { }

      public IntelligentMailBarcode( )
          : base( "", Barcodes.BarcodeType.IntelligentMail )
      { }

      /// <summary>
      /// Fixed to IntelligentMail; the empty setter discards assignments, so the bag keeps what the
      /// base constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.IntelligentMail;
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
