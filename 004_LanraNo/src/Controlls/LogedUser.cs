/*
 * Holds the logged-in user id and business group as static state shared by all forms. Clear resets
 * both to null.
 */
namespace LanraNo.Controlls
{
    /// <summary>
    /// Represent loged User
    /// </summary>
    public abstract class LogedUser
    {
        public static string UserId { get; set; }
        public static string BussinesGroup { get; set; }
        public static void Clear()
        {
            UserId = null;
            BussinesGroup = null;
        }
    }
}
