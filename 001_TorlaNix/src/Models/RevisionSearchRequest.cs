namespace TorlaNix.Models
{
    public class RevisionSearchRequest
    {
        public RevisionSearchRequest()
        {
        }

        public string RevisionId
        {
            get; set;
        }

        public string bgID
        {
            get; set;
        }

        public string code
        {
            get; set;
        }

        public int Selected
        {
            get; set;
        }
    }
}
