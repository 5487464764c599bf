namespace LanraNo.Models
{
    public class RevisedSerialRequest
    {
        public RevisedSerialRequest()
        {
        }

        public string ItemId
        {
            set { }
        }

        public string BgId
        {
            set { }
        }
    }
}
