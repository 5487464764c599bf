using System;

namespace LanraNo.Models
{
    public class RelocationRequest
    {
        public RelocationRequest()
        {
        }

        public String OldShelfId
        {
            set { }
        }

        public String NewShelfId
        {
            set { }
        }

        public String ItemId
        {
            set { }
        }

        public Boolean HasSerial
        {
            set { }
        }

        public String Serial
        { 
            set { }
        }

        public String BussinesgroupId
        {
            set { }
        }

        public Decimal Quanty
        {
            set { }
        }
    }
}
