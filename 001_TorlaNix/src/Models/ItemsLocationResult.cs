namespace TorlaNix.Models
{
    public class ItemsLocationResult
    {
        public ItemsLocationResult()
        {
        }

        public string Id
        {
            get; set;
        }

        public decimal Quanty
        {
            get; set;
        }

        public string ShelfCode 
        {
            get; set;
        }

        public string ShelfDescription
        {
            get; set;
        }

    }
}
