/*
 * Reads site configuration: the site ids, a map from each site id to an int array, one site's
 * path, and the systems on a site either as info objects or as a composable query of ids. It also
 * inherits ISitePathProvider.
 */
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.BusinessDomains.EnterpriseSites
{
    public interface ISiteConfigurationAccessor : ISitePathProvider
    {
        IEnumerable<int> GetSites();
        IDictionary<int, int[]> GetSiteSystemMapping();
        string GetSitesPath(int siteId);
        IEnumerable<ISystemInfo> GetAllSystemsOnSite(int siteId);
        IQueryable<int> GetAllSystemIdsOnSite(int siteId);
    }
}
