/*
 * Declares two BarcodeException subclasses that add no members and only pass their constructor
 * arguments on. Callers can then catch an unknown barcode type separately from one that is known
 * but has no implementation.
 */
using System;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
    public class UnknownBarcodeTypeException : BarcodeException
    {
        public UnknownBarcodeTypeException()
            : base()
        {
        }

        public UnknownBarcodeTypeException(String message)
            : base(message)
        {
        }

        public UnknownBarcodeTypeException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class NotImplementedBarcodeTypeException : BarcodeException
    {
        /// <summary>
        /// Unlike UnknownBarcodeTypeException, the parameterless constructor here supplies its own
        /// fixed message.
        /// </summary>
        public NotImplementedBarcodeTypeException()
            : base("This barcode type is not yet being implemented.")
        {
        }

        public NotImplementedBarcodeTypeException(String message)
            : base(message)
        {
        }

        public NotImplementedBarcodeTypeException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
