/*
 * Carries three string identifiers together as one plain data object.
 */
namespace TorlaNix.Models
{
    public class ClosingInfo
    {
        public string DocumentId { get; set; }

        public string BusinessgroupId { get; set; }

        public string UserId { get; set; }
    }
}
