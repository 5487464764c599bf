using System;
using System.Collections.Generic;

namespace LanraNo.Models
{
    public class LocationResult
    {
        public LocationResult()
        {
        }

        public String ItemId
        {
            set { }
        }

        public String Description
        {
            set { }
        }

        public Int32 UseShelf
        {
            set { }
        }

        public Decimal Quanty
        {
            set { }
        }

        public List<ShelfItem> Locations
        {
            set { }
        }

        public List<String> ItemIds
        {
            set { }
        }
    }
}
