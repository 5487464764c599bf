/*
 * Pairs a list of document line items with a list of string ids, serialized by Newtonsoft.Json
 * under "doclines" and "doclinesid"; the properties pass the backing fields through unchanged.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BasePackage.Models
{
    public class uDocumentLinesResult
    {
        private List<TorlaNix.Models.DocumentLineItem> docLines;        // document lines
        private List<string> docLinesId;                                  // document lines Ids

        [JsonProperty("doclines")]
        public List<TorlaNix.Models.DocumentLineItem> DocLines
        {
            get { return this.docLines; }
            set { this.docLines = value; }
        }

        /// <summary>
        /// Nothing here keeps this list's count or order in step with DocLines, and either list may
        /// be null.
        /// </summary>
        [JsonProperty("doclinesid")]
        public List<string> DocLinesId
        {
            get { return this.docLinesId; }
            set { this.docLinesId = value; }
        }
    }
}
