using System;

namespace TorlaNix.Models
{
    public class DocumentLineViewModel
    {
        public DocumentLineViewModel()
        {
        }

        public String ItemId
        {
            get; set;
        }

        public Decimal DocumentQuantity
        {
            get; set;
        }

        public Decimal Total
        {
            get; set;
        }

        public Decimal Difference
        {
            get; set;
        }

        public String Object
        {
            get; set;
        }
    }
}
