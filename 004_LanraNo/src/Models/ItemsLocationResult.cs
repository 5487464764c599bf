namespace LanraNo.Models
{
    public class ItemsLocationResult
    {
        public ItemsLocationResult()
        {
        }

        public string Id
        {
            set { }
        }

        public decimal Quanty
        {
            set { }
        }

        public string ShelfCode 
        {
            set { }
        }

        public string ShelfDescription
        {
            set { }
        }

    }
}
