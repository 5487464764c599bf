namespace TorlaNix.Models
{
    /// <summary>
    /// object of table TDocumentLines with barcode of item, quantity of items official and current
    /// also contains id of item
    /// </summary>
	public class DocumentLine
    {
        /// <summary>
        /// The item holds its own id; Barcode is the code read for this line.
        /// </summary>
        public Item Item { get; set; }
        /// <summary>
        /// DocumentQuantity is the amount on the document, and CheckedQuantity is the amount
        /// counted against it.
        /// </summary>
        public decimal DocumentQuantity { get; set; }
        public decimal CheckedQuantity { get; set; }
        public decimal Current { get; set; }
        public int ScanedOrTyped { get; set; }
        public string Barcode { get; set; }
        public int CheckBeforeAdd { get; set; }
        public string LineDetail_Id { get; set; }

        public DocumentLine() { }
    }
}
