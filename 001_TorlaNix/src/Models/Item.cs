/*
 * Plain holder for an item's id and description strings; both are null until assigned.
 */
namespace TorlaNix.Models
{
    public class Item
    {
        string _itemId;
        string _description;
        public string ItemId { get { return _itemId; } set { _itemId = value; } }
        public string Description { get { return _description; } set { _description = value; } }
    }
}
