/*
 * Holds one serial string, mapped to the JSON key serialnumber.
 */
using Newtonsoft.Json;

namespace TorlaNix.Models
{
    public class SerialNo
    {
        [JsonProperty("serialnumber")]
        public string SerialNumber  { get; set; }
    }
}
