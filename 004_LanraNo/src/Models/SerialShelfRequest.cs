namespace LanraNo.Models
{
    public class SerialShelfRequest
    {
        public SerialShelfRequest()
        {
        }

        public string ShelfId
        {
            set { }
        }

        public string ShelfCode
        {
            set { }
        }

        public decimal ShelfQuanty
        {
            set { }
        }
    }
}
