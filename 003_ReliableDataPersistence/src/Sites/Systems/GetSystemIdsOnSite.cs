/*
 * Answers site and system questions from the Sites, Systems and SiteSystems tables through one
 * shared context. GetSiteSystemMapping builds on the other reads: it lists all site ids, then runs
 * one system query per site. For example, sites 1 and 2 with systems 3 and 7 on site 1 give {1:
 * [3, 7], 2: []}.
 */
using Reliable.BusinessDomains.EnterpriseSites;
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.DataPersistence.Sites.Systems
{
    /// <summary>
    /// Reads the configured sites and the systems on each of them.
    /// </summary>
    public class GetSystemIdsOnSite : ISiteConfigurationAccessor
    {
        private readonly SitesSystemContext context;

        public GetSystemIdsOnSite(SitesSystemContext context)
        {
            this.context = context;
        }

        public IEnumerable<int> GetSites()
        {
            return context.Database.Query("SELECT Id FROM Sites ORDER BY Id", (row) => row.GetInt32(0));
        }

        public string GetSitesPath(int siteId)
        {
            // Null for an unknown site id.
            return context.Database.Query("SELECT Path FROM Sites WHERE Id = @p0", (row) => row.GetString(0), siteId)
                .FirstOrDefault();
        }

        public IEnumerable<ISystemInfo> GetAllSystemsOnSite(int siteId)
        {
            return context.Database.Query(
                "SELECT Systems.Id, Systems.Name FROM Systems JOIN SiteSystems ON SiteSystems.SystemId = Systems.Id " +
                "WHERE SiteSystems.SiteId = @p0 ORDER BY Systems.Id",
                (row) => new SystemsInfoBasic(row.GetInt32(0), row.GetString(1)), siteId);
        }

        public IQueryable<int> GetAllSystemIdsOnSite(int siteId)
        {
            // ToList runs the query now, so the IQueryable wraps an in-memory list and not a
            // database query.
            return GetAllSystemsOnSite(siteId).Select((system) => system.Id).ToList().AsQueryable();
        }

        public IDictionary<int, int[]> GetSiteSystemMapping()
        {
            // One query for the site list, plus one per site.
            return GetSites().ToDictionary((siteId) => siteId, (siteId) => GetAllSystemIdsOnSite(siteId).ToArray());
        }
    }
}
