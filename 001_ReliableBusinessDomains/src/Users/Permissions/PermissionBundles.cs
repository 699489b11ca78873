/*
 * Named role-mask constants that UserPermissions tests against a user's RoleMask with bitwise AND.
 * PermissionEnabled grants when any bit of the given mask is set.
 */
using Reliable.BusinessDomains.SystemObjectProperties;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public sealed class PermissionBundles
    {
        public const long AdminFeatures = 1000L;

        public const long AdminUserDefaultRoles = 1107964013314047L;

        public const long NeedsObjectSelectionMask = 562949953421544L;
        public const long PublicUserDefaultRoles = 1087376384L;
        public const long PublicUserMask = 20334251084823L;
        public const long RolesBasicPermissions = 283118592L;
    }
}
