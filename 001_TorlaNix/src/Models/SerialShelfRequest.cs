/*
 * Describes a shelf by id and code with a decimal quantity.
 */
namespace TorlaNix.Models
{
    public class SerialShelfRequest
    {
        public string ShelfId { get; set; }
        public string ShelfCode { get; set; }
        public decimal ShelfQuanty { get; set; }
    }
}
