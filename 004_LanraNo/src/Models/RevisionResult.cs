using System.Collections.Generic;

namespace LanraNo.Models
{
    public class RevisionResult
    {
        public RevisionResult()
        {
        }

        public RevisionLine line
        {
            set { }
        }

        public List<string> ItemIds
        {
            set { }
        }

    }
}
