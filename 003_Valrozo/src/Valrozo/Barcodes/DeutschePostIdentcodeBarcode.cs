namespace Valrozo.Barcodes
{
   public class DeutschePostIdentcodeBarcode : Barcode1DObject
   {
      public DeutschePostIdentcodeBarcode( string code )
         : base( code, Barcodes.BarcodeType.DeutschePostIdentcode )
      { }

      /// <summary>
      /// Fixed to DeutschePostIdentcode; assignments are dropped and the bag keeps what the base
      /// constructor stored.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.DeutschePostIdentcode;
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
