/*
 * Declares a settings model class that has no members of its own.
 */
namespace LanraNo.Models
{
    public class Setings
    {
    }
}
