using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    /// <summary>
    /// Answers system access and permission questions for a given user identity.
    /// </summary>
    public interface IUsersSecurityAccessor
    {
        bool CanUserAccessSystem(IUserIdentity userId, int systemId);
        IEffectiveUserPermissions GetEffectiveUserPermissions(IUserIdentity userId);
        ICollection<ISystemInfo> GetPermittedSystemsCollection(IUserIdentity userId);
        bool HasRestrictedSystemAccess(IUserIdentity userId);
    }
}
