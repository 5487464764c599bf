/*
 * Holds user id, password, language, host and font size as public fields.
 */
namespace TorlaNix.Models
{
    public class Setings
    {
        public string BussinesgroupId;
        public string UserId;
        public string Password;
        public string Lang;
        public string Host;
        public int FontSize;
    }
}
