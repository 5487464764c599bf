/*
 * Pairs an item id with a barcode string to be registered.
 */
namespace LanraNo.Models
{
    public class NewBarcode
    {
        public string ItemId { get; set; }

        public string Barcode { get; set; }
    }
}
