/*
 * Holds one constant user-facing message that asks for a password.
 */
namespace TorlaNix.Properties
{
    public static class Resources
    {
        public const string MissingPassword = "Моля, въведете парола!";
    }
}
