/*
 * Renders the barcode object's Code text as Code 93 by returning a Code93Encoder, whose
 * enumeration yields one bit-pattern string per symbol as the pattern rows.
 */
using System.Collections.Generic;
using Valrozo.Barcodes;


// +---------------------------------------+
// | Дополнительная логика кодировки Code93|
// +---------------------------------------+
class Code93Barcode : BitPatternRenderer {
    internal Code93Barcode( BarcodeObject obj ) : base( obj ) { }


    // +------------------+
    // | Получить данные  |
    // +------------------+
    internal override IEnumerable<string> GetPatternRows() {
        return new Code93Encoder( barcode.Code );
    }
}
