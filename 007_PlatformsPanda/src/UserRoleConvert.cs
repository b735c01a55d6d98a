using Calabash.Platform.Model;

namespace Platforms.Panda
{
    /// <summary>
    /// Maps the site's identity codes to roles; any other code is an ordinary viewer.
    /// </summary>
    static class UserRoleConvert
    {
        internal static UserRole GetUserRole(string identity, string sp_identity, string rid)
        {
            UserRole role = UserRole.OTHER;

            if (identity == "1")
                role = UserRole.Manager;

            if (identity == "2")
                role = UserRole.Anchor;

            if (sp_identity == "1")
                role = UserRole.SuperAdmin;

            return role;
        }
    }
}
