/*
 * Carries what is needed to insert an untrackable line: document, business group, user, shelf and
 * cart codes, an integer location direction, shelf and action flags, and the DocumentLine item
 * itself.
 */
using LanraNo.Models.Relational;

namespace LanraNo.Models
{
    public class UntrackableInsertRequest
    {
        public string DocId { get; set; }

        public string BussinesgroupId { get; set; }

        public string UserId { get; set; }

        public string ShelfId { set; get; }

        public int LocationDirection { set; get; }

        public int UseShelf { get; set; }

        public DocumentLine Item { get; set; }
        public int ActionType { get; set; }

        public string CartCode { get; set; }
    }
}
