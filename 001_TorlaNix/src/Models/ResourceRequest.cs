namespace TorlaNix.Models
{
    public class ResourceRequest
    {
        public ResourceRequest()
        {
        }

        public string LanguageCode
        {
            get; set;
        }
    }
}
