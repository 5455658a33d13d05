namespace Valrozo.Barcodes
{
   public class Code128Barcode : Barcode1DObject
   {
      public Code128Barcode( string code )
         : base( code, Barcodes.BarcodeType.Code128 )
      { }

      public Code128Barcode( )
          : base ("", Barcodes.BarcodeType.Code128)
      { }

      /// <summary>
      /// The getter always returns Code128, whatever the bag holds.
      /// </summary>
      public override BarcodeType BarcodeType
      {
         get
         {
            return Barcodes.BarcodeType.Code128;
         }
         // Unlike the empty setters in sibling types, this one writes Code128 into the bag, so a
         // stored type is replaced rather than kept.
         set
         {
             // BarcodeType for Code128 is fixed, options are: Code128, Code128A etc we should ignore
             // setting, so force the value to Code128
            PropertyBag.Set(BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType, Barcodes.BarcodeType.Code128 );
         }
      }

      /// <summary>
      /// CharacterSet: which the characters are.
      /// </summary>
      public Code128CharacterSet CharacterSet
      {
         get
         {
            // When no code set is stored, the value comes from the shared BarcodeDefaults
            // instance, so changing those defaults changes every unset barcode.
            return PropertyBag.IsValueSet( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet )
               ? ( Code128CharacterSet )PropertyBag.Get( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet )
               : BarcodeDefaults.GetInstance().GetCharacterSet();
         }
         set
         {
            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code128CodeSet, value );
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
