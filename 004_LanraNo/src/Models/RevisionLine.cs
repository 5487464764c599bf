namespace LanraNo.Models
{
    public class RevisionLine
    {
        public RevisionLine()
        {
        }

        public string Id
        {
            set { }
        }

        public string ItemId
        {
            set { }
        }

        public string Description
        {
            set { }
        }

        public decimal Quantity
        {
            set { }
        }

        public bool UseShelfs
        {
            set { }
        }

        public bool ItemTracking
        {
            set { }
        }

        public decimal StockQuanty
        {
            set { }
        }

        public decimal Freequanty
        {
            set { }
        }
    }
}
