/*
 * Holds one revision line for display: item id, No2, description and a decimal total.
 */
namespace LanraNo.Models.Revision
{
    public class RevisionLineViewModel
    {
        public string ItemId { get; set; }
        public string No2 { get; set; }
        public string Description { get; set; }
        public decimal Total { get; set; }
    }
}
