namespace TorlaNix.Models
{
    public class RevisionLine
    {
        public RevisionLine()
        {
        }

        public string Id
        {
            get; set;
        }

        public string ItemId
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }

        public decimal Quantity
        {
            get; set;
        }

        public bool UseShelfs
        {
            get; set;
        }

        public bool ItemTracking
        {
            get; set;
        }

        public decimal StockQuanty
        {
            get; set;
        }

        public decimal Freequanty
        {
            get; set;
        }

        public string ProducerTecDocNo
        {
            get; set;
        }
    }
}
