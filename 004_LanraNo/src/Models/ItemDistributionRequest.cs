/*
 * Carries a document id, a business group id, an item id and a decimal quantity for item
 * distribution.
 */
namespace LanraNo.Models
{
    public class ItemDistributionRequest
    {
        public string DocumentID { set; get; }

        public string BussinesgroupId { set; get; }

        public string ItemId { set; get; }

        public decimal Quantity { set; get; }
    }
}
