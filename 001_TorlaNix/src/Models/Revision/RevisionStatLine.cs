namespace TorlaNix.Models.Revision
{
    public class RevisionStatLine
    {
        public RevisionStatLine()
        {
        }

        public string ItemId
        {
            get; set;
        }

        public string No2
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }

        public decimal MarkedQty
        {
            get; set;
        }

    }
}
