/*
 * Carries an item id, a business group id and a source shelf for a location lookup.
 */
namespace LanraNo.Models
{
    public class LocationRequest
    {
        public string itemId { get; set; }
        public string bgId { get; set; }
        public string fromShelf { get; set; }
    }
}
