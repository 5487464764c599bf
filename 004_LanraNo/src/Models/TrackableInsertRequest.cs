using System;

namespace LanraNo.Models
{
    public class TrackableInsertRequest
    {
        public TrackableInsertRequest()
        {
        }

        public String BgId
        {
            set { }
        }

        public String DocNo
        {
            set { }
        }

        public String Serial
        {
            set { }
        }

        public Int32 Direction
        {
            set { }
        }

        public string ShelfID
        {
            set { }
        }

        public int LocationDirection
        {
            set { }
        }

        public int UseShelf
        {
            set { }
        }

        public DocumentLine Line
        {
            set { }
        }

    }
}
