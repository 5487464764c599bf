using System;

namespace LanraNo.Models
{
    public class Ean
    {
        public Ean()
        {
        }

        public String EanNumber
        {
            set { }
        }
    }
}
