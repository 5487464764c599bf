using System;

namespace LanraNo.Models
{
    public class PositionRequest
    {
        public PositionRequest()
        {
        }

        public String BussinessgroupId
        {
            set { }
        }

        public String ShelfId
        {
            set { }
        }

        public String ItemId
        {
            set { }
        }
    }
}
