namespace LanraNo.Models
{
    public class ResourceRequest
    {
        public ResourceRequest()
        {
        }

        public string LanguageCode
        {
            set { }
        }
    }
}
