/*
 * Wraps a single EanNumber string in a settable property.
 */
namespace TorlaNix.Models
{
    public class Ean
    {
        public string EanNumber { get; set; }
    }
}
