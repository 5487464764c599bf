using System;

namespace LanraNo.Models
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
            set { }
        }

        public String DocumentId
        {
            set { }
        }

        public String DocumemtNo
        {
            set { }
        }

        public Int32 DocumentType
        {
            set { }
        }

        public String DocumentLineId
        {
            set { }
        }

        public String ReceiverCode
        {
            set { }
        }

        public String ReceiverName
        {
            set { }
        }

        public Decimal NeededQuantity
        {
            set { }
        }

        public Decimal PlaceQuantity
        {
            set { }
        }

        public String Comment
        {
            set { }
        }

    }
}
