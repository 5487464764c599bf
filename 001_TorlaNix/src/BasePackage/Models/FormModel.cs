/*
 * Plain data holder for a form record: each property reads and writes its private field directly,
 * with no checks, so strings start null.
 */
namespace BasePackage.Models
{
    public class FormModel
    {
        int _id;
        string _caption;
        string _formClass;
        int _isCustom;
        public int Id { get => _id; set => _id = value; }
        public string Caption { get => _caption; set => _caption = value; }
        public string FormClass { get => _formClass; set => _formClass = value; }
        public int IsCustom { get => _isCustom; set => _isCustom = value; }
    }
}
