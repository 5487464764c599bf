/*
 * Bundles document number, serial, shelf id, direction and location-direction integers, a UseShelf
 * flag and an embedded DocumentLine.
 */
using Newtonsoft.Json;

namespace TorlaNix.Models
{
    public class TrackableInsertRequest
    {
        public string BgId { get; set; }
        public string DocNo { get; set; }
        public string Serial { get; set; }
        public int Direction { get; set; }
        public string ShelfID { get; set; }
        public int LocationDirection { get; set; }
        public int UseShelf { get; set; }
        public DocumentLine Line { get; set; }
    }


}
