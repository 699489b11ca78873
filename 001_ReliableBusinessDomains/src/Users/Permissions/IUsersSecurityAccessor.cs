/*
 * Answers security questions for a given identity: access to one system, whether access is
 * restricted, the permitted systems, and the effective role mask and access level.
 */
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public interface IUsersSecurityAccessor
    {
        bool CanUserAccessSystem(IUserIdentity userIdentity, int systemId);
        IEffectiveUserPermissions GetEffectiveUserPermissions(IUserIdentity userIdentity);
        ICollection<ISystemInfo> GetPermittedSystemsCollection(IUserIdentity userIdentity);
        bool HasRestrictedSystemAccess(IUserIdentity userIdentity);
    }
}
