/*
 * Describes one document header with identifiers, number, type, an optional date, a contragent
 * name and its list of lines, plus several integer flags.
 */
using System;
using System.Collections.Generic;

namespace TorlaNix.Models
{
    [Serializable]
    public class DocumentHeader
    {
        public string HeaderId { get; set; }
        public string DocumentID { get; set; }
        public string DocumentNo { get; set; }
        public int DocumentType { get; set; }
        /// <summary>
        /// Nullable, so a header may carry no date.
        /// </summary>
        public DateTime? DocumentDate { get; set; }
        public string ContragentName { get; set; }
        public List<DocumentLine> Lines { get; set; }
        public string DocumentComent { get; set; }
        public int IsCombined { get; set; }
        public int ActionType { get; set; }
        public int SaleActionType { get; set; }
    }
}
