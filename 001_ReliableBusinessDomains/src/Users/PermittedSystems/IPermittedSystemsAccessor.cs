/*
 * Queries a user's system access on a site: access to each of several systems, to one system,
 * whether access is unrestricted, and the permitted systems as a composable query.
 */
using System.Linq;

namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    public interface IPermittedSystemsAccessor
    {
        bool CheckIfUserHasAccessToEachSystem(int siteId, int userId, int[] systemIds);
        bool CheckIfUserHasAccessToSystem(int siteId, int userId, int systemId);
        bool CheckUserHasUnrestrictedAccess(int siteId, int userId);
        IQueryable<ISystemInfo> GetPermittedSystems(int siteId, int userId);
    }
}
