/*
 * Mutable holder of a role's mask and access level; UsersSecurityAccessor fills it.
 */
using Reliable.BusinessDomains.Users.Permissions;

namespace Reliable.DataPersistence.Users.Permissions
{
    public class EffectiveUserPermissions : IEffectiveUserPermissions
    {
        public long RoleMask { get; set; }
        public int AccessLevel { get; set; }
    }
}
