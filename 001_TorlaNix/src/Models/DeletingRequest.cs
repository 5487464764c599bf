/*
 * Groups a document number, serial, item, shelf code and two integer settings as settable
 * properties, with no logic.
 */
namespace TorlaNix.Models
{
    public class DeletingRequest
    {
        public string DocNo { get; set; }
        public string Serial { get; set; }
        public string ItemId { get; set; }
        public string BgID { get; set; }
        public int locatingType { get; set; }
        public int UseShelf { get; set; }
        public string ShelfCode { get; set; }
    }
}
