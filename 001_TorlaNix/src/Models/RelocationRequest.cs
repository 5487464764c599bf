/*
 * Plain data holders for shelf work: a shelf code with a quantity, a move of an item from an old
 * shelf id to a new one, a lookup of an item's shelf position, and a barcode for an item. Only
 * ShelfItem pins its JSON key names with Newtonsoft.Json attributes.
 */
namespace TorlaNix.Models
{
    public class ShelfItem
    {
        string shelfCode;
        decimal quanty;

        [Newtonsoft.Json.JsonProperty("shelfcode")]
        public string ShelfCode
        {
            get { return this.shelfCode; }
            set { this.shelfCode = value; }
        }

        [Newtonsoft.Json.JsonProperty("quanty")]
        public decimal Quanty
        {
            get { return this.quanty; }
            set { this.quanty = value; }
        }
    }

    public class RelocationRequest
    {
        public string OldShelfId { get; set; }
        public string NewShelfId { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// HasSerial and Serial are set independently; nothing in this class requires Serial when
        /// HasSerial is true.
        /// </summary>
        public bool HasSerial { get; set; }
        public string Serial { get; set; }
        public string BussinesgroupId { get; set; }
        /// <summary>
        /// Quantity is a decimal, so fractional amounts are allowed and no sign or range is
        /// enforced here.
        /// </summary>
        public decimal Quanty { get; set; }
    }

    public class PositionRequest
    {
        public string BussinessgroupId { get; set; }
        public string ShelfId { get; set; }
        public string ItemId { get; set; }
    }

    public class NewBarcode
    {
        public string ItemId { get; set; }
        public string Barcode { get; set; }
    }
}
