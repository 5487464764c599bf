/*
 * Carries a document lookup request: the document number, the business group id, and byte-sized
 * type, search and client flags.
 */
namespace LanraNo.Models.Custom
{
    public class GetDocumentRequestCustom
    {
        public string DocumentNo { get; set; }

        public string BgId { get; set; }

        public byte DocumentType { get; set; }
        public byte SearchType { get; set; }
        public byte IsForClient { get; set; }
    }
}
