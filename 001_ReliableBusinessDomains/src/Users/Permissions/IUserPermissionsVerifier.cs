using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    /// <summary>
    /// Verifies that all permissions required for provided list are in user current list of permissions.
    /// </summary>
    public interface IUserPermissionsVerifier
    {
        /// <summary>
        /// Verifies that user have all required permissions.
        /// </summary>
        /// <param name="permissionsRequested">List of permissions which are required.</param>
        /// <returns>True if user have all required permissions, otherwise false.</returns>
        bool VerifyPermissions(ISet<AllPermissions> permissionsRequested);

        /// <summary>
        /// Checks a single permission.
        /// </summary>
        bool VerifyPermission(AllPermissions permissionRequested);

        /// <summary>
        /// Returns true when any one of the requested permissions is held.
        /// </summary>
        bool VerifyAtLeastOneOfPermissions(ISet<AllPermissions> permissionsRequested);
    }
}
