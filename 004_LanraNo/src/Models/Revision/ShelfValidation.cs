namespace LanraNo.Models.Revision
{
    public class ShelfValidation
    {
        public ShelfValidation()
        {
        }

        public string ShelfCode
        {
            set { }
        }

        public string BusinessgroupId
        {
            set { }
        }
    }
}
