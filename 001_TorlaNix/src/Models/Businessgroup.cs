/*
 * Data holder pairing a business group's string id with its name.
 */
namespace TorlaNix.Models
{
    public class Businessgroup
    {
        private string _id;
        private string _name;

        public string Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
    }
}
