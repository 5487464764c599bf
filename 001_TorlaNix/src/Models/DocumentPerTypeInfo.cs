/*
 * Pairs a document type code and its description with a count.
 */
namespace TorlaNix.Models
{
    public class DocumentPerTypeInfo
    {
        public int DocumentsCount { get; set; }
        public int DocumentType { get; set; }
        public string TypeDescription { get; set; }
    }
}
