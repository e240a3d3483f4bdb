/*
 * Holds salt and password strings as internal compile-time constants.
 */
namespace VALBEZA.Framework.Security
{
    internal static class VALBEZASecurityKeys
    {
        public const string Salt = "YOUR_SALT_HERE";
        public const string Password = "YOUR_PASSWORD_HERE";
    }
}
