/*
 * Holds one distribution line as a plain property bag: a document reference, a receiver code and
 * name, a needed quantity, a placed quantity and a comment. Every property reads and writes its
 * own private field directly, with no checks or conversions.
 */
using Newtonsoft.Json;
namespace TorlaNix.Models
{
    public class DistributionResponse
    {
        private string id;
        private string documentId;
        private string documemtNo;
        private string receiverCode;
        private string receiverName;
        /// <summary>
        /// Quantities are decimal, so fractional amounts are kept exactly; nothing ties
        /// PlaceQuantity to NeededQuantity.
        /// </summary>
        private decimal neededQuantity;
        private decimal placeQuantity;
        private string comment;
        public string Id { get { return id; } set { id = value; } }
        public string DocumentId { get { return documentId; } set { documentId = value; } }
        public string DocumemtNo { get { return documemtNo; } set { documemtNo = value; } }
        public string ReceiverCode { get { return receiverCode; } set { receiverCode = value; } }
        public string ReceiverName { get { return receiverName; } set { receiverName = value; } }
        public decimal NeededQuantity { get { return neededQuantity; } set { neededQuantity = value; }}
        public decimal PlaceQuantity { get { return placeQuantity; } set { placeQuantity = value; }}
        public string Comment { get { return comment; } set { comment = value; }}
    }
}
