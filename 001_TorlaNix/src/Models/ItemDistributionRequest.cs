/*
 * Groups the values of an item distribution: document, business group and item ids as strings,
 * plus a decimal quantity, each kept in a private backing field.
 */
namespace TorlaNix.Models
{
    public class ItemDistributionRequest
    {
        private string _documentID;
        private string _bussinesGroupId;
        private string _itemId;
        private decimal _quantity;

        public string DocumentID { get => _documentID; set => _documentID = value; }
        public string BussinesgroupId { get => _bussinesGroupId; set => _bussinesGroupId = value; }
        public string ItemId { get => _itemId; set => _itemId = value; }
        public decimal Quantity { get => _quantity; set => _quantity = value; }
    }
}
