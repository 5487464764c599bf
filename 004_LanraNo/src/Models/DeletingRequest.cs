/*
 * Carries a serial deletion request, which SerialNumsForm fills and posts to the DeleteSerial
 * action. All properties except locatingType have private getters.
 */
namespace LanraNo.Models
{
    public class DeletingRequest
    {
        public string DocNo { set; private get; }

        public string Serial { set; private get; }

        public string ItemId { set; private get; }

        public string BgID { set; private get; }

        public int locatingType { get; set; }
        public int UseShelf { set; private get; }
        public string ShelfCode { set; private get; }
    }
}
