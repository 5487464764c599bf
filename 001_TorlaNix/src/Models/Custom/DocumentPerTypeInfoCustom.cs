/*
 * Plain data record pairing a count with a numeric type and its description.
 */
namespace TorlaNix.Models.Custom
{
    public class DocumentPerTypeInfoCustom
    {
        public int DocumentsCount { get; set; }
        public int DocumentType { get; set; }
        public string TypeDescription { get; set; }
        public byte? TransferType { get; set; }
    }
}
