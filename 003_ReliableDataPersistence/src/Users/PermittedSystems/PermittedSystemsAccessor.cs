/*
 * Computes a user's permitted systems by reading all systems on the site. Unless the user's stored
 * flag marks them unrestricted, it keeps only those whose ids appear in the user's
 * PermittedSystems rows. The two access checks both reduce to this list. The unrestricted check
 * reads only the user id, not the site id.
 */
using Reliable.BusinessDomains.Users.PermittedSystems;
using Reliable.DataPersistence.Sites.Systems;
using Reliable.DataPersistence.Users.Roles;
using System.Linq;

namespace Reliable.DataPersistence.Users.PermittedSystems
{
    /// <summary>
    /// An unrestricted user reaches every system on the site; a restricted one only the site's
    /// systems listed for that user.
    /// </summary>
    public class PermittedSystemsAccessor : IPermittedSystemsAccessor
    {
        private readonly PermittedSystemsContext context;
        private readonly GetSystemIdsOnSite sitesAccessor;
        private readonly UserRolesAccessor userRolesAccessor;

        public PermittedSystemsAccessor(PermittedSystemsContext context, GetSystemIdsOnSite sitesAccessor,
            UserRolesAccessor userRolesAccessor)
        {
            this.context = context;
            this.sitesAccessor = sitesAccessor;
            this.userRolesAccessor = userRolesAccessor;
        }

        public bool CheckIfUserHasAccessToEachSystem(int siteId, int userId, int[] systemIds)
        {
            var permittedIds = GetPermittedSystems(siteId, userId).Select((system) => system.Id).ToList();
            // All over an empty array is true. For example, with permitted ids [3, 7], asking for
            // [3] gives true, asking for [3, 9] gives false, and asking for [] gives true.
            return systemIds.All(permittedIds.Contains);
        }

        public bool CheckIfUserHasAccessToSystem(int siteId, int userId, int systemId)
        {
            return GetPermittedSystems(siteId, userId).Any((system) => system.Id == systemId);
        }

        public bool CheckUserHasUnrestrictedAccess(int siteId, int userId)
        {
            return !userRolesAccessor.HasRestrictedSystemAccess(userId);
        }

        public IQueryable<ISystemInfo> GetPermittedSystems(int siteId, int userId)
        {
            var systems = sitesAccessor.GetAllSystemsOnSite(siteId);
            if (!CheckUserHasUnrestrictedAccess(siteId, userId))
            {
                // Read once as a set, so the filter below does one hash lookup per system.
                var listedIds = context.GetListedSystemIds(userId);
                systems = systems.Where((system) => listedIds.Contains(system.Id));
            }
            // ToList runs the site query and the filter now, so the result no longer touches the
            // database.
            return systems.ToList().AsQueryable();
        }
    }
}
