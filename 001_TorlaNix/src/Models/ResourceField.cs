/*
 * Associates a class name and component name with a caption string.
 */
namespace TorlaNix.Models
{
    public class ResourceField
    {
        public string ClassName { get; set; }
        public string ComponentName { get; set; }
        public string Caption { get; set; }
    }
}
