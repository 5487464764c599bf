using System;

namespace TorlaNix.Models.Custom
{
    /// <summary>
    /// Request body for finding a document by number within a business group.
    /// </summary>
    public class GetDocumentRequestCustom
    {
        /// <summary>
        /// номер документа
        /// </summary>
        public string DocumentNo { get; set; }
        /// <summary>
        /// Бизнес группа (филиал)
        /// </summary>
        public string BgId { get; set; }
        /// <summary>
        /// Тип документа
        /// </summary>
        public Byte DocumentType { get; set; }
        /// <summary>
        /// тип поиска
        /// </summary>
        public Byte SearchType { get; set; }

        /// <summary>
        /// Byte flag, like DocumentType and SearchType, rather than bool.
        /// </summary>
        public Byte IsForClient { get; set; }
        
        public GetDocumentRequestCustom()
        {
        }
    }
}
