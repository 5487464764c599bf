/*
 * Bundles document, item and bgId identifiers with integer flags, isSale among them, into one
 * request object.
 */
using System;

namespace TorlaNix.Models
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
