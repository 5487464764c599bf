/*
 * Groups identifiers, shelf and cart values and integer flags with a single DocumentLine into one
 * request object for an insert.
 */
namespace TorlaNix.Models
{
    public class UntrackableInsertRequest
    {
        public string DocId { get; set; }

        public string BussinesgroupId { get; set; }

        public string UserId { get; set; }

        public string ShelfId { get; set; }

        public int LocationDirection { get; set; }

        public int UseShelf { get; set; }

        /// <summary>
        /// Holds one line, not a list.
        /// </summary>
        public DocumentLine Item { get; set; }

        public int ActionType { get; set; }

        public string CartCode { get; set; }
    }
}
