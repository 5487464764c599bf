using System;

namespace LanraNo.Models
{
    public class ShelfItem
    {
        public ShelfItem()
        {
        }

        public String ShelfCode
        {
            set { }
        }

        public Decimal Quanty
        {
            set { }
        }
    }
}
