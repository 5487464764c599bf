using System;

namespace LanraNo.Models
{
    public class ClosingInfo
    {
        public ClosingInfo()
        {
        }

        public String DocumentId
        {
            set { }
        }

        public String BusinessgroupId
        {
            set { }
        }

        public String UserId
        {
            set { }
        }
    }
}
