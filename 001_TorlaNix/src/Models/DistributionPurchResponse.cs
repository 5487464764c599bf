using System;

namespace TorlaNix.Models
{
    /// <summary>
    /// Unlike DistributionResponse, this carries DocumentType and DocumentLineId, which tie the
    /// entry to one document line.
    /// </summary>
    public class DistributionPurchResponse
    {
        public DistributionPurchResponse()
        {
        }

        public String Id
        {
            get; set;
        }

        public String DocumentId
        {
            get; set;
        }

        public String DocumemtNo
        {
            get; set;
        }

        public Int32 DocumentType
        {
            get; set;
        }

        public String DocumentLineId
        {
            get; set;
        }

        public String ReceiverCode
        {
            get; set;
        }

        public String ReceiverName
        {
            get; set;
        }

        public Decimal NeededQuantity
        {
            get; set;
        }

        public Decimal PlaceQuantity
        {
            get; set;
        }

        public String Comment
        {
            get; set;
        }

        public Decimal CollectedQuantity
        {
            get; set;
        }

    }
}
