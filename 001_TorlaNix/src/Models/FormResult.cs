/*
 * Holds a form name together with an integer isCustom value.
 */
namespace TorlaNix.Models
{
    public class FormResult
    {
        private string _formName;
        private int _isCustom;

        public string FormName { get => _formName; set => _formName = value; }
        public int isCustom { get => _isCustom; set => _isCustom = value; }
    }
}
