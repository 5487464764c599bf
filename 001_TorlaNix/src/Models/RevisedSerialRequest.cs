/*
 * Carries ItemId and BgId as two settable string properties.
 */
namespace TorlaNix.Models
{
    public class RevisedSerialRequest
    {
        public string ItemId  { get; set; }
        public string BgId { get; set; }

    }
}
