/*
 * Carries itemId, bgId and fromShelf as three settable strings.
 */
namespace TorlaNix.Models
{
    public class LocationRequest
    {
        public string itemId { get; set; }
        public string bgId { get; set; }
        public string fromShelf { get; set; }
    }
}
