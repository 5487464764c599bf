/*
 * Defines the JSON shapes for document lines. DocumentLinesResult pairs one DocumentLineItem with
 * a list of line IDs, and DocumentLineItem carries an item's identifiers, descriptions,
 * quantities, and shelf and tracking flags. The JsonProperty attributes fix the wire names, so
 * renaming a property keeps its JSON key; Object maps to the lowercase key "object".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorlaNix.Models
{
    public class DocumentLinesResult
    {
        /// <summary>
        /// The "doclines" key maps to a single DocumentLineItem, not to a list.
        /// </summary>
        [JsonProperty("doclines")]
        public DocumentLineItem DocLines { get; set; }
        [JsonProperty("doclinesid")]
        public List<string> DocLinesId { get; set; }
        
    }

    public class DocumentLineItem
    {
        [JsonProperty("Id")]
        public string Id { get; set; }
        [JsonProperty("ItemId")]
        public string ItemId { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("Description2")]
        public string Description2 { get; set; }
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }
        [JsonProperty("DocumentQuantity")]
        public decimal DocumentQuantity { get; set; }
        [JsonProperty("UseShelfs")]
        public bool UseShelfs { get; set; }
        [JsonProperty("ItemTracking")]
        public bool ItemTracking { get; set; }
        [JsonProperty("CollectedQuantity")]
        public decimal CollectedQuantity { get; set; }
        [JsonProperty("object")]
        public string Object { get; set; }
        [JsonProperty("OrderMultiple")]
        public decimal OrderMultiple { get; set; }
        [JsonProperty("ProducerTecDocNo")]
        public string ProducerTecDocNo { get; set; }
        [JsonProperty("FreeQty")]
        public decimal FreeQty { get; set; }
    }
}
