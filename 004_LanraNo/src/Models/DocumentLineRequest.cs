/*
 * Carries document line query parameters: document, business group and item ids, plus integer
 * flags for sale, type, combination and action.
 */
namespace LanraNo.Models
{
    public class DocumentLineRequest
    {
        public string documentId { get; set; }

        public string bgId { get; set; }

        public string itemId { get; set; }

        public int isSale { get; set; }

        public int Type { get; set; }

        public int IsCombined { get; set; }

        public int ActionType { get; set; }
    }
}
