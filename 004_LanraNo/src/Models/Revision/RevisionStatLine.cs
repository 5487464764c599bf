namespace LanraNo.Models.Revision
{
    public class RevisionStatLine
    {
        public RevisionStatLine()
        {
        }

        public string ItemId
        {
            set { }
        }

        public string No2
        {
            set { }
        }

        public string Description
        {
            set { }
        }

        public decimal MarkedQty
        {
            set { }
        }

    }
}
