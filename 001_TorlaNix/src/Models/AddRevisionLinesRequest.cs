/*
 * Carries one request to add revision lines: item, header, business group and user ids, shelf use
 * and code, a decimal current count, serials text, barcode and an integer scanned-or-typed marker.
 */
namespace TorlaNix.Models
{
    public class AddRevisionLinesRequest
    {
        public string itemId { set; get; }
        public string HeaderId { set; get; }
        public bool ItemTracking { set; get; }
        public bool UseShelf { set; get; }
        public string ShelfCode { set; get; }
        public string bgid { set; get; }
        public string userId { set; get; }
        public decimal Current { set; get; }
        public string Serials { set; get; }
        public int ScanedOrTyped { get; set; }
        public string Barcode { get; set; }
    }
}
