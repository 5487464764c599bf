using System;

namespace LanraNo.Models
{
    public class DistributionResponse
    {
        public DistributionResponse()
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
