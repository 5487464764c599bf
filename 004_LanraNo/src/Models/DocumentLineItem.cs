using System;
using System.Collections.Generic;

namespace LanraNo.Models
{
    public class DocumentLineItem
    {
        public DocumentLineItem()
        {
        }

        public String Id
        {
            set { }
        }

        public String ItemId
        {
            set { }
        }

        public String Description
        {
            set { }
        }

        public String Description2
        {
            set { }
        }

        public Decimal Quantity
        {
            set { }
        }

        public Decimal DocumentQuantity
        {
            set { }
        }

        public Boolean UseShelfs
        {
            set { }
        }

        public Boolean ItemTracking
        {
            set { }
        }

        public Decimal CollectedQuantity
        {
            set { }
        }

        public String Object
        {
            set { }
        }

    }

    /// <summary>
    /// Pairs a single line with a list of line ids.
    /// </summary>
    public class DocumentLinesResult
    {
        public DocumentLinesResult()
        {
        }

        public DocumentLineItem DocLines
        {
            set{}
        }

        public List<String> DocLinesId
        {
            set { } 
        }

    }
}
