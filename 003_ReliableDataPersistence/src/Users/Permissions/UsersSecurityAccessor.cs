/*
 * Answers per-user security questions in two ways. System checks go to PermittedSystemsAccessor,
 * along with the identity's site and user id. Role data is read directly from the Users and Roles
 * tables. The restriction flag and the permitted list both come from that one
 * PermittedSystemsAccessor.
 */
using Reliable.BusinessDomains.Users;
using Reliable.BusinessDomains.Users.Permissions;
using Reliable.BusinessDomains.Users.PermittedSystems;
using Reliable.DataPersistence.Users.PermittedSystems;
using Reliable.DataPersistence.Users.Roles;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.DataPersistence.Users.Permissions
{
    public class UsersSecurityAccessor : IUsersSecurityAccessor
    {
        private readonly UserRolesContext context;
        private readonly PermittedSystemsAccessor permittedSystemsAccessor;

        public UsersSecurityAccessor(UserRolesContext context, PermittedSystemsAccessor permittedSystemsAccessor)
        {
            this.context = context;
            this.permittedSystemsAccessor = permittedSystemsAccessor;
        }

        public bool CanUserAccessSystem(IUserIdentity userIdentity, int systemId)
        {
            // Loads every permitted system for the site and scans it for the id. Each call
            // therefore runs a site query and a user query, plus a listed-systems query for a
            // restricted user.
            return permittedSystemsAccessor.CheckIfUserHasAccessToSystem(userIdentity.SiteId(), userIdentity.Id, systemId);
        }

        /// <summary>
        /// The role mask and access level of the user's role; null when the user has no role.
        /// </summary>
        public IEffectiveUserPermissions GetEffectiveUserPermissions(IUserIdentity userIdentity)
        {
            // Inner join: an unknown user id and a RoleId with no Roles row both yield no row.
            return context.Database.Query(
                "SELECT Roles.RoleMask, Roles.AccessLevel FROM Users JOIN Roles ON Roles.Id = Users.RoleId WHERE Users.Id = @p0",
                (row) => new EffectiveUserPermissions { RoleMask = row.GetInt64(0), AccessLevel = row.GetInt32(1) },
                userIdentity.Id).FirstOrDefault();
        }

        public ICollection<ISystemInfo> GetPermittedSystemsCollection(IUserIdentity userIdentity)
        {
            // ToList gives callers a new list on each call.
            return permittedSystemsAccessor.GetPermittedSystems(userIdentity.SiteId(), userIdentity.Id).ToList();
        }

        public bool HasRestrictedSystemAccess(IUserIdentity userIdentity)
        {
            // This negates the unrestricted check, which itself negates the stored flag. The
            // result is the user's RestrictedSystemAccess value, and true for an unknown user.
            return !permittedSystemsAccessor.CheckUserHasUnrestrictedAccess(userIdentity.SiteId(), userIdentity.Id);
        }
    }
}
