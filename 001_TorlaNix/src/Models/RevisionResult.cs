/*
 * Carries a revision line and a list of item id strings, bound through Newtonsoft to the JSON keys
 * "line" and "itemids". The attributes decide the keys, since the property names differ from them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorlaNix.Models
{
    public class RevisionResult
    {
        private RevisionLine _line;
        private List<string> _itemIds;

        [JsonProperty("line")]
        public RevisionLine line
        {
            get
            {
                return _line;
            }

            set
            {
                _line = value;
            }
        }
        [JsonProperty("itemids")]
        public List<string> ItemIds
        {
            get
            {
                return _itemIds;
            }

            set
            {
                _itemIds = value;
            }
        }
    }
    /// <summary>
    /// Holds a single form name and has no JSON attribute, so its property name is used as it
    /// stands.
    /// </summary>
    class FormInfoRequest
    {
        private string _formName;

        public string FormName
        {
            get { return _formName; }
            set { _formName = value; }
        }

    }
}
