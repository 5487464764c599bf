using System;
using System.Collections.Generic;

namespace TorlaNix.Models
{
    public class LocationResult
    {
        public LocationResult()
        {
        }

        public String ItemId
        {
            get; set;
        }

        public String Description
        {
            get; set;
        }

        public Int32 UseShelf
        {
            get; set;
        }

        public Decimal Quanty
        {
            get; set;
        }

        public List<ShelfItem> Locations
        {
            get; set;
        }

        public List<String> ItemIds
        {
            get; set;
        }
    }
}
