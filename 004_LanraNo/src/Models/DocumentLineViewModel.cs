using System;

namespace LanraNo.Models
{
    public class DocumentLineViewModel
    {
        public DocumentLineViewModel()
        {
        }

        public String ItemId
        {
            set { }
        }

        public Decimal DocumentQuantity
        {
            set { }
        }

        public Decimal Total
        {
            set { }
        }

        public Decimal Difference
        {
            set { }
        }

        public String Object
        {
            set { }
        }
    }
}
