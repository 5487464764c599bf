using System;

namespace LanraNo.Models
{
    public class LineBarcode
    {
        public LineBarcode()
        {
        }

        public String Barcode
        {
            set { }
        }
    }
}
