/*
 * Pairs a user Id with a Name, both settable strings.
 */
namespace TorlaNix.Models
{
    public class User
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
