namespace Valrozo.Barcodes
{
   public class PZNBarcode : Barcode1DObject
   {
      public PZNBarcode( string code )
         : base( code, Barcodes.BarcodeType.PZN )
      { }

      /// <summary>
      /// Fixed to PZN; assignments are dropped. Only a code constructor exists, so null throws.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.PZN;
         }
         set
         {
         }
      }

      public override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
      {
         // base does nothing special
      }

      public override void Validate()
      {
         // Base does nothing special
      }
   }
}
