/*
 * Pairs a shelf code with a group identifier as two strings.
 */
namespace TorlaNix.Models.Revision
{
    public class ShelfValidation
    {
        public string ShelfCode { get; set; }
        public string BusinessgroupId { get; set; }
    }
}
