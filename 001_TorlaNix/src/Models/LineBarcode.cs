/*
 * Wraps a single Barcode string in one settable property.
 */
namespace TorlaNix.Models
{
    public class LineBarcode
    {
        public string Barcode { get; set; }
    }
}
