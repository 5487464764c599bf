namespace LanraNo.Models
{
    public class RevisionSearchRequest
    {
        public RevisionSearchRequest()
        {
        }

        public string RevisionId
        {
            set { }
        }

        public string bgID
        {
            set { }
        }

        public string code
        {
            set { }
        }

        public int Selected
        {
            set { }
        }
    }
}
